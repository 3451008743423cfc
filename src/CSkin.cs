/*
 * Saves and restores the main form's skin: the layout, colors, fonts, picture-button actions and
 * images of named controls. The data lives in a binary form.skn file plus image files in the
 * current skin folder. Save writes a fixed-order header, then each listed control through the
 * write_ helpers, then the button-to-action codes, sizes and a padding block. Load reads the same
 * sequence back through the matching read_ helpers, so the two orders must stay in step field for
 * field, because the file carries no tags. Click handlers are picked from numeric codes held in
 * BtnClick. Load detaches the handlers of the previous codes before reading the new codes and
 * attaching handlers again.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace LordaVel {
    /// <summary>
    /// Every method reaches the form's controls, options, log and event handlers through MainForm,
    /// which is set once in the constructor, so an instance is bound to one form for its whole
    /// lifetime.
    /// </summary>
    public class CSkin {

        private frmMain MainForm = null;

        /// <summary>
        /// Header values filled by Load. Save writes the options' version and release and the
        /// current screen size in their place, and of these five fields only Reserved is written
        /// back from this object.
        /// </summary>
        private UInt32 Vers = 0;
        private UInt32 Rel = 0;
        private UInt32 ResW = 0;
        private UInt32 ResH = 0;
        private UInt32 Reserved = 0;

        // TabControl
        public Color TabControl_bg;
        /// <summary>
        /// Tab control colors are held here only as values: Load reads them from the file and Save
        /// writes them back, and no control is assigned them in this class.
        /// </summary>
        public Color TabControl_Text;
        public Color TabControl_c1;
        public Color TabControl_c2;

        // images
        public Image Img_BG;
        /// <summary>
        /// Load fills these from extensionless files in the skin folder, mostly named like the
        /// field without the Img_ prefix (Img_BG comes from pic_BG and Img_NoImg from noimg). A
        /// field is null when its file is missing.
        /// </summary>
        public Image Img_PanBG;
        public Image Img_NoImg;
        public Image Img_Sounds_on;
        public Image Img_Sounds_off;
        public Image Img_Vibro_on;
        public Image Img_Vibro_off;
        public Image Img_Smiles_on;
        public Image Img_Smiles_off;
        public Image Img_Contact_Info;
        public Image Img_Contact_Add;

        /// <summary>
        /// read_Control fills this with the visibility flag stored for each control, keyed by the
        /// control, and leaves the control's own Visible property untouched. Load_ContMsgList
        /// clears it before reading, because Dictionary.Add throws on a key that is already
        /// present.
        /// </summary>
        public Dictionary<Control, Boolean> Visible = new Dictionary<Control, Boolean>();

        // set of control`s and event`s
        public Dictionary<Control, UInt32> BtnClick = new Dictionary<Control, UInt32>();

        // size of reserved block in `file form.skn`
        private int ReservedIntCnt = 32;
        /// <summary>
        /// Together with ReservedIntCnt, this is the number of zero integers and empty strings that
        /// write_Reserved puts at the end of form.skn. Changing either count changes the file
        /// layout that read_Reserved walks over.
        /// </summary>
        private int ReservedStrCnt = 16;

       

        #region vars
        public int version = 1;
        /// <summary>
        /// The smile button size and spacing are stored in form.skn after the button codes. Load
        /// uses SmileBtnSpace, halved by integer division, as the gap between signal icons, and
        /// uses SmileBtnWidth + SmileBtnSpace as the smiles panel height.
        /// </summary>
        public int SmileBtnWidth = 22;
        public int SmileBtnHeight = 22;
        public int SmileBtnSpace = 3;
        /// <summary>
        /// Read from the file header and applied by Load as the height of the input panel.
        /// </summary>
        public int TxtBoxH = 70;
        public int TxtBoxHd = 100; // dynamic size of message box   
        #endregion


        //==
        //====
        public CSkin(frmMain
            _MainForm) {
            // BtnClick stays empty until the first Load, which is what lets that first Load skip
            // ClearEvents and so avoid a failed dictionary lookup.
            MainForm = _MainForm;
        }
        //====
        //==

        #region section same work
        private void write_Reserved(BinaryWriter wr) {
            // Writes ReservedIntCnt zero Int32 values (128 bytes with the count of 32), then
            // ReservedStrCnt length-prefixed empty strings, as spare room at the end of the file.
            int tmpInt = 0;
            for (int i = 0; i < ReservedIntCnt; ++i)
                wr.Write(tmpInt);
            string tmpStr = "";
            for (int i = 0; i < ReservedStrCnt; ++i)
                wr.Write(tmpStr);
        }
        /// <summary>
        /// Consumes the same two counts in the same order as write_Reserved, so the reader stays
        /// aligned with whatever follows the block.
        /// </summary>
        private void read_Reserved(BinaryReader r) {
            for (int i = 0; i < ReservedIntCnt; ++i)
                r.ReadInt32();
            for (int i = 0; i < ReservedStrCnt; ++i)
                r.ReadString();
        }

        //==
        //====
        private void SetDefaultBtnClick() {
            // Rebuilds the map from scratch so Add never meets an existing key. These eleven
            // controls and codes are the defaults that read_BtnClick starts from, and the same
            // eleven controls are the ones SetEvents and ClearEvents look up. For example,
            // pic_Send starts at 11, which GetControlClickEventHandler maps to Ev.Send.
            BtnClick.Clear();

            BtnClick.Add(MainForm.pic_UsrCnfg, 9);
            BtnClick.Add(MainForm.pic_Mute, 12);
            BtnClick.Add(MainForm.pic_Send, 11);
            BtnClick.Add(MainForm.pic_Trans, 4);
            BtnClick.Add(MainForm.pic_Smiles, 13);
            BtnClick.Add(MainForm.pic_Info, 14);
            BtnClick.Add(MainForm.pic_Delete, 15);
            BtnClick.Add(MainForm.pic_Settings, 17);
            BtnClick.Add(MainForm.pic_phone, 18);
            BtnClick.Add(MainForm.pic_Call, 7);
            BtnClick.Add(MainForm.pic_History, 22);
        }

        //==
        //====
        private void write_BtnClick(BinaryWriter wr) {
            // Writes the entry count, then each control's Name and its UInt32 code. Controls are
            // stored by name because read_BtnClick has to match them back to live controls.
            wr.Write(BtnClick.Count);
            foreach (KeyValuePair<Control, UInt32> p in BtnClick) {
                wr.Write(p.Key.Name);
                wr.Write(p.Value);
            }
        }
        //====
        //==
        private void read_BtnClick(BinaryReader r) {
            // Starting from the defaults means a control absent from the file keeps its default
            // code. An entry whose name matches none of the eleven controls is read and dropped.
            SetDefaultBtnClick();

            // The count comes first, as write_BtnClick puts it; a count of zero leaves every
            // default in place.
            int l = r.ReadInt32();
            string Name;
            UInt32 Code;
            for (int i = 0; i < l; ++i) {
                // The code is read for every entry, so an unknown name does not shift the rest.
                Name = r.ReadString();
                Code = r.ReadUInt32();
                // Linear search by Name: the first matching control takes the file's code. A name
                // listed twice in the file ends with the later code. Example: an entry carrying
                // pic_Send's Name with code 4 makes a pic_Send click run TxtBoxTranslit once
                // SetEvents attaches it.
                foreach (KeyValuePair<Control, UInt32> p in BtnClick) {
                    if (p.Key.Name.Equals(Name)) {
                        BtnClick[p.Key] = Code;
                        break;
                    }
                }
            }
        }

        //==
        //====
        public void SetControlClickEvent(Control cntrl) {
            // The handler is chosen from the control's current code, so this must run after
            // read_BtnClick has set the codes. A code outside 1 to 22 yields null, and adding null
            // to an event adds nothing.
            cntrl.Click += GetControlClickEventHandler(cntrl);
        }
        //====
        //==
        public void ClearControlClickEvent(Control cntrl) {
            // Removal rebuilds the delegate from the code now in BtnClick. It therefore matches
            // the attached handler only while BtnClick still holds the code the handler was
            // attached with; removing a handler that is not attached does nothing.
            cntrl.Click -= GetControlClickEventHandler(cntrl);
        }
        //==
        //====
        public EventHandler GetControlClickEventHandler(Control Template) {
            // The indexer throws KeyNotFoundException for a control that is not in BtnClick; the
            // calls in this class pass only the controls added by SetDefaultBtnClick. Example:
            // pic_Mute defaults to 12, so its click runs Ev.Sound, while code 10 would run
            // Ev.Mute.
            UInt32 n = BtnClick[Template];
            switch (n) {
                //==============================================
                case 1: return MainForm.Ev.ClpBrdPaste;
                //==============================================
                case 2: return MainForm.Ev.TxtBoxClear;
                //==============================================
                case 3: return MainForm.Ev.ClpBrdCut;
                //==============================================
                case 4: return MainForm.Ev.TxtBoxTranslit;
                //==============================================
                case 5: return MainForm.Ev.ClpBrdCopy;
                //==============================================
                case 6: return MainForm.Ev.History;
                //==============================================
                case 7: return MainForm.Ev.Call;
                //==============================================
                case 8: return MainForm.Ev.CloseChat;
                //==============================================
                case 9: return MainForm.Ev.UsrCnfg;
                //==============================================
                case 10: return MainForm.Ev.Mute;
                //==============================================
                case 11: return MainForm.Ev.Send;
                //==============================================
                case 12: return MainForm.Ev.Sound;
                //==============================================
                case 13: return MainForm.Ev.Smiles;
                //==============================================
                case 14: return MainForm.Ev.cont_Info;
                //==============================================
                case 15: return MainForm.Ev.cont_Hide;
                //==============================================
                case 16: return MainForm.Ev.cont_Delete;
                //==============================================
                case 17: return MainForm.Ev.cont_Settings;
                //==============================================
                case 18: return MainForm.Ev.cont_Phone;
                //==============================================
                case 19: return MainForm.Ev.MuteUsr;
                //==============================================
                case 20: return MainForm.Ev.Vibro;
                //==============================================
                case 21: return MainForm.Ev.NewChat;
                //==============================================
                case 22: return MainForm.Ev.TxtBoxFullScreen;
                //==============================================
            }
            // Reached for any code without a case, such as 0 or 23, so such a control gets no
            // click action.
            return null;
        }

        //==
        //====
        private void SetEvents() {
            // context menu 3
            MainForm.mic3_Paste.Click += MainForm.Ev.ClpBrdPaste;
            MainForm.mic3_Clear.Click += MainForm.Ev.TxtBoxClear;
            MainForm.mic3_cut.Click += MainForm.Ev.ClpBrdCut;
            MainForm.mic3_Translit.Click += MainForm.Ev.TxtBoxTranslit;
            MainForm.mic3_copy.Click += MainForm.Ev.ClpBrdCopy;
            // context menu 2
            MainForm.mic2_History.Click += MainForm.Ev.History;
            MainForm.mic2_Call.Click += MainForm.Ev.Call;
            MainForm.mic2_CloseChat.Click += MainForm.Ev.CloseChat;
            MainForm.mic2_UsrConf.Click += MainForm.Ev.UsrCnfg;
            // context menu on chat - one user to SilentMode, all chat`s to Mute, and vibro!
            MainForm.pic_Sig_SilentMode.Click += MainForm.Ev.Mute;
            MainForm.pic_SigMute.Click += MainForm.Ev.MuteUsr;
            MainForm.pic_SigVibro.Click += MainForm.Ev.Vibro;
            // other click events for controls
            SetControlClickEvent(MainForm.pic_UsrCnfg);
            SetControlClickEvent(MainForm.pic_Mute);
            SetControlClickEvent(MainForm.pic_Send);
            SetControlClickEvent(MainForm.pic_Trans);
            SetControlClickEvent(MainForm.pic_Smiles);
            SetControlClickEvent(MainForm.pic_Info);
            SetControlClickEvent(MainForm.pic_Delete);
            SetControlClickEvent(MainForm.pic_Settings);
            SetControlClickEvent(MainForm.pic_phone);
            SetControlClickEvent(MainForm.pic_Call);
            SetControlClickEvent(MainForm.pic_History);
        }

        //==
        //====
        private void ClearEvents() {
            // context menu 3
            MainForm.mic3_Paste.Click -= MainForm.Ev.ClpBrdPaste;
            MainForm.mic3_Clear.Click -= MainForm.Ev.TxtBoxClear;
            MainForm.mic3_cut.Click -= MainForm.Ev.ClpBrdCut;
            MainForm.mic3_Translit.Click -= MainForm.Ev.TxtBoxTranslit;
            MainForm.mic3_copy.Click -= MainForm.Ev.ClpBrdCopy;
            // context menu 2
            MainForm.mic2_History.Click -= MainForm.Ev.History;
            MainForm.mic2_Call.Click -= MainForm.Ev.Call;
            MainForm.mic2_CloseChat.Click -= MainForm.Ev.CloseChat;
            MainForm.mic2_UsrConf.Click -= MainForm.Ev.UsrCnfg;
            // context menu on chat - one user to SilentMode, all chat`s to Mute, and vibro!
            MainForm.pic_Sig_SilentMode.Click -= MainForm.Ev.Mute;
            MainForm.pic_SigMute.Click -= MainForm.Ev.MuteUsr;
            MainForm.pic_SigVibro.Click -= MainForm.Ev.Vibro;
            // other click events for controls
            ClearControlClickEvent(MainForm.pic_UsrCnfg);
            ClearControlClickEvent(MainForm.pic_Mute);
            ClearControlClickEvent(MainForm.pic_Send);
            ClearControlClickEvent(MainForm.pic_Trans);
            ClearControlClickEvent(MainForm.pic_Smiles);
            ClearControlClickEvent(MainForm.pic_Info);
            ClearControlClickEvent(MainForm.pic_Delete);
            ClearControlClickEvent(MainForm.pic_Settings);
            ClearControlClickEvent(MainForm.pic_phone);
            ClearControlClickEvent(MainForm.pic_Call);
            ClearControlClickEvent(MainForm.pic_History);
        }

        //==
        //====
        private void write_Control(BinaryWriter wr, Control cntrl) {
            // Each control takes 25 bytes: the visibility flag as one byte, then Top, Left, Width,
            // Height, the Anchor flags and the ARGB back color as six Int32 values. Anchor is
            // stored as its integer flag value; for example Top | Left is 1 + 4 = 5, which
            // read_Control casts back.
            try {
                wr.Write(cntrl.Visible);
                wr.Write(cntrl.Top);
                wr.Write(cntrl.Left);
                wr.Write(cntrl.Width);
                wr.Write(cntrl.Height);
                wr.Write(Convert.ToInt32(cntrl.Anchor));
                wr.Write(cntrl.BackColor.ToArgb());
            }
            catch (Exception e) {
                MainForm.log.Error("Skin.write_Control : " + e.Message);
            }             
        }
        //====
        //==

        //==
        //====
        private void read_Control(BinaryReader r, Control cntrl) {
            try {
                // Reads the fields in write_Control's order. Position, size, anchor and back color
                // go straight onto the control, while the visibility flag only goes into Visible
                // for other code to use.
                Visible.Add(cntrl, r.ReadBoolean());
                cntrl.Top = r.ReadInt32();
                cntrl.Left = r.ReadInt32();
                cntrl.Width = r.ReadInt32();
                cntrl.Height = r.ReadInt32();
                cntrl.Anchor = (AnchorStyles)r.ReadInt32();
                cntrl.BackColor = Color.FromArgb(r.ReadInt32());
            }
            catch (Exception e) {
                MainForm.log.Error("Skin.read_Control : " + e.Message);
            }
        }
        //====
        //==
        private void write_PictureBox(BinaryWriter wr, PictureBox cntrl) {
            write_Control(wr, cntrl);
            try {
                // Only a stretch flag of one byte follows the common control fields, making 26
                // bytes per picture box; the image itself is not stored in form.skn.
                wr.Write(cntrl.SizeMode == PictureBoxSizeMode.StretchImage);
            }
            catch (Exception e) {
                MainForm.log.Error("Skin.write_PictureBox : " + e.Message);
            }
        }
        //====
        //==
        private void read_PictureBox(BinaryReader r, PictureBox cntrl) {
            read_Control(r, cntrl);

            // The stretch flag is read and not applied, which keeps the stream aligned with
            // write_PictureBox.
            try {
                // stretch image flag
                r.ReadBoolean();

                // The image comes from a file in the skin folder named exactly as the control's
                // Name, with no extension. When that file is absent, the picture box is left with
                // no image rather than keeping its old one.
                string FileName = MainForm.Options.AppPath + MainForm.Options.dirSkin + MainForm.Options.SkinPath
                    + @"\" + cntrl.Name;
                if(System.IO.File.Exists(FileName)){
                    Bitmap image = new Bitmap(Path.GetFullPath(FileName));
                    cntrl.Image = image;
                }
                else {
                    cntrl.Image = null;
                }
            }
            catch (Exception e) {
                MainForm.log.Error("Skin.read_PictureBox : " + e.ToString());
            }
        }
        //====
        //==

        //==
        //====
        private void write_Label(BinaryWriter wr, Label cntrl) {
            write_Control(wr, cntrl);
            try {
                // After the common control bytes, a label adds its ARGB fore color, the font
                // family name as a length-prefixed string, the font size as a four-byte float and
                // the style flags as an Int32.
                wr.Write(cntrl.ForeColor.ToArgb());
                wr.Write(cntrl.Font.Name);
                wr.Write(cntrl.Font.Size);
                wr.Write(Convert.ToInt32(cntrl.Font.Style));
            }
            catch (Exception e) {
                MainForm.log.Error("Skin.write_Label : " + e.Message);
            }
        }
        //====
        //==

        //==
        //====
        private void read_Label(BinaryReader r, Label cntrl) {
            read_Control(r, cntrl);
            try {
                // Rebuilds a new Font from the stored family, size and style in the same order
                // write_Label used. A failure is logged, and the label keeps the font it had
                // before.
                cntrl.ForeColor = Color.FromArgb(r.ReadInt32());
                string FontFamilyName = r.ReadString();
                float Size = r.ReadSingle();
                FontStyle FntStl = (FontStyle)r.ReadInt32();
                Font newFnt = new Font(FontFamilyName , Size , FntStl);
                cntrl.Font = newFnt;
            }
            catch (Exception e) {
                MainForm.log.Error("Skin.read_Label : " + e.Message);
            }
        }
        #endregion

        //==
        //====
        private void Save_ContMsgList(FileStream fs, BinaryWriter wr) {
            // controls
            write_Control(wr, MainForm.pa_msgList_tmpl);
            // The order of these calls is the file layout. Load_ContMsgList reads the same
            // controls with the matching read_ helpers in the same sequence, so any control added,
            // removed or moved here must change there in the same way.
            write_Control(wr, MainForm.txtBox);
            write_PictureBox(wr, MainForm.pic_MsgList);
            write_PictureBox(wr, MainForm.pic_Settings);
            write_PictureBox(wr, MainForm.pic_phone);
            write_PictureBox(wr, MainForm.pic_Info);
            write_PictureBox(wr, MainForm.pic_Delete);
            write_Label(wr, MainForm.la_msgList_Name);
            write_Label(wr, MainForm.la_msgList_Phone);
            write_Label(wr, MainForm.la_msgList_DT);
            write_Label(wr, MainForm.la_msgList_LastMsg);
            write_Label(wr, MainForm.la_msgList_cntnew);
            write_Label(wr, MainForm.la_msgList_cnttotal);


            // A constant false flag is stored after tp_1; Load_ContMsgList reads it and discards
            // it.
            bool SaveChatTab = false; //  !last chat tab!
            write_Control(wr, MainForm.tp_1);
            wr.Write(SaveChatTab);
            write_PictureBox(wr, MainForm.pic_capCont);
            write_PictureBox(wr, MainForm.pic_IncomMsg);


            write_Control(wr, MainForm.pa_chat1);
            write_Label(wr, MainForm.la_chatDT1);
            write_Label(wr, MainForm.la_chatMsg1);
            write_Label(wr, MainForm.la_chatName1);
            write_Label(wr, MainForm.la_chatPhone1);
            write_PictureBox(wr, MainForm.pic_chatAvat1);
            write_PictureBox(wr, MainForm.pic_chatDelMsg1);
            write_PictureBox(wr, MainForm.pic_chatCont1);

            write_Control(wr, MainForm.pa_chat2);
            write_Label(wr, MainForm.la_chatDT2);
            write_Label(wr, MainForm.la_chatMsg2);
            write_Label(wr, MainForm.la_chatName2);
            write_Label(wr, MainForm.la_chatPhone2);
            write_PictureBox(wr, MainForm.pic_chatAvat2);
            write_PictureBox(wr, MainForm.pic_chatDelMsg2);
            write_PictureBox(wr, MainForm.pic_chatCont2);


            write_PictureBox(wr, MainForm.pic_Smiles);
            write_PictureBox(wr, MainForm.pic_Trans);
            write_PictureBox(wr, MainForm.pic_Mute);
            write_PictureBox(wr, MainForm.pic_UsrCnfg);
            write_PictureBox(wr, MainForm.pic_Call);
            write_PictureBox(wr, MainForm.pic_History);
            write_PictureBox(wr, MainForm.pic_Send);

            // color`s
            wr.Write(MainForm.pa_Smiles.BackColor.ToArgb());
            // The tab page color is saved from tp_1. On load this value is applied to tp_3 and
            // copied to tp_1 and tp_2.
            wr.Write(MainForm.tp_1.BackColor.ToArgb());
            wr.Write(TabControl_bg.ToArgb());
            wr.Write(TabControl_Text.ToArgb());
            wr.Write(TabControl_c1.ToArgb());
            wr.Write(TabControl_c2.ToArgb());
            wr.Write(MainForm.pa_msgList_tmpl.BackColor.ToArgb());
            wr.Write(MainForm.pa_chat1.BackColor.ToArgb());
            wr.Write(MainForm.pa_chat2.BackColor.ToArgb());
        }
        //====
        //==

        //==
        //====
        private void Load_ContMsgList(FileStream fs, BinaryReader r) {
            // Cleared first because read_Control adds each control with Dictionary.Add, which
            // would throw for a control left over from an earlier Load.
            Visible.Clear();

            // controls
            read_Control(r, MainForm.pa_msgList_tmpl);
            read_Control(r, MainForm.txtBox);
            read_PictureBox(r, MainForm.pic_MsgList);
            read_PictureBox(r, MainForm.pic_Settings);
            read_PictureBox(r, MainForm.pic_phone);
            read_PictureBox(r, MainForm.pic_Info);
            read_PictureBox(r, MainForm.pic_Delete);
            read_Label(r, MainForm.la_msgList_Name);
            read_Label(r, MainForm.la_msgList_Phone);
            read_Label(r, MainForm.la_msgList_DT);
            read_Label(r, MainForm.la_msgList_LastMsg);
            read_Label(r, MainForm.la_msgList_cntnew);
            read_Label(r, MainForm.la_msgList_cnttotal);
            read_Control(r, MainForm.tp_1);
            // This is the flag written as SaveChatTab, read only to stay aligned with the writer.
            r.ReadBoolean();
            read_PictureBox(r, MainForm.pic_capCont);
            read_PictureBox(r, MainForm.pic_IncomMsg);

            read_Control(r, MainForm.pa_chat1);
            read_Label(r, MainForm.la_chatDT1);
            read_Label(r, MainForm.la_chatMsg1);
            read_Label(r, MainForm.la_chatName1);
            read_Label(r, MainForm.la_chatPhone1);
            read_PictureBox(r, MainForm.pic_chatAvat1);
            read_PictureBox(r, MainForm.pic_chatDelMsg1);
            read_PictureBox(r, MainForm.pic_chatCont1);

            read_Control(r, MainForm.pa_chat2);
            read_Label(r, MainForm.la_chatDT2);
            read_Label(r, MainForm.la_chatMsg2);
            read_Label(r, MainForm.la_chatName2);
            read_Label(r, MainForm.la_chatPhone2);
            read_PictureBox(r, MainForm.pic_chatAvat2);
            read_PictureBox(r, MainForm.pic_chatDelMsg2);
            read_PictureBox(r, MainForm.pic_chatCont2);
            read_PictureBox(r, MainForm.pic_Smiles);
            read_PictureBox(r, MainForm.pic_Trans);
            read_PictureBox(r, MainForm.pic_Mute);
            read_PictureBox(r, MainForm.pic_UsrCnfg);
            read_PictureBox(r, MainForm.pic_Call);
            read_PictureBox(r, MainForm.pic_History);
            read_PictureBox(r, MainForm.pic_Send);

            // color`s
            MainForm.pa_Smiles.BackColor = Color.FromArgb(r.ReadInt32());
            // The volume bar takes the smiles panel color, which the file does not store
            // separately.
            MainForm.tb_Volume.BackColor = MainForm.pa_Smiles.BackColor;

            MainForm.tp_3.BackColor = Color.FromArgb(r.ReadInt32());
            MainForm.tp_1.BackColor = MainForm.tp_3.BackColor;
            MainForm.tp_2.BackColor = MainForm.tp_3.BackColor;
            TabControl_bg = Color.FromArgb(r.ReadInt32());
            TabControl_Text = Color.FromArgb(r.ReadInt32());
            TabControl_c1 = Color.FromArgb(r.ReadInt32());
            TabControl_c2 = Color.FromArgb(r.ReadInt32());

            // These three colors repeat back colors that read_Control already set on the same
            // panels earlier in the stream. Because these values are read last, they decide the
            // final colors.
            MainForm.pa_msgList_tmpl.BackColor = Color.FromArgb(r.ReadInt32());
            MainForm.pa_chat1.BackColor = Color.FromArgb(r.ReadInt32());
            MainForm.pa_chat2.BackColor = Color.FromArgb(r.ReadInt32());
        }
        //====
        //==
        public void Save() {
            try {
                // The path is built by plain concatenation, with no separator inserted between
                // AppPath, dirSkin and SkinPath. FileMode.Create replaces any existing form.skn.
                string FileName = MainForm.Options.AppPath + MainForm.Options.dirSkin + MainForm.Options.SkinPath + @"/form.skn";

                using (FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite)) {
                    BinaryReader r = new BinaryReader(fs);
                    // Strings are written in UTF-16 (Encoding.Unicode) with a length prefix, and
                    // Load reads with the same encoding so that TimeFormat, font names and control
                    // names come back intact.
                    using (BinaryWriter wr = new BinaryWriter(fs, System.Text.Encoding.Unicode)){
                        try {
                            // save simple data`s
                            wr.Write(MainForm.Options.Version);
                            wr.Write(MainForm.Options.Release);
                            wr.Write(Screen.PrimaryScreen.Bounds.Width);
                            wr.Write(Screen.PrimaryScreen.Bounds.Height);
                            wr.Write(Reserved);
                            wr.Write(MainForm.TimeFormat);
                            wr.Write(TxtBoxH);
                            wr.Write(TxtBoxHd);

                            Save_ContMsgList(fs, wr);

                            write_BtnClick(wr);

                            // The smile sizes and the vibro icon size close the data, and
                            // write_Reserved then pads the end of the file.
                            wr.Write(SmileBtnWidth);
                            wr.Write(SmileBtnHeight);
                            wr.Write(SmileBtnSpace);
                            wr.Write(MainForm.pic_SigVibro.Width);
                            wr.Write(MainForm.pic_SigVibro.Height);

                            write_Reserved(wr);
                        }
                        catch (Exception e) {
                            // A write failure is logged here, and the using blocks still dispose
                            // the writer and the stream.
                            MainForm.log.Error("Skin.Save : " + e.Message);
                        }
                    }
                }
            }
            catch (Exception e) {
                MainForm.log.Error("Skin.Save 2 : " + e.Message);
            }
        }
        //==
        //====
        public void Load()
        {
            try
            {
                string FileName = MainForm.Options.AppPath + MainForm.Options.dirSkin + MainForm.Options.SkinPath + @"/form.skn";

                // A missing form.skn is treated as fatal: an error message is shown and the
                // application is asked to exit.
                if (System.IO.File.Exists(FileName))
                {
                    using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                    {
                        BinaryReader r = new BinaryReader(fs, System.Text.Encoding.Unicode);
                        try
                        {
                            // load simple data`s
                            Vers = r.ReadUInt32();
                            Rel = r.ReadUInt32();
                            ResW = r.ReadUInt32();
                            ResH = r.ReadUInt32();
                            // Reserved is kept so that the next Save writes the same value back.
                            Reserved = r.ReadUInt32();
                            string TF = r.ReadString();
                            MainForm.TimeFormat = TF;
                            TxtBoxH = r.ReadInt32();
                            TxtBoxHd = r.ReadInt32();
                            MainForm.pa_Inpt.Height = TxtBoxH;

                            // The control block comes before the button codes in the file, so it
                            // has to be read first.
                            Load_ContMsgList(fs, r);

                            // The handlers attached by an earlier Load are detached, by the codes
                            // they were attached with, before the file's codes replace them, so
                            // SetEvents does not attach each handler twice. Removal works by
                            // delegate equality, meaning the same target object and the same method.
                            if (BtnClick.Count > 0)
                                ClearEvents();
                            // Resets BtnClick to the defaults and then overrides them with the
                            // file's codes. The codes have to be final before SetEvents picks
                            // handlers from them.
                            read_BtnClick(r);

                            SetEvents();

                            SmileBtnWidth = r.ReadInt32();
                            SmileBtnHeight = r.ReadInt32();
                            SmileBtnSpace = r.ReadInt32();
                            
                            MainForm.pic_SigVibro.Width = r.ReadInt32();
                            MainForm.pic_SigVibro.Height = r.ReadInt32();

                            // The signal row is laid out from the vibro icon. The silent-mode and
                            // mute icons take its size and sit to its right, each after a gap of
                            // SmileBtnSpace / 2. Example: Vibro at Left 0 and Width 30 with a
                            // space of 3 gives a gap of 1, putting SilentMode at 31 and SigMute at
                            // 62.
                            MainForm.pic_Sig_SilentMode.Left = MainForm.pic_SigVibro.Left + MainForm.pic_SigVibro.Width + (SmileBtnSpace / 2);
                            MainForm.pic_Sig_SilentMode.Width = MainForm.pic_SigVibro.Width;
                            MainForm.pic_Sig_SilentMode.Height = MainForm.pic_SigVibro.Height;
                            MainForm.pic_SigMute.Left = MainForm.pic_Sig_SilentMode.Left + MainForm.pic_Sig_SilentMode.Width + (SmileBtnSpace / 2);
                            MainForm.pic_SigMute.Width = MainForm.pic_SigVibro.Width;
                            MainForm.pic_SigMute.Height = MainForm.pic_SigVibro.Height;

                            MainForm.tb_Volume.Dock = System.Windows.Forms.DockStyle.Right;
                            MainForm.pa_Signal.Width = frmMain.ScreenWidth;
                            // The volume bar, docked right, fills what is left of the screen-wide
                            // signal panel after the mute icon and a full SmileBtnSpace.
                            // Continuing the example with a screen width of 240: 240 - (62 + 30 +
                            // 3) = 145.
                            MainForm.tb_Volume.Width = MainForm.pa_Signal.Width - ( MainForm.pic_SigMute.Left + MainForm.pic_SigMute.Width + (SmileBtnSpace ) );

                            // The smiles panel height is button width plus spacing, which is 22 +
                            // 3 = 25 with the defaults; the signal panel height below matches the
                            // vibro icon.
                            MainForm.pa_Smiles.Height = SmileBtnWidth + SmileBtnSpace;
                            MainForm.pa_Signal.Height = MainForm.pic_SigVibro.Height;

                            // load images
                            try {                                                            
                                // Each image is optional, and a missing file sets its field to
                                // null. An exception here is logged by this block's own catch, so
                                // the layout and events above stay applied, while images after the
                                // failing one keep the values they had before.
                                string FileName2;                                
                                FileName2 = MainForm.Options.AppPath + MainForm.Options.dirSkin + MainForm.Options.SkinPath + @"/pic_BG";
                                if (System.IO.File.Exists(FileName2)) {
                                    Bitmap image = new Bitmap(Path.GetFullPath(FileName2));
                                    Img_BG = image;
                                } else {
                                    Img_BG = null;
                                }

                                FileName2 = MainForm.Options.AppPath + MainForm.Options.dirSkin + MainForm.Options.SkinPath + @"/noimg";
                                if (System.IO.File.Exists(FileName2)) {
                                    Bitmap image = new Bitmap(Path.GetFullPath(FileName2));
                                    Img_NoImg = image;
                                } else {
                                    Img_NoImg = null;
                                }

                                FileName2 = MainForm.Options.AppPath + MainForm.Options.dirSkin + MainForm.Options.SkinPath + @"/Sounds_on";
                                if (System.IO.File.Exists(FileName2)) {
                                    Bitmap image = new Bitmap(Path.GetFullPath(FileName2));
                                    Img_Sounds_on = image;
                                } else {
                                    Img_Sounds_on = null;
                                }

                                FileName2 = MainForm.Options.AppPath + MainForm.Options.dirSkin + MainForm.Options.SkinPath + @"/Sounds_off";
                                if (System.IO.File.Exists(FileName2)) {
                                    Bitmap image = new Bitmap(Path.GetFullPath(FileName2));
                                    Img_Sounds_off = image;
                                } else {
                                    Img_Sounds_off = null;
                                }

                                FileName2 = MainForm.Options.AppPath + MainForm.Options.dirSkin + MainForm.Options.SkinPath + @"/Vibro_on";
                                if (System.IO.File.Exists(FileName2)) {
                                    Bitmap image = new Bitmap(Path.GetFullPath(FileName2));
                                    Img_Vibro_on = image;
                                } else {
                                    Img_Vibro_on = null;
                                }

                                FileName2 = MainForm.Options.AppPath + MainForm.Options.dirSkin + MainForm.Options.SkinPath + @"/Vibro_off";
                                if (System.IO.File.Exists(FileName2)) {
                                    Bitmap image = new Bitmap(Path.GetFullPath(FileName2));
                                    Img_Vibro_off = image;
                                } else {
                                    Img_Vibro_off = null;
                                }

                                FileName2 = MainForm.Options.AppPath + MainForm.Options.dirSkin + MainForm.Options.SkinPath + @"/Smiles_on";
                                if (System.IO.File.Exists(FileName2)) {
                                    Bitmap image = new Bitmap(Path.GetFullPath(FileName2));
                                    Img_Smiles_on = image;
                                } else {
                                    Img_Smiles_on = null;
                                }

                                FileName2 = MainForm.Options.AppPath + MainForm.Options.dirSkin + MainForm.Options.SkinPath + @"/Smiles_off";
                                if (System.IO.File.Exists(FileName2)) {
                                    Bitmap image = new Bitmap(Path.GetFullPath(FileName2));
                                    Img_Smiles_off = image;
                                } else {
                                    Img_Smiles_off = null;
                                }
                                FileName2 = MainForm.Options.AppPath + MainForm.Options.dirSkin + MainForm.Options.SkinPath + @"/Contact_Info";
                                if (System.IO.File.Exists(FileName2)) {
                                    Bitmap image = new Bitmap(Path.GetFullPath(FileName2));
                                    Img_Contact_Info = image;
                                } else {
                                    Img_Contact_Info = null;
                                }
                                FileName2 = MainForm.Options.AppPath + MainForm.Options.dirSkin + MainForm.Options.SkinPath + @"/Contact_Add";
                                if (System.IO.File.Exists(FileName2)) {
                                    Bitmap image = new Bitmap(Path.GetFullPath(FileName2));
                                    Img_Contact_Add = image;
                                } else {
                                    Img_Contact_Add = null;
                                }
                                FileName2 = MainForm.Options.AppPath + MainForm.Options.dirSkin + MainForm.Options.SkinPath + @"/PanBG";
                                if (System.IO.File.Exists(FileName2)) {
                                    Bitmap image = new Bitmap(Path.GetFullPath(FileName2));
                                    Img_PanBG = image;
                                } else {
                                    Img_PanBG = null;
                                }
                            }
                            catch (Exception e) {
                                MainForm.log.Error("Skin load img : " + e.ToString());
                            }
                        }
                        catch (Exception e)
                        {
                            MainForm.log.Error("Skin.Load : " + e.Message);
                        }
                    }
                }
                else
                {
                    // The message joins the localized text, the skin path and the screen size,
                    // written as height x width.
                    MainForm.log.ErrorMsg(MainForm.Lng.D["emsg NoSkin"].ToString() + MainForm.Options.SkinPath + "   " + frmMain.ScreenHeight + @"x" + frmMain.ScreenWidth);
                    System.Windows.Forms.Application.Exit();
                }
            }
            catch (Exception e) {
                // Failures outside the inner block, such as opening the file, are logged here and
                // leave the current skin in place.
                MainForm.log.Error("Skin.Load 2 : " + e.Message);
            }
        }
    }
}
