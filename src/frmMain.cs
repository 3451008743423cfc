/*
 * Main window of an SMS chat program, built over three tab pages: a recent-messages list (always
 * index 0), a contacts tree for group sending, and one page per open chat. The constructor loads
 * options, language, log, user config, skin, smileys and the chat, broadcast and draft helpers,
 * then hides every page but the list. Most state changes go through TabCntrl_SelectedIndexChanged:
 * returning to the list reloads it from the message directory, reads the incoming-flags file and
 * turns each flag into counters, sound and vibration. Layout around the soft keyboard is
 * recomputed by inputPanel1_EnabledChanged, which many handlers call with null arguments. The
 * quick-options menu is copied into Options, saved and reapplied through OptionsUpdated.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using Microsoft.WindowsMobile.PocketOutlook;
using Microsoft.WindowsMobile.Forms;          //ChooseContactDialog
using Microsoft.WindowsMobile.Status;
using Microsoft.WindowsCE.Forms;
using System.IO;
using Microsoft.WindowsMobile.Telephony;

namespace LordaVel
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Native ShowWindow from the Windows CE core library, called on this form's handle by
        /// Minimize.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// nCmdShow value that Minimize passes to ShowWindow.
        /// </summary>
        private const int SW_MINIMIZED = 6;

        /// <summary>
        /// Minimizes the window through the native call. The hide menu items use it, and so does
        /// sending when Options.HideAfterSend is set.
        /// </summary>
        public void Minimize()
        {
            ShowWindow(Handle, SW_MINIMIZED);
        }


        /// <summary>
        /// Created in the constructor with this form; the contact context-menu handlers forward
        /// their clicks to its methods, passing the row's buttons.
        /// </summary>
        public BtnEvents Ev;

        /// <summary>
        /// The splash form and the thread that shows it are static. The thread is started only when
        /// Options.ShowSplashScreen is set.
        /// </summary>
        static frmSplash splash;
        static Thread thread_Splash;

        /// <summary>
        /// Portrait-normalized screen size: the constructor always puts the shorter side in
        /// ScreenWidth and the longer side in ScreenHeight.
        /// </summary>
        public static int ScreenWidth;
        public static int ScreenHeight;


        public CMsgChats CC;


        public OutlookSession OutlookSes;
        /// <summary>
        /// Filled by LoadIncomMsgFlags from the flags file, then consumed and cleared by
        /// SetMsgFlags.
        /// </summary>
        public List<PhoneFlags> IncomMsgFlags = new List<PhoneFlags>();             //from file
        /// <summary>
        /// Searched by phone in FindContactMsgList. Rows are added by LoadContactMsgList and
        /// SetMsgFlags.
        /// </summary>
        public List<CContactMsgListItem> ContMsgList = new List<CContactMsgListItem>(); //list of controls in RecentMsg tab
        /// <summary>
        /// Cache used by GetMsgList, which adds at most one list per phone it is asked for.
        /// BuildContactsTree also reads it to fill the recent-contacts group.
        /// </summary>
        public List<CMsgList> MsgLists = new List<CMsgList>(); //list of MsgList, class with messages in given chat. Not any messages - only needed ones - last N msgs here

        /// <summary>
        /// References to all three designer pages in designer order, kept so they survive removal
        /// from TabCntrl. Index 1 is the contacts page that mi_broadcast_Click re-adds.
        /// </summary>
        List<TabPage> HiddenTabs = new List<TabPage>();
        /// <summary>
        /// Drag-scroll state shared by the three list mouse handlers: Scroll_ap holds the page's
        /// AutoScrollPosition at press, and Scroll_Pos.Y holds the touch point in page coordinates.
        /// </summary>
        private Point Scroll_ap;
        private Point Scroll_Pos = new Point();
        /// <summary>
        /// Scroll_Started is true between MouseDown and MouseUp. Scroll_Moved is true after any
        /// non-zero drag, and then pic_msgList_tmpl_Click ignores the tap.
        /// </summary>
        private bool Scroll_Started;
        private bool Scroll_Moved;
        /// <summary>
        /// False during construction, so inputPanel1_EnabledChanged returns early and
        /// OptionsUpdated applies settings even though the form is not yet visible.
        /// </summary>
        bool isAppRunning = false;
        /// <summary>
        /// Index of the tab whose text the draft in txtBox belongs to. txtBox_TextChanged sets it,
        /// and TabCntrl_SelectedIndexChanged reads it to save the draft before switching.
        /// </summary>
        public int TabControl_old_ind = 0;

        public string TimeFormat = "dd.MM.yy H:mm"; //dont use "ss" - it is not reconized on xtra's device

        /// <summary>
        /// Right margin for the list rows' buttons: 22 when the rows overflow tp_1 and a scrollbar
        /// can appear, otherwise 2. Set by AlignRightCntrls.
        /// </summary>
        public int scrollWidth = 0;

        public COptions Options;
        public CLog log;
        public CLanguage Lng;
        public static CSkin Skin;
        public Translit Trans;
        public SmileDict SmileDi;
        public CUsrConfig UsrCnfg;
        public frmLng fLng = null;
        public frmDonate DonateForm = null;

        public FOptFrm frmOpt = null;
        public static frmDialog Dialog = null;
        /// <summary>
        /// Drawing context over pic_IncomMsg's image, created in the constructor.
        /// </summary>
        public Graphics gr = null;          //графический контекст для рабочей области - надо для того, чтобы поставить новое сообщение
        public Broadcast Brdcast;
        Draft drafts;
        public LED led;
        public System.Windows.Forms.Timer _timer;
        /// <summary>
        /// Orientation at startup. frmMain_Closed restores it, because OptionsUpdated may change
        /// the system orientation.
        /// </summary>
        ScreenOrientation oldScrOrient;
        /// <summary>
        /// Holds the MessageHook created for this form in the constructor.
        /// </summary>
        private MessageWindow msgWindow;



        /// <summary>
        /// The order of steps matters here. Options are loaded before the splash decision and
        /// before anything reads them. InitializeComponent must run before any control is touched,
        /// and log must exist before SetLanguage can report errors.
        /// </summary>
        public frmMain()
        {
            isAppRunning = false;

            // Example: a 320x240 landscape screen gives ScreenWidth 240 and ScreenHeight 320, the
            // same as a portrait screen.
            if (Screen.PrimaryScreen.Bounds.Width > Screen.PrimaryScreen.Bounds.Height)
            {
                ScreenHeight = Screen.PrimaryScreen.Bounds.Width;
                ScreenWidth = Screen.PrimaryScreen.Bounds.Height;
            }
            else
            {
                ScreenWidth = Screen.PrimaryScreen.Bounds.Width;
                ScreenHeight = Screen.PrimaryScreen.Bounds.Height;
            }

            Cursor.Current = Cursors.Default;
            oldScrOrient = SystemSettings.ScreenOrientation;


            Options = new COptions();
            // Loaded first because the splash decision, the log setting, the quick-menu check
            // marks and the layout all read Options.
            Options.Load();

            Menu = null;
            WindowState = FormWindowState.Maximized;


            if (Options.ShowSplashScreen)
            {
                // The splash runs on its own background thread and shows its dialog there, so it
                // can stay on screen while this constructor builds the rest.
                thread_Splash = new Thread(new ThreadStart(CreateSplashForm));
                thread_Splash.IsBackground = true;
                thread_Splash.Priority = ThreadPriority.Highest;
                thread_Splash.Start();
            }

            Ev = new BtnEvents(this);

            InitializeComponent();

            OutlookSes = new OutlookSession();

            Lng = new CLanguage(this);
            log = new CLog(this, Options.SaveLog);
            // Needs both Options and the designer menu items, so it runs after
            // InitializeComponent.
            GetqMenuOptionValues();

            UsrCnfg = new CUsrConfig(this);


            // Runs after Lng and log exist, because every lookup failure is reported through log.
            SetLanguage();

            Skin = new CSkin(this);
            Skin.Load();

            Menu = null;
            WindowState = FormWindowState.Maximized;


            SmileDi = new SmileDict(this);
            // Smiley images are loaded only when the dictionary has none yet.
            if (SmileDi.SmilesImg.Count == 0)
            {
                SmileDi.LoadSmiles();
            }

            Trans = new Translit();
            gr = Graphics.FromImage(pic_IncomMsg.Image);
            CC = new CMsgChats(this);
            Brdcast = new Broadcast(this);
            drafts = new Draft(this);
            
            led = new LED();

            // The designer pages are kept before being removed, so the broadcast menu can add the
            // contacts page back later.
            HiddenTabs.Add(tp_1);
            HiddenTabs.Add(tp_2);
            HiddenTabs.Add(tp_3);

            // Removing index 1 twice takes out tp_2 and then tp_3, which moved to index 1 after
            // the first removal. Only the recent-messages page is left.
            TabCntrl.TabPages.RemoveAt(1);
            TabCntrl.TabPages.RemoveAt(1);
            // The designer-built list row and the two chat rows stay hidden. Other code reads
            // their geometry instead; for example, AlignRightCntrls positions each row's buttons
            // from pic_Delete.Left and the other template icons.
            pa_msgList_tmpl.Visible = false;

            pa_chat1.Visible = false;
            pa_chat2.Visible = false;

            SuspendLayout();
            msgWindow = new MessageHook(this);
            // When frmSplash.isVisible is true, the restore step runs here. It loads the list and
            // clears that flag at its end.
            if (frmSplash.isVisible == true)
            {
                frmMain_RestoreControls();
            }

            // From here on, inputPanel1_EnabledChanged stops returning early and recomputes the
            // layout.
            isAppRunning = true;

            ResumeLayout();
            // Pending messages are processed so the controls have their sizes before each list row
            // aligns itself.
            Application.DoEvents();
            AlignControls();

            led.TurnScreenOn();
        }

        /// <summary>
        /// Runs on the splash thread. ShowDialog blocks that thread until the dialog is dismissed,
        /// and only then is the splash closed.
        /// </summary>
        internal void CreateSplashForm()
        {
            splash = new frmSplash(this);
            splash.ShowDialog();
            splash.Close();
        }


        /// <summary>
        /// Returns the path chosen in one shared static dialog, created on first use and reused
        /// afterwards. The dialog is shown modeless, and this method pumps messages until it hides,
        /// then returns its ReturnFile.
        /// </summary>
        public static string SelectFile(bool IsAvatar, CLanguage Lang)
        {

            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();

            if (Dialog == null)
            {
                Dialog = new frmDialog(Lang);
            }
            Dialog.PrepareDlg(IsAvatar);

            Dialog.Show();

            Cursor.Current = Cursors.Default;
            while (Dialog.Visible == true)
            {
                Application.DoEvents();
            }
            return Dialog.ReturnFile;
        }



        /// <summary>
        /// Rebuilds the open chats' controls and then every list row from the current templates.
        /// OptionsUpdated calls it after the orientation changes.
        /// </summary>
        public void SkinChanged()
        {
            CC.RebuildControls();
            foreach (CContactMsgListItem item in ContMsgList)
            {
                item.RebuildFromTemplate();
            }
        }

        /// <summary>
        /// Asks each list row to realign its own controls. The constructor calls it once, after the
        /// first layout pass.
        /// </summary>
        public void AlignControls()
        {
            foreach (CContactMsgListItem item in ContMsgList)
            {
                item.AlignControls();
            }
        }

        /// <summary>
        /// Startup restore. OptionsUpdated first applies caption, menu and orientation, then the
        /// list is built from disk before the tab logic runs. Finally the registration check runs,
        /// the form is shown in front, and frmSplash.isVisible is cleared.
        /// </summary>
        private void frmMain_RestoreControls()
        {
            OptionsUpdated();

            LoadContactMsgList();
            // Under Mono a window gets no Activated event without a window manager, so the tab
            // logic of frmMain_Activated (flags received while the program was closed) runs here.
            TabCntrl_SelectedIndexChanged(this, EventArgs.Empty);
            frmDonate.CheckRegistration(this);
            this.BringToFront();
            this.Visible = true;

            frmSplash.isVisible = false;
        }


        /// <summary>
        /// Each time the window is activated, the selected tab's logic runs again, so flags written
        /// while the window was away are read and shown.
        /// </summary>
        private void frmMain_Activated(object sender, EventArgs e)
        {
            TabCntrl_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Puts the screen back to the orientation saved at startup.
        /// </summary>
        private void frmMain_Closed(object sender, EventArgs e)
        {
            SystemSettings.ScreenOrientation = oldScrOrient;
        }

        /// <summary>
        /// Fills every menu and tab caption from the language dictionary. If any lookup throws, the
        /// items after it keep their earlier text and the error is logged.
        /// </summary>
        public void SetLanguage()
        {
            try
            {
                mi_send.Text = Lng.D["Send"].ToString();
                mi_Menu.Text = Lng.D["Menu"].ToString();
                mi_newchat.Text = Lng.D["New chat"].ToString();
                mi_Cont.Text = Lng.D["Contacts"].ToString(); ;
                mi_broadcast.Text = Lng.D["Broadcast"].ToString();
                mi_exit.Text = Lng.D["Exit"].ToString();
                mi_hide.Text = Lng.D["Hide"].ToString();
                mi_options.Text = Lng.D["Options"].ToString();

                mi_qopt.Text = Lng.D["Quick options"].ToString();
                mi_hidesend.Text = Lng.D["Hide after send"].ToString();
                mi_ShowNew.Text = Lng.D["Show NewMsg"].ToString();
                mi_orHorizontL.Text = Lng.D["scrHorizontalL"].ToString();
                mi_orHorizontR.Text = Lng.D["scrHorizontalR"].ToString();
                mi_orVertical.Text = Lng.D["scrVertical"].ToString();
                mi_scrOrient.Text = Lng.D["Scr orient"].ToString();

                mi_showCap.Text = Lng.D["Show Caption"].ToString();
                mi_ShowMenu.Text = Lng.D["Show Menu"].ToString();
                mi_showincoming.Text = Lng.D["Visible Incom"].ToString();
                mi_showInPan.Text = Lng.D["Show InPan"].ToString();


                mi_Menu2.Text = Lng.D["Menu"].ToString();
                mi_Cont2.Text = Lng.D["Contacts"].ToString(); ;
                mi_broadcast2.Text = Lng.D["Broadcast"].ToString();
                mi_newchat2.Text = Lng.D["New chat"].ToString();
                mi_exit2.Text = Lng.D["Exit"].ToString();
                mi_options2.Text = Lng.D["Options"].ToString();
                mi_hide2.Text = Lng.D["Hide"].ToString();


                // Only the list and contacts pages get a caption here; chat pages get their text
                // elsewhere.
                tp_1.Text = Lng.D["Recent Msg"].ToString();    //определяет название закладок
                tp_2.Text = Lng.D["Broadcast"].ToString();   //определяет название закладок

                mi_SilentMode.Text = Lng.D["Silent Mode"].ToString();
                mi_Vibro.Text = Lng.D["Vibro"].ToString();

                mic_Open.Text = Lng.D["Open"].ToString();
                mic_Read.Text = Lng.D["MarkAsRead"].ToString();

                mic_Call.Text = Lng.D["Call"].ToString();
                mic_Config.Text = Lng.D["UsrConfig"].ToString();
                mic_Outlook_add.Text = Lng.D["OutlookAdd"].ToString();
                mic_Outlook_open.Text = Lng.D["OutlookOpen"].ToString();

                mic_DeleteMsgs.Text = Lng.D["DeleteMsgs"].ToString();


                mic2_Translit.Text = Lng.D["Translit"].ToString();
                mic2_History.Text = Lng.D["History"].ToString();
                mic2_UsrConf.Text = Lng.D["UsrConfig"].ToString();
                mic2_Quote.Text = Lng.D["Quote"].ToString();
                mic2_BufMsg.Text = Lng.D["BufMsg"].ToString();
                mic2_BufPhone.Text = Lng.D["BufPhone"].ToString();
                mic2_Call.Text = Lng.D["Call"].ToString();
                mic2_DeleteMsg.Text = Lng.D["DeleteMsg"].ToString();
                mic2_CloseChat.Text = Lng.D["CloseChat"].ToString();

                mic3_copy.Text = Lng.D["Copy"].ToString();
                mic3_cut.Text = Lng.D["Cut"].ToString();
                mic3_Paste.Text = Lng.D["Paste"].ToString();
                mic3_Clear.Text = Lng.D["Clear"].ToString();
                mic3_Translit.Text = Lng.D["Translit"].ToString();

                mi_Donate.Text = Lng.D["Donate"].ToString();

            }
            catch (Exception e)
            {
                log.Error("SetLanguage : " + e.Message);
            }
        }



        /// <summary>
        /// Returns the message list for a phone. A cached list is refreshed with ReadLast before it
        /// is returned. Otherwise a new list is built with the user's config, read, cached in
        /// MsgLists and linked back from that config. Matching is exact string equality on the
        /// phone.
        /// </summary>
        public CMsgList GetMsgList(string Phone)
        {

            //Friendly and instant
            foreach (CMsgList item in MsgLists)
            {
                if (item.From.Phone.Equals(Phone))
                {
                    item.ReadLast();
                    return item;
                }
            }

            //GET CONFIG
            CUsrConfigItem UsrConfig = UsrCnfg.GetConfig(Phone);
            CMsgList list = new CMsgList(this, Phone, UsrConfig); //list of new incoming messages

            list.ReadLast();
            // A nickname replaces the displayed name only when it is non-empty and comes from a
            // contact's own config, not from the shared Default config.
            if ((UsrConfig._NickName != "") && (UsrCnfg.Default != UsrConfig))
            {
                list.From.Name = UsrConfig._NickName;
            }
            MsgLists.Add(list);
            // Back-link so the config entry can reach this contact's list.
            UsrConfig.MsgList = list;
            return (list);
        }

        /// <summary>
        /// Handler for the Send soft key and pic_Send; the action depends on the tab. On the list
        /// tab it starts a new chat. Empty text shows an error. On a chat tab the text is sent to
        /// that chat, and on the contacts tab it is sent to every checked contact. The input box is
        /// cleared after any branch on a non-list tab.
        /// </summary>
        public void menuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                // Any alert sound still playing is stopped first; many handlers below begin the
                // same way.
                if (SoundClass.isPlaying == true)
                {
                    SoundClass.StopPlay();

                }
                if (TabCntrl.SelectedIndex == 0)
                {
                    mi_newchat_Click(sender, e);
                }
                else
                {

                    if (txtBox.Text.Length == 0)
                    {
                        MessageBox.Show(Lng.D["emsg EmptyMsg"].ToString());
                    }


                    else if (!(TabCntrl.SelectedIndex == TabCntrl.TabPages.IndexOf(tp_2)))
                    {
                        // The window is minimized before the send when the hide-after-send option
                        // is on.
                        if (Options.HideAfterSend == true)
                        {
                            Minimize();
                        }

                        // Chat pages carry their CChatItem in Tag. The list and contacts pages do
                        // not, which is why this branch excludes tp_2 and the list tab is handled
                        // earlier.
                        CChatItem thischat = (CChatItem)TabCntrl.TabPages[TabCntrl.SelectedIndex].Tag;
                        thischat.MsgList.SendSMS(txtBox.Text);
                        thischat.Show();

                    }
                    else //Broadcast
                    {

                        // The recipients are gathered from the contacts tree before the group
                        // send.
                        Brdcast.GetContactList();


                        Brdcast.SendSMS(txtBox.Text);

                    }
                    txtBox.Text = "";
                }
            }
            catch (Exception ex)
            {
                log.Error("EMF-001:" + ex.ToString());
            }
        }


        /// <summary>
        /// Recomputes the docking of the main panel, tab control, input panel and smiley strip for
        /// the keyboard state, txtBox focus and the VisibleIncomOnSend option. It does nothing
        /// before startup ends, while another dialog blocks activation, or while the tab control is
        /// hidden. Callers pass null arguments, because only control state is read.
        /// </summary>
        public void inputPanel1_EnabledChanged(object sender, EventArgs e)
        {
            try
            {
                if (isAppRunning == false)
                {
                    return;
                }

                if (CanActivate == false)
                {
                    return;
                }

                if (TabCntrl.Visible == false)
                {
                    return;
                }

                // Layout is suspended so the several Dock and Height changes are applied in one
                // pass at ResumeLayout.
                SuspendLayout();
                if (SoundClass.isPlaying == true)
                {
                    SoundClass.StopPlay();
                }
                int myheight = Skin.TxtBoxH;


                // With the keyboard down, everything returns to full-screen docking.
                if (inputPanel1.Enabled == false)
                {
                    pa.Dock = DockStyle.Fill;
                    pa_Inpt.Dock = DockStyle.Bottom;
                    pa_Smiles.Dock = DockStyle.Bottom;
                    TabCntrl.Dock = System.Windows.Forms.DockStyle.Fill;

                }
                else
                {

                    pa.Dock = DockStyle.Top;
                    // When the soft keyboard is up, the main panel is the client height less the
                    // keyboard's height so the input box stays visible.
                    pa.Height = this.ClientSize.Height - inputPanel1.Bounds.Height;
                    // Focus is moved to txtBox so the focus checks below take the keyboard-up
                    // layout.
                    txtBox.Focus();
                }

                if (txtBox.Focused)
                {
                    // A focused input box gets the extra height from the skin. For example, with
                    // TxtBoxH 38 and TxtBoxHd 20 it is 58 pixels tall; otherwise 38.
                    myheight = Skin.TxtBoxH + Skin.TxtBoxHd;
                }



                // With this option on, the message pages stay visible above the input panel while
                // typing.
                if (Options.VisibleIncomOnSend == true)
                {
                    pa_Inpt.Dock = DockStyle.Bottom;
                    pa_Smiles.Dock = DockStyle.Bottom;
                    TabCntrl.Dock = System.Windows.Forms.DockStyle.Fill;
                    TabCntrl.Visible = true;
                    TabCntrl.BringToFront();
                    pa_Inpt.Height = myheight;
                }
                else
                {
                    // Without the option, focusing the input box hides the pages and lets the
                    // input panel take the whole area, with the smiley strip on top.
                    TabCntrl.Visible = !txtBox.Focused;
                    if (txtBox.Focused)
                    {

                        pa_Inpt.Visible = true;
                        pa_Inpt.Dock = DockStyle.Fill;

                        pa_Smiles.Dock = DockStyle.Top;
                    }
                    else
                    {
                        pa_Inpt.Dock = DockStyle.Bottom;
                        TabCntrl.Dock = DockStyle.Fill;
                        pa_Inpt.Height = myheight;
                    }
                }
                //если выбрана первая закладка
                if (TabCntrl.SelectedIndex == 0)
                {
                    TabCntrl.Visible = true;
                }
                // After a return to Fill docking, the height trimmed for the keyboard is set back
                // to the full client height.
                if (pa.Dock == DockStyle.Fill)
                {
                    pa.Height = this.ClientSize.Height;
                }

                ResumeLayout();
            }
            catch (Exception ex)
            {
                log.Error("EMF-002:" + ex.ToString());
            }
        }

        /// <summary>
        /// The soft keyboard opens on focus only when the ShowInputPanel option is on. Setting
        /// Enabled raises EnabledChanged, which redoes the layout.
        /// </summary>
        private void textBox1_GotFocus(object sender, EventArgs e)
        {
            if (Options.ShowInputPanel == true)
            {
                inputPanel1.Enabled = true;
            }


            // The caret is put after the last character, so a loaded draft or quote is continued
            // rather than overwritten.
            txtBox.SelectionStart = txtBox.Text.Length;

        }

        /// <summary>
        /// Closing the keyboard on focus loss also raises EnabledChanged, which returns the layout
        /// to normal.
        /// </summary>
        private void textBox1_LostFocus(object sender, EventArgs e)
        {
            inputPanel1.Enabled = false;
        }

        /// <summary>
        /// Opens the options form modally. One instance is created lazily and kept. Its owner and
        /// field values are refreshed on every open, so changes made since the last open are shown.
        /// </summary>
        private void mi_options_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                Cursor.Show();
                if (frmOpt == null)
                {
                    frmOpt = new FOptFrm();
                }
                frmOpt.MainForm = this;
                frmOpt.GetFormValues();
                Cursor.Current = Cursors.Default;

                //if not use Show, we will be need for reload it when text in Caption will be change
                frmOpt.ShowDialog();
            }
            catch (Exception ex)
            {
                log.Error("EMF-003:" + ex.ToString());
            }
        }


        /// <summary>
        /// Uses the same lazily created options form, refreshed the same way, and opens its
        /// per-user settings for the given phone.
        /// </summary>
        public void ShowUserConfig(string Phone)
        {
            try
            {
                if (frmOpt == null)
                {
                    frmOpt = new FOptFrm();
                }
                frmOpt.MainForm = this;
                frmOpt.GetFormValues();
                frmOpt.ShowUserConfig(Phone);

            }
            catch (Exception ex)
            {
                log.Error("EMF-004:" + ex.ToString());
            }
        }

        /// <summary>
        /// True when the stored orientation choice differs from the current system orientation: 0
        /// means Angle0, 1 means Angle270 and 2 means Angle90. Any other stored value gives false.
        /// Example: scrOrient 1 with the screen at Angle0 returns true.
        /// </summary>
        public bool OrienIsChanged()
        {
            switch (Options.scrOrient)
            {
                case 0: return (!(SystemSettings.ScreenOrientation == ScreenOrientation.Angle0));
                case 1: return (!(SystemSettings.ScreenOrientation == ScreenOrientation.Angle270));
                case 2: return (!(SystemSettings.ScreenOrientation == ScreenOrientation.Angle90));
                default: return false;
            }
        }



        /// <summary>
        /// Copies the stored options onto the quick-menu check marks and the volume slider. All
        /// three orientation items are cleared first, then only the stored choice is checked; a
        /// value outside 0 to 2 leaves none checked.
        /// </summary>
        public void GetqMenuOptionValues()
        {
            mi_showInPan.Checked = Options.ShowInputPanel;
            mi_showincoming.Checked = Options.VisibleIncomOnSend;
            mi_showCap.Checked = Options.ShowCap;
            mi_ShowMenu.Checked = Options.ShowMenu;
            mi_hidesend.Checked = Options.HideAfterSend;
            mi_ShowNew.Checked = Options.ShowIncomOnRecive;
            mi_SilentMode.Checked = COptions.Signal_Mute;
            mi_Vibro.Checked = COptions.Signal_Vibro;

            mi_orHorizontL.Checked = false;
            mi_orHorizontR.Checked = false;
            mi_orVertical.Checked = false;

            // Setting the slider raises ValueChanged, which writes the same value back to
            // COptions.Signal_Volume.
            tb_Volume.Value = COptions.Signal_Volume;

            switch (Options.scrOrient)
            {
                case 0:
                    mi_orVertical.Checked = true;
                    break;
                case 1:
                    mi_orHorizontR.Checked = true;
                    break;
                case 2:
                    mi_orHorizontL.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Reverse of GetqMenuOptionValues: copies the check marks into Options without saving. The
        /// orientation items are tested in order and the last checked one wins. If none is checked,
        /// scrOrient keeps its value.
        /// </summary>
        public void SetqMenuOptions()
        {
            Options.ShowInputPanel = mi_showInPan.Checked;
            Options.VisibleIncomOnSend = mi_showincoming.Checked;
            Options.ShowCap = mi_showCap.Checked;
            Options.ShowMenu = mi_ShowMenu.Checked;
            Options.HideAfterSend = mi_hidesend.Checked;
            Options.ShowIncomOnRecive = mi_ShowNew.Checked;
            COptions.Signal_Mute = mi_SilentMode.Checked;
            COptions.Signal_Vibro = mi_Vibro.Checked;

            if (mi_orVertical.Checked)
            {
                Options.scrOrient = 0;
            }
            if (mi_orHorizontR.Checked)
            {
                Options.scrOrient = 1;
            }
            if (mi_orHorizontL.Checked)
            {
                Options.scrOrient = 2;
            }
        }


        /// <summary>
        /// Applies caption, menu and orientation from Options, but only while the form is visible
        /// or still starting up. The layout recompute at the end always runs.
        /// </summary>
        public void OptionsUpdated()
        {
            if ((Visible == true) || (isAppRunning == false))
            {
                try
                {
                    // The border is reset to none each time. Only ShowCap switches to a single
                    // border with a normal, non-maximized window.
                    FormBorderStyle = FormBorderStyle.None;

                    if (Options.ShowCap == true)
                    {
                        WindowState = FormWindowState.Normal;
                        FormBorderStyle = FormBorderStyle.FixedSingle;
                    }
                    else
                    {
                        WindowState = FormWindowState.Maximized;
                    }

                    if (Options.ShowMenu == true)
                    {
                        Menu = mainMenu1;
                    }
                    else
                    {
                        Menu = null;
                    }

                    // The comparison runs before the orientation is applied. Afterwards it would
                    // compare against the new value and always report no change.
                    bool isChanged = OrienIsChanged();;

                    switch (Options.scrOrient)
                    {
                        case 0:
                            SystemSettings.ScreenOrientation = ScreenOrientation.Angle0;

                            break;
                        case 1: SystemSettings.ScreenOrientation = ScreenOrientation.Angle270; break;
                        case 2: SystemSettings.ScreenOrientation = ScreenOrientation.Angle90; break;
                    }

                    // Controls are rebuilt only after a real rotation, so the rows match the new
                    // screen width.
                    if (isChanged == true)
                    {
                        SkinChanged();
                    }
                }
                catch (Exception ex)
                {
                    log.Error("EMF-005:" + ex.ToString());
                }
            }
            inputPanel1_EnabledChanged(null, null);
        }

        /// <summary>
        /// Shared handler for the quick-options items. It flips the clicked item's check mark,
        /// copies all marks into Options, saves them and applies them at once.
        /// </summary>
        private void mi_qOpt_Click(object sender, EventArgs e)
        {
            try
            {
                MenuItem mi = (MenuItem)sender;
                mi.Checked = !mi.Checked;
                SetqMenuOptions();
                Options.Save();
                OptionsUpdated();
            }
            catch (Exception ex)
            {
                log.Error("EMF-006:" + ex.ToString());
            }
        }

        /// <summary>
        /// Linear search of the list rows by exact phone string. Returns null when no row matches,
        /// or when the search throws; the error is logged.
        /// </summary>
        public CContactMsgListItem FindContactMsgList(string Phone)
        {
            try
            {
                foreach (CContactMsgListItem item in ContMsgList)
                {
                    if (item.Phone.Equals(Phone))
                    {
                        return item;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                log.Error("EMF-007:" + ex.ToString()); return null;
            }
        }


        /// <summary>
        /// Scans the open tab pages for a chat whose contact phone matches exactly. Pages with a
        /// null Tag, such as the list and contacts pages, are skipped. Returns null when none match
        /// or on error.
        /// </summary>
        public CChatItem FindOpenChat(string Phone)
        {
            try
            {


                CChatItem chat;
                foreach (TabPage page in TabCntrl.TabPages)
                {
                    if (page != null)
                    {
                        chat = (CChatItem)page.Tag;
                        if (chat != null)
                        {
                            if (chat.MsgList.From.Phone.Equals(Phone))
                            {
                                return (chat);
                            }
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                log.Error("EMF-008:" + ex.ToString()); return null;
            }
        }

        /// <summary>
        /// Positions the right-hand buttons of every list row from the hidden template's buttons,
        /// leaving room for a scrollbar when needed.
        /// </summary>
        public void AlignRightCntrls()
        {
            try
            {

                AnchorStyles myanc = AnchorStyles.Right;

                int i;

                int totalh = 0;
                // Only rows whose list has FileFlag other than 1 are counted, matching the rows
                // that LoadContactMsgList shows.
                for (i = 0; i < ContMsgList.Count; i++)
                {
                    if (ContMsgList[i].MsgList.FileFlag != 1)
                    {
                        totalh = totalh + ContMsgList[i].pa_Cont.Height;
                    }
                }

                // Example: rows totalling 300 pixels on a 195-pixel page exceed it, so scrollWidth
                // is 22. A delete button whose template Left is 221 then goes to 199, instead of
                // 219 without a scrollbar.
                if (totalh > tp_1.ClientRectangle.Height)
                {
                    scrollWidth = 22;
                }
                else
                {
                    scrollWidth = 2;
                }
                foreach (CContactMsgListItem item in ContMsgList)
                {
                    // Only buttons anchored to the right edge are moved; any other anchoring keeps
                    // its own position.
                    if ((item.pic_btn_delete.Anchor & myanc) == myanc)
                    {
                        item.pic_btn_delete.Left = pic_Delete.Left - scrollWidth;
                    }
                    if ((item.pic_btn_contactinfo.Anchor & myanc) == myanc)
                    {
                        item.pic_btn_contactinfo.Left = pic_Info.Left - scrollWidth;
                    }
                    if ((item.pic_btn_phone.Anchor & myanc) == myanc)
                    {
                        item.pic_btn_phone.Left = pic_phone.Left - scrollWidth;
                    }
                    if ((item.pic_btn_settings.Anchor & myanc) == myanc)
                    {
                        item.pic_btn_settings.Left = pic_Settings.Left - scrollWidth;
                    }
                    if ((item.Pic_Msg_new.Anchor & myanc) == myanc)
                    {
                        item.Pic_Msg_new.Left = pic_IncomMsg.Left - scrollWidth;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("EMF-009 : " + ex.Message);
            }

        }



        /// <summary>
        /// Builds or refreshes the list rows from the message files in Options.MsgPath whose names
        /// end with Options.MsgFileExtension. The phone is the file name without its extension; for
        /// example, "5551.txt" gives "5551". The files are ordered by FileInfoComparer. Rows with
        /// FileFlag 1 are skipped and not counted, and loading stops after Options.LastContLength
        /// shown rows.
        /// </summary>
        public void LoadContactMsgList()
        {
            string path = Options.MsgPath;
            // True only on the very first load, when no rows exist yet.
            bool isCreation = (ContMsgList.Count == 0);

            if (Directory.Exists(path) == true)
            {
                try
                {

                    DirectoryInfo dirinfo = new DirectoryInfo(path);
                    FileInfo[] fileinfo = dirinfo.GetFiles("*" + Options.MsgFileExtension);

                    if (fileinfo.Length > 0)
                    {
                        tp_1.SuspendLayout();
                        ArrayList sortedColl = new ArrayList(fileinfo);
                        sortedColl.Sort(new FileInfoComparer());

                        int i = 0;
                        CMsgList list;
                        string phone;
                        CContactMsgListItem new_cntrl;
                        foreach (FileInfo fi in sortedColl)
                        {
                            phone = fi.Name.Substring(0, fi.Name.Length - fi.Extension.Length);

                            new_cntrl = FindContactMsgList(phone);
                            // New phones get a row appended at the bottom. Existing rows are only
                            // rebuilt, so their place is kept.
                            if (new_cntrl == null) //phone + FileFlag
                            {
                                list = GetMsgList(phone);
                                if (list == null || list.FileFlag == 1)
                                {
                                    continue;
                                }


                                new_cntrl = new CContactMsgListItem(tp_1, this, list, phone);
                                list.MsgListItem = new_cntrl;
                                this.ContMsgList.Add(new_cntrl);

                                new_cntrl.MoveBottom();
                            }
                            else
                            {
                                if (new_cntrl.MsgList.FileFlag == 1)
                                {
                                    continue;
                                }
                                new_cntrl.RebuildFromTemplate();
                            }

                            // The limit counts only rows that were created or rebuilt, not skipped
                            // files.
                            i++;
                            if (i >= Options.LastContLength)
                            {
                                break;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    log.Error("LoadContactMsgList : " + e.Message);
                }
                // Button positions depend on the total row height, so they are recomputed after
                // every load.
                AlignRightCntrls();
                tp_1.ResumeLayout(false);
            }
            else
            {
                MessageBox.Show("LCLM01: Message directory does not exists");
            }




            // On the first load, a list holding exactly one contact opens that contact's chat
            // directly.
            if (ContMsgList.Count == 1)
            { //открывать чатбокс, если контакт один
                if (isCreation == true)
                {
                    CMsgList list;


                    list = ContMsgList[0].MsgList;
                    list.Read(Options.LastMsgLength);
                    string NewContactPhone = list.From.Phone;


                    // A chat is created when none exists for the phone. The result of NewChat is
                    // what ShowChat receives.
                    if (!CC.ChatExists(NewContactPhone))
                    {
                        CC.NewChat(NewContactPhone);
                    }

                    CC.ShowChat(CC.NewChat(NewContactPhone));

                }
            }

        }

        /// <summary>
        /// The shared file dialog is closed before the main form. Closing the form raises Closed,
        /// which restores the startup orientation.
        /// </summary>
        private void mi_exit_Click(object sender, EventArgs e)
        {
            try
            {
                if (Dialog != null)
                {
                    Dialog.Close();
                }
                Close();
            }
            catch (Exception ex)
            {
                log.Error("EMF-010:" + ex.ToString());
            }
        }

        /// <summary>
        /// Copies each non-empty number of an Outlook contact into str in a fixed order of ten
        /// fields and returns how many were copied. The caller's array must have room for ten.
        /// Example: a contact with only mobile and home numbers gets str[0] mobile and str[1] home,
        /// and the result is 2.
        /// </summary>
        public static int CountContactPhones(Contact cn, String[] str)
        {
            int Count = 0;

            if (cn.MobileTelephoneNumber != "")
            {
                str[Count++] = cn.MobileTelephoneNumber;
            }
            if (cn.Business2TelephoneNumber != "")
            {
                str[Count++] = cn.Business2TelephoneNumber;
            }
            if (cn.BusinessFaxNumber != "")
            {
                str[Count++] = cn.BusinessFaxNumber;
            }
            if (cn.BusinessTelephoneNumber != "")
            {
                str[Count++] = cn.BusinessTelephoneNumber;
            }
            if (cn.CarTelephoneNumber != "")
            {
                str[Count++] = cn.CarTelephoneNumber;
            }
            if (cn.CompanyTelephoneNumber != "")
            {
                str[Count++] = cn.CompanyTelephoneNumber;
            }
            if (cn.Home2TelephoneNumber != "")
            {
                str[Count++] = cn.Home2TelephoneNumber;
            }
            if (cn.HomeFaxNumber != "")
            {
                str[Count++] = cn.HomeFaxNumber;
            }
            if (cn.HomeTelephoneNumber != "")
            {
                str[Count++] = cn.HomeTelephoneNumber;
            }
            if (cn.RadioTelephoneNumber != "")
            {
                str[Count++] = cn.RadioTelephoneNumber;
            }

            return (Count);
        }

        /// <summary>
        /// Rebuilds the tree in three kinds of groups: recent chats, Outlook contacts without a
        /// category, and one group per distinct category. A contact with one number becomes a leaf
        /// whose Tag is the number. A contact with several numbers becomes a parent with a null Tag
        /// and one child leaf per number. The filter is a case-insensitive substring match.
        /// </summary>
        public void BuildContactsTree(TreeView TV, string Filter)
        {
            SuspendLayout();
            List<string> Categ = new List<string>();

            String[] PhonesA;

            string tmpstr = "";
            bool Added = false;

            // The filter is lowercased once, and each candidate text is lowercased before IndexOf,
            // so "ANN" matches "Ann".
            Filter = Filter.ToLower();

            try
            {
                int i;
                TV.Nodes.Clear();


                TreeNode tmpcat1_node;
                TreeNode tmpc_node1;

                //recent
                TreeNode tmpcat_node = new TreeNode();
                tmpcat_node.Text = Lng.D["RecentCont"].ToString();
                TV.Nodes.Add(tmpcat_node);

                foreach (CMsgList item in MsgLists)
                {
                    if (Filter != "")
                    {
                        tmpstr = item.From.Phone.ToLower();
                        // Recent contacts are matched against the phone only, not the name.
                        if (tmpstr.IndexOf(Filter) < 0)
                        {
                            continue;
                        }
                    }



                    tmpc_node1 = new TreeNode();
                    // The phone is shown in parentheses only when the name differs from it.
                    if (item.From.Name != item.From.Phone)
                    {
                        tmpc_node1.Text = item.From.Name + "(" + item.From.Phone + ")";
                    }
                    else
                    {
                        tmpc_node1.Text = item.From.Name;
                    }
                    tmpc_node1.Tag = item.From.Phone;
                    tmpcat_node.Nodes.Add(tmpc_node1);
                }


                //recent without category
                tmpcat_node = new TreeNode();
                tmpcat_node.Text = Lng.D["NoCateg"].ToString();

                TV.Nodes.Add(tmpcat_node);

                string tmpcat;

                foreach (Contact item in OutlookSes.Contacts.Items)
                {
                    if (item.Categories == "")
                    {
                        // A fresh array for each contact, so numbers from the previous contact
                        // cannot stay in unused slots.
                        PhonesA = new string[10];
                        i = CountContactPhones(item, PhonesA);
                        if (i > 0) //если найдено хоть по одному телефонному номеру
                        {
                            tmpc_node1 = new TreeNode();
                            if (i == 1)
                            {
                                tmpc_node1.Text = item.FirstName + " " + item.LastName + "(" + PhonesA[0] + ")";
                                // A single-number contact is matched on its full text, the name
                                // and the number together.
                                if (Filter != "")
                                {
                                    tmpstr = tmpc_node1.Text.ToLower();
                                    if (tmpstr.IndexOf(Filter) >= 0)
                                    {
                                        tmpcat_node.Nodes.Add(tmpc_node1);
                                    }
                                }
                                else
                                {
                                    tmpcat_node.Nodes.Add(tmpc_node1);
                                }
                                tmpc_node1.Tag = PhonesA[0];
                            }
                            else
                            {
                                tmpc_node1.Text = item.FirstName + " " + item.LastName;
                                if (Filter != "")
                                {
                                    tmpstr = tmpc_node1.Text.ToLower();
                                    // A name match keeps all of the contact's numbers, even those
                                    // that do not contain the filter.
                                    Added = tmpstr.IndexOf(Filter) >= 0;
                                }


                                tmpc_node1.Tag = null;
                                foreach (String cn in PhonesA)
                                {
                                    if (cn != null)
                                    {
                                        tmpcat1_node = new TreeNode();
                                        tmpcat1_node.Text = cn;
                                        if (Filter != "")
                                        {
                                            tmpstr = tmpcat1_node.Text.ToLower();
                                            // A number is dropped only when neither it nor the
                                            // contact's name contains the filter.
                                            if ((tmpstr.IndexOf(Filter) < 0) && (Added == false))
                                            {
                                                continue;
                                            }
                                        }
                                        tmpcat1_node.Tag = cn;
                                        tmpc_node1.Nodes.Add(tmpcat1_node);
                                    }
                                }
                                // With a filter, a multi-number contact is added only if at least
                                // one number survived.
                                if (Filter != "")
                                {
                                    if (tmpc_node1.Nodes.Count > 0)
                                    {
                                        tmpcat_node.Nodes.Add(tmpc_node1);
                                    }
                                }
                                else
                                {
                                    tmpcat_node.Nodes.Add(tmpc_node1);
                                }
                            }
                        }

                    }
                }


                foreach (Contact item in OutlookSes.Contacts.Items)
                {
                    tmpcat = item.Categories;
                    // Categories are a comma-separated string. Example: "Work, Family" gives
                    // "Work" and "Family" after trimming. Each name is added once.
                    PhonesA = tmpcat.Split(',');
                    foreach (string item1 in PhonesA)
                    {
                        {
                            if ((item1 != "") && (Categ.IndexOf(item1.Trim()) < 0))
                            {
                                Categ.Add(item1.Trim());
                            }
                        }
                    }
                }

                foreach (string catg in Categ)
                {
                    tmpcat_node = new TreeNode();
                    tmpcat_node.Text = catg;

                    TV.Nodes.Add(tmpcat_node);

                    foreach (Contact item in OutlookSes.Contacts.Items)
                    {
                        // A contact belongs to a group when any trimmed part of its categories
                        // equals the group name. A contact with two categories therefore appears
                        // under both groups.
                        if (Array.Exists(item.Categories.Split(','), delegate(string c) { return c.Trim() == catg; }))
                        {
                            PhonesA = new string[10];
                            i = CountContactPhones(item, PhonesA);
                            if (i > 0)
                            {
                                tmpc_node1 = new TreeNode();

                                if (i == 1)
                                {
                                    tmpc_node1.Text = item.FirstName + " " + item.LastName + "(" + PhonesA[0] + ")";
                                    tmpc_node1.Tag = PhonesA[0];
                                    if (Filter == "")
                                    {
                                        tmpcat_node.Nodes.Add(tmpc_node1);
                                    }
                                    else
                                    {
                                        tmpstr = tmpc_node1.Text.ToLower();
                                        if (tmpstr.IndexOf(Filter) >= 0)
                                        {
                                            tmpcat_node.Nodes.Add(tmpc_node1);
                                        }
                                    }

                                }
                                else
                                {
                                    tmpc_node1.Text = item.FirstName + " " + item.LastName;
                                    if (Filter != "")
                                    {
                                        tmpstr = tmpc_node1.Text.ToLower();
                                        Added = tmpstr.IndexOf(Filter) >= 0;
                                    }



                                    foreach (String cn in PhonesA)
                                    {
                                        if (cn != null)
                                        {
                                            tmpcat1_node = new TreeNode();
                                            tmpcat1_node.Text = cn;
                                            if (Filter != "")
                                            {
                                                tmpstr = tmpcat1_node.Text.ToLower();
                                                if ((tmpstr.IndexOf(Filter) < 0) && (Added == false))
                                                {
                                                    continue;
                                                }
                                            }
                                            tmpcat1_node.Tag = cn;
                                            tmpc_node1.Nodes.Add(tmpcat1_node);
                                        }
                                    }

                                    if (Filter != "")
                                    {
                                        if (tmpc_node1.Nodes.Count > 0)
                                        {
                                            tmpcat_node.Nodes.Add(tmpc_node1);
                                        }
                                    }
                                    else
                                    {
                                        tmpcat_node.Nodes.Add(tmpc_node1);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("BuildContactsTree : " + ex.Message);
            }
            ResumeLayout(true);
        }

        /// <summary>
        /// Leaf nodes carry a phone in Tag; selecting one only logs it. Parent nodes have a null
        /// Tag and are ignored.
        /// </summary>
        private void TV_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (SoundClass.isPlaying == true)
            {
                SoundClass.StopPlay();
            }

            if (e.Node.Tag == null)
            {
                return;
            }

            string cn_str = (string)e.Node.Tag;
            log.Msg("TV_AfterSelect = " + cn_str);

        }

        /// <summary>
        /// Checking a node with a null Tag, a category group or a multi-number contact, copies its
        /// state to its children. Each child's change raises this event again, so checking a
        /// category also checks every number of its multi-number contacts. The cascade ends at
        /// leaves, whose Tag is a phone.
        /// </summary>
        private void TV_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (SoundClass.isPlaying == true)
            {
                SoundClass.StopPlay();
            }
            if (e.Node.Tag == null)
            {
                foreach (TreeNode node in e.Node.Nodes)
                {
                    node.Checked = e.Node.Checked;
                }
            }


        }


        /// <summary>
        /// Shows the contact picker and pumps messages until it hides, then returns the cleaned
        /// phone. The result is an empty string when nothing was returned or an error occurred.
        /// </summary>
        public string SelectContactDialog()
        {
            string newphone = "";
            try
            {

                frmSelCont tmpdlg = new frmSelCont(this);
                tmpdlg.ShowDlg();

                while (tmpdlg.Visible == true)
                {
                    Application.DoEvents();
                }
                newphone = CContactInfo.CleanPhone(tmpdlg.returnPhone);
                tmpdlg.Close();
            }
            catch (Exception ex)
            {
                log.Error("EMF-011:" + ex.ToString());
            }
            return (newphone);
        }

        /// <summary>
        /// Opens the chat for a list row. Taps that ended a drag are ignored. The sender must be a
        /// Panel whose Tag is the row's CMsgList; up to LastMsgLength messages are read before the
        /// chat is shown.
        /// </summary>
        public void pic_msgList_tmpl_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (Scroll_Moved == true)
                {
                    return;
                }

                // The tap counts as finished, so a later MouseMove does not scroll.
                Scroll_Started = false;

                Panel p = (Panel)sender;
                CMsgList list = ((CMsgList)p.Tag);
                list.Read(Options.LastMsgLength);

                string NewContactPhone = list.From.Phone;

                if (!CC.ChatExists(NewContactPhone))
                {
                    CC.NewChat(NewContactPhone);
                }

                CC.ShowChat(CC.NewChat(NewContactPhone));
            }
            catch (Exception ex)
            {
                log.Error("EMF-012:" + ex.ToString());
            }
        }

        /// <summary>
        /// Deletes one chat message after confirmation; Cancel is the default button. The message
        /// is removed from memory, the control count is decremented atomically and the message is
        /// deleted from the file.
        /// </summary>
        public void pic_chatDelMsg_Click(object sender, EventArgs e)
        {
            try
            {
                if (SoundClass.isPlaying == true)
                {
                    SoundClass.StopPlay();
                }

                if (MessageBox.Show(Lng.D["cmsg ConfirmDel"], Lng.D["cmsg ConfirmDelCap"], MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    PictureBox p = (PictureBox)sender;
                    CMsgChatItem tmpmsg = (CMsgChatItem)p.Parent.Tag;
                    tmpmsg.MsgList.Msgs.Remove(tmpmsg.Msg); //from memory
                    Interlocked.Decrement(ref tmpmsg.MsgList.Count_Cntrl);
                    tmpmsg.MsgList.DeleteMsg(tmpmsg.Msg); //delete from file
                    // When no messages are left in the file, the current chat page closes and the
                    // contact's list row is removed. Otherwise only this message's panel is
                    // detached.
                    if (tmpmsg.MsgList.FCount == 0)
                    {
                        CContactMsgListItem tmpctrl = FindContactMsgList(tmpmsg.MsgList.From.Phone);
                        CChatItem tmpchat = (CChatItem)TabCntrl.TabPages[TabCntrl.SelectedIndex].Tag;
                        tmpchat.Close();
                        CC.HideChat(tmpctrl.Phone);
                        tmpctrl.DeleteControls();
                    }
                    else
                    {
                        tmpmsg.pa_Cont.Parent = null;
                        tmpmsg = null;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("EMF-013:" + ex.ToString());
            }
        }

        /// <summary>
        /// Runs on every tab change and on activation. It hides the smiley and signal strips,
        /// redoes the layout, and then does the per-tab work. Last, it saves the outgoing draft and
        /// loads the incoming one.
        /// </summary>
        private void TabCntrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                pa_Smiles.Hide();
                pa_Signal.Hide();

                this.inputPanel1_EnabledChanged(null, null);
                // The input panel is shown on every page except the list.
                pa_Inpt.Visible = (TabCntrl.SelectedIndex > 0);

                if (TabCntrl.SelectedIndex > 0)
                {
                    mi_send.Text = Lng.D["Send"];
                    if (TabCntrl.TabPages[TabCntrl.SelectedIndex] == tp_2)
                    {

                        // Entering the contacts page always rebuilds the tree unfiltered, which
                        // clears earlier check marks.
                        this.BuildContactsTree(TV, "");

                    }
                }
                else
                {
                    inputPanel1.Enabled = false;
                    mi_send.Text = Lng.D["New chat"];

                    // The list tab reloads rows first, then reads the flags file, then applies the
                    // flags to the rows.
                    this.LoadContactMsgList();
                    this.LoadIncomMsgFlags(); //here sms from incom.bin reading and showing in list
                    this.SetMsgFlags(); //toplist unread phone list //after LoadIncomMsgFlags

                }

                // The list tab never has a draft to save. Drafts are keyed by the page's caption
                // text.
                if (TabControl_old_ind > 0)
                {
                    drafts.SetDraft(TabCntrl.TabPages[TabControl_old_ind].Text, txtBox.Text);
                }



                // When the loaded draft differs from the box's text, TextChanged records the
                // current index as the one the next switch saves under.
                txtBox.Text = drafts.GetDraft(TabCntrl.TabPages[TabCntrl.SelectedIndex].Text);
                txtBox.SelectionStart = txtBox.Text.Length;


            }
            catch (Exception ex)
            {
                log.Error("EMF-013:" + ex.ToString());
            }

        }

        /// <summary>
        /// Asks for a phone through SelectContactDialog and opens a chat for it. An empty result,
        /// from a cancel or an error, does nothing.
        /// </summary>
        public void mi_newchat_Click(object sender, System.EventArgs e)
        {
            try
            {
                ChooseContactDialog tmpdlg = new ChooseContactDialog();
                tmpdlg.RequiredProperties = new ContactProperty[] { ContactProperty.AllPhone };
                tmpdlg.ChooseContactOnly = false;
                tmpdlg.HideNew = true;
                String newphone = SelectContactDialog();
                if (newphone != "")
                {
                    CC.NewChat(newphone);
                }

            }
            catch (Exception ex)
            {
                log.Error("EMF-015:" + ex.ToString());
            }
        }

        /// <summary>
        /// Radio behaviour for the three orientation items: the clicked one is checked and the
        /// other two cleared. The choice is then stored, saved and applied like the other quick
        /// options.
        /// </summary>
        void mi_or_change(object sender, EventArgs e)
        {
            try
            {

                MenuItem mi = (MenuItem)sender;
                mi.Checked = true;

                if (mi != mi_orVertical)
                {
                    mi_orVertical.Checked = false;

                }
                if (mi != mi_orHorizontL)
                {
                    mi_orHorizontL.Checked = false;

                }
                if (mi != mi_orHorizontR)
                {
                    mi_orHorizontR.Checked = false;

                }
                SetqMenuOptions();
                Options.Save();
                OptionsUpdated();

            }
            catch (Exception ex)
            {
                log.Error("EMF-016:" + ex.ToString());
            }

        }

        /// <summary>
        /// Refills the Contacts submenu with one item per open tab page, named by page text. It
        /// runs on each Menu popup, so the list matches the current tabs.
        /// </summary>
        void mi_contact_list()
        {
            try
            {

                mi_Cont.MenuItems.Clear();
                MenuItem mi;
                foreach (TabPage item in TabCntrl.TabPages)
                {

                    mi = new MenuItem();
                    mi.Text = item.Text;
                    mi.Click += new EventHandler(mi_Click);
                    mi_Cont.MenuItems.Add(mi);
                }

            }
            catch (Exception ex)
            {
                log.Error("EMF-017:" + ex.ToString());
            }
        }

        /// <summary>
        /// Selects the first tab whose text equals the clicked item's text. Focus moves through the
        /// list page to the tab control, and the layout is recomputed.
        /// </summary>
        void mi_Click(object sender, EventArgs e)
        {
            try
            {

                MenuItem mi = (MenuItem)sender;
                foreach (TabPage item in TabCntrl.TabPages)
                {
                    if (item.Text.Equals(mi.Text))
                    {
                        TabCntrl.SelectedIndex = TabCntrl.TabPages.IndexOf(item);

                        tp_1.Focus();
                        TabCntrl.Focus();
                        this.inputPanel1_EnabledChanged(sender, e);

                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                log.Error("EMF-018:" + ex.ToString());
            }
        }

        private void mi_menu_Popup(object sender, EventArgs e)
        {
            mi_contact_list();
        }

        /// <summary>
        /// Puts the contacts page back into the tab control and selects it. The selection change
        /// then builds the tree.
        /// </summary>
        private void mi_broadcast_Click(object sender, EventArgs e)
        {
            try
            {
                TabCntrl.TabPages.Add(HiddenTabs[1]);
                TabCntrl.SelectedIndex = TabCntrl.TabPages.IndexOf(HiddenTabs[1]);
            }
            catch (Exception ex)
            {
                log.Error("EMF-019:" + ex.ToString());
            }
        }

        private void mi_hide_Click(object sender, EventArgs e)
        {
            Minimize();
        }

        /// <summary>
        /// Reads the incoming-flags file. Two 32-bit header values are skipped. Each record is then
        /// a 32-bit flag, a 32-bit character count and that many UTF-16 characters. Example: flag 1
        /// with count 3 takes 4 + 4 + 6 = 14 bytes. A missing or empty file is skipped.
        /// </summary>
        public void LoadIncomMsgFlags()
        {
            try
            {

                string FlagsFileName = Options.MsgPath + Options.MsgIncFlagsFile;
                FileInfo myFi = new FileInfo(FlagsFileName);

                if (File.Exists(FlagsFileName) == true && myFi.Length > 0)
                {
                    // The file is opened with no sharing, so nothing else can open it between
                    // reading and truncation.
                    FileStream fileStr = new FileStream(FlagsFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                    BinaryReader binReader = new BinaryReader(fileStr);
                    binReader.ReadUInt32();
                    binReader.ReadUInt32();

                    System.Text.UnicodeEncoding ue = new UnicodeEncoding();
                    PhoneFlags tmpManFlag;
                    Byte[] tmpChar = new Byte[30];
                    int Count;

                    try
                    {
                        while (binReader.PeekChar() >= 0)
                        {
                            tmpManFlag = new PhoneFlags();
                            tmpManFlag.Flag = binReader.ReadInt32();
                            Count = binReader.ReadInt32();
                            // The number is stored as UTF-16, so there are two bytes per character.
                            // For example, a count of 5 reads 10 bytes.
                            tmpChar = binReader.ReadBytes(Count * 2);
                            tmpManFlag.Phone = ue.GetString(tmpChar, 0, Count * 2);
                            // Flags are appended; SetMsgFlags empties the list after processing.
                            IncomMsgFlags.Add(tmpManFlag);
                        }
                        //truncate file after fetching new flags
                        fileStr.Seek(0, SeekOrigin.Begin);
                        fileStr.SetLength(0);

                    }
                    catch (IOException e)
                    {
                        MessageBox.Show(e.Message);
                    }
                    finally
                    {
                        binReader.Close();
                        fileStr.Close();
                    }

                }
            }
            catch (Exception ex)
            {
                log.Error("EMF-020" + ex.Message);

            }
        }

        /// <summary>
        /// Turns each pending flag into a visible update. The contact's row is found or created,
        /// refreshed and moved to the top. The messages are re-read, any open chat is rebuilt, the
        /// unread counter is raised and the row's timer starts. Unless the contact's config sets
        /// auto-reply, the screen is woken and vibration and sound play according to the options.
        /// </summary>
        public void SetMsgFlags()
        {
            SuspendLayout();

            try
            {
                bool myflag = false;

                CContactMsgListItem ContactMsgList;
                CMsgList MList;
                CChatItem OpenChat;

                foreach (PhoneFlags item in IncomMsgFlags)
                {
                    myflag = true;
                    ContactMsgList = FindContactMsgList(item.Phone);

                    if (ContactMsgList == null)
                    { //new incomings
                        MList = GetMsgList(item.Phone);
                        if (MList == null)
                        {
                            return;
                        }
                        // A phone with no row yet gets a new row at once, so a message from an
                        // unknown sender still shows in the list.
                        ContactMsgList = new CContactMsgListItem(tp_1, this, MList, item.Phone);
                        MList.MsgListItem = ContactMsgList;
                        ContMsgList.Add(ContactMsgList);
                    }

                    ContactMsgList.MsgList.ReadLast();
                    ContactMsgList.pa_Cont.Show();
                    ContactMsgList.MoveTop();

                    // A list that already holds LastMsgLength controls only needs the newest
                    // message. A shorter list is read again up to that length.
                    if (ContactMsgList.MsgList.Count_Cntrl >= Options.LastMsgLength)
                    {
                        ContactMsgList.MsgList.ReadLast();
                    }
                    else
                    {
                        ContactMsgList.MsgList.Read(Options.LastMsgLength);
                    }


                    OpenChat = FindOpenChat(item.Phone);
                    if (OpenChat != null)
                    {
                        OpenChat.RebuildControls(); //chat 
                    }

                    ContactMsgList.New++;
                    ContactMsgList.timer.Enabled = true;

                    // With ShowIncomOnRecive on, the sender's chat opens immediately; otherwise
                    // only what is already visible is repainted.
                    if (Options.ShowIncomOnRecive == true)
                    {

                        if (OpenChat != null)
                        {
                            CC.NewChat(item.Phone);
                        }

                        CC.ShowChat(CC.NewChat(item.Phone));
                    }

                    else
                    {
                        // A null Tag on the selected page means a non-chat page is showing, so the
                        // row is repainted there.
                        if ((TabCntrl.TabPages[TabCntrl.SelectedIndex].Tag == null) && (ContactMsgList != null))
                        {
                            ContactMsgList.pa_Cont.Invalidate(); //list//incomings
                        }

                        if ((OpenChat != null) && (OpenChat == (CChatItem)TabCntrl.TabPages[TabCntrl.SelectedIndex].Tag))
                        {
                            OpenChat.RebuildControls(); //chat 
                        }
                    }

                    if (myflag == true)
                    {
                        if (ContactMsgList.MsgList.UsrConfig._AutoReply == false)
                        {
                            led.TurnScreenOn();

                            if (COptions.Signal_Vibro == true)
                            {
                                LED.Vibrate();
                            }

                            if (ContactMsgList.MsgList.UsrConfig._Sound_enabled == true)
                            {
                                SoundClass.StartPlay(ContactMsgList.MsgList.UsrConfig._Sound_file);
                            }
                            Application.DoEvents();
                        }
                    }
                }
                // All flags are consumed, so the next call starts empty.
                IncomMsgFlags.Clear();
            }
            catch (Exception ex)
            {
                log.Error("EMF-021:" + ex.ToString());
            }
            // Layout resumes only when no other dialog blocks activation.
            if (CanActivate == true)
            {
                ResumeLayout(false);
            }
        }

        /// <summary>
        /// Starts a drag-scroll of the list page. The page's scroll position and the touch point in
        /// page coordinates are saved; e.Y is relative to the row, so the row's Top is added.
        /// </summary>
        public void pic_msgList_tmpl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (SoundClass.isPlaying == true)
                {
                    SoundClass.StopPlay();
                }

                Panel p = (Panel)sender;
                TabPage tp = (TabPage)p.Parent;

                Scroll_ap = tp.AutoScrollPosition;


                Scroll_Pos.Y = e.Y + p.Top;
                Scroll_Started = true;
            }
            catch (Exception ex)
            {
                log.Error("EMF-021:" + ex.ToString());
            }
        }

        /// <summary>
        /// Scrolls the page by the finger's travel. AutoScrollPosition reads negative and is set
        /// positive, hence Math.Abs. Example: saved offset -50 and the finger moved up 30 (dy =
        /// -30) gives a new offset of 50 + 30 = 80, so the content follows the finger.
        /// </summary>
        public void pic_msgList_tmpl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (Scroll_Started == true)
                {
                    Panel p = (Panel)sender;
                    TabPage tp = (TabPage)p.Parent;
                    int dy = e.Y + p.Top - this.Scroll_Pos.Y;

                    tp.AutoScrollPosition = new Point(Math.Abs(this.Scroll_ap.X), Math.Abs(this.Scroll_ap.Y) - dy);

                    // Any non-zero travel marks the gesture as a drag, so the following Click does
                    // not open a chat.
                    Scroll_Moved = !(dy==0);
                }
            }
            catch (Exception ex)
            {
                log.Error("EMF-022:" + ex.ToString());
            }
        }

        /// <summary>
        /// Applies the final offset the same way as MouseMove and ends the drag.
        /// </summary>
        public void pic_msgList_tmpl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (Scroll_Started)
                {
                    Panel p = (Panel)sender;
                    TabPage tp = (TabPage)p.Parent;
                    int dy = e.Y + p.Top - this.Scroll_Pos.Y;

                    tp.AutoScrollPosition = new Point(Math.Abs(this.Scroll_ap.X), Math.Abs(this.Scroll_ap.Y) - dy);

                    this.Scroll_Started = false;
                }
            }
            catch (Exception ex)
            {
                log.Error("EMF-023:" + ex.ToString());
            }
            // Cleared after every MouseUp, even after an error, so the next tap is not taken for a
            // drag.
            this.Scroll_Moved = false;
        }

        /// <summary>
        /// Whenever the window loses activation, it gets a single border.
        /// </summary>
        private void frmMain_Deactivate(object sender, EventArgs e)
        {
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
        }

        /// <summary>
        /// Converts the selected chat message between Cyrillic and Latin script. The direction is
        /// chosen by Trans.isRU. Only the in-memory text and its label change.
        /// </summary>
        private void mic2_Translit_Click(object sender, EventArgs e)
        {
            try
            {
                Panel p = (Panel)cmenu_Chat.SourceControl;
                CMsgChatItem mymsgctrl = (CMsgChatItem)p.Tag;
                string tmpstr = mymsgctrl.Msg.Text;
                if (Trans.isRU(tmpstr) == true)
                {
                    mymsgctrl.Msg.Text = Trans.RU_ENG(tmpstr);
                }
                else
                {
                    mymsgctrl.Msg.Text = Trans.ENG_RU(tmpstr);
                }
                mymsgctrl.SetMsgText();
                p.Invalidate();
            }
            catch (Exception ex)
            {
                log.Error("EMF-024:" + ex.ToString());
            }

        }

        /// <summary>
        /// Inserts a quote at the caret, replacing any selection. Example: sender "X" and text "hi"
        /// give "&gt;X: hi".
        /// </summary>
        private void mic2_Quote_Click(object sender, EventArgs e)
        {
            try
            {
                if (SoundClass.isPlaying == true)
                {
                    SoundClass.StopPlay();
                }
                Panel p = (Panel)cmenu_Chat.SourceControl;
                CMsgChatItem mymsgctrl = (CMsgChatItem)p.Tag;
                txtBox.SelectedText = ">" + mymsgctrl.MsgList.From.Name + ": " + mymsgctrl.Msg.Text;

            }
            catch (Exception ex)
            {
                log.Error("EMF-025:" + ex.ToString());
            }

        }

        /// <summary>
        /// Dials the row's contact only when a phone radio is present, switched on and in service;
        /// otherwise the click does nothing.
        /// </summary>
        private void mic_Call_Click(object sender, EventArgs e)
        {
            try
            {
                if (SoundClass.isPlaying == true)
                {
                    SoundClass.StopPlay();
                }
                if (SystemState.PhoneRadioPresent != false && SystemState.PhoneRadioOff == false && SystemState.PhoneNoService == false)
                {
                    Panel p = (Panel)cmenu_Contacts.SourceControl;
                    CMsgList myMsgL = (CMsgList)p.Tag;
                    Phone myPhone = new Phone();
                    myPhone.Talk(myMsgL.From.Phone);
                }
            }
            catch (Exception ex)
            {
                log.Error("EMF-026:" + ex.ToString());
            }
        }

        /// <summary>
        /// Opens the chat as a tap on the row panel would, reusing the same handler.
        /// </summary>
        private void mic_Open_Click(object sender, EventArgs e)
        {
            try
            {
                if (SoundClass.isPlaying == true)
                {
                    SoundClass.StopPlay();
                }
                Panel p = (Panel)cmenu_Contacts.SourceControl;
                pic_msgList_tmpl_Click(p, null);
            }
            catch (Exception ex)
            {
                log.Error("EMF-026:" + ex.ToString());
            }
        }

        /// <summary>
        /// Marks the row read by resetting its unread counter, then repaints it. A row that cannot
        /// be found shows an error code.
        /// </summary>
        private void mic_Read_Click(object sender, EventArgs e)
        {
            try
            {
                if (SoundClass.isPlaying == true)
                {
                    SoundClass.StopPlay();
                }
                Panel p = (Panel)cmenu_Contacts.SourceControl;
                CMsgList myMsgL = (CMsgList)p.Tag;
                CContactMsgListItem myCont = FindContactMsgList(myMsgL.From.Phone);
                if (myCont == null)
                {
                    MessageBox.Show("ERROR: MFMASR1");
                }
                else
                {
                    myCont.New = 0;
                    myCont.pa_Cont.Invalidate();
                }

            }
            catch (Exception ex)
            {
                log.Error("EMF-027:" + ex.ToString());
            }
        }

        /// <summary>
        /// Forwards to the handler of the row's settings button. This handler and the two below
        /// show an error code when the row is missing.
        /// </summary>
        private void mic_Config_Click(object sender, EventArgs e)
        {
            try
            {
                Panel p = (Panel)cmenu_Contacts.SourceControl;
                CMsgList myMsgL = (CMsgList)p.Tag;
                CContactMsgListItem myCont = FindContactMsgList(myMsgL.From.Phone);
                if (myCont == null)
                {
                    System.Windows.Forms.MessageBox.Show("ERROR: MFBTCNF1");
                }
                else
                {
                    Ev.pic_Settings_Click(myCont.pic_btn_settings, null);
                }

            }
            catch (Exception ex)
            {
                log.Error("EMF-028:" + ex.ToString());
            }

        }

        /// <summary>
        /// Both Outlook items share this handler and forward to the row's contact-info button.
        /// </summary>
        private void mic_Outlook_add_Click(object sender, EventArgs e)
        {
            try
            {
                Panel p = (Panel)cmenu_Contacts.SourceControl;
                CMsgList myMsgL = (CMsgList)p.Tag;
                CContactMsgListItem myCont = FindContactMsgList(myMsgL.From.Phone);
                if (myCont == null)
                {
                    MessageBox.Show("ERROR: MFBTOUT1");
                }
                else
                {
                    Ev.pic_Info_Click(myCont.pic_btn_contactinfo, null);
                }

            }
            catch (Exception ex)
            {
                log.Error("EMF-029:" + ex.ToString());
            }
        }

        /// <summary>
        /// Forwards to the row's delete button handler.
        /// </summary>
        private void mic_DeleteMsgs_Click(object sender, EventArgs e)
        {
            try
            {
                Panel p = (Panel)cmenu_Contacts.SourceControl;
                CMsgList myMsgL = (CMsgList)p.Tag;
                CContactMsgListItem myCont = FindContactMsgList(myMsgL.From.Phone);
                if (myCont == null)
                {
                    MessageBox.Show("ERROR: MFBTDEL1");
                }
                else
                {
                    Ev.pic_Delete_Click(myCont.pic_btn_delete, null);
                }

            }
            catch (Exception ex)
            {
                log.Error("EMF-030:" + ex.ToString());
            }
        }

        /// <summary>
        /// The row items are enabled only when the menu opens over a list row panel. For a row,
        /// "add to Outlook" is offered for a new contact and "open Outlook contact" otherwise. The
        /// second tab-switch submenu is refilled the same way as in mi_contact_list.
        /// </summary>
        private void cmenu_Contacts_Popup(object sender, EventArgs e)
        {
            try
            {
                bool isContMenu = (cmenu_Contacts.SourceControl is myPanel);
                this.mic_Open.Enabled = isContMenu;
                this.mic_Read.Enabled = isContMenu;
                this.mic_Call.Enabled = isContMenu;
                this.mic_Config.Enabled = isContMenu;
                this.mic_Outlook_add.Enabled = isContMenu;
                this.mic_Outlook_open.Enabled = isContMenu;
                this.mic_DeleteMsgs.Enabled = isContMenu;
                if (isContMenu == true)
                {
                    myPanel mypanel;
                    mypanel = (myPanel)cmenu_Contacts.SourceControl;
                    CMsgList mylist;
                    mylist = (CMsgList)mypanel.Tag;
                    this.mic_Outlook_add.Enabled = mylist.From.IsNew;
                    this.mic_Outlook_open.Enabled = !this.mic_Outlook_add.Enabled;

                }

                this.mi_Cont2.MenuItems.Clear();
                MenuItem mi;
                foreach (TabPage item in TabCntrl.TabPages)
                {

                    mi = new MenuItem();
                    mi.Text = item.Text;
                    mi.Click += new EventHandler(mi_Click);
                    this.mi_Cont2.MenuItems.Add(mi);
                }

            }
            catch (Exception ex)
            {
                log.Error("EMF-031:" + ex.ToString());
            }
        }

        /// <summary>
        /// Copies the selected message's text to the clipboard.
        /// </summary>
        private void mic2_BufMsg_Click(object sender, EventArgs e)
        {
            try
            {
                Panel p = (Panel)cmenu_Chat.SourceControl;
                CMsgChatItem mymsgctrl = (CMsgChatItem)p.Tag;
                Clipboard.SetDataObject(mymsgctrl.Msg.Text);
            }
            catch (Exception ex)
            {
                log.Error("EMF-032:" + ex.ToString());
            }

        }

        /// <summary>
        /// Copies the selected message's sender phone to the clipboard.
        /// </summary>
        private void mic2_BufPhone_Click(object sender, EventArgs e)
        {
            try
            {
                Panel p = (Panel)cmenu_Chat.SourceControl;
                CMsgChatItem mymsgctrl = (CMsgChatItem)p.Tag;
                Clipboard.SetDataObject(mymsgctrl.MsgList.From.Phone);
            }
            catch (Exception ex)
            {
                log.Error("EMF-033:" + ex.ToString());
            }
        }

        /// <summary>
        /// Goes through the same confirmation and deletion as the message's own delete button.
        /// </summary>
        private void mic2_DeleteMsg_Click(object sender, EventArgs e)
        {
            try
            {
                Panel p = (Panel)cmenu_Chat.SourceControl;
                CMsgChatItem mymsgctrl = (CMsgChatItem)p.Tag;
                pic_chatDelMsg_Click(mymsgctrl.pic_btn_delete, e);
            }
            catch (Exception ex)
            {
                log.Error("EMF-034:" + ex.ToString());
            }
        }


        /// <summary>
        /// Remembers which tab the typed text belongs to, so the draft is saved under that tab on
        /// the next switch.
        /// </summary>
        private void txtBox_TextChanged(object sender, EventArgs e)
        {
            TabControl_old_ind = TabCntrl.SelectedIndex;
        }

        /// <summary>
        /// Paints an icon button over the skin background. The part of the background under the
        /// button's bounds is drawn first, or the template's colour when no skin image exists. Then
        /// the icon is drawn with the button's BackColor as a transparent colour key.
        /// </summary>
        public void pic_btn_Paint(Object sender, PaintEventArgs e)
        {
            try
            {
                PictureBox item = ((PictureBox)sender);
                if (item == null)
                {
                    return;
                }
                ImageAttributes imgAttr = new ImageAttributes();
                GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;
                if (Skin.Img_BG != null)
                {
                    e.Graphics.DrawImage(Skin.Img_BG, 0, 0, item.Bounds, graphicsUnit);
                }
                else
                {
                    SolidBrush myBrush = new SolidBrush(pa_msgList_tmpl.BackColor);
                    e.Graphics.FillRectangle(myBrush, item.ClientRectangle);
                }

                imgAttr.SetColorKey(item.BackColor, item.BackColor);
                e.Graphics.DrawImage(item.Image, item.ClientRectangle, 0, 0, item.Image.Width, item.Image.Height, graphicsUnit, imgAttr);
            }
            catch (Exception ex)
            {
                log.Error("EMF-035:" + ex.ToString());
            }
        }

        /// <summary>
        /// Draws the skin background image at the page origin without scaling.
        /// </summary>
        public void tp_1_Paint(Object sender, PaintEventArgs e)
        {
            try
            {
                if (Skin.Img_BG != null)
                {
                    e.Graphics.DrawImage(Skin.Img_BG, 0, 0);
                }

            }
            catch (Exception ex)
            {
                log.Error("EMF-036:" + ex.ToString());
            }
        }

        /// <summary>
        /// Shared paint handler for the input and signal panels. The input panel gets the
        /// background only in the strip above txtBox. The signal panel is painted only on chat
        /// tabs, and it also updates pic_SigMute's visibility from the global mute flag.
        /// </summary>
        private void pa_Signal_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Panel item = ((Panel)sender);
                Rectangle r;
                CChatItem cellChat;

                if (item == pa_Inpt)
                {
                    r = new Rectangle(0, 0, item.Width, txtBox.Top);
                }
                else
                {
                    r = pa_Signal.ClientRectangle;
                    if (TabCntrl.SelectedIndex < 1)
                    {
                        return;
                    }

                    cellChat = (CChatItem)TabCntrl.TabPages[TabCntrl.SelectedIndex].Tag;
                    CUsrConfigItem myusrcnfg = UsrCnfg.GetConfig(cellChat.MsgList.From.Phone);
                    (pic_SigMute).Visible = !(COptions.Signal_Mute);
                }

                ImageAttributes imgAttr = new ImageAttributes();
                GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;
                // The panel background is stretched to fill the chosen rectangle.
                e.Graphics.DrawImage(Skin.Img_PanBG, r, 0, 0, Skin.Img_PanBG.Width, Skin.Img_PanBG.Height, graphicsUnit, imgAttr);
            }
            catch (Exception ex)
            {
                log.Error("EMF-037:" + ex.ToString());
            }

        }

        /// <summary>
        /// The vibration icon shows the global vibration setting.
        /// </summary>
        private void pic_SigVibro_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                ImageAttributes imgAttr = new ImageAttributes();
                GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;
                PictureBox item = ((PictureBox)sender);

                if (COptions.Signal_Vibro)
                {
                    e.Graphics.DrawImage(Skin.Img_Vibro_on, item.ClientRectangle, 0, 0, Skin.Img_Vibro_on.Width, Skin.Img_Vibro_on.Height, graphicsUnit, imgAttr);
                }
                else
                {
                    e.Graphics.DrawImage(Skin.Img_Vibro_off, item.ClientRectangle, 0, 0, Skin.Img_Vibro_off.Width, Skin.Img_Vibro_off.Height, graphicsUnit, imgAttr);
                }

            }
            catch (Exception ex)
            {
                log.Error("EMF-038:" + ex.ToString());
            }

        }

        /// <summary>
        /// The silent-mode icon shows the global mute setting.
        /// </summary>
        private void pic_Sig_SilentMode_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                ImageAttributes imgAttr = new ImageAttributes();
                GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;
                PictureBox item = ((PictureBox)sender);

                if (COptions.Signal_Mute)
                {
                    e.Graphics.DrawImage(Skin.Img_Sounds_off, item.ClientRectangle, 0, 0, Skin.Img_Sounds_off.Width, Skin.Img_Sounds_off.Height, graphicsUnit, imgAttr);
                }
                else
                {
                    e.Graphics.DrawImage(Skin.Img_Sounds_on, item.ClientRectangle, 0, 0, Skin.Img_Sounds_on.Width, Skin.Img_Sounds_on.Height, graphicsUnit, imgAttr);
                }

            }
            catch (Exception ex)
            {
                log.Error("EMF-039:" + ex.ToString());
            }

        }

        /// <summary>
        /// The per-contact sound icon comes from the config of the chat on the selected tab.
        /// Nothing is drawn on the list tab.
        /// </summary>
        private void pic_SigMute_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (TabCntrl.SelectedIndex < 1)
                {
                    return;
                }

                CChatItem cellChat = (CChatItem)TabCntrl.TabPages[TabCntrl.SelectedIndex].Tag;
                CUsrConfigItem myusrcnfg = UsrCnfg.GetConfig(cellChat.MsgList.From.Phone);

                ImageAttributes imgAttr = new ImageAttributes();
                GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;
                PictureBox item = ((PictureBox)sender);

                if (myusrcnfg._Sound_enabled == false)
                {
                    e.Graphics.DrawImage(Skin.Img_Sounds_off, item.ClientRectangle, 0, 0, Skin.Img_Sounds_off.Width, Skin.Img_Sounds_off.Height, graphicsUnit, imgAttr);
                }
                else
                {
                    e.Graphics.DrawImage(Skin.Img_Sounds_on, item.ClientRectangle, 0, 0, Skin.Img_Sounds_on.Width, Skin.Img_Sounds_on.Height, graphicsUnit, imgAttr);
                }
            }
            catch (Exception ex)
            {
                log.Error("EMF-040:" + ex.ToString());
            }

        }

        /// <summary>
        /// The chat's sound icon shows off when either the contact's sound is disabled or the
        /// global mute is on. A chat-area page with no chat in its Tag draws the off image at its
        /// natural size.
        /// </summary>
        private void pic_Mute_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (TabCntrl.SelectedIndex < 1)
                {
                    return;
                }

                if (TabCntrl.TabPages[TabCntrl.SelectedIndex].Tag == null)
                {
                    e.Graphics.DrawImage(Skin.Img_Sounds_off, 0, 0);
                    return;
                }
                GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;
                ImageAttributes imgAttr = new ImageAttributes();

                PictureBox item = ((PictureBox)sender);

                CChatItem cellChat = (CChatItem)TabCntrl.TabPages[TabCntrl.SelectedIndex].Tag;
                CUsrConfigItem myusrcnfg = UsrCnfg.GetConfig(cellChat.MsgList.From.Phone);

                if ((myusrcnfg._Sound_enabled == false) || (COptions.Signal_Mute == true))
                {
                    e.Graphics.DrawImage(Skin.Img_Sounds_off, item.ClientRectangle, 0, 0, Skin.Img_Sounds_off.Width, Skin.Img_Sounds_off.Height, graphicsUnit, imgAttr);
                }
                else
                {
                    e.Graphics.DrawImage(Skin.Img_Sounds_on, item.ClientRectangle, 0, 0, Skin.Img_Sounds_on.Width, Skin.Img_Sounds_on.Height, graphicsUnit, imgAttr);
                }
            }
            catch (Exception ex)
            {
                log.Error("EMF-041:" + ex.ToString());
            }
        }

        /// <summary>
        /// The slider's range is 0 to 255, so the value always fits in a byte.
        /// </summary>
        private void tb_Volume_ValueChanged(object sender, EventArgs e)
        {
            COptions.Signal_Volume = (byte)tb_Volume.Value;
        }

        /// <summary>
        /// The smiley button shows its "on" image while the smiley strip is visible.
        /// </summary>
        private void pic_Smiles_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;
                ImageAttributes imgAttr = new ImageAttributes();
                PictureBox item = ((PictureBox)sender);

                if (pa_Smiles.Visible == true)
                {
                    e.Graphics.DrawImage(Skin.Img_Smiles_on, item.ClientRectangle, 0, 0, Skin.Img_Smiles_on.Width, Skin.Img_Smiles_on.Height, graphicsUnit, imgAttr);
                }
                else
                {
                    e.Graphics.DrawImage(Skin.Img_Smiles_off, item.ClientRectangle, 0, 0, Skin.Img_Smiles_off.Width, Skin.Img_Smiles_off.Height, graphicsUnit, imgAttr);
                }
            }
            catch (Exception ex)
            {
                log.Error("EMF-042:" + ex.ToString());
            }
        }

        /// <summary>
        /// Static gate read by the layout handler and SetMsgFlags. SetCanActivateState clears it
        /// when the options form, the shared file dialog or the language form is visible, checking
        /// in that order. Focus on the main form sets it back.
        /// </summary>
        public static bool CanActivate = true;
        public void SetCanActivateState()
        {
            CanActivate = true;
            if (frmOpt != null)
            {
                if (frmOpt.Visible == true)
                {
                    CanActivate = false;
                    return;
                }
            }
            if (Dialog != null)
            {

                if (Dialog.Visible == true)
                {
                    CanActivate = false;
                    return;
                }
            }

            if (frmLng.isVisible == true)
            {
                CanActivate = false;
                return;
            }
        }

        private void frmMain_GotFocus(object sender, EventArgs e)
        {
            CanActivate = true;
        }

        /// <summary>
        /// Opens the donation form modally. One instance is created on first use and kept.
        /// </summary>
        private void mi_Donate_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                if (DonateForm == null)
                {
                    DonateForm = new frmDonate(this);
                }
                Cursor.Current = Cursors.Default;

                //if not use Show, we will be need for reload it when text in Caption will be change
                DonateForm.ShowDialog();
            }
            catch (Exception ex)
            {
                log.Error("EMF-003:" + ex.ToString());
            }

           
        }

        /// <summary>
        /// Each timer tick opens the donation dialog, through the same handler as the menu item.
        /// </summary>
        public void _timer_Tick(object sender, EventArgs e)
        {
            mi_Donate_Click(sender, e);
       
        }
    }
}
