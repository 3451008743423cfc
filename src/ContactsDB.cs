/*
 * Keeps per-phone settings, each in its own binary file named by the phone under UserConfigPath,
 * plus a shared "default" settings item. Save and Load write and read the fields in one fixed
 * order, with each string stored as a one-byte character count followed by UTF-16 bytes; Load then
 * attaches an avatar from AvatarPath/phone or, failing that, from the contact's picture.
 * CUsrConfig caches loaded items and hands out the Default item for any phone without a file;
 * NewUsrConfig seeds a new file from Default. SmileRec is a plain record with no logic.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.WindowsCE.Forms;
using System.Drawing;
using System.Windows.Forms;

namespace LordaVel
{
    /// <summary>
    /// Конфигурационный файл конкретного пользователя
    /// </summary>
    public class CUsrConfigItem
    {
 
        /// <summary>
        /// Source of the paths, version numbers, log and localized strings used below.
        /// </summary>
        public frmMain MainForm;
        /// <summary>
        /// Filled from the first two fields of the file by Load.
        /// </summary>
        private UInt32 Vers;
        private UInt32 Rel;                
        public string Phone;
        /// <summary>
        /// The phone is appended to UserConfigPath with no separator, so that path must end with
        /// one; for example ".../cfg/" plus "default".
        /// </summary>
        private string ConfigFile;
        public Image _Avatar;
        public string _NickName = "";
        public bool _Sound_enabled;
        public string _Sound_file = "";
        public bool _DeleteFromInbox;
        public bool _TranslitIn;
        public bool _TranslitOut;
        public bool _AutoReply;

        public string _AutoReplyText = "";
        public bool _Ignore;
        
        /// <summary>
        /// These protected fields are saved and loaded like the public ones.
        /// </summary>
        protected bool Inbox_MarRead;
        protected bool useSmsGate;
        protected string SmsGate = "";
        protected bool Reserved_1;
        protected bool Reserved_2;
        protected bool Reserved_3;
        protected bool Reserved_4;
        protected bool Reserved_5;
        
        /// <summary>
        /// Load uses this only as its avatar fallback, so it must be set before Load for that
        /// fallback to apply.
        /// </summary>
        public CMsgList MsgList;
        private Bitmap tmpBmp;

        /// <summary>
        /// Touches no files; Load or Save must be called to read or write the settings.
        /// </summary>
        public CUsrConfigItem(frmMain _MainForm, string _Phone)
        {
            MainForm = _MainForm;
            Phone = _Phone;
            ConfigFile = MainForm.Options.UserConfigPath + Phone;
        }

        ///<summary>
        /// Сохранить конфигурацию в файл
        ///</summary>
        public void Save()
        {
            // FileMode.Create replaces any existing file. The layout is Version, Release, then the
            // fields in the same order Load reads them, with each string written as a byte count
            // of characters followed by two bytes per character. For example, "Hi" is stored as 2
            // followed by 4 bytes.
            UnicodeEncoding UE = new UnicodeEncoding();
            Byte[] Buffer = new Byte[512];
            try
            {
                FileStream FS = new FileStream(ConfigFile, FileMode.Create, FileAccess.Write);
                try
                {
                    BinaryWriter BR = new BinaryWriter(FS);
                    BR.Write(MainForm.Options.Version);
                    BR.Write(MainForm.Options.Release);
                    BR.Write(_AutoReply);
                    Buffer = UE.GetBytes(_AutoReplyText);
                    // The count is in characters, not bytes; Load multiplies it by 2.
                    Byte Strlen = (Byte)_AutoReplyText.Length;
                    BR.Write(Strlen);
                    BR.Write(Buffer);

                    BR.Write(_DeleteFromInbox);
                    Buffer = UE.GetBytes(_NickName);
                    Strlen = (Byte)_NickName.Length;
                    BR.Write(Strlen);
                    BR.Write(Buffer);

                    BR.Write(_Sound_enabled);
                    Buffer = UE.GetBytes(_Sound_file);
                    Strlen = (Byte)_Sound_file.Length;
                    BR.Write(Strlen);
                    BR.Write(Buffer);

                    BR.Write(_TranslitIn);
                    BR.Write(_TranslitOut);
                    BR.Write(_Ignore);
                    BR.Write(Inbox_MarRead);
                    BR.Write(useSmsGate);
                    Buffer = UE.GetBytes(SmsGate);
                    Strlen = (Byte)SmsGate.Length;
                    BR.Write(Strlen);
                    BR.Write(Buffer);

                    BR.Write(Reserved_1);
                    BR.Write(Reserved_2);
                    BR.Write(Reserved_3);
                    BR.Write(Reserved_4);
                    BR.Write(Reserved_5);
                }
                catch (Exception e)
                {
                    // Write errors are logged and the stream is still closed; the outer handler
                    // logs failures to open the file.
                    MainForm.log.Error("CUsrConfigItem.Save : " + e.Message);
                }
                finally
                {
                    FS.Close();
                }
            }
            catch (Exception e)
            {
                MainForm.log.Error("CUsrConfigItem.Save 2 : " + e.Message);
            }
        }

        ///<summary>
        /// Загрузить конфигурацию из файла
        ///</summary>
        public void Load()
        {
            // Fields are read in exactly the order Save wrote them.
            if (File.Exists(ConfigFile))
            {
                byte[] Buffer = new byte[512];
                Byte Strlen;
                System.Text.Encoding enc = Encoding.Unicode;
                try
                {
                    FileStream FS = new FileStream(ConfigFile, FileMode.Open, FileAccess.Read);
                    BinaryReader BR = new BinaryReader(FS);
                    try
                    {
                        Vers = BR.ReadUInt32();
                        Rel = BR.ReadUInt32();
                        _AutoReply = BR.ReadBoolean();
                        Strlen = BR.ReadByte();
                        // Unicode here is UTF-16 little-endian, so a count of 5 reads 10 bytes.
                        Buffer = BR.ReadBytes(Strlen*2);
                        _AutoReplyText = enc.GetString(Buffer, 0, Strlen*2);                        
                        _DeleteFromInbox = BR.ReadBoolean();                        
                        Strlen = BR.ReadByte();
                        Buffer = BR.ReadBytes(Strlen*2);
                        _NickName = enc.GetString(Buffer, 0, Strlen*2);                        
                        _Sound_enabled = BR.ReadBoolean();                        
                        Strlen = BR.ReadByte();
                        Buffer = BR.ReadBytes(Strlen*2);
                        _Sound_file = enc.GetString(Buffer, 0, Strlen*2);                        
                        _TranslitIn = BR.ReadBoolean();
                        _TranslitOut = BR.ReadBoolean();
                        _Ignore = BR.ReadBoolean();

                        Inbox_MarRead = BR.ReadBoolean();
                        useSmsGate = BR.ReadBoolean();
                        Strlen = BR.ReadByte();
                        Buffer = BR.ReadBytes(Strlen * 2);
                        SmsGate = enc.GetString(Buffer, 0, Strlen * 2);
                        Reserved_1 = BR.ReadBoolean();
                        Reserved_2 = BR.ReadBoolean();
                        Reserved_3 = BR.ReadBoolean();
                        Reserved_4 = BR.ReadBoolean();
                        Reserved_5 = BR.ReadBoolean();
                    }
                    catch (Exception e)
                    {
                        // A failure partway through keeps the fields already read, and every later
                        // field keeps its previous value.
                        MainForm.log.Error("CUsrConfigItem.Load : " + e.Message);
                    }
                    finally
                    {
                        FS.Close();
                    }
                }
                catch (Exception e)
                {
                    MainForm.log.Error("CUsrConfigItem.Load 2 : " + e.Message);
                }

                // The avatar step runs whenever the config file exists, even if reading it failed
                // above; an error here is logged and leaves _Avatar unchanged.
                try
                {
                    string fileName = MainForm.Options.AppPath + MainForm.Options.AvatarPath + "/" + Phone;
                    if (File.Exists(fileName))
                    {
                        tmpBmp = new Bitmap(Path.GetFullPath(fileName));
                        this._Avatar = tmpBmp;
                    }
                    else
                        if ((MsgList != null) && (MsgList.From.Cont != null) && (MsgList.From.Cont.Picture != null))
                        {
                            this._Avatar = MsgList.From.Cont.Picture;
                        }
                }
                catch (Exception e)
                {
                    MainForm.log.Error("CUsrConfigItem.Load (Avatar) : " + e.Message);
                }
            }
            else
            {
                // With no config file, a localized message is shown and no avatar is loaded.
                MessageBox.Show(MainForm.Lng.D["emsg NoUsrConfFile"]);
            }
        }
    
        /// <summary>
        /// Удалить конфигурационный файл пользователя!
        /// </summary>
        public void DeleteConfigFile()
        {
            // Removes only the file; an item already cached by CUsrConfig stays in its list.
            if (File.Exists(ConfigFile))
            {
                File.Delete(ConfigFile);
            }
        }
    }
    
    
    /// <summary>
    /// Per-phone settings cache, with one shared Default item used whenever a phone has no file of
    /// its own.
    /// </summary>
    public class CUsrConfig
    {
        public Image MyAvatar;
        private Bitmap tmpBmp;

        public frmMain MainForm;
        public CUsrConfigItem Default;
        /// <summary>
        /// Cache searched by GetItem, matching phones by exact string comparison.
        /// </summary>
        public List<CUsrConfigItem> UserConfig = new List<CUsrConfigItem>();

        /// <summary>
        /// If the "default" file is missing, Default.Load shows its message box here. LoadMyAvatar
        /// runs after that regardless.
        /// </summary>
        public CUsrConfig(frmMain _MainForm)
        {
            MainForm = _MainForm;
            Default = new CUsrConfigItem(MainForm, "default");
            Default.Load();
            LoadMyAvatar();
        }

        private bool ConfigExists(string Phone)
        {
            return File.Exists(MainForm.Options.UserConfigPath + Phone);
        }

        /// <summary>
        /// Linear search of the cache; returns null when the phone has not been loaded or created
        /// yet.
        /// </summary>
        public CUsrConfigItem GetItem(string Phone)
        {
            foreach(CUsrConfigItem Item in UserConfig)
            {
                if (Item.Phone.Equals(Phone))
                {
                    return Item;
                }
            }
            return null;
        }

        /// <summary>
        /// Loads a phone's file on first request and caches the item. A phone with no file, or the
        /// name "default", gets the shared Default object, so changes made to that result change
        /// Default itself.
        /// </summary>
        public CUsrConfigItem GetConfig(string Phone)
        {
            if (ConfigExists(Phone) && !Phone.Equals("default"))
            {
                CUsrConfigItem item = GetItem(Phone);
                if (item == null)
                {
                    item = new CUsrConfigItem(MainForm, Phone);
                    item.Load();
                    UserConfig.Add(item);
                }
                return item;
            }
            else
            {                
                return Default;
            }

        }

        /// <summary>
        /// Copies the reply, inbox, sound and transliteration settings from Default and blanks the
        /// nickname; all other fields keep their initial values, and the file is written at once.
        /// The item is cached before saving, so GetItem finds it. If a file already exists, the
        /// call behaves like GetConfig.
        /// </summary>
        public CUsrConfigItem NewUsrConfig(string Phone)
        {
            if (!ConfigExists(Phone))
            {
                CUsrConfigItem item = new CUsrConfigItem(MainForm, Phone);
                UserConfig.Add(item);
                item._AutoReply = Default._AutoReply;
                item._AutoReplyText = Default._AutoReplyText;
                item._DeleteFromInbox = Default._DeleteFromInbox;                
                item._NickName = "";                
                item._Sound_enabled = Default._Sound_enabled;
                item._Sound_file = Default._Sound_file;
                item._TranslitIn = Default._TranslitIn;
                item._TranslitOut = Default._TranslitOut;
                item.Save();
                return item;
            }
            else
            {
                return GetConfig(Phone);
            }
        }

        /// <summary>
        /// Reads the fixed file "my_avatar" from the avatar folder; on failure the error is logged
        /// and MyAvatar stays null.
        /// </summary>
        private void LoadMyAvatar()
        {
            try
            {
                string fileName = MainForm.Options.AppPath + MainForm.Options.AvatarPath + "/my_avatar";
                tmpBmp = new Bitmap(Path.GetFullPath(fileName));
                this.MyAvatar = tmpBmp;
            }
            catch (Exception e)
            {
                MainForm.log.Error("CUsrConfigItem.LoadMyAvatar : " + e.Message);
            }
        }
        

    }

    public class SmileRec
    {
        public String Smile;
        public String FileName;
        public PictureBox pb;
        public Image Image;
    }
}
