/*
 * Holds program settings with their defaults and persists them. The constructor finds the
 * executable's directory, prefixes the message, temp and user-config paths with it, and adds a
 * resolution subfolder to dirSkin. Save writes sms_gui.cfg as binary fields in a fixed order that
 * Load reads back in exactly that order, then writes a small service file at \LordaVel. Load also
 * sets the Inbox SMSAvailable registry value from ShowRcvBaloon. The Signal_ fields are static, so
 * they are shared by all instances while still being saved and loaded with them.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using LordaVel.Sys;
using Microsoft.Win32;

namespace LordaVel
{
	/// <summary>
	/// Summary description for COptions.
	/// </summary>
	#region COptions
	public class COptions
	{
		// main program version;
		public uint Version = 1;
		public uint Release = 1;
		
		public int scrOrient = 0;

		// Path's
		public string AppPath = @"\";
		/// <summary>
		/// Relative to AppPath; the constructor prefixes only MsgPath, TempPath and UserConfigPath.
		/// </summary>
		public string MsgPath = @"\Msg\";
		public string MsgIncFlagsFile = @"\_buf_";
		public string TempPath = @"\Temp\";
		public string AvatarPath = @"\avatar\";
		public string UserConfigPath = @"\UsrCnfg\";
		public string MsgFileExtension = ".sms";
		
		public string CurSkin = "";
		public string CurSmiles = "";
		
		public string SkinPath= "default";
		public string SmilesPath = "default";
		public string Language = "english.lng";

		public string Draft = @"\draft\";

		// Startup options
		public bool HideOnClose = false;
		public bool ShowRcvBaloon = true;
		public int ContListMsgLen = 24;
		public int MsgViewType = -1;
		public bool ShowInputPanel = true;  // показывать панель ввода
		public bool ShowMenu = true;        // показывать нижнюю панель
		public bool ShowCap = true;         // показывать заголовок
		public bool VisibleIncomOnSend = true;  // показывать входящие сообщения при отправке
		public bool HideAfterSend = true;  // закрывать окно диалога после отправки сообщения
		public bool ShowIncomOnRecive = true;// автоматически раскрывать папку Inbox в диалоге
		public int LastContLength = 10;
		public int LastMsgLength = 5;
		public bool ShowSmiles = true;
		public int ResendCnt = 3;
		public bool SelContFilt = true;
		
		// жесткие данные
		public string MyPhoneNum = "";
		public string MyNick = "";
		
		public string dirSkin = @"\Skin\";
		public string dirSmiles = @"\Smiles\";
		public string dirLang = @"\lng\";
		
		public bool SaveLog = true;// разрешено ли сохранение лога
		
		public bool ShowSplashScreen = true;
		public string dirSplash = @"\Startup\";
		public string nmSplash = "default";

		
		// Signal
		public static bool Signal_Mute = false;
		public static bool Signal_Vibro = false;
		public static Byte Signal_Volume = 150;
		public static Byte Signal_VibroChanel = 2;
		public static Byte Signal_VibroRepeate = 2;
		public static int Signal_VibroLength = 500;
		public static int Signal_VibroPause = 500;
		
		
		// Registry Keys
		private string reg_BaloonKey = @"HKEY_CURRENT_USER\Software\Microsoft\Inbox\Settings";
		
		
		/// <summary>
		/// AppStartupPath must run before the prefixing; frmMain.ScreenHeight and ScreenWidth must
		/// already be set for dirSkin.
		/// </summary>
		public COptions()
		{
			AppStartupPath();

			MsgPath = AppPath + MsgPath;
			TempPath = AppPath + TempPath;
			UserConfigPath = AppPath + UserConfigPath;
			dirSkin = dirSkin+frmMain.ScreenHeight+"x"+frmMain.ScreenWidth+"\\";//\Skin\240x320\
		}

		public void AppStartupPath()
		{
			// Converts the assembly's CodeBase URI to a local file path and keeps its directory.
			AppPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
		}

		/// <summary>
		/// Writes sms_gui.cfg and then the service file \LordaVel. The config file is only rewritten
		/// if it already exists.
		/// </summary>
		public void Save()
		{
			

			string skts;

			// save config file
			skts = AppPath + @"\sms_gui.cfg";
			// Only an existing file is rewritten; FileMode.Create truncates it. The field order
			// and types must match Load exactly, because BinaryWriter writes no field names and
			// length-prefixes its strings.
			if (File.Exists(skts))
			{
				try
				{
					FileStream fs = new FileStream(skts, FileMode.Create, FileAccess.Write);
					BinaryWriter wr = new BinaryWriter(fs);
    				try
    				{
						wr.Write(Version);
						wr.Write(Release);
						
						wr.Write(SkinPath);
						wr.Write(SmilesPath);
						wr.Write(Language);
						wr.Write(nmSplash);

						wr.Write(scrOrient);
						
						wr.Write(MsgViewType);
						wr.Write(ShowInputPanel);
						wr.Write(ShowMenu);
						wr.Write(ShowCap);
						wr.Write(VisibleIncomOnSend);
						wr.Write(HideAfterSend);
						wr.Write(ShowIncomOnRecive);

						wr.Write(HideOnClose);
						wr.Write(ShowRcvBaloon);
						wr.Write(LastContLength);
						wr.Write(LastMsgLength);
						wr.Write(ShowSmiles);
						
						wr.Write(ResendCnt);

						wr.Write(SelContFilt);
						wr.Write(ShowSplashScreen);

						wr.Write(MyNick);
						wr.Write(MyPhoneNum);

						wr.Write(Signal_Mute);
						wr.Write(Signal_Vibro);
						wr.Write(Signal_Volume);

						wr.Write(Signal_VibroChanel);
						wr.Write(Signal_VibroRepeate);
						wr.Write(Signal_VibroLength);
						wr.Write(Signal_VibroPause);
        			}
					catch(Exception wre)
					{
						MessageBox.Show("Error while writing to Config file: \n " + wre.Message);
					}
					finally
					{
						fs.Close();
					}
				}
				catch (Exception fse)
				{
					MessageBox.Show("Can not open Config file: \n " + fse.Message);
				}
			}
			else
			{
				MessageBox.Show("Config file does not exists");
			}


			
			// Write Service file
			try
			{
				// Layout: Version, Release, ShowIncomOnRecive, one byte holding AppPath's
				// character count, then the UTF-16 bytes of AppPath plus "\" with no prefix; e.g.
				// a 16-character path gives byte 16 followed by 34 bytes.
				UnicodeEncoding encoding = new UnicodeEncoding();
				byte[] b1 = new byte[512];
				byte b0;
				string fname = @"\LordaVel";
				FileStream fs = new FileStream(fname, FileMode.Create, FileAccess.Write);
				BinaryWriter wr = new BinaryWriter(fs);

				wr.Write(Version);
				wr.Write(Release);
				wr.Write(ShowIncomOnRecive);
				string p = AppPath + @"\";
				b1 = encoding.GetBytes(p);
				b0 = (byte)AppPath.Length;
				wr.Write(b0);
				wr.Write(b1);

				fs.Close();
			}
			catch
			{
				MessageBox.Show("Can't save service config file");
			}



		}

		/// <summary>
		/// A missing file keeps the defaults silently. A short or corrupt file stops at the failing
		/// read, keeps the fields read so far plus defaults for the rest, and shows a message.
		/// </summary>
		public void Load()
		{
			//
			// -- Load config file --
			//
			string skts;
			skts = AppPath + @"\sms_gui.cfg";
			
			if (File.Exists(skts))
			{
				try
				{
					FileStream fs = new FileStream(skts, FileMode.Open, FileAccess.Read);
					BinaryReader wr = new BinaryReader(fs);
					try
					{
						Version = wr.ReadUInt32();
						Release = wr.ReadUInt32();
						SkinPath = wr.ReadString();
						SmilesPath = wr.ReadString();
						Language = wr.ReadString();
						nmSplash = wr.ReadString();
						
						scrOrient = wr.ReadInt32();

						MsgViewType = wr.ReadInt32();
						ShowInputPanel = wr.ReadBoolean();
						ShowMenu = wr.ReadBoolean();
						ShowCap = wr.ReadBoolean();
						VisibleIncomOnSend = wr.ReadBoolean();
						HideAfterSend = wr.ReadBoolean();
						ShowIncomOnRecive = wr.ReadBoolean();

						HideOnClose = wr.ReadBoolean();
						ShowRcvBaloon = wr.ReadBoolean();
						LastContLength = wr.ReadInt32();
						LastMsgLength = wr.ReadInt32();
						ShowSmiles = wr.ReadBoolean();

						ResendCnt = wr.ReadInt32();

						SelContFilt = wr.ReadBoolean();
						ShowSplashScreen = wr.ReadBoolean();
						
						MyNick = wr.ReadString();
						MyPhoneNum = wr.ReadString();

						Signal_Mute = wr.ReadBoolean();
						Signal_Vibro = wr.ReadBoolean();
						Signal_Volume = wr.ReadByte();
						Signal_VibroChanel = wr.ReadByte();
						Signal_VibroRepeate = wr.ReadByte();
						Signal_VibroLength = wr.ReadInt32();
						Signal_VibroPause = wr.ReadInt32();

						
						// Reached only when every field read succeeded; an empty number is taken
						// from the SIM.
						if (MyPhoneNum.Equals(""))
						{
							MyPhoneNum 	= Sim.GetPhoneNumber().Address;
						}
					}
					catch (Exception wre)
					{
						MessageBox.Show("Error while reading from Config file: \n " + wre.Message);
					}
					finally
					{
						fs.Close();
					}
				}
				catch (Exception fse)
				{
					MessageBox.Show("Cannot open Config file: \n " + fse.Message);
				}
			}

			// Runs whether or not the config file was read.
			if (ShowRcvBaloon)
				Microsoft.Win32.Registry.SetValue(reg_BaloonKey, "SMSAvailable", 1, RegistryValueKind.DWord);
			else
				Microsoft.Win32.Registry.SetValue(reg_BaloonKey, "SMSAvailable", 0, RegistryValueKind.DWord);
		}

	}
	#endregion COptions
}
