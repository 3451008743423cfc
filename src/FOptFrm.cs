/*
 * Runs the options dialog, a tabbed form that copies the main form's option object and the static
 * signal settings of COptions into controls, then writes them back when the user saves.
 * GetFormValues fills the controls and lists the skin, smiles, language and splash folders under
 * the application path. StoreFormValues does the reverse, and the Save handler follows it by
 * reloading smiles, skin and language only if the combo handlers raised their change flags.
 * Per-contact profiles on the user-config tab are not held until Save: SetUserConfig writes them
 * the moment a watched control changes. isUsrCnfgChanging stops those writes while GetUserConfig
 * loads a profile. MainForm must be assigned before the form is used, because every handler
 * reaches options, language and logging through it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;




namespace LordaVel
{
	/// <summary>
	/// Summary description for FOptFrm.
	/// </summary>
	public class FOptFrm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Owning main form, assigned by the caller. Options, the language dictionary, the logger,
		/// the user-config store and the skin and smile reloads are all reached through it.
		/// </summary>
		public frmMain MainForm; 
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TabControl TabControl;
		private System.Windows.Forms.TabPage tp_1;
		private System.Windows.Forms.TabPage tp_2;
		private System.Windows.Forms.MenuItem mi_Save;
		private System.Windows.Forms.MenuItem mi_Cancel;
		private System.Windows.Forms.Label laAppPath;
		private System.Windows.Forms.TextBox txt_AppPath;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label laMsgPath;
		private System.Windows.Forms.TextBox txt_MsgPath;
		private System.Windows.Forms.Label laTemp;
		private System.Windows.Forms.TextBox txt_UserConfig;
		private System.Windows.Forms.Label laUserConfig;
		private System.Windows.Forms.TextBox txt_Temp;
		private System.Windows.Forms.CheckBox chb_ShowMenu;
		private System.Windows.Forms.CheckBox chb_ShowCap;
		private System.Windows.Forms.CheckBox chb_ShowIncomOnRcv;
		private System.Windows.Forms.CheckBox chb_InPan;
		private System.Windows.Forms.CheckBox chb_HideSend;
		private System.Windows.Forms.CheckBox chb_Minimize;
		private System.Windows.Forms.CheckBox chb_VisibleIncom;
		private System.Windows.Forms.TabPage tp_3;
		private System.Windows.Forms.Label laLng;
		private System.Windows.Forms.Label laSmiles;
		private System.Windows.Forms.Label laSkin;
		private System.Windows.Forms.ComboBox cbScrOrient;
		private System.Windows.Forms.Label laScrOrient;
		private System.Windows.Forms.ComboBox cb_Skin;
		private System.Windows.Forms.ComboBox cb_Smiles;
		private System.Windows.Forms.TabPage tp_5;
		private System.Windows.Forms.Label la_LastContLength;
		private System.Windows.Forms.ComboBox cb_LastContLength;
		private System.Windows.Forms.Button btn_EditLng;
		public System.Windows.Forms.ComboBox cb_Lng;
		private System.Windows.Forms.TabPage tp_6;
		private System.Windows.Forms.Panel pa_usr2;
		private System.Windows.Forms.TextBox txt_autoreply;
		private System.Windows.Forms.CheckBox chb_autoreply;
		private System.Windows.Forms.CheckBox chb_translit_out;
		private System.Windows.Forms.CheckBox chb_translit_in;
		private System.Windows.Forms.CheckBox chb_usrDelIn;
		private System.Windows.Forms.Button btn_usrSndFile;
		private System.Windows.Forms.Label la_SoundFile;
		private System.Windows.Forms.CheckBox chb_sound;
		private System.Windows.Forms.Button btn_usrNick;
		private System.Windows.Forms.TextBox txt_usrNick;
		private System.Windows.Forms.Label la_usrNick;
		private System.Windows.Forms.PictureBox pic_Avatar;
		private System.Windows.Forms.Panel pa_usr1;
		private System.Windows.Forms.Panel pa_usr3;
		private System.Windows.Forms.CheckBox chb_showSmiles;
		private System.Windows.Forms.Label laTimeFormat;
		private System.Windows.Forms.TextBox txtTimeFormat;
		private System.Windows.Forms.ComboBox cb_UserCnfg;
		private System.Windows.Forms.PictureBox btn_DelCnfg;
		private System.Windows.Forms.PictureBox btn_NewCnfg;
		private System.Windows.Forms.ContextMenu cm_Avatar;
		private System.Windows.Forms.MenuItem mi_Av_file;
		private System.Windows.Forms.MenuItem mi_Av_cont;
		private System.Windows.Forms.MenuItem mi_Av_Clear;
		private System.Windows.Forms.TabPage tp_7;
		private System.Windows.Forms.Label la_MyAvatar;
		private System.Windows.Forms.Label la_MyPhone;
		private System.Windows.Forms.Label la_MyNick;
		private System.Windows.Forms.PictureBox pic_MyAvatar;
		private System.Windows.Forms.TextBox txt_MyPhone;
		private System.Windows.Forms.TextBox txt_MyNick;
		private System.Windows.Forms.ComboBox cb_LastMsgLength;
		private System.Windows.Forms.Label la_LastMsgLength;
		private System.Windows.Forms.CheckBox chb_ShowRcvBaloon;
		private System.Windows.Forms.CheckBox chb_Ignore;
		private System.Windows.Forms.NumericUpDown num_Resend;
		private System.Windows.Forms.Label la_ResendCnt;
		private System.Windows.Forms.ComboBox cb_Splash;
		private System.Windows.Forms.Label laSplash;
		private System.Windows.Forms.CheckBox chb_showSplash;
		private System.Windows.Forms.TabPage tp_8;
		private System.Windows.Forms.Button btn_defSndFile;
		private System.Windows.Forms.Label la_SoundFile_def;
		private System.Windows.Forms.Label la_Sound_def;
		private System.Windows.Forms.Label la_SignalVolume;
		private System.Windows.Forms.TrackBar tb_Volume;
		private System.Windows.Forms.CheckBox chb_SilentMode;
		private System.Windows.Forms.CheckBox chb_Vibro;
		private System.Windows.Forms.TrackBar tb_VibroPause;
		private System.Windows.Forms.Label la_VibroPause;
		private System.Windows.Forms.NumericUpDown num_VibroRepeat;
		private System.Windows.Forms.Label la_VibroRepeat;
		private System.Windows.Forms.Label la_VibroChanel;
		private System.Windows.Forms.ComboBox cb_VibroChanel;
		private System.Windows.Forms.TrackBar tb_VibroLength;
		private System.Windows.Forms.Label la_VibroLength;
		private System.Windows.Forms.CheckBox chb_SelContFilt;
		private System.Windows.Forms.Button btn_PhoneFromSim;

		/// <summary>
		/// Raised by cb_Lng's SelectedIndexChanged, including selections GetFormValues makes
		/// itself. Save reloads the dictionary and the editor button loads the chosen file only
		/// while this is true.
		/// </summary>
		private bool isLngChanged;
		/// <summary>
		/// Raised when a skin is picked. It is cleared by ChangeSkin after the reload, and at the
		/// end of GetFormValues so that filling the list does not count as a change.
		/// </summary>
		private bool isSkinChanged;
		/// <summary>
		/// Same pattern as the skin flag, for the smiles folder. ChangeSmiles and the end of
		/// GetFormValues clear it.
		/// </summary>
		private bool isSmilesChanged;
		/// <summary>
		/// True while GetUserConfig is writing profile values into controls. Those writes raise
		/// CheckStateChanged, and this flag makes SetUserConfig ignore them instead of saving a
		/// half-loaded profile.
		/// </summary>
		private bool isUsrCnfgChanging;
		/// <summary>
		/// Set only by btn_defSndFile_Click. When it is true, StoreFormValues writes the new
		/// default sound file into the default profile and saves that profile.
		/// </summary>
		private bool isDefSoundFileChanged;

		/// <summary>
		/// Most recently loaded avatar bitmap, shared by the contact avatar and the own-avatar
		/// picture. Each load replaces the reference that the picture box displays.
		/// </summary>
		private Bitmap tmpBmp;

		

		/// <summary>
		/// Disposes the designer component container on explicit disposal, then lets the base form
		/// release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

                #region Windows Form Designer generated code
                /// <summary>
                /// Builds seven tab pages and wires events. The skin, smiles and language combos
                /// only raise change flags. Every per-contact check box (CheckStateChanged) and the
                /// nick and autoreply boxes (LostFocus) route to UserCnfgChanged. The avatar
                /// picture opens cm_Avatar. Track bar ranges are set here: volume 0..255, so it
                /// fits the byte cast in StoreFormValues, and vibro length and pause 0..3000. Vibro
                /// repeat is 1..9 and resend count 0..10. Most captions set here are replaced by
                /// SetLanguage on Load.
                /// </summary>
                private void InitializeComponent() {
                        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FOptFrm));
                        this.mainMenu1 = new System.Windows.Forms.MainMenu();
                        this.mi_Save = new System.Windows.Forms.MenuItem();
                        this.mi_Cancel = new System.Windows.Forms.MenuItem();
                        this.TabControl = new System.Windows.Forms.TabControl();
                        this.tp_2 = new System.Windows.Forms.TabPage();
                        this.chb_ShowRcvBaloon = new System.Windows.Forms.CheckBox();
                        this.cbScrOrient = new System.Windows.Forms.ComboBox();
                        this.laScrOrient = new System.Windows.Forms.Label();
                        this.chb_Minimize = new System.Windows.Forms.CheckBox();
                        this.chb_VisibleIncom = new System.Windows.Forms.CheckBox();
                        this.chb_HideSend = new System.Windows.Forms.CheckBox();
                        this.chb_ShowMenu = new System.Windows.Forms.CheckBox();
                        this.chb_ShowCap = new System.Windows.Forms.CheckBox();
                        this.chb_ShowIncomOnRcv = new System.Windows.Forms.CheckBox();
                        this.chb_InPan = new System.Windows.Forms.CheckBox();
                        this.tp_8 = new System.Windows.Forms.TabPage();
                        this.tb_VibroLength = new System.Windows.Forms.TrackBar();
                        this.la_VibroLength = new System.Windows.Forms.Label();
                        this.tb_VibroPause = new System.Windows.Forms.TrackBar();
                        this.la_VibroPause = new System.Windows.Forms.Label();
                        this.num_VibroRepeat = new System.Windows.Forms.NumericUpDown();
                        this.la_VibroRepeat = new System.Windows.Forms.Label();
                        this.la_VibroChanel = new System.Windows.Forms.Label();
                        this.cb_VibroChanel = new System.Windows.Forms.ComboBox();
                        this.btn_defSndFile = new System.Windows.Forms.Button();
                        this.la_SoundFile_def = new System.Windows.Forms.Label();
                        this.la_Sound_def = new System.Windows.Forms.Label();
                        this.la_SignalVolume = new System.Windows.Forms.Label();
                        this.tb_Volume = new System.Windows.Forms.TrackBar();
                        this.chb_SilentMode = new System.Windows.Forms.CheckBox();
                        this.chb_Vibro = new System.Windows.Forms.CheckBox();
                        this.tp_3 = new System.Windows.Forms.TabPage();
                        this.cb_Splash = new System.Windows.Forms.ComboBox();
                        this.laSplash = new System.Windows.Forms.Label();
                        this.txtTimeFormat = new System.Windows.Forms.TextBox();
                        this.laTimeFormat = new System.Windows.Forms.Label();
                        this.btn_EditLng = new System.Windows.Forms.Button();
                        this.cb_Smiles = new System.Windows.Forms.ComboBox();
                        this.cb_Lng = new System.Windows.Forms.ComboBox();
                        this.cb_Skin = new System.Windows.Forms.ComboBox();
                        this.laLng = new System.Windows.Forms.Label();
                        this.laSmiles = new System.Windows.Forms.Label();
                        this.laSkin = new System.Windows.Forms.Label();
                        this.tp_5 = new System.Windows.Forms.TabPage();
                        this.chb_SelContFilt = new System.Windows.Forms.CheckBox();
                        this.chb_showSplash = new System.Windows.Forms.CheckBox();
                        this.num_Resend = new System.Windows.Forms.NumericUpDown();
                        this.la_ResendCnt = new System.Windows.Forms.Label();
                        this.cb_LastMsgLength = new System.Windows.Forms.ComboBox();
                        this.la_LastMsgLength = new System.Windows.Forms.Label();
                        this.chb_showSmiles = new System.Windows.Forms.CheckBox();
                        this.cb_LastContLength = new System.Windows.Forms.ComboBox();
                        this.la_LastContLength = new System.Windows.Forms.Label();
                        this.tp_6 = new System.Windows.Forms.TabPage();
                        this.pa_usr2 = new System.Windows.Forms.Panel();
                        this.chb_Ignore = new System.Windows.Forms.CheckBox();
                        this.txt_autoreply = new System.Windows.Forms.TextBox();
                        this.chb_autoreply = new System.Windows.Forms.CheckBox();
                        this.chb_translit_out = new System.Windows.Forms.CheckBox();
                        this.chb_translit_in = new System.Windows.Forms.CheckBox();
                        this.chb_usrDelIn = new System.Windows.Forms.CheckBox();
                        this.btn_usrSndFile = new System.Windows.Forms.Button();
                        this.la_SoundFile = new System.Windows.Forms.Label();
                        this.chb_sound = new System.Windows.Forms.CheckBox();
                        this.btn_usrNick = new System.Windows.Forms.Button();
                        this.txt_usrNick = new System.Windows.Forms.TextBox();
                        this.la_usrNick = new System.Windows.Forms.Label();
                        this.pic_Avatar = new System.Windows.Forms.PictureBox();
                        this.cm_Avatar = new System.Windows.Forms.ContextMenu();
                        this.mi_Av_file = new System.Windows.Forms.MenuItem();
                        this.mi_Av_cont = new System.Windows.Forms.MenuItem();
                        this.mi_Av_Clear = new System.Windows.Forms.MenuItem();
                        this.pa_usr1 = new System.Windows.Forms.Panel();
                        this.cb_UserCnfg = new System.Windows.Forms.ComboBox();
                        this.pa_usr3 = new System.Windows.Forms.Panel();
                        this.btn_DelCnfg = new System.Windows.Forms.PictureBox();
                        this.btn_NewCnfg = new System.Windows.Forms.PictureBox();
                        this.tp_7 = new System.Windows.Forms.TabPage();
                        this.pic_MyAvatar = new System.Windows.Forms.PictureBox();
                        this.txt_MyPhone = new System.Windows.Forms.TextBox();
                        this.txt_MyNick = new System.Windows.Forms.TextBox();
                        this.la_MyAvatar = new System.Windows.Forms.Label();
                        this.la_MyPhone = new System.Windows.Forms.Label();
                        this.la_MyNick = new System.Windows.Forms.Label();
                        this.tp_1 = new System.Windows.Forms.TabPage();
                        this.txt_UserConfig = new System.Windows.Forms.TextBox();
                        this.laUserConfig = new System.Windows.Forms.Label();
                        this.txt_Temp = new System.Windows.Forms.TextBox();
                        this.laTemp = new System.Windows.Forms.Label();
                        this.txt_MsgPath = new System.Windows.Forms.TextBox();
                        this.laMsgPath = new System.Windows.Forms.Label();
                        this.txt_AppPath = new System.Windows.Forms.TextBox();
                        this.laAppPath = new System.Windows.Forms.Label();
                        this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
                        this.btn_PhoneFromSim = new System.Windows.Forms.Button();
                        this.TabControl.SuspendLayout();
                        this.tp_2.SuspendLayout();
                        this.tp_8.SuspendLayout();
                        this.tp_3.SuspendLayout();
                        this.tp_5.SuspendLayout();
                        this.tp_6.SuspendLayout();
                        this.pa_usr2.SuspendLayout();
                        this.pa_usr1.SuspendLayout();
                        this.pa_usr3.SuspendLayout();
                        this.tp_7.SuspendLayout();
                        this.tp_1.SuspendLayout();
                        this.SuspendLayout();
                        // 
                        // mainMenu1
                        // 
                        this.mainMenu1.MenuItems.Add(this.mi_Save);
                        this.mainMenu1.MenuItems.Add(this.mi_Cancel);
                        // 
                        // mi_Save
                        // 
                        this.mi_Save.Text = "Save";
                        this.mi_Save.Click += new System.EventHandler(this.menuItem1_Click);
                        // 
                        // mi_Cancel
                        // 
                        this.mi_Cancel.Text = "Cancel";
                        this.mi_Cancel.Click += new System.EventHandler(this.menuItem2_Click);
                        // 
                        // TabControl
                        // 
                        this.TabControl.Controls.Add(this.tp_2);
                        this.TabControl.Controls.Add(this.tp_8);
                        this.TabControl.Controls.Add(this.tp_3);
                        this.TabControl.Controls.Add(this.tp_5);
                        this.TabControl.Controls.Add(this.tp_6);
                        this.TabControl.Controls.Add(this.tp_7);
                        this.TabControl.Controls.Add(this.tp_1);
                        this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.TabControl.Location = new System.Drawing.Point(0, 0);
                        this.TabControl.Name = "TabControl";
                        this.TabControl.SelectedIndex = 0;
                        this.TabControl.Size = new System.Drawing.Size(240, 294);
                        this.TabControl.TabIndex = 0;
                        this.TabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
                        // 
                        // tp_2
                        // 
                        this.tp_2.AutoScroll = true;
                        this.tp_2.Controls.Add(this.chb_ShowRcvBaloon);
                        this.tp_2.Controls.Add(this.cbScrOrient);
                        this.tp_2.Controls.Add(this.laScrOrient);
                        this.tp_2.Controls.Add(this.chb_Minimize);
                        this.tp_2.Controls.Add(this.chb_VisibleIncom);
                        this.tp_2.Controls.Add(this.chb_HideSend);
                        this.tp_2.Controls.Add(this.chb_ShowMenu);
                        this.tp_2.Controls.Add(this.chb_ShowCap);
                        this.tp_2.Controls.Add(this.chb_ShowIncomOnRcv);
                        this.tp_2.Controls.Add(this.chb_InPan);
                        this.tp_2.Location = new System.Drawing.Point(0, 0);
                        this.tp_2.Name = "tp_2";
                        this.tp_2.Size = new System.Drawing.Size(240, 271);
                        this.tp_2.Text = "View";
                        // 
                        // chb_ShowRcvBaloon
                        // 
                        this.chb_ShowRcvBaloon.Location = new System.Drawing.Point(11, 161);
                        this.chb_ShowRcvBaloon.Name = "chb_ShowRcvBaloon";
                        this.chb_ShowRcvBaloon.Size = new System.Drawing.Size(210, 20);
                        this.chb_ShowRcvBaloon.TabIndex = 13;
                        this.chb_ShowRcvBaloon.Text = "chb_ShowRcvBaloon";
                        // 
                        // cbScrOrient
                        // 
                        this.cbScrOrient.Items.Add("Vertical");
                        this.cbScrOrient.Items.Add("Horizontal R");
                        this.cbScrOrient.Items.Add("Horizontal L");
                        this.cbScrOrient.Location = new System.Drawing.Point(110, 206);
                        this.cbScrOrient.Name = "cbScrOrient";
                        this.cbScrOrient.Size = new System.Drawing.Size(125, 22);
                        this.cbScrOrient.TabIndex = 11;
                        // 
                        // laScrOrient
                        // 
                        this.laScrOrient.Location = new System.Drawing.Point(8, 208);
                        this.laScrOrient.Name = "laScrOrient";
                        this.laScrOrient.Size = new System.Drawing.Size(100, 20);
                        this.laScrOrient.Text = "laScrOrient";
                        // 
                        // chb_Minimize
                        // 
                        this.chb_Minimize.Location = new System.Drawing.Point(11, 140);
                        this.chb_Minimize.Name = "chb_Minimize";
                        this.chb_Minimize.Size = new System.Drawing.Size(210, 20);
                        this.chb_Minimize.TabIndex = 8;
                        this.chb_Minimize.Text = "chb_Minimize";
                        // 
                        // chb_VisibleIncom
                        // 
                        this.chb_VisibleIncom.Location = new System.Drawing.Point(11, 119);
                        this.chb_VisibleIncom.Name = "chb_VisibleIncom";
                        this.chb_VisibleIncom.Size = new System.Drawing.Size(210, 20);
                        this.chb_VisibleIncom.TabIndex = 7;
                        this.chb_VisibleIncom.Text = "chb_VisibleIncom";
                        // 
                        // chb_HideSend
                        // 
                        this.chb_HideSend.Location = new System.Drawing.Point(11, 98);
                        this.chb_HideSend.Name = "chb_HideSend";
                        this.chb_HideSend.Size = new System.Drawing.Size(210, 20);
                        this.chb_HideSend.TabIndex = 6;
                        this.chb_HideSend.Text = "chb_HideSend";
                        // 
                        // chb_ShowMenu
                        // 
                        this.chb_ShowMenu.Location = new System.Drawing.Point(11, 32);
                        this.chb_ShowMenu.Name = "chb_ShowMenu";
                        this.chb_ShowMenu.Size = new System.Drawing.Size(210, 20);
                        this.chb_ShowMenu.TabIndex = 5;
                        this.chb_ShowMenu.Text = "chb_ShowMenu";
                        // 
                        // chb_ShowCap
                        // 
                        this.chb_ShowCap.Location = new System.Drawing.Point(11, 55);
                        this.chb_ShowCap.Name = "chb_ShowCap";
                        this.chb_ShowCap.Size = new System.Drawing.Size(210, 20);
                        this.chb_ShowCap.TabIndex = 4;
                        this.chb_ShowCap.Text = "chb_ShowCap";
                        // 
                        // chb_ShowIncomOnRcv
                        // 
                        this.chb_ShowIncomOnRcv.Location = new System.Drawing.Point(11, 75);
                        this.chb_ShowIncomOnRcv.Name = "chb_ShowIncomOnRcv";
                        this.chb_ShowIncomOnRcv.Size = new System.Drawing.Size(210, 20);
                        this.chb_ShowIncomOnRcv.TabIndex = 3;
                        this.chb_ShowIncomOnRcv.Text = "chb_ShowIncom";
                        // 
                        // chb_InPan
                        // 
                        this.chb_InPan.Location = new System.Drawing.Point(11, 11);
                        this.chb_InPan.Name = "chb_InPan";
                        this.chb_InPan.Size = new System.Drawing.Size(210, 20);
                        this.chb_InPan.TabIndex = 2;
                        this.chb_InPan.Text = "chb_InPan";
                        // 
                        // tp_8
                        // 
                        this.tp_8.Controls.Add(this.tb_VibroLength);
                        this.tp_8.Controls.Add(this.la_VibroLength);
                        this.tp_8.Controls.Add(this.tb_VibroPause);
                        this.tp_8.Controls.Add(this.la_VibroPause);
                        this.tp_8.Controls.Add(this.num_VibroRepeat);
                        this.tp_8.Controls.Add(this.la_VibroRepeat);
                        this.tp_8.Controls.Add(this.la_VibroChanel);
                        this.tp_8.Controls.Add(this.cb_VibroChanel);
                        this.tp_8.Controls.Add(this.btn_defSndFile);
                        this.tp_8.Controls.Add(this.la_SoundFile_def);
                        this.tp_8.Controls.Add(this.la_Sound_def);
                        this.tp_8.Controls.Add(this.la_SignalVolume);
                        this.tp_8.Controls.Add(this.tb_Volume);
                        this.tp_8.Controls.Add(this.chb_SilentMode);
                        this.tp_8.Controls.Add(this.chb_Vibro);
                        this.tp_8.Location = new System.Drawing.Point(0, 0);
                        this.tp_8.Name = "tp_8";
                        this.tp_8.Size = new System.Drawing.Size(232, 268);
                        this.tp_8.Text = "Signals";
                        // 
                        // tb_VibroLength
                        // 
                        this.tb_VibroLength.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.tb_VibroLength.Location = new System.Drawing.Point(15, 114);
                        this.tb_VibroLength.Maximum = 3000;
                        this.tb_VibroLength.Name = "tb_VibroLength";
                        this.tb_VibroLength.Size = new System.Drawing.Size(202, 21);
                        this.tb_VibroLength.TabIndex = 21;
                        this.tb_VibroLength.TickFrequency = 150;
                        // 
                        // la_VibroLength
                        // 
                        this.la_VibroLength.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.la_VibroLength.Location = new System.Drawing.Point(15, 99);
                        this.la_VibroLength.Name = "la_VibroLength";
                        this.la_VibroLength.Size = new System.Drawing.Size(159, 20);
                        this.la_VibroLength.Text = "la_VibroLength";
                        // 
                        // tb_VibroPause
                        // 
                        this.tb_VibroPause.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.tb_VibroPause.Location = new System.Drawing.Point(15, 151);
                        this.tb_VibroPause.Maximum = 3000;
                        this.tb_VibroPause.Name = "tb_VibroPause";
                        this.tb_VibroPause.Size = new System.Drawing.Size(202, 21);
                        this.tb_VibroPause.TabIndex = 19;
                        this.tb_VibroPause.TickFrequency = 150;
                        // 
                        // la_VibroPause
                        // 
                        this.la_VibroPause.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.la_VibroPause.Location = new System.Drawing.Point(15, 138);
                        this.la_VibroPause.Name = "la_VibroPause";
                        this.la_VibroPause.Size = new System.Drawing.Size(159, 20);
                        this.la_VibroPause.Text = "la_VibroPause";
                        // 
                        // num_VibroRepeat
                        // 
                        this.num_VibroRepeat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                        this.num_VibroRepeat.Location = new System.Drawing.Point(170, 77);
                        this.num_VibroRepeat.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
                        this.num_VibroRepeat.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
                        this.num_VibroRepeat.Name = "num_VibroRepeat";
                        this.num_VibroRepeat.Size = new System.Drawing.Size(47, 22);
                        this.num_VibroRepeat.TabIndex = 17;
                        this.num_VibroRepeat.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
                        // 
                        // la_VibroRepeat
                        // 
                        this.la_VibroRepeat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.la_VibroRepeat.Location = new System.Drawing.Point(15, 79);
                        this.la_VibroRepeat.Name = "la_VibroRepeat";
                        this.la_VibroRepeat.Size = new System.Drawing.Size(149, 20);
                        this.la_VibroRepeat.Text = "la_VibroRepeat";
                        // 
                        // la_VibroChanel
                        // 
                        this.la_VibroChanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.la_VibroChanel.Location = new System.Drawing.Point(15, 59);
                        this.la_VibroChanel.Name = "la_VibroChanel";
                        this.la_VibroChanel.Size = new System.Drawing.Size(149, 20);
                        this.la_VibroChanel.Text = "la_VibroChanel";
                        // 
                        // cb_VibroChanel
                        // 
                        this.cb_VibroChanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                        this.cb_VibroChanel.Location = new System.Drawing.Point(170, 55);
                        this.cb_VibroChanel.Name = "cb_VibroChanel";
                        this.cb_VibroChanel.Size = new System.Drawing.Size(47, 22);
                        this.cb_VibroChanel.TabIndex = 14;
                        // 
                        // btn_defSndFile
                        // 
                        this.btn_defSndFile.Location = new System.Drawing.Point(204, 215);
                        this.btn_defSndFile.Name = "btn_defSndFile";
                        this.btn_defSndFile.Size = new System.Drawing.Size(21, 21);
                        this.btn_defSndFile.TabIndex = 10;
                        this.btn_defSndFile.Text = "<";
                        this.btn_defSndFile.Click += new System.EventHandler(this.btn_defSndFile_Click);
                        // 
                        // la_SoundFile_def
                        // 
                        this.la_SoundFile_def.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.la_SoundFile_def.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
                        this.la_SoundFile_def.Location = new System.Drawing.Point(31, 238);
                        this.la_SoundFile_def.Name = "la_SoundFile_def";
                        this.la_SoundFile_def.Size = new System.Drawing.Size(186, 26);
                        this.la_SoundFile_def.Text = "la_SoundFile_def";
                        // 
                        // la_Sound_def
                        // 
                        this.la_Sound_def.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.la_Sound_def.Location = new System.Drawing.Point(15, 216);
                        this.la_Sound_def.Name = "la_Sound_def";
                        this.la_Sound_def.Size = new System.Drawing.Size(163, 20);
                        this.la_Sound_def.Text = "la_Sound_def";
                        // 
                        // la_SignalVolume
                        // 
                        this.la_SignalVolume.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.la_SignalVolume.Location = new System.Drawing.Point(15, 175);
                        this.la_SignalVolume.Name = "la_SignalVolume";
                        this.la_SignalVolume.Size = new System.Drawing.Size(199, 20);
                        this.la_SignalVolume.Text = "la_SignalVolume";
                        // 
                        // tb_Volume
                        // 
                        this.tb_Volume.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.tb_Volume.Location = new System.Drawing.Point(15, 193);
                        this.tb_Volume.Maximum = 255;
                        this.tb_Volume.Name = "tb_Volume";
                        this.tb_Volume.Size = new System.Drawing.Size(202, 21);
                        this.tb_Volume.TabIndex = 6;
                        this.tb_Volume.TickFrequency = 10;
                        // 
                        // chb_SilentMode
                        // 
                        this.chb_SilentMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.chb_SilentMode.Location = new System.Drawing.Point(15, 7);
                        this.chb_SilentMode.Name = "chb_SilentMode";
                        this.chb_SilentMode.Size = new System.Drawing.Size(202, 20);
                        this.chb_SilentMode.TabIndex = 4;
                        this.chb_SilentMode.Text = "chb_SilentMode";
                        // 
                        // chb_Vibro
                        // 
                        this.chb_Vibro.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.chb_Vibro.Location = new System.Drawing.Point(15, 33);
                        this.chb_Vibro.Name = "chb_Vibro";
                        this.chb_Vibro.Size = new System.Drawing.Size(202, 20);
                        this.chb_Vibro.TabIndex = 3;
                        this.chb_Vibro.Text = "chb_Vibro";
                        // 
                        // tp_3
                        // 
                        this.tp_3.AutoScroll = true;
                        this.tp_3.Controls.Add(this.cb_Splash);
                        this.tp_3.Controls.Add(this.laSplash);
                        this.tp_3.Controls.Add(this.txtTimeFormat);
                        this.tp_3.Controls.Add(this.laTimeFormat);
                        this.tp_3.Controls.Add(this.btn_EditLng);
                        this.tp_3.Controls.Add(this.cb_Smiles);
                        this.tp_3.Controls.Add(this.cb_Lng);
                        this.tp_3.Controls.Add(this.cb_Skin);
                        this.tp_3.Controls.Add(this.laLng);
                        this.tp_3.Controls.Add(this.laSmiles);
                        this.tp_3.Controls.Add(this.laSkin);
                        this.tp_3.Location = new System.Drawing.Point(0, 0);
                        this.tp_3.Name = "tp_3";
                        this.tp_3.Size = new System.Drawing.Size(232, 268);
                        this.tp_3.Text = "Skin";
                        // 
                        // cb_Splash
                        // 
                        this.cb_Splash.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.cb_Splash.Location = new System.Drawing.Point(15, 110);
                        this.cb_Splash.Name = "cb_Splash";
                        this.cb_Splash.Size = new System.Drawing.Size(210, 22);
                        this.cb_Splash.TabIndex = 41;
                        // 
                        // laSplash
                        // 
                        this.laSplash.Location = new System.Drawing.Point(7, 96);
                        this.laSplash.Name = "laSplash";
                        this.laSplash.Size = new System.Drawing.Size(100, 20);
                        this.laSplash.Text = "laSplash";
                        // 
                        // txtTimeFormat
                        // 
                        this.txtTimeFormat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.txtTimeFormat.Location = new System.Drawing.Point(96, 232);
                        this.txtTimeFormat.Name = "txtTimeFormat";
                        this.txtTimeFormat.Size = new System.Drawing.Size(129, 21);
                        this.txtTimeFormat.TabIndex = 35;
                        // 
                        // laTimeFormat
                        // 
                        this.laTimeFormat.Location = new System.Drawing.Point(7, 234);
                        this.laTimeFormat.Name = "laTimeFormat";
                        this.laTimeFormat.Size = new System.Drawing.Size(86, 18);
                        this.laTimeFormat.Text = "laTimeFormat";
                        // 
                        // btn_EditLng
                        // 
                        this.btn_EditLng.Location = new System.Drawing.Point(40, 193);
                        this.btn_EditLng.Name = "btn_EditLng";
                        this.btn_EditLng.Size = new System.Drawing.Size(163, 20);
                        this.btn_EditLng.TabIndex = 30;
                        this.btn_EditLng.Text = "Edit Language File";
                        this.btn_EditLng.Click += new System.EventHandler(this.btn_EditLng_Click);
                        // 
                        // cb_Smiles
                        // 
                        this.cb_Smiles.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.cb_Smiles.Location = new System.Drawing.Point(15, 69);
                        this.cb_Smiles.Name = "cb_Smiles";
                        this.cb_Smiles.Size = new System.Drawing.Size(210, 22);
                        this.cb_Smiles.TabIndex = 26;
                        this.cb_Smiles.SelectedIndexChanged += new System.EventHandler(this.cb_Smiles_SelectedIndexChanged);
                        // 
                        // cb_Lng
                        // 
                        this.cb_Lng.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.cb_Lng.Location = new System.Drawing.Point(15, 149);
                        this.cb_Lng.Name = "cb_Lng";
                        this.cb_Lng.Size = new System.Drawing.Size(210, 22);
                        this.cb_Lng.TabIndex = 25;
                        this.cb_Lng.SelectedIndexChanged += new System.EventHandler(this.cb_Lng_SelectedIndexChanged);
                        // 
                        // cb_Skin
                        // 
                        this.cb_Skin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.cb_Skin.Location = new System.Drawing.Point(15, 30);
                        this.cb_Skin.Name = "cb_Skin";
                        this.cb_Skin.Size = new System.Drawing.Size(210, 22);
                        this.cb_Skin.TabIndex = 24;
                        this.cb_Skin.SelectedIndexChanged += new System.EventHandler(this.cb_Skin_SelectedIndexChanged);
                        // 
                        // laLng
                        // 
                        this.laLng.Location = new System.Drawing.Point(7, 133);
                        this.laLng.Name = "laLng";
                        this.laLng.Size = new System.Drawing.Size(100, 20);
                        this.laLng.Text = "laLng";
                        // 
                        // laSmiles
                        // 
                        this.laSmiles.Location = new System.Drawing.Point(7, 55);
                        this.laSmiles.Name = "laSmiles";
                        this.laSmiles.Size = new System.Drawing.Size(100, 20);
                        this.laSmiles.Text = "laSmiles";
                        // 
                        // laSkin
                        // 
                        this.laSkin.Location = new System.Drawing.Point(7, 13);
                        this.laSkin.Name = "laSkin";
                        this.laSkin.Size = new System.Drawing.Size(100, 20);
                        this.laSkin.Text = "laSkin";
                        // 
                        // tp_5
                        // 
                        this.tp_5.AutoScroll = true;
                        this.tp_5.Controls.Add(this.chb_SelContFilt);
                        this.tp_5.Controls.Add(this.chb_showSplash);
                        this.tp_5.Controls.Add(this.num_Resend);
                        this.tp_5.Controls.Add(this.la_ResendCnt);
                        this.tp_5.Controls.Add(this.cb_LastMsgLength);
                        this.tp_5.Controls.Add(this.la_LastMsgLength);
                        this.tp_5.Controls.Add(this.chb_showSmiles);
                        this.tp_5.Controls.Add(this.cb_LastContLength);
                        this.tp_5.Controls.Add(this.la_LastContLength);
                        this.tp_5.Location = new System.Drawing.Point(0, 0);
                        this.tp_5.Name = "tp_5";
                        this.tp_5.Size = new System.Drawing.Size(232, 268);
                        this.tp_5.Text = "Perfomance";
                        // 
                        // chb_SelContFilt
                        // 
                        this.chb_SelContFilt.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.chb_SelContFilt.Location = new System.Drawing.Point(9, 151);
                        this.chb_SelContFilt.Name = "chb_SelContFilt";
                        this.chb_SelContFilt.Size = new System.Drawing.Size(217, 18);
                        this.chb_SelContFilt.TabIndex = 18;
                        this.chb_SelContFilt.Text = "chb_SelContFilt";
                        // 
                        // chb_showSplash
                        // 
                        this.chb_showSplash.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.chb_showSplash.Location = new System.Drawing.Point(9, 127);
                        this.chb_showSplash.Name = "chb_showSplash";
                        this.chb_showSplash.Size = new System.Drawing.Size(217, 18);
                        this.chb_showSplash.TabIndex = 14;
                        this.chb_showSplash.Text = "chb_showSplash";
                        // 
                        // num_Resend
                        // 
                        this.num_Resend.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                        this.num_Resend.Location = new System.Drawing.Point(169, 68);
                        this.num_Resend.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
                        this.num_Resend.Name = "num_Resend";
                        this.num_Resend.Size = new System.Drawing.Size(51, 22);
                        this.num_Resend.TabIndex = 10;
                        this.num_Resend.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
                        // 
                        // la_ResendCnt
                        // 
                        this.la_ResendCnt.Location = new System.Drawing.Point(9, 70);
                        this.la_ResendCnt.Name = "la_ResendCnt";
                        this.la_ResendCnt.Size = new System.Drawing.Size(100, 20);
                        this.la_ResendCnt.Text = "la_ResendCnt";
                        // 
                        // cb_LastMsgLength
                        // 
                        this.cb_LastMsgLength.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                        this.cb_LastMsgLength.Items.Add("5");
                        this.cb_LastMsgLength.Items.Add("10");
                        this.cb_LastMsgLength.Items.Add("25");
                        this.cb_LastMsgLength.Items.Add("50");
                        this.cb_LastMsgLength.Items.Add("75");
                        this.cb_LastMsgLength.Items.Add("100");
                        this.cb_LastMsgLength.Location = new System.Drawing.Point(169, 37);
                        this.cb_LastMsgLength.Name = "cb_LastMsgLength";
                        this.cb_LastMsgLength.Size = new System.Drawing.Size(54, 22);
                        this.cb_LastMsgLength.TabIndex = 6;
                        // 
                        // la_LastMsgLength
                        // 
                        this.la_LastMsgLength.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.la_LastMsgLength.Location = new System.Drawing.Point(9, 39);
                        this.la_LastMsgLength.Name = "la_LastMsgLength";
                        this.la_LastMsgLength.Size = new System.Drawing.Size(155, 20);
                        this.la_LastMsgLength.Text = "la_LastMsgLength";
                        // 
                        // chb_showSmiles
                        // 
                        this.chb_showSmiles.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.chb_showSmiles.Location = new System.Drawing.Point(9, 103);
                        this.chb_showSmiles.Name = "chb_showSmiles";
                        this.chb_showSmiles.Size = new System.Drawing.Size(217, 18);
                        this.chb_showSmiles.TabIndex = 3;
                        this.chb_showSmiles.Text = "chb_showSmiles";
                        // 
                        // cb_LastContLength
                        // 
                        this.cb_LastContLength.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                        this.cb_LastContLength.Items.Add("5");
                        this.cb_LastContLength.Items.Add("10");
                        this.cb_LastContLength.Items.Add("25");
                        this.cb_LastContLength.Items.Add("50");
                        this.cb_LastContLength.Items.Add("75");
                        this.cb_LastContLength.Items.Add("100");
                        this.cb_LastContLength.Location = new System.Drawing.Point(170, 8);
                        this.cb_LastContLength.Name = "cb_LastContLength";
                        this.cb_LastContLength.Size = new System.Drawing.Size(54, 22);
                        this.cb_LastContLength.TabIndex = 1;
                        // 
                        // la_LastContLength
                        // 
                        this.la_LastContLength.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.la_LastContLength.Location = new System.Drawing.Point(9, 10);
                        this.la_LastContLength.Name = "la_LastContLength";
                        this.la_LastContLength.Size = new System.Drawing.Size(155, 20);
                        this.la_LastContLength.Text = "la_LastContLength";
                        // 
                        // tp_6
                        // 
                        this.tp_6.Controls.Add(this.pa_usr2);
                        this.tp_6.Controls.Add(this.pa_usr1);
                        this.tp_6.Location = new System.Drawing.Point(0, 0);
                        this.tp_6.Name = "tp_6";
                        this.tp_6.Size = new System.Drawing.Size(232, 268);
                        this.tp_6.Text = "UserConfig";
                        // 
                        // pa_usr2
                        // 
                        this.pa_usr2.AutoScroll = true;
                        this.pa_usr2.Controls.Add(this.chb_Ignore);
                        this.pa_usr2.Controls.Add(this.txt_autoreply);
                        this.pa_usr2.Controls.Add(this.chb_autoreply);
                        this.pa_usr2.Controls.Add(this.chb_translit_out);
                        this.pa_usr2.Controls.Add(this.chb_translit_in);
                        this.pa_usr2.Controls.Add(this.chb_usrDelIn);
                        this.pa_usr2.Controls.Add(this.btn_usrSndFile);
                        this.pa_usr2.Controls.Add(this.la_SoundFile);
                        this.pa_usr2.Controls.Add(this.chb_sound);
                        this.pa_usr2.Controls.Add(this.btn_usrNick);
                        this.pa_usr2.Controls.Add(this.txt_usrNick);
                        this.pa_usr2.Controls.Add(this.la_usrNick);
                        this.pa_usr2.Controls.Add(this.pic_Avatar);
                        this.pa_usr2.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.pa_usr2.Location = new System.Drawing.Point(0, 25);
                        this.pa_usr2.Name = "pa_usr2";
                        this.pa_usr2.Size = new System.Drawing.Size(232, 243);
                        // 
                        // chb_Ignore
                        // 
                        this.chb_Ignore.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.chb_Ignore.Location = new System.Drawing.Point(9, 125);
                        this.chb_Ignore.Name = "chb_Ignore";
                        this.chb_Ignore.Size = new System.Drawing.Size(192, 20);
                        this.chb_Ignore.TabIndex = 34;
                        this.chb_Ignore.Text = "chb_Ignore";
                        this.chb_Ignore.CheckStateChanged += new System.EventHandler(this.UserCnfgChanged);
                        // 
                        // txt_autoreply
                        // 
                        this.txt_autoreply.Location = new System.Drawing.Point(27, 178);
                        this.txt_autoreply.Multiline = true;
                        this.txt_autoreply.Name = "txt_autoreply";
                        this.txt_autoreply.Size = new System.Drawing.Size(180, 65);
                        this.txt_autoreply.TabIndex = 30;
                        this.txt_autoreply.LostFocus += new System.EventHandler(this.UserCnfgChanged);
                        // 
                        // chb_autoreply
                        // 
                        this.chb_autoreply.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.chb_autoreply.Location = new System.Drawing.Point(9, 157);
                        this.chb_autoreply.Name = "chb_autoreply";
                        this.chb_autoreply.Size = new System.Drawing.Size(192, 15);
                        this.chb_autoreply.TabIndex = 26;
                        this.chb_autoreply.Text = "chb_autoreply";
                        this.chb_autoreply.CheckStateChanged += new System.EventHandler(this.UserCnfgChanged);
                        // 
                        // chb_translit_out
                        // 
                        this.chb_translit_out.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.chb_translit_out.Location = new System.Drawing.Point(9, 66);
                        this.chb_translit_out.Name = "chb_translit_out";
                        this.chb_translit_out.Size = new System.Drawing.Size(162, 15);
                        this.chb_translit_out.TabIndex = 25;
                        this.chb_translit_out.Text = "chb_translit_out";
                        this.chb_translit_out.CheckStateChanged += new System.EventHandler(this.UserCnfgChanged);
                        // 
                        // chb_translit_in
                        // 
                        this.chb_translit_in.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.chb_translit_in.Location = new System.Drawing.Point(9, 50);
                        this.chb_translit_in.Name = "chb_translit_in";
                        this.chb_translit_in.Size = new System.Drawing.Size(162, 15);
                        this.chb_translit_in.TabIndex = 24;
                        this.chb_translit_in.Text = "chb_translit_in";
                        this.chb_translit_in.CheckStateChanged += new System.EventHandler(this.UserCnfgChanged);
                        // 
                        // chb_usrDelIn
                        // 
                        this.chb_usrDelIn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.chb_usrDelIn.Location = new System.Drawing.Point(9, 34);
                        this.chb_usrDelIn.Name = "chb_usrDelIn";
                        this.chb_usrDelIn.Size = new System.Drawing.Size(162, 15);
                        this.chb_usrDelIn.TabIndex = 22;
                        this.chb_usrDelIn.Text = "chb_usrDelIn";
                        this.chb_usrDelIn.CheckStateChanged += new System.EventHandler(this.UserCnfgChanged);
                        // 
                        // btn_usrSndFile
                        // 
                        this.btn_usrSndFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                        this.btn_usrSndFile.Location = new System.Drawing.Point(205, 95);
                        this.btn_usrSndFile.Name = "btn_usrSndFile";
                        this.btn_usrSndFile.Size = new System.Drawing.Size(24, 21);
                        this.btn_usrSndFile.TabIndex = 20;
                        this.btn_usrSndFile.Text = "<";
                        this.btn_usrSndFile.Click += new System.EventHandler(this.btn_usrSndFile_Click);
                        // 
                        // la_SoundFile
                        // 
                        this.la_SoundFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.la_SoundFile.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
                        this.la_SoundFile.Location = new System.Drawing.Point(5, 107);
                        this.la_SoundFile.Name = "la_SoundFile";
                        this.la_SoundFile.Size = new System.Drawing.Size(194, 14);
                        this.la_SoundFile.Text = "la_SoundFile";
                        // 
                        // chb_sound
                        // 
                        this.chb_sound.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.chb_sound.Location = new System.Drawing.Point(9, 87);
                        this.chb_sound.Name = "chb_sound";
                        this.chb_sound.Size = new System.Drawing.Size(192, 20);
                        this.chb_sound.TabIndex = 19;
                        this.chb_sound.Text = "chb_sound";
                        this.chb_sound.CheckStateChanged += new System.EventHandler(this.UserCnfgChanged);
                        // 
                        // btn_usrNick
                        // 
                        this.btn_usrNick.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                        this.btn_usrNick.Location = new System.Drawing.Point(183, 7);
                        this.btn_usrNick.Name = "btn_usrNick";
                        this.btn_usrNick.Size = new System.Drawing.Size(24, 21);
                        this.btn_usrNick.TabIndex = 18;
                        this.btn_usrNick.Text = "<";
                        this.btn_usrNick.Click += new System.EventHandler(this.btn_usrNick_Click);
                        // 
                        // txt_usrNick
                        // 
                        this.txt_usrNick.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                        this.txt_usrNick.Location = new System.Drawing.Point(95, 7);
                        this.txt_usrNick.Name = "txt_usrNick";
                        this.txt_usrNick.Size = new System.Drawing.Size(82, 21);
                        this.txt_usrNick.TabIndex = 17;
                        this.txt_usrNick.LostFocus += new System.EventHandler(this.UserCnfgChanged);
                        // 
                        // la_usrNick
                        // 
                        this.la_usrNick.Location = new System.Drawing.Point(19, 9);
                        this.la_usrNick.Name = "la_usrNick";
                        this.la_usrNick.Size = new System.Drawing.Size(70, 18);
                        this.la_usrNick.Text = "la_usrNick";
                        this.la_usrNick.TextAlign = System.Drawing.ContentAlignment.TopRight;
                        // 
                        // pic_Avatar
                        // 
                        this.pic_Avatar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                        this.pic_Avatar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
                        this.pic_Avatar.ContextMenu = this.cm_Avatar;
                        this.pic_Avatar.Location = new System.Drawing.Point(177, 34);
                        this.pic_Avatar.Name = "pic_Avatar";
                        this.pic_Avatar.Size = new System.Drawing.Size(48, 48);
                        this.pic_Avatar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                        this.pic_Avatar.Click += new System.EventHandler(this.pic_Avatar_Click);
                        // 
                        // cm_Avatar
                        // 
                        this.cm_Avatar.MenuItems.Add(this.mi_Av_file);
                        this.cm_Avatar.MenuItems.Add(this.mi_Av_cont);
                        this.cm_Avatar.MenuItems.Add(this.mi_Av_Clear);
                        // 
                        // mi_Av_file
                        // 
                        this.mi_Av_file.Text = "Load from file";
                        this.mi_Av_file.Click += new System.EventHandler(this.btn_usrAvatar_Click);
                        // 
                        // mi_Av_cont
                        // 
                        this.mi_Av_cont.Text = "Load from outlook contact";
                        this.mi_Av_cont.Click += new System.EventHandler(this.mi_Av_cont_Click);
                        // 
                        // mi_Av_Clear
                        // 
                        this.mi_Av_Clear.Text = "Clear";
                        this.mi_Av_Clear.Click += new System.EventHandler(this.mi_Av_Clear_Click);
                        // 
                        // pa_usr1
                        // 
                        this.pa_usr1.Controls.Add(this.cb_UserCnfg);
                        this.pa_usr1.Controls.Add(this.pa_usr3);
                        this.pa_usr1.Dock = System.Windows.Forms.DockStyle.Top;
                        this.pa_usr1.Location = new System.Drawing.Point(0, 0);
                        this.pa_usr1.Name = "pa_usr1";
                        this.pa_usr1.Size = new System.Drawing.Size(232, 25);
                        // 
                        // cb_UserCnfg
                        // 
                        this.cb_UserCnfg.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.cb_UserCnfg.Location = new System.Drawing.Point(0, 0);
                        this.cb_UserCnfg.Name = "cb_UserCnfg";
                        this.cb_UserCnfg.Size = new System.Drawing.Size(174, 22);
                        this.cb_UserCnfg.TabIndex = 2;
                        this.cb_UserCnfg.SelectedIndexChanged += new System.EventHandler(this.cb_UserCnfg_SelectedIndexChanged);
                        // 
                        // pa_usr3
                        // 
                        this.pa_usr3.Controls.Add(this.btn_DelCnfg);
                        this.pa_usr3.Controls.Add(this.btn_NewCnfg);
                        this.pa_usr3.Dock = System.Windows.Forms.DockStyle.Right;
                        this.pa_usr3.Location = new System.Drawing.Point(174, 0);
                        this.pa_usr3.Name = "pa_usr3";
                        this.pa_usr3.Size = new System.Drawing.Size(58, 25);
                        // 
                        // btn_DelCnfg
                        // 
                        this.btn_DelCnfg.Image = ((System.Drawing.Image)(resources.GetObject("btn_DelCnfg.Image")));
                        this.btn_DelCnfg.Location = new System.Drawing.Point(33, 4);
                        this.btn_DelCnfg.Name = "btn_DelCnfg";
                        this.btn_DelCnfg.Size = new System.Drawing.Size(16, 16);
                        this.btn_DelCnfg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                        this.btn_DelCnfg.Click += new System.EventHandler(this.btn_DelCnfg_Click);
                        // 
                        // btn_NewCnfg
                        // 
                        this.btn_NewCnfg.Image = ((System.Drawing.Image)(resources.GetObject("btn_NewCnfg.Image")));
                        this.btn_NewCnfg.Location = new System.Drawing.Point(10, 4);
                        this.btn_NewCnfg.Name = "btn_NewCnfg";
                        this.btn_NewCnfg.Size = new System.Drawing.Size(16, 16);
                        this.btn_NewCnfg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                        this.btn_NewCnfg.Click += new System.EventHandler(this.btn_NewCnfg_Click);
                        // 
                        // tp_7
                        // 
                        this.tp_7.AutoScroll = true;
                        this.tp_7.Controls.Add(this.btn_PhoneFromSim);
                        this.tp_7.Controls.Add(this.pic_MyAvatar);
                        this.tp_7.Controls.Add(this.txt_MyPhone);
                        this.tp_7.Controls.Add(this.txt_MyNick);
                        this.tp_7.Controls.Add(this.la_MyAvatar);
                        this.tp_7.Controls.Add(this.la_MyPhone);
                        this.tp_7.Controls.Add(this.la_MyNick);
                        this.tp_7.Location = new System.Drawing.Point(0, 0);
                        this.tp_7.Name = "tp_7";
                        this.tp_7.Size = new System.Drawing.Size(240, 271);
                        this.tp_7.Text = "My page";
                        // 
                        // pic_MyAvatar
                        // 
                        this.pic_MyAvatar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
                        this.pic_MyAvatar.Location = new System.Drawing.Point(36, 143);
                        this.pic_MyAvatar.Name = "pic_MyAvatar";
                        this.pic_MyAvatar.Size = new System.Drawing.Size(64, 64);
                        this.pic_MyAvatar.Click += new System.EventHandler(this.pictureBox1_Click);
                        // 
                        // txt_MyPhone
                        // 
                        this.txt_MyPhone.Location = new System.Drawing.Point(27, 90);
                        this.txt_MyPhone.Name = "txt_MyPhone";
                        this.txt_MyPhone.Size = new System.Drawing.Size(200, 21);
                        this.txt_MyPhone.TabIndex = 4;
                        // 
                        // txt_MyNick
                        // 
                        this.txt_MyNick.Location = new System.Drawing.Point(27, 41);
                        this.txt_MyNick.Name = "txt_MyNick";
                        this.txt_MyNick.Size = new System.Drawing.Size(200, 21);
                        this.txt_MyNick.TabIndex = 3;
                        // 
                        // la_MyAvatar
                        // 
                        this.la_MyAvatar.Location = new System.Drawing.Point(12, 120);
                        this.la_MyAvatar.Name = "la_MyAvatar";
                        this.la_MyAvatar.Size = new System.Drawing.Size(220, 20);
                        this.la_MyAvatar.Text = "la_MyAvatar";
                        // 
                        // la_MyPhone
                        // 
                        this.la_MyPhone.Location = new System.Drawing.Point(12, 67);
                        this.la_MyPhone.Name = "la_MyPhone";
                        this.la_MyPhone.Size = new System.Drawing.Size(220, 20);
                        this.la_MyPhone.Text = "la_MyPhone";
                        // 
                        // la_MyNick
                        // 
                        this.la_MyNick.Location = new System.Drawing.Point(12, 19);
                        this.la_MyNick.Name = "la_MyNick";
                        this.la_MyNick.Size = new System.Drawing.Size(220, 20);
                        this.la_MyNick.Text = "la_MyNick";
                        // 
                        // tp_1
                        // 
                        this.tp_1.AutoScroll = true;
                        this.tp_1.Controls.Add(this.txt_UserConfig);
                        this.tp_1.Controls.Add(this.laUserConfig);
                        this.tp_1.Controls.Add(this.txt_Temp);
                        this.tp_1.Controls.Add(this.laTemp);
                        this.tp_1.Controls.Add(this.txt_MsgPath);
                        this.tp_1.Controls.Add(this.laMsgPath);
                        this.tp_1.Controls.Add(this.txt_AppPath);
                        this.tp_1.Controls.Add(this.laAppPath);
                        this.tp_1.Location = new System.Drawing.Point(0, 0);
                        this.tp_1.Name = "tp_1";
                        this.tp_1.Size = new System.Drawing.Size(232, 268);
                        this.tp_1.Text = "Path";
                        // 
                        // txt_UserConfig
                        // 
                        this.txt_UserConfig.Location = new System.Drawing.Point(8, 138);
                        this.txt_UserConfig.Name = "txt_UserConfig";
                        this.txt_UserConfig.ReadOnly = true;
                        this.txt_UserConfig.Size = new System.Drawing.Size(194, 21);
                        this.txt_UserConfig.TabIndex = 8;
                        this.txt_UserConfig.Text = "txt_UserConfig";
                        // 
                        // laUserConfig
                        // 
                        this.laUserConfig.Location = new System.Drawing.Point(8, 122);
                        this.laUserConfig.Name = "laUserConfig";
                        this.laUserConfig.Size = new System.Drawing.Size(100, 20);
                        this.laUserConfig.Text = "laUserConfig";
                        // 
                        // txt_Temp
                        // 
                        this.txt_Temp.Location = new System.Drawing.Point(9, 98);
                        this.txt_Temp.Name = "txt_Temp";
                        this.txt_Temp.ReadOnly = true;
                        this.txt_Temp.Size = new System.Drawing.Size(194, 21);
                        this.txt_Temp.TabIndex = 6;
                        this.txt_Temp.Text = "txt_Temp";
                        // 
                        // laTemp
                        // 
                        this.laTemp.Location = new System.Drawing.Point(9, 81);
                        this.laTemp.Name = "laTemp";
                        this.laTemp.Size = new System.Drawing.Size(100, 20);
                        this.laTemp.Text = "laTemp";
                        // 
                        // txt_MsgPath
                        // 
                        this.txt_MsgPath.Location = new System.Drawing.Point(9, 57);
                        this.txt_MsgPath.Name = "txt_MsgPath";
                        this.txt_MsgPath.Size = new System.Drawing.Size(194, 21);
                        this.txt_MsgPath.TabIndex = 4;
                        this.txt_MsgPath.Text = "txt_MsgPath";
                        // 
                        // laMsgPath
                        // 
                        this.laMsgPath.Location = new System.Drawing.Point(8, 43);
                        this.laMsgPath.Name = "laMsgPath";
                        this.laMsgPath.Size = new System.Drawing.Size(100, 20);
                        this.laMsgPath.Text = "MsgPath";
                        // 
                        // txt_AppPath
                        // 
                        this.txt_AppPath.Location = new System.Drawing.Point(9, 19);
                        this.txt_AppPath.Name = "txt_AppPath";
                        this.txt_AppPath.ReadOnly = true;
                        this.txt_AppPath.Size = new System.Drawing.Size(194, 21);
                        this.txt_AppPath.TabIndex = 1;
                        this.txt_AppPath.Text = "txt_AppPath";
                        // 
                        // laAppPath
                        // 
                        this.laAppPath.Location = new System.Drawing.Point(8, 5);
                        this.laAppPath.Name = "laAppPath";
                        this.laAppPath.Size = new System.Drawing.Size(60, 20);
                        this.laAppPath.Text = "AppPath";
                        // 
                        // openFileDialog1
                        // 
                        this.openFileDialog1.FileName = "openFileDialog1";
                        // 
                        // btn_PhoneFromSim
                        // 
                        this.btn_PhoneFromSim.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                        this.btn_PhoneFromSim.Location = new System.Drawing.Point(188, 117);
                        this.btn_PhoneFromSim.Name = "btn_PhoneFromSim";
                        this.btn_PhoneFromSim.Size = new System.Drawing.Size(36, 18);
                        this.btn_PhoneFromSim.TabIndex = 8;
                        this.btn_PhoneFromSim.Text = "SIM";
                        this.btn_PhoneFromSim.Click += new System.EventHandler(this.btn_PhoneFromSim_Click);
                        // 
                        // FOptFrm
                        // 
                        this.AutoScroll = true;
                        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                        this.ClientSize = new System.Drawing.Size(240, 294);
                        this.Controls.Add(this.TabControl);
                        this.ControlBox = false;
                        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                        this.Location = new System.Drawing.Point(0, 0);
                        this.Menu = this.mainMenu1;
                        this.MinimizeBox = false;
                        this.Name = "FOptFrm";
                        this.Text = "Options";
                        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                        this.Load += new System.EventHandler(this.FOptFrm_Load);
                        this.TabControl.ResumeLayout(false);
                        this.tp_2.ResumeLayout(false);
                        this.tp_8.ResumeLayout(false);
                        this.tp_3.ResumeLayout(false);
                        this.tp_5.ResumeLayout(false);
                        this.tp_6.ResumeLayout(false);
                        this.pa_usr2.ResumeLayout(false);
                        this.pa_usr1.ResumeLayout(false);
                        this.pa_usr3.ResumeLayout(false);
                        this.tp_7.ResumeLayout(false);
                        this.tp_1.ResumeLayout(false);
                        this.ResumeLayout(false);

                }
                #endregion

		public FOptFrm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Cleared so the designer's label text is never saved as a sound file path if
			// SetUserConfig runs before a profile has been loaded.
			la_SoundFile.Text = "";
			
		}

		#region ChangeSettings

                /// <summary>
                /// Reloads the shared skin, clears the flag, then lets the main form apply it. Save
                /// calls this only after StoreFormValues has stored the chosen skin name.
                /// </summary>
                private void ChangeSkin() {
                        frmMain.Skin.Load();
                        isSkinChanged = false;
                        MainForm.SkinChanged();
                }

                /// <summary>
                /// Empties the smile dictionary before loading so no smiles from the previous set
                /// survive, then loads the set definition and its images.
                /// </summary>
                private void ChangeSmiles() {
                        MainForm.SmileDi.ClearSmiles();
                        MainForm.SmileDi.Load();
                        MainForm.SmileDi.LoadSmiles();
                        isSmilesChanged = false;	
                }

                /// <summary>
                /// Loads the dictionary from AppPath + dirLang + Language, then relabels this form
                /// and the main form. It must follow StoreFormValues, which is where Language takes
                /// the combo's text.
                /// </summary>
                public void ChangeLanguage() {
                        MainForm.Lng.Load(MainForm.Options.AppPath + MainForm.Options.dirLang + MainForm.Options.Language);
                        SetLanguage();
                        MainForm.SetLanguage();
                        isLngChanged = false;
                }

		#endregion

                /// <summary>
                /// Cancel handler. The language editor may have loaded a different file into the
                /// shared dictionary, so when the combo differs from the saved language, the saved
                /// file is loaded again before the dialog closes with Cancel.
                /// </summary>
                private void menuItem2_Click(object sender, System.EventArgs e) {
                        try {
                                if (MainForm.Options.Language.Equals(cb_Lng.Text) == false) {
                                        MainForm.Lng.Load(MainForm.Options.AppPath + MainForm.Options.dirLang + MainForm.Options.Language);
                                }
                                this.DialogResult = DialogResult.Cancel;
                        }
                        catch(Exception ex)	{
                                // On failure DialogResult stays unset, so the dialog remains open.
                                MainForm.log.Error("EFOP-001" + ex.ToString());
			}
		}

                /// <summary>
                /// Save handler. The order matters: controls are copied into options first, then
                /// smiles and skin reload, options are written and the main form is notified, and
                /// language comes last because ChangeLanguage reads the stored name.
                /// </summary>
                private void menuItem1_Click(object sender, System.EventArgs e) {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        Cursor.Show();
                        try {
                                StoreFormValues();
                                if (isSmilesChanged) {
                                        ChangeSmiles();
                                }
                                if (isSkinChanged) {
                                        ChangeSkin();
                                }
                                // Persists the general options. The default sound file is saved
                                // separately, inside StoreFormValues.
                                MainForm.Options.Save();
                                MainForm.OptionsUpdated();
                                if (isLngChanged) {
                                        ChangeLanguage();
                                } else if (MainForm.Options.Language.Equals(cb_Lng.Text) == false) {
                                        MainForm.SetLanguage();
                                }
                                this.DialogResult = DialogResult.OK;
                        }
                        catch(Exception ex) {
                                // If any step above fails, the steps after it are skipped and
                                // DialogResult is not set, so the dialog stays open.
                                MainForm.log.Error("EFOP-002" + ex.ToString());
			}
			Cursor.Current = System.Windows.Forms.Cursors.Default;		
		}



               #region FormFields

	/// <summary>
	/// Copies every control on the general tabs into MainForm.Options and into the static COptions
	/// signal fields. Per-contact values are not copied here, because SetUserConfig has already
	/// saved them.
	/// </summary>
	public void StoreFormValues()
	{
		MainForm.Options.AppPath = txt_AppPath.Text;
		MainForm.Options.MsgPath = txt_MsgPath.Text;
		MainForm.Options.TempPath = txt_Temp.Text;
		MainForm.Options.UserConfigPath = txt_UserConfig.Text;

		MainForm.Options.MyNick = txt_MyNick.Text;
		MainForm.Options.MyPhoneNum = txt_MyPhone.Text;

		MainForm.Options.HideAfterSend = chb_HideSend.Checked;
		MainForm.Options.ShowInputPanel = chb_InPan.Checked;
		MainForm.Options.HideOnClose = chb_Minimize.Checked;
		MainForm.Options.ShowCap = chb_ShowCap.Checked;
		MainForm.Options.VisibleIncomOnSend = chb_VisibleIncom.Checked;
		MainForm.Options.ShowIncomOnRecive = chb_ShowIncomOnRcv.Checked;
		MainForm.Options.ShowMenu = chb_ShowMenu.Checked;
        MainForm.Options.ShowRcvBaloon = chb_ShowRcvBaloon.Checked;
		// Index order follows the items: 0 is vertical, 1 is horizontal right, 2 is horizontal
		// left. The value is -1 when nothing is selected.
		MainForm.Options.scrOrient = cbScrOrient.SelectedIndex;
		
                MainForm.Options.SkinPath = cb_Skin.Text;
                MainForm.Options.SmilesPath = cb_Smiles.Text;
                MainForm.Options.nmSplash = cb_Splash.Text;
                MainForm.Options.Language = cb_Lng.Text;

                // The combo text is parsed as a number. For example, "25" becomes 25, while
                // non-numeric text throws, and the Save handler catches and logs that.
                MainForm.Options.LastContLength = Convert.ToInt32(cb_LastContLength.Text);
                MainForm.Options.LastMsgLength = Convert.ToInt32(cb_LastMsgLength.Text);
                MainForm.Options.ShowSmiles = chb_showSmiles.Checked;
		MainForm.Options.ShowSplashScreen = chb_showSplash.Checked;
                MainForm.Options.ResendCnt = (int) num_Resend.Value;
                MainForm.Options.SelContFilt = chb_SelContFilt.Checked;

                COptions.Signal_Mute = chb_SilentMode.Checked;
                COptions.Signal_Vibro = chb_Vibro.Checked;
                COptions.Signal_Volume = (byte) tb_Volume.Value;
                // The text is empty when no channel is selected, which happens when the device
                // reports no channels or the stored channel was out of range. In that case the
                // stored channel is left as it was.
                if (cb_VibroChanel.Text != "") {
                        COptions.Signal_VibroChanel = Convert.ToByte(cb_VibroChanel.Text);
                }
                // The numeric box is limited to 1..9, so the byte cast cannot overflow.
                COptions.Signal_VibroRepeate = (byte) num_VibroRepeat.Value;
                COptions.Signal_VibroLength = tb_VibroLength.Value;
                COptions.Signal_VibroPause = tb_VibroPause.Value;
                // The default sound file lives in the default profile rather than in Options, so
                // it is saved here only when the button set the flag.
                if (isDefSoundFileChanged) {
                        MainForm.UsrCnfg.Default._Sound_file = la_SoundFile_def.Text;
                        MainForm.UsrCnfg.Default.Save();
                }
	}

	/// <summary>
	/// Reverse of StoreFormValues, and it also rebuilds the folder lists. Everything runs in one
	/// try, so the first exception leaves every later control unfilled and only logs the message.
	/// </summary>
	public void GetFormValues()
	{
		try
		{
			// The flags are cleared at the start, but the combo selections below can raise
			// isLngChanged again. Skin and smiles are cleared once more at the end.
			isLngChanged=false;
			isUsrCnfgChanging=false;
                        isDefSoundFileChanged = false;
			txt_AppPath.Text = MainForm.Options.AppPath;
			txt_MsgPath.Text = MainForm.Options.MsgPath;
			txt_Temp.Text = MainForm.Options.TempPath;
			txt_UserConfig.Text = MainForm.Options.UserConfigPath;

			txt_MyNick.Text = MainForm.Options.MyNick;
			txt_MyPhone.Text = MainForm.Options.MyPhoneNum;

			chb_HideSend.Checked = MainForm.Options.HideAfterSend;
			chb_InPan.Checked = MainForm.Options.ShowInputPanel;
			chb_Minimize.Checked = MainForm.Options.HideOnClose;
			chb_ShowCap.Checked = MainForm.Options.ShowCap;
			chb_ShowIncomOnRcv.Checked = MainForm.Options.ShowIncomOnRecive;
			chb_VisibleIncom.Checked = MainForm.Options.VisibleIncomOnSend;
			chb_ShowMenu.Checked = MainForm.Options.ShowMenu;
			chb_ShowRcvBaloon.Checked = MainForm.Options.ShowRcvBaloon;
			// The combo holds three items, so a stored value outside 0..2 throws here and ends the
			// fill.
			cbScrOrient.SelectedIndex = MainForm.Options.scrOrient; 

            int index;

            // The stored number is matched as text against the fixed items. For example, a stored
            // 30 is not found, so index 0 ("5") is selected, and the next Save stores 5.
            index = cb_LastContLength.Items.IndexOf(MainForm.Options.LastContLength.ToString());
            if (index < 0) {
                index = 0;
            }
            cb_LastContLength.SelectedIndex = index;

            index = cb_LastMsgLength.Items.IndexOf(MainForm.Options.LastMsgLength.ToString());
            if (index < 0) {
                index = 0;
            }
            cb_LastMsgLength.SelectedIndex = index;

            chb_showSmiles.Checked = MainForm.Options.ShowSmiles;
			chb_showSplash.Checked = MainForm.Options.ShowSplashScreen;
            num_Resend.Value = MainForm.Options.ResendCnt;
            chb_SelContFilt.Checked = MainForm.Options.SelContFilt;

            chb_SilentMode.Checked = COptions.Signal_Mute;
            chb_Vibro.Checked = COptions.Signal_Vibro;
            tb_Volume.Value = COptions.Signal_Volume;
            cb_VibroChanel.Items.Clear();
            // Items are the integers 1..m_count, so channel n sits at index n-1. For example, with
            // m_count 3 and a stored channel 2, index 1 is selected. Save converts the selected
            // item's text back with Convert.ToByte.
            for (int i=1; i <= MainForm.led.m_count; ++i) {
                cb_VibroChanel.Items.Add(i);
            }
            // A stored channel outside 1..m_count selects nothing, so the rest of the form is still
            // filled and Save keeps the stored channel.
            if (COptions.Signal_VibroChanel <= cb_VibroChanel.Items.Count)
                cb_VibroChanel.SelectedIndex = COptions.Signal_VibroChanel - 1;
            // The repeat box only accepts 1..9, so a stored value outside that range throws.
            num_VibroRepeat.Value = COptions.Signal_VibroRepeate;
            tb_VibroLength.Value = COptions.Signal_VibroLength;
            tb_VibroPause.Value = COptions.Signal_VibroPause;
            la_SoundFile_def.Text = MainForm.UsrCnfg.Default._Sound_file;

            string Path;

            // Each subdirectory of the skin folder is one skin, listed by name. The saved skin is
            // selected if it is present, otherwise the first one is.
            Path = MainForm.Options.AppPath + MainForm.Options.dirSkin;
            if (Directory.Exists(Path)) {
                DirectoryInfo myDir = new System.IO.DirectoryInfo(Path);
                DirectoryInfo[] myDirs = myDir.GetDirectories();
                cb_Skin.Items.Clear();
                // If there are no subdirectories, the combo stays empty after the clear and the
                // user is shown the localized message.
                if (myDirs.Length > 0) {
                    foreach (System.IO.DirectoryInfo di in myDirs) {
                        cb_Skin.Items.Add(di.Name);
                    }
                    index = cb_Skin.Items.IndexOf(MainForm.Options.SkinPath);
                    if (index < 0) {
                        index = 0;
                    }
                    cb_Skin.SelectedIndex = index;

                } else {
                    MainForm.log.ErrorMsg(MainForm.Lng.D["emsg NoSkins"]);
                }
            } else {
                MainForm.log.ErrorMsg(MainForm.Lng.D["emsg NoSkinDir"]);
            }
            Path = MainForm.Options.AppPath + MainForm.Options.dirSmiles;
            if( Directory.Exists(Path) ) {
                DirectoryInfo myDir = new System.IO.DirectoryInfo(Path);
                DirectoryInfo[] myDirs = myDir.GetDirectories();
                cb_Smiles.Items.Clear();
                if (myDirs.Length > 0)	{
                    foreach(System.IO.DirectoryInfo di in myDirs) {
                        cb_Smiles.Items.Add(di.Name);
                    }
                    index = cb_Smiles.Items.IndexOf(MainForm.Options.SmilesPath);
                    if (index < 0) {
                        index = 0;
                    }
                    cb_Smiles.SelectedIndex = index;

                } else {
                    MainForm.log.ErrorMsg(MainForm.Lng.D["emsg NoSmiles"]);
                }
            } else {
                MainForm.log.ErrorMsg(MainForm.Lng.D["emsg NoSmilesDir"]);
            }

            // Languages are plain files rather than folders. Every file name in the language
            // directory becomes a choice, and the saved Language is matched against those names.
            Path = MainForm.Options.AppPath + MainForm.Options.dirLang;
            if(Directory.Exists(Path)) {
                DirectoryInfo myDir = new System.IO.DirectoryInfo(Path);
                FileInfo[] myDirs = myDir.GetFiles("*");
                cb_Lng.Items.Clear();

                if(myDirs.Length>0)	{
                    foreach(System.IO.FileInfo di in myDirs)	{
                        cb_Lng.Items.Add(di.Name);
                    }
                    index = cb_Lng.Items.IndexOf(MainForm.Options.Language);
                    if (index < 0) {
                        index = 0;
                    }
                    cb_Lng.SelectedIndex = index;
                } else {
                    MainForm.log.ErrorMsg(MainForm.Lng.D["emsg NoLng"]);
                }
            } else {
                MainForm.log.ErrorMsg(MainForm.Lng.D["emsg NoLngDir"]);
            }

            // Splash screens follow the skin pattern: subdirectory names are listed, and the
            // selection falls back to the first one.
            Path = MainForm.Options.AppPath + MainForm.Options.dirSplash;
            if(Directory.Exists(Path)) {
                DirectoryInfo myDir = new System.IO.DirectoryInfo(Path);
                DirectoryInfo[] myDirs = myDir.GetDirectories();
                cb_Splash.Items.Clear();

                if(myDirs.Length>0)	{
                    foreach(System.IO.DirectoryInfo di in myDirs)	{
                        cb_Splash.Items.Add(di.Name);
                    }
                    index = cb_Splash.Items.IndexOf(MainForm.Options.nmSplash);
                    if (index < 0) {
                        index = 0;
                    }
                    cb_Splash.SelectedIndex = index;

                } else {
                    MainForm.log.ErrorMsg(MainForm.Lng.D["emsg NoSplash"]);
                }
            } else {
                MainForm.log.ErrorMsg(MainForm.Lng.D["emsg NoSplashDir"]);
            }
            // The list fills above raised the skin and smiles SelectedIndexChanged handlers, so
            // both flags are reset here. Save then reloads only what the user actually changed.
            isSmilesChanged = false;
            isSkinChanged = false;
		}
		catch(Exception ex)
		{
                        // Only the message is logged, not the stack trace.
                        MainForm.log.Error("EFOP-003 : GetDirs : " + ex.Message);
		}
	}

	#endregion FormFields

	#region Control events
	/// <summary>
	/// Opens the language editor. If the combo changed, the selected file is loaded into the shared
	/// dictionary first so the editor works on that language. The editor form is created once and
	/// kept on MainForm for reuse.
	/// </summary>
	private void btn_EditLng_Click(object sender, System.EventArgs e)
	{
		try
		{
			if (isLngChanged)
			{
				MainForm.Lng.Load(MainForm.Options.AppPath+MainForm.Options.dirLang+cb_Lng.Text);
			}
			if (MainForm.fLng==null)
			{
				MainForm.fLng = new frmLng(MainForm);
			}
                        MainForm.SetCanActivateState();
                        MainForm.fLng.ShowDialog();
		}
		catch(Exception ex)
		{
                        MainForm.log.Error("EFOP-004" + ex.ToString());
		}
	}

	/// <summary>
	/// Also fires when GetFormValues or the list fill selects an item, not only when the user picks
	/// one.
	/// </summary>
	private void cb_Lng_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		isLngChanged=true;
	}

	/// <summary>
	/// Cleared again at the end of GetFormValues, so only later user picks survive until Save.
	/// </summary>
	private void cb_Skin_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		isSkinChanged=true;
	}

	private void cb_Smiles_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		isSmilesChanged=true;
	}

        /// <summary>
        /// Saves the profile for Phone straight away by copying every per-contact control into its
        /// config item. One changed check box therefore rewrites the whole profile. It does nothing
        /// while GetUserConfig is loading.
        /// </summary>
        public void SetUserConfig(string Phone)
        {
                if (isUsrCnfgChanging) return;

                CUsrConfigItem cfg = MainForm.UsrCnfg.GetConfig(Phone);

                cfg._AutoReply = chb_autoreply.Checked;
                cfg._AutoReplyText = txt_autoreply.Text;
                // The displayed image is stored in the profile, whether it came from a file, the
                // default avatar or a contact picture.
                cfg._Avatar = pic_Avatar.Image;
                cfg._DeleteFromInbox = chb_usrDelIn.Checked;
                cfg._NickName = txt_usrNick.Text;
                cfg._Sound_enabled = chb_sound.Checked;
                cfg._Sound_file = la_SoundFile.Text;
                cfg._TranslitIn = chb_translit_in.Checked;
                cfg._TranslitOut = chb_translit_out.Checked;
                cfg._Ignore = chb_Ignore.Checked;
                cfg.Save();

        }

        /// <summary>
        /// Loads the profile for Phone into the per-contact controls. The loading flag is held so
        /// that the CheckStateChanged events raised by these assignments do not save the profile
        /// back.
        /// </summary>
        public void GetUserConfig(string Phone) {
                try {
                        isUsrCnfgChanging=true;
                        CUsrConfigItem cfg = MainForm.UsrCnfg.GetConfig(Phone);

                        chb_autoreply.Checked = cfg._AutoReply;
                        txt_autoreply.Text = cfg._AutoReplyText;
                        pic_Avatar.Image = cfg._Avatar;
                        chb_usrDelIn.Checked = cfg._DeleteFromInbox;
                        // The balloon check box sits on the View tab, and it is reset here from
                        // the saved option each time a profile loads.
                        chb_ShowRcvBaloon.Checked = MainForm.Options.ShowRcvBaloon;

                        // The default profile has no nickname, so the box is disabled and the
                        // in-memory item's nick is blanked.
                        if (cfg.Phone.Equals("default")) {
                                txt_usrNick.Enabled = false;
                                txt_usrNick.Text = "";
                                cfg._NickName = "";
                        }
                        else {
                                txt_usrNick.Enabled = true;
                                txt_usrNick.Text = cfg._NickName;
                        }

                        chb_sound.Checked = cfg._Sound_enabled;
                        la_SoundFile.Text = cfg._Sound_file;
                        chb_translit_in.Checked = cfg._TranslitIn;
                        chb_translit_out.Checked = cfg._TranslitOut;
                        chb_Ignore.Checked = cfg._Ignore;

                        // The avatar is a file named after the selected profile under AvatarPath.
                        // For example, a profile named 555 is looked up as AppPath + AvatarPath +
                        // "555". If that file is missing, the shared "default" file is shown and a
                        // contact picture may replace it.
                        string fl = MainForm.Options.AppPath + MainForm.Options.AvatarPath + cb_UserCnfg.Text;
                        bool useOutlookImg = false;
                        if (File.Exists(fl) == false) {
                                useOutlookImg = true;
                                fl = MainForm.Options.AppPath + MainForm.Options.AvatarPath + "/default";
                        }
                        if (File.Exists(fl)) {
                                tmpBmp = new Bitmap(Path.GetFullPath(fl));
                                pic_Avatar.SizeMode = PictureBoxSizeMode.StretchImage;
                                pic_Avatar.Image = tmpBmp;
                                pic_Avatar.Visible = true;
                        }
                        // A contact picture is used only when the profile has no avatar file of
                        // its own. Writing a file through the avatar menu therefore takes
                        // precedence.
                        if (useOutlookImg && cfg.MsgList != null && cfg.MsgList.From.Cont != null && cfg.MsgList.From.Cont.Picture != null) {
                                pic_Avatar.Image = cfg.MsgList.From.Cont.Picture;
                        }
                        isUsrCnfgChanging=false;
        } catch(Exception ex){
            // The flag is cleared on failure too, so later edits save normally again.
            isUsrCnfgChanging=false;
            MainForm.log.Error("EFOP-005"+ex.ToString());
        }

        }

		/// <summary>
		/// Rebuilds the profile list from the file names in UserConfigPath; each file is one
		/// profile. "user.dat" is skipped, so a folder holding only that file gives an empty list
		/// with no message.
		/// </summary>
		private void ListUserConfig() {
			try 
			{
				System.IO.DirectoryInfo myDir = new System.IO.DirectoryInfo(MainForm.Options.UserConfigPath);

				System.IO.FileInfo[] myDirs = myDir.GetFiles("*");
				this.cb_UserCnfg.Items.Clear();

				if(myDirs.Length>0)	
				{
					foreach(System.IO.FileInfo di in myDirs)	
					{
                                                if (di.Name.Equals("user.dat") == false) 
                                                {
                                                        this.cb_UserCnfg.Items.Add(di.Name);
                                                }
					}
				}
				else 
				{
                                        MainForm.log.ErrorMsg(MainForm.Lng.D["emsg NoUsrConfigs"]);
				}
			}
			catch(Exception ex)
			{
                                MainForm.log.Error("EFOP-006"+ex.ToString());
			}
		}

		/// <summary>
		/// Opens the dialog modally on the user-config tab with the profile named Phone selected.
		/// If Phone is not listed, IndexOf returns -1 and nothing is selected.
		/// </summary>
		public void ShowUserConfig(string Phone)
		{
			try
			{
				this.TabControl.SelectedIndex = TabControl.TabPages.IndexOf(this.tp_6) ;
				ListUserConfig();
				if (cb_UserCnfg.Items.Count>0)
				{
					cb_UserCnfg.SelectedIndex = cb_UserCnfg.Items.IndexOf(Phone);
				}
				this.ShowDialog();
			}
			catch(Exception ex)
			{
                                MainForm.log.Error("EFOP-007"+ex.ToString());
			}
		}

		/// <summary>
		/// Shared handler for every per-contact control. It saves the profile currently selected in
		/// the combo.
		/// </summary>
		private void UserCnfgChanged(object sender, System.EventArgs e)
		{
			SetUserConfig((string)cb_UserCnfg.SelectedItem);
		}

		/// <summary>
		/// Picks a sound file for the current profile. The label is set before the save so the new
		/// path is written. Checking the box afterwards raises CheckStateChanged, which saves once
		/// more if the state actually changed.
		/// </summary>
		private void btn_usrSndFile_Click(object sender, System.EventArgs e)
		{
			try
			{
                                String fl = frmMain.SelectFile(false, MainForm.Lng);
				if(fl != "")
				{
					la_SoundFile.Text = fl;
					SetUserConfig((string)cb_UserCnfg.SelectedItem);
					chb_sound.CheckState=CheckState.Checked; 
				}
			}
			catch(Exception ex)
			{
                                MainForm.log.Error("EFOP-008"+ex.ToString());
			}
		}

		/// <summary>
		/// Deletes the selected profile's file after confirmation; the default profile is refused.
		/// Relisting afterwards clears the combo, leaving no profile selected.
		/// </summary>
		private void btn_DelCnfg_Click(object sender, System.EventArgs e)
		{
			try
			{
				if ((string)cb_UserCnfg.SelectedItem != "default")
				{
					if (MessageBox.Show(MainForm.Lng.D["cmsg ConfirmDel"],MainForm.Lng.D["cmsg ConfirmDelCap"],
									MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)==DialogResult.Yes) 
					{
						// The path is the config folder plus a backslash and the profile name,
						// because each profile is stored in a file with that name.
						System.IO.File.Delete(MainForm.Options.UserConfigPath+"\\"+(string)cb_UserCnfg.SelectedItem);
						ListUserConfig();
					}
				}
				else 
				{
					MainForm.log.ErrorMsg(MainForm.Lng.D["emsg DelDefUsrCnfg"].ToString());
				}
			}
			catch(Exception ex)
			{
                                MainForm.log.Error("EFOP-009"+ex.ToString());
			}
		}

		/// <summary>
		/// Creates a profile from a contact. With ChooseContactOnly false and phone properties
		/// required, the user picks one specific number, and that number becomes the profile name.
		/// Selecting it afterwards loads it through GetUserConfig.
		/// </summary>
		private void btn_NewCnfg_Click(object sender, System.EventArgs e)
		{
			try
			{
                                Microsoft.WindowsMobile.Forms.ChooseContactDialog ccd = new Microsoft.WindowsMobile.Forms.ChooseContactDialog();
                                ccd.RequiredProperties = new Microsoft.WindowsMobile.PocketOutlook.ContactProperty[]{Microsoft.WindowsMobile.PocketOutlook.ContactProperty.AllPhone};
                                ccd.ChooseContactOnly = false;
                                ccd.HideNew = true;
                                if (ccd.ShowDialog() == System.Windows.Forms.DialogResult.OK) 
				{
                                        String Phone = ccd.SelectedPropertyValue;

                                        MainForm.UsrCnfg.NewUsrConfig(Phone);
					ListUserConfig();
					cb_UserCnfg.SelectedIndex = cb_UserCnfg.Items.IndexOf(Phone);
				}
			}
			catch(Exception ex)
			{
                                MainForm.log.Error("EFOP-010"+ex.ToString());
                        }
                }
	
		/// <summary>
		/// Each selection change loads that profile into the controls.
		/// </summary>
		private void cb_UserCnfg_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			GetUserConfig((string)cb_UserCnfg.SelectedItem);
		}

                /// <summary>
                /// Fills the nick box from the linked contact's FileAs. A profile without a message
                /// list or contact throws here, and the exception is only logged.
                /// </summary>
                private void btn_usrNick_Click(object sender, System.EventArgs e) {
                        try {
                                CUsrConfigItem cfg = MainForm.UsrCnfg.GetConfig(cb_UserCnfg.Text);
                                txt_usrNick.Text = cfg.MsgList.From.Cont.FileAs;
                        } catch(Exception ex) {
                                MainForm.log.Error("EFOP-011"+ex.ToString());
                        }
                }

                /// <summary>
                /// Tapping the avatar opens its menu at the picture's top-left corner, offering
                /// file, contact picture and clear.
                /// </summary>
                private void pic_Avatar_Click(object sender, System.EventArgs e) {
                        try {
                                System.Drawing.Point loc = new System.Drawing.Point(0, 0);
                                cm_Avatar.Show((System.Windows.Forms.PictureBox)sender, loc);
                        } catch(Exception ex) {
                                MainForm.log.Error("EFOP-012"+ex.ToString());
                        }
                }

                /// <summary>
                /// Copies the linked contact's picture into the box and writes it as a PNG named
                /// after the profile. GetUserConfig will then find that file and stop falling back
                /// to the contact picture.
                /// </summary>
                private void mi_Av_cont_Click(object sender, System.EventArgs e) {
                        bool img = false;
                        try {
                                CUsrConfigItem cfg = MainForm.UsrCnfg.GetConfig(cb_UserCnfg.Text);
                                if (cfg.MsgList != null && cfg.MsgList.From.Cont != null && cfg.MsgList.From.Cont.Picture != null) {
                                    pic_Avatar.Image = cfg.MsgList.From.Cont.Picture;
                                    String fname = MainForm.Options.AppPath + MainForm.Options.AvatarPath + cb_UserCnfg.Text;
                                    pic_Avatar.Image.Save(Path.GetFullPath(fname), System.Drawing.Imaging.ImageFormat.Png);
                                    img = true;
                                }
                                // The user is told when the profile has no linked contact or the
                                // contact has no picture.
                                if (img == false) {
                                    MainForm.log.ErrorMsg(MainForm.Lng.D["emsg NoOutlookPicture"]);
                                }
                        } catch(Exception ex) {
                            MainForm.log.Error("EFOP-013 : "+ex.Message);
                        }
                }

                /// <summary>
                /// Resets the avatar by loading the shared "default" image and writing it as this
                /// profile's own PNG file. Because that file then exists, GetUserConfig shows it
                /// instead of any contact picture.
                /// </summary>
                private void mi_Av_Clear_Click(object sender, System.EventArgs e) {
                        try {
                            String fname = MainForm.Options.AppPath + MainForm.Options.AvatarPath + "/default";
                            tmpBmp = new Bitmap(Path.GetFullPath(fname));
                            pic_Avatar.SizeMode = PictureBoxSizeMode.StretchImage;
                            pic_Avatar.Image = tmpBmp;
                            pic_Avatar.Visible = true;
                            fname = MainForm.Options.AppPath + MainForm.Options.AvatarPath + cb_UserCnfg.Text;
                            tmpBmp.Save(Path.GetFullPath(fname), System.Drawing.Imaging.ImageFormat.Png);
                        } catch(Exception ex) {
                            MainForm.log.Error("EFOP-014 : "+ex.Message);
                        }
                }

                /// <summary>
                /// Loads an image the user picked, shows it, and writes it as a PNG named after the
                /// selected profile. Only OutOfMemoryException is caught here.
                /// </summary>
                private void btn_usrAvatar_Click(object sender, System.EventArgs e) {
                String fl = frmMain.SelectFile(true, MainForm.Lng);
                if(fl != "") 
                {
                    try {
                        tmpBmp = new Bitmap(Path.GetFullPath(fl));
                        pic_Avatar.SizeMode = PictureBoxSizeMode.StretchImage;
                        pic_Avatar.Image = tmpBmp ;
                        pic_Avatar.Visible = true;
                        String fname = MainForm.Options.AppPath + MainForm.Options.AvatarPath + "/" + cb_UserCnfg.Text;
                        tmpBmp.Save(Path.GetFullPath(fname), System.Drawing.Imaging.ImageFormat.Png);
                    }
                    catch(OutOfMemoryException Ex) {
                        MainForm.log.ErrorMsg("EFOP-015 :"+Ex.Message);
                    }
                }
	}

	/// <summary>
	/// Sets the user's own avatar. The picked image is written as "my_avatar" under AvatarPath, the
	/// same file LoadMyAvatar reads when the My page tab is shown.
	/// </summary>
	private void pictureBox1_Click(object sender, System.EventArgs e)
	{
                // Under Mono the tapped picture keeps the mouse capture while the dialog runs.
                pic_MyAvatar.Capture = false;
                String fl = frmMain.SelectFile(true, MainForm.Lng);
                if(fl != "") 
		{
                        try {
                                tmpBmp = new Bitmap(Path.GetFullPath(fl));
                                pic_MyAvatar.SizeMode = PictureBoxSizeMode.StretchImage;
                                pic_MyAvatar.Image = tmpBmp ;
                                pic_MyAvatar.Visible = true;
                                String fname = MainForm.Options.AppPath + MainForm.Options.AvatarPath + "/" + "my_avatar";
                                tmpBmp.Save(Path.GetFullPath(fname), System.Drawing.Imaging.ImageFormat.Png);
                        }
                        catch(OutOfMemoryException Ex) {
                                MainForm.log.ErrorMsg("EFOP-016 :"+Ex.Message);
                        }
                }
	}

	/// <summary>
	/// Shows the stored "my_avatar" file. If it is missing or unreadable, the error is logged and
	/// the picture keeps whatever it held before.
	/// </summary>
	private void LoadMyAvatar()
	{
		String fname = MainForm.Options.AppPath + MainForm.Options.AvatarPath + "/" + "my_avatar";

		try
		{
			tmpBmp = new Bitmap(Path.GetFullPath(fname));
			pic_MyAvatar.SizeMode = PictureBoxSizeMode.StretchImage;
			pic_MyAvatar.Image = tmpBmp ;
			pic_MyAvatar.Visible = true;
		}
		catch(Exception ex)
		{
                        MainForm.log.Error("EFOP-017 : "+ex.Message);
		}
	}

        /// <summary>
        /// Visible identifies the newly selected tab. Each time the user-config tab opens, the
        /// profile list is rebuilt and "default" is selected, which loads it. Opening My page
        /// reloads the own avatar.
        /// </summary>
        private void TabControl_SelectedIndexChanged(object sender, System.EventArgs e) {
                try {
                        if (tp_6.Visible) // User profile
                        {
                                ListUserConfig();
                                if (cb_UserCnfg.Items.Count > 0)
                                {
                                        cb_UserCnfg.SelectedIndex = cb_UserCnfg.Items.IndexOf("default");
                                }
			}
                        if (tp_7.Visible) // My Page
                        {
                                LoadMyAvatar();
                        }
                } catch (Exception ex) {
                        MainForm.log.Error("EFOP-018 :"+ex.ToString());
                }
	}
        #endregion Control events

	#region Language
        /// <summary>
        /// Sets every caption from the dictionary keys. It runs on Load and after a language change
        /// in Save.
        /// </summary>
        public void SetLanguage() {
                try {
                        tp_1.Text = 						MainForm.Lng.D["tp_1"].ToString();
                        tp_2.Text = 						MainForm.Lng.D["tp_2"].ToString();
                        tp_3.Text = 						MainForm.Lng.D["tp_3"].ToString();
                        tp_5.Text = 						MainForm.Lng.D["tp_5"].ToString();
                        tp_6.Text = 						MainForm.Lng.D["tp_6"].ToString();
                        tp_7.Text = 						MainForm.Lng.D["tp_7"].ToString();
                        tp_8.Text = 						MainForm.Lng.D["tp_8"].ToString();

                        chb_SilentMode.Text = 					MainForm.Lng.D["Silent Mode"].ToString();
                        chb_Vibro.Text = 					MainForm.Lng.D["Vibro"].ToString();
                        la_SignalVolume.Text = 					MainForm.Lng.D["Volume"].ToString();
                        la_Sound_def.Text = 					MainForm.Lng.D["Sound def file"].ToString();
                        la_VibroChanel.Text = 					MainForm.Lng.D["Vibro Chanel"].ToString();
                        la_VibroRepeat.Text = 					MainForm.Lng.D["Vibro Repeat"].ToString();
                        la_VibroLength.Text = 					MainForm.Lng.D["Vibro Length"].ToString();
                        la_VibroPause.Text = 					MainForm.Lng.D["Vibro Pause"].ToString();

                        mi_Save.Text = 						MainForm.Lng.D["Save"].ToString();
                        mi_Cancel.Text = 					MainForm.Lng.D["Cancel"].ToString();

                        laAppPath.Text = 					MainForm.Lng.D["laAppPath"].ToString();
                        laMsgPath.Text = 					MainForm.Lng.D["laMsgPath"].ToString();
                        laTemp.Text = 						MainForm.Lng.D["laTemp"].ToString();
                        laUserConfig.Text = 					MainForm.Lng.D["laUserConfig"].ToString();
                        chb_InPan.Text = 					MainForm.Lng.D["ShowInptPan"].ToString();
                        chb_ShowMenu.Text = 					MainForm.Lng.D["ShowMenu"].ToString();
                        chb_ShowCap.Text = 					MainForm.Lng.D["ShowCaption"].ToString();
                        chb_ShowIncomOnRcv.Text = 				MainForm.Lng.D["ShowIncom"].ToString();
                        chb_HideSend.Text = 					MainForm.Lng.D["HideSend"].ToString();
                        chb_VisibleIncom.Text = 					MainForm.Lng.D["VisibleIncom"].ToString();
                        chb_Minimize.Text = 					MainForm.Lng.D["MinimizeOnClose"].ToString();
                        chb_ShowRcvBaloon.Text = 				MainForm.Lng.D["ShowRcvBaloon"].ToString();
		
                        laScrOrient.Text = 					MainForm.Lng.D["laScrOrient"].ToString();
                        // Rebuilding the orientation items drops the selection, so it is restored
                        // from the saved option. In Save this runs after StoreFormValues, so the
                        // user's pick has already been stored.
                        cbScrOrient.Items.Clear();
                        cbScrOrient.Items.Add(MainForm.Lng.D["scrVertical"].ToString());
                        cbScrOrient.Items.Add(MainForm.Lng.D["scrHorizontalR"].ToString());
                        cbScrOrient.Items.Add(MainForm.Lng.D["scrHorizontalL"].ToString());
                        cbScrOrient.SelectedIndex = MainForm.Options.scrOrient;

                        laSkin.Text = 						MainForm.Lng.D["SkinName"].ToString();
                        laSmiles.Text = 					MainForm.Lng.D["Smiles"].ToString();
                        laSplash.Text = 					MainForm.Lng.D["SplashScr dir"].ToString();
                        laLng.Text = 						MainForm.Lng.D["Language"].ToString();
                        btn_EditLng.Text = 					MainForm.Lng.D["EditLng"].ToString();
                        laTimeFormat.Text = 					MainForm.Lng.D["TimeFormat"].ToString();

                        la_LastContLength.Text = 				MainForm.Lng.D["la_LastContLength"].ToString();
                        la_LastMsgLength.Text = 				MainForm.Lng.D["la_LastMsgLength"].ToString();
                        chb_showSmiles.Text = 					MainForm.Lng.D["showSmiles"].ToString();
                        chb_showSplash.Text = 					MainForm.Lng.D["showSplash"].ToString();
                        la_ResendCnt.Text = 					MainForm.Lng.D["resend_cnt"].ToString();
                        chb_SelContFilt.Text = 					MainForm.Lng.D["SelCont Filt"].ToString();
                        la_usrNick.Text = 					MainForm.Lng.D["usrNick"].ToString();
                        chb_usrDelIn.Text = 					MainForm.Lng.D["usrDelInbox"].ToString();
                        chb_translit_in.Text = 					MainForm.Lng.D["usrTranslit_in"].ToString();
                        chb_translit_out.Text = 				MainForm.Lng.D["usrTranslit_out"].ToString();
                        chb_sound.Text = 					MainForm.Lng.D["usrSound"].ToString();
                        chb_Ignore.Text = 					MainForm.Lng.D["usrIgnore"].ToString();
                        chb_autoreply.Text = 					MainForm.Lng.D["usrAutoreply"].ToString();

                        la_MyNick.Text = 					MainForm.Lng.D["MyNick"].ToString();
                        la_MyPhone.Text = 					MainForm.Lng.D["MyPhone"].ToString();
                        la_MyAvatar.Text = 					MainForm.Lng.D["MyAvatar"].ToString();
                } catch (Exception ex) {
                        MainForm.log.Error("EFOP-020 : "+ex.Message);    
                }
        }

        /// <summary>
        /// Captions are applied on every load, so the form reflects the dictionary as it stands at
        /// that moment.
        /// </summary>
        private void FOptFrm_Load(object sender, System.EventArgs e) {
		SetLanguage();
	}
	#endregion Language

#region PhoneMiscSettings
        /// <summary>
        /// Only records the chosen default sound file and raises the flag. The default profile is
        /// written by StoreFormValues on Save, so Cancel discards the choice.
        /// </summary>
        private void btn_defSndFile_Click(object sender, System.EventArgs e) {
            try {
                String fl = frmMain.SelectFile(false, MainForm.Lng);
                if(fl != "") {
                        isDefSoundFileChanged = true;
                        la_SoundFile_def.Text = fl;
                }
            } catch(Exception ex) {
                MainForm.log.Error("EFOP-021"+ex.ToString());
            }
        }

        /// <summary>
        /// Fills the phone box from the SIM's number. Like the other fields, it is stored only when
        /// Save runs StoreFormValues.
        /// </summary>
        private void btn_PhoneFromSim_Click(object sender, System.EventArgs e) {
            txt_MyPhone.Text = LordaVel.Sys.Sim.GetPhoneNumber().Address;
        }
#endregion PhoneMiscSettings
    }
}
