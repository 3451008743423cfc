using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LordaVel
{
    partial class frmMain
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Windows Form Designer generated code


        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("item");
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mi_send = new System.Windows.Forms.MenuItem();
            this.mi_Menu = new System.Windows.Forms.MenuItem();
            this.mi_exit = new System.Windows.Forms.MenuItem();
            this.mi_hide = new System.Windows.Forms.MenuItem();
            this.mi_3 = new System.Windows.Forms.MenuItem();
            this.mi_options = new System.Windows.Forms.MenuItem();
            this.mi_qopt = new System.Windows.Forms.MenuItem();
            this.mi_showInPan = new System.Windows.Forms.MenuItem();
            this.mi_ShowNew = new System.Windows.Forms.MenuItem();
            this.mi_showincoming = new System.Windows.Forms.MenuItem();
            this.mi_hidesend = new System.Windows.Forms.MenuItem();
            this.mi_showCap = new System.Windows.Forms.MenuItem();
            this.mi_ShowMenu = new System.Windows.Forms.MenuItem();
            this.mi_scrOrient = new System.Windows.Forms.MenuItem();
            this.mi_orVertical = new System.Windows.Forms.MenuItem();
            this.mi_orHorizontR = new System.Windows.Forms.MenuItem();
            this.mi_orHorizontL = new System.Windows.Forms.MenuItem();
            this.mi_SilentMode = new System.Windows.Forms.MenuItem();
            this.mi_Vibro = new System.Windows.Forms.MenuItem();
            this.mi_2 = new System.Windows.Forms.MenuItem();
            this.mi_newchat = new System.Windows.Forms.MenuItem();
            this.mi_broadcast = new System.Windows.Forms.MenuItem();
            this.mi_Cont = new System.Windows.Forms.MenuItem();
            this.mi_cont__ = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mi_Donate = new System.Windows.Forms.MenuItem();
            this.cmenu_Contacts = new System.Windows.Forms.ContextMenu();
            this.mic_Open = new System.Windows.Forms.MenuItem();
            this.mic_Read = new System.Windows.Forms.MenuItem();
            this.mic_Call = new System.Windows.Forms.MenuItem();
            this.mic_Config = new System.Windows.Forms.MenuItem();
            this.mic_Outlook_add = new System.Windows.Forms.MenuItem();
            this.mic_Outlook_open = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.mic_DeleteMsgs = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mi_Menu2 = new System.Windows.Forms.MenuItem();
            this.mi_exit2 = new System.Windows.Forms.MenuItem();
            this.mi_hide2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mi_options2 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mi_newchat2 = new System.Windows.Forms.MenuItem();
            this.mi_broadcast2 = new System.Windows.Forms.MenuItem();
            this.mi_Cont2 = new System.Windows.Forms.MenuItem();
            this.cmenu_Chat = new System.Windows.Forms.ContextMenu();
            this.mic2_Translit = new System.Windows.Forms.MenuItem();
            this.mic2_History = new System.Windows.Forms.MenuItem();
            this.mic2_UsrConf = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.mic2_Quote = new System.Windows.Forms.MenuItem();
            this.mic2_BufMsg = new System.Windows.Forms.MenuItem();
            this.mic2_BufPhone = new System.Windows.Forms.MenuItem();
            this.mic2_Call = new System.Windows.Forms.MenuItem();
            this.mic2_DeleteMsg = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.mic2_CloseChat = new System.Windows.Forms.MenuItem();
            this.pa = new System.Windows.Forms.Panel();
            this.pa_Signal = new System.Windows.Forms.Panel();
            this.pic_SigMute = new System.Windows.Forms.PictureBox();
            this.pic_Sig_SilentMode = new System.Windows.Forms.PictureBox();
            this.tb_Volume = new System.Windows.Forms.TrackBar();
            this.pic_SigVibro = new System.Windows.Forms.PictureBox();
            this.TabCntrl = new System.Windows.Forms.TabControl();
            this.tp_1 = new System.Windows.Forms.TabPage();
            this.pa_msgList_tmpl = new System.Windows.Forms.Panel();
            this.la_msgList_cntnew = new System.Windows.Forms.Label();
            this.pic_Delete = new System.Windows.Forms.PictureBox();
            this.pic_Info = new System.Windows.Forms.PictureBox();
            this.pic_phone = new System.Windows.Forms.PictureBox();
            this.pic_Settings = new System.Windows.Forms.PictureBox();
            this.pic_IncomMsg = new System.Windows.Forms.PictureBox();
            this.la_msgList_cnttotal = new System.Windows.Forms.Label();
            this.la_msgList_LastMsg = new System.Windows.Forms.Label();
            this.la_msgList_Phone = new System.Windows.Forms.Label();
            this.la_msgList_DT = new System.Windows.Forms.Label();
            this.la_msgList_Name = new System.Windows.Forms.Label();
            this.pic_MsgList = new System.Windows.Forms.PictureBox();
            this.pic_capCont = new System.Windows.Forms.PictureBox();
            this.tp_2 = new System.Windows.Forms.TabPage();
            this.TV = new System.Windows.Forms.TreeView();
            this.tp_3 = new System.Windows.Forms.TabPage();
            this.pa_chatCont = new System.Windows.Forms.Panel();
            this.pa_chat2 = new System.Windows.Forms.Panel();
            this.pic_chatDelMsg2 = new System.Windows.Forms.PictureBox();
            this.la_chatMsg2 = new System.Windows.Forms.Label();
            this.la_chatPhone2 = new System.Windows.Forms.Label();
            this.la_chatDT2 = new System.Windows.Forms.Label();
            this.la_chatName2 = new System.Windows.Forms.Label();
            this.pic_chatAvat2 = new System.Windows.Forms.PictureBox();
            this.pic_chatCont2 = new System.Windows.Forms.PictureBox();
            this.pa_chat1 = new System.Windows.Forms.Panel();
            this.la_chatDT1 = new System.Windows.Forms.Label();
            this.pic_chatDelMsg1 = new System.Windows.Forms.PictureBox();
            this.la_chatMsg1 = new System.Windows.Forms.Label();
            this.la_chatPhone1 = new System.Windows.Forms.Label();
            this.la_chatName1 = new System.Windows.Forms.Label();
            this.pic_chatAvat1 = new System.Windows.Forms.PictureBox();
            this.pic_chatCont1 = new System.Windows.Forms.PictureBox();
            this.pa_Smiles = new System.Windows.Forms.Panel();
            this.pa_Inpt = new System.Windows.Forms.Panel();
            this.pic_History = new System.Windows.Forms.PictureBox();
            this.pic_Call = new System.Windows.Forms.PictureBox();
            this.pic_Send = new System.Windows.Forms.PictureBox();
            this.pic_UsrCnfg = new System.Windows.Forms.PictureBox();
            this.pic_Mute = new System.Windows.Forms.PictureBox();
            this.pic_Smiles = new System.Windows.Forms.PictureBox();
            this.pic_Trans = new System.Windows.Forms.PictureBox();
            this.txtBox = new System.Windows.Forms.TextBox();
            this.cmenu_Txt = new System.Windows.Forms.ContextMenu();
            this.mic3_copy = new System.Windows.Forms.MenuItem();
            this.mic3_cut = new System.Windows.Forms.MenuItem();
            this.mic3_Paste = new System.Windows.Forms.MenuItem();
            this.mic3_Clear = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.mic3_Translit = new System.Windows.Forms.MenuItem();
            this.hardwareButton1 = new Microsoft.WindowsCE.Forms.HardwareButton();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.pa.SuspendLayout();
            this.pa_Signal.SuspendLayout();
            this.TabCntrl.SuspendLayout();
            this.tp_1.SuspendLayout();
            this.pa_msgList_tmpl.SuspendLayout();
            this.tp_2.SuspendLayout();
            this.tp_3.SuspendLayout();
            this.pa_chatCont.SuspendLayout();
            this.pa_chat2.SuspendLayout();
            this.pa_chat1.SuspendLayout();
            this.pa_Inpt.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mi_send);
            this.mainMenu1.MenuItems.Add(this.mi_Menu);
            // 
            // mi_send
            // 
            this.mi_send.Text = "Send";
            this.mi_send.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // mi_Menu
            // 
            this.mi_Menu.MenuItems.Add(this.mi_exit);
            this.mi_Menu.MenuItems.Add(this.mi_hide);
            this.mi_Menu.MenuItems.Add(this.mi_3);
            this.mi_Menu.MenuItems.Add(this.mi_options);
            this.mi_Menu.MenuItems.Add(this.mi_qopt);
            this.mi_Menu.MenuItems.Add(this.mi_2);
            this.mi_Menu.MenuItems.Add(this.mi_newchat);
            this.mi_Menu.MenuItems.Add(this.mi_broadcast);
            this.mi_Menu.MenuItems.Add(this.mi_Cont);
            this.mi_Menu.MenuItems.Add(this.menuItem2);
            this.mi_Menu.MenuItems.Add(this.mi_Donate);
            this.mi_Menu.Text = "Menu";
            this.mi_Menu.Popup += new System.EventHandler(this.mi_menu_Popup);
            // 
            // mi_exit
            // 
            this.mi_exit.Text = "Exit";
            this.mi_exit.Click += new System.EventHandler(this.mi_exit_Click);
            // 
            // mi_hide
            // 
            this.mi_hide.Text = "mi_hide";
            this.mi_hide.Click += new System.EventHandler(this.mi_hide_Click);
            // 
            // mi_3
            // 
            this.mi_3.Text = "-";
            // 
            // mi_options
            // 
            this.mi_options.Text = "Options";
            this.mi_options.Click += new System.EventHandler(this.mi_options_Click);
            // 
            // mi_qopt
            // 
            this.mi_qopt.MenuItems.Add(this.mi_showInPan);
            this.mi_qopt.MenuItems.Add(this.mi_ShowNew);
            this.mi_qopt.MenuItems.Add(this.mi_showincoming);
            this.mi_qopt.MenuItems.Add(this.mi_hidesend);
            this.mi_qopt.MenuItems.Add(this.mi_showCap);
            this.mi_qopt.MenuItems.Add(this.mi_ShowMenu);
            this.mi_qopt.MenuItems.Add(this.mi_scrOrient);
            this.mi_qopt.MenuItems.Add(this.mi_SilentMode);
            this.mi_qopt.MenuItems.Add(this.mi_Vibro);
            this.mi_qopt.Text = "Quick Options";
            // 
            // mi_showInPan
            // 
            this.mi_showInPan.Text = "Show Input Panel";
            this.mi_showInPan.Click += new System.EventHandler(this.mi_qOpt_Click);
            // 
            // mi_ShowNew
            // 
            this.mi_ShowNew.Text = "mi_ShowNew";
            this.mi_ShowNew.Click += new System.EventHandler(this.mi_qOpt_Click);
            // 
            // mi_showincoming
            // 
            this.mi_showincoming.Text = "Show Incomings";
            this.mi_showincoming.Click += new System.EventHandler(this.mi_qOpt_Click);
            // 
            // mi_hidesend
            // 
            this.mi_hidesend.Text = "Hide after sending";
            this.mi_hidesend.Click += new System.EventHandler(this.mi_qOpt_Click);
            // 
            // mi_showCap
            // 
            this.mi_showCap.Text = "Show Caption";
            this.mi_showCap.Click += new System.EventHandler(this.mi_qOpt_Click);
            // 
            // mi_ShowMenu
            // 
            this.mi_ShowMenu.Text = "Show Menu";
            this.mi_ShowMenu.Click += new System.EventHandler(this.mi_qOpt_Click);
            // 
            // mi_scrOrient
            // 
            this.mi_scrOrient.MenuItems.Add(this.mi_orVertical);
            this.mi_scrOrient.MenuItems.Add(this.mi_orHorizontR);
            this.mi_scrOrient.MenuItems.Add(this.mi_orHorizontL);
            this.mi_scrOrient.Text = "Screen orientation";
            this.mi_scrOrient.Click += new System.EventHandler(this.mi_qOpt_Click);
            // 
            // mi_orVertical
            // 
            this.mi_orVertical.Text = "mi_orVertical";
            this.mi_orVertical.Click += new System.EventHandler(this.mi_or_change);
            // 
            // mi_orHorizontR
            // 
            this.mi_orHorizontR.Text = "mi_orHorizontR";
            this.mi_orHorizontR.Click += new System.EventHandler(this.mi_or_change);
            // 
            // mi_orHorizontL
            // 
            this.mi_orHorizontL.Text = "mi_orHorizontL";
            this.mi_orHorizontL.Click += new System.EventHandler(this.mi_or_change);
            // 
            // mi_SilentMode
            // 
            this.mi_SilentMode.Text = "mi_SilentMode";
            this.mi_SilentMode.Click += new System.EventHandler(this.mi_qOpt_Click);
            // 
            // mi_Vibro
            // 
            this.mi_Vibro.Text = "mi_Vibro";
            this.mi_Vibro.Click += new System.EventHandler(this.mi_qOpt_Click);
            // 
            // mi_2
            // 
            this.mi_2.Text = "-";
            // 
            // mi_newchat
            // 
            this.mi_newchat.Text = "New chat";
            this.mi_newchat.Click += new System.EventHandler(this.mi_newchat_Click);
            // 
            // mi_broadcast
            // 
            this.mi_broadcast.Text = "Send to Group";
            this.mi_broadcast.Click += new System.EventHandler(this.mi_broadcast_Click);
            // 
            // mi_Cont
            // 
            this.mi_Cont.MenuItems.Add(this.mi_cont__);
            this.mi_Cont.Text = "Contacts";
            // 
            // mi_cont__
            // 
            this.mi_cont__.Text = "-";
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // mi_Donate
            // 
            this.mi_Donate.Text = "mi_Donate";
            this.mi_Donate.Click += new System.EventHandler(this.mi_Donate_Click);
            // 
            // cmenu_Contacts
            // 
            this.cmenu_Contacts.MenuItems.Add(this.mic_Open);
            this.cmenu_Contacts.MenuItems.Add(this.mic_Read);
            this.cmenu_Contacts.MenuItems.Add(this.mic_Call);
            this.cmenu_Contacts.MenuItems.Add(this.mic_Config);
            this.cmenu_Contacts.MenuItems.Add(this.mic_Outlook_add);
            this.cmenu_Contacts.MenuItems.Add(this.mic_Outlook_open);
            this.cmenu_Contacts.MenuItems.Add(this.menuItem7);
            this.cmenu_Contacts.MenuItems.Add(this.mic_DeleteMsgs);
            this.cmenu_Contacts.MenuItems.Add(this.menuItem1);
            this.cmenu_Contacts.MenuItems.Add(this.mi_Menu2);
            this.cmenu_Contacts.MenuItems.Add(this.mi_Cont2);
            this.cmenu_Contacts.Popup += new System.EventHandler(this.cmenu_Contacts_Popup);
            // 
            // mic_Open
            // 
            this.mic_Open.Text = "Open";
            this.mic_Open.Click += new System.EventHandler(this.mic_Open_Click);
            // 
            // mic_Read
            // 
            this.mic_Read.Text = "Mark as read";
            this.mic_Read.Click += new System.EventHandler(this.mic_Read_Click);
            // 
            // mic_Call
            // 
            this.mic_Call.Text = "Call";
            this.mic_Call.Click += new System.EventHandler(this.mic_Call_Click);
            // 
            // mic_Config
            // 
            this.mic_Config.Text = "User config";
            this.mic_Config.Click += new System.EventHandler(this.mic_Config_Click);
            // 
            // mic_Outlook_add
            // 
            this.mic_Outlook_add.Text = "Add user to Outlook";
            this.mic_Outlook_add.Click += new System.EventHandler(this.mic_Outlook_add_Click);
            // 
            // mic_Outlook_open
            // 
            this.mic_Outlook_open.Text = "Open Outlook contact";
            this.mic_Outlook_open.Click += new System.EventHandler(this.mic_Outlook_add_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Text = "-";
            // 
            // mic_DeleteMsgs
            // 
            this.mic_DeleteMsgs.Text = "Delete messages";
            this.mic_DeleteMsgs.Click += new System.EventHandler(this.mic_DeleteMsgs_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // mi_Menu2
            // 
            this.mi_Menu2.MenuItems.Add(this.mi_exit2);
            this.mi_Menu2.MenuItems.Add(this.mi_hide2);
            this.mi_Menu2.MenuItems.Add(this.menuItem3);
            this.mi_Menu2.MenuItems.Add(this.mi_options2);
            this.mi_Menu2.MenuItems.Add(this.menuItem4);
            this.mi_Menu2.MenuItems.Add(this.mi_newchat2);
            this.mi_Menu2.MenuItems.Add(this.mi_broadcast2);
            this.mi_Menu2.Text = "mi_Menu2";
            // 
            // mi_exit2
            // 
            this.mi_exit2.Text = "mi_exit2";
            this.mi_exit2.Click += new System.EventHandler(this.mi_exit_Click);
            // 
            // mi_hide2
            // 
            this.mi_hide2.Text = "mi_hide2";
            this.mi_hide2.Click += new System.EventHandler(this.mi_hide_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "-";
            // 
            // mi_options2
            // 
            this.mi_options2.Text = "mi_options2";
            this.mi_options2.Click += new System.EventHandler(this.mi_options_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // mi_newchat2
            // 
            this.mi_newchat2.Text = "mi_newchat2";
            this.mi_newchat2.Click += new System.EventHandler(this.mi_newchat_Click);
            // 
            // mi_broadcast2
            // 
            this.mi_broadcast2.Text = "mi_broadcast2";
            this.mi_broadcast2.Click += new System.EventHandler(this.mi_broadcast_Click);
            // 
            // mi_Cont2
            // 
            this.mi_Cont2.Text = "mi_Cont2";
            // 
            // cmenu_Chat
            // 
            this.cmenu_Chat.MenuItems.Add(this.mic2_Translit);
            this.cmenu_Chat.MenuItems.Add(this.mic2_History);
            this.cmenu_Chat.MenuItems.Add(this.mic2_UsrConf);
            this.cmenu_Chat.MenuItems.Add(this.menuItem13);
            this.cmenu_Chat.MenuItems.Add(this.mic2_Quote);
            this.cmenu_Chat.MenuItems.Add(this.mic2_BufMsg);
            this.cmenu_Chat.MenuItems.Add(this.mic2_BufPhone);
            this.cmenu_Chat.MenuItems.Add(this.mic2_Call);
            this.cmenu_Chat.MenuItems.Add(this.mic2_DeleteMsg);
            this.cmenu_Chat.MenuItems.Add(this.menuItem11);
            this.cmenu_Chat.MenuItems.Add(this.mic2_CloseChat);
            // 
            // mic2_Translit
            // 
            this.mic2_Translit.Text = "Translit";
            this.mic2_Translit.Click += new System.EventHandler(this.mic2_Translit_Click);
            // 
            // mic2_History
            // 
            this.mic2_History.Text = "History";
            // 
            // mic2_UsrConf
            // 
            this.mic2_UsrConf.Text = "User config";
            // 
            // menuItem13
            // 
            this.menuItem13.Text = "-";
            // 
            // mic2_Quote
            // 
            this.mic2_Quote.Text = "Quote";
            this.mic2_Quote.Click += new System.EventHandler(this.mic2_Quote_Click);
            // 
            // mic2_BufMsg
            // 
            this.mic2_BufMsg.Text = "Copy Msg to Buf";
            this.mic2_BufMsg.Click += new System.EventHandler(this.mic2_BufMsg_Click);
            // 
            // mic2_BufPhone
            // 
            this.mic2_BufPhone.Text = "Copy Phone to Buf";
            this.mic2_BufPhone.Click += new System.EventHandler(this.mic2_BufPhone_Click);
            // 
            // mic2_Call
            // 
            this.mic2_Call.Text = "Call";
            // 
            // mic2_DeleteMsg
            // 
            this.mic2_DeleteMsg.Text = "Delete Message";
            this.mic2_DeleteMsg.Click += new System.EventHandler(this.mic2_DeleteMsg_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Text = "-";
            // 
            // mic2_CloseChat
            // 
            this.mic2_CloseChat.Text = "Close chat";
            // 
            // pa
            // 
            this.pa.BackColor = System.Drawing.Color.Black;
            this.pa.Controls.Add(this.pa_Signal);
            this.pa.Controls.Add(this.TabCntrl);
            this.pa.Controls.Add(this.pa_Smiles);
            this.pa.Controls.Add(this.pa_Inpt);
            this.pa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pa.Location = new System.Drawing.Point(0, 0);
            this.pa.Name = "pa";
            this.pa.Size = new System.Drawing.Size(240, 320);
            // 
            // pa_Signal
            // 
            this.pa_Signal.BackColor = System.Drawing.Color.White;
            this.pa_Signal.Controls.Add(this.pic_SigMute);
            this.pa_Signal.Controls.Add(this.pic_Sig_SilentMode);
            this.pa_Signal.Controls.Add(this.tb_Volume);
            this.pa_Signal.Controls.Add(this.pic_SigVibro);
            this.pa_Signal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pa_Signal.Location = new System.Drawing.Point(0, 183);
            this.pa_Signal.Name = "pa_Signal";
            this.pa_Signal.Size = new System.Drawing.Size(240, 34);
            this.pa_Signal.Visible = false;
            this.pa_Signal.Paint += new System.Windows.Forms.PaintEventHandler(this.pa_Signal_Paint);
            // 
            // pic_SigMute
            // 
            this.pic_SigMute.Location = new System.Drawing.Point(65, 0);
            this.pic_SigMute.Name = "pic_SigMute";
            this.pic_SigMute.Size = new System.Drawing.Size(32, 32);
            this.pic_SigMute.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_SigMute.Paint += new System.Windows.Forms.PaintEventHandler(this.pic_SigMute_Paint);
            // 
            // pic_Sig_SilentMode
            // 
            this.pic_Sig_SilentMode.Location = new System.Drawing.Point(34, 0);
            this.pic_Sig_SilentMode.Name = "pic_Sig_SilentMode";
            this.pic_Sig_SilentMode.Size = new System.Drawing.Size(32, 32);
            this.pic_Sig_SilentMode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_Sig_SilentMode.Paint += new System.Windows.Forms.PaintEventHandler(this.pic_Sig_SilentMode_Paint);
            // 
            // tb_Volume
            // 
            this.tb_Volume.Dock = System.Windows.Forms.DockStyle.Right;
            this.tb_Volume.Location = new System.Drawing.Point(102, 0);
            this.tb_Volume.Maximum = 255;
            this.tb_Volume.Name = "tb_Volume";
            this.tb_Volume.Size = new System.Drawing.Size(138, 34);
            this.tb_Volume.TabIndex = 6;
            this.tb_Volume.TickFrequency = 22;
            this.tb_Volume.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.tb_Volume.Value = 100;
            this.tb_Volume.ValueChanged += new System.EventHandler(this.tb_Volume_ValueChanged);
            // 
            // pic_SigVibro
            // 
            this.pic_SigVibro.Location = new System.Drawing.Point(0, 0);
            this.pic_SigVibro.Name = "pic_SigVibro";
            this.pic_SigVibro.Size = new System.Drawing.Size(32, 32);
            this.pic_SigVibro.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_SigVibro.Paint += new System.Windows.Forms.PaintEventHandler(this.pic_SigVibro_Paint);
            // 
            // TabCntrl
            // 
            this.TabCntrl.Controls.Add(this.tp_1);
            this.TabCntrl.Controls.Add(this.tp_2);
            this.TabCntrl.Controls.Add(this.tp_3);
            this.TabCntrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabCntrl.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.TabCntrl.Location = new System.Drawing.Point(0, 0);
            this.TabCntrl.Name = "TabCntrl";
            this.TabCntrl.SelectedIndex = 0;
            this.TabCntrl.Size = new System.Drawing.Size(240, 217);
            this.TabCntrl.TabIndex = 1;
            this.TabCntrl.Tag = "0";
            this.TabCntrl.SelectedIndexChanged += new System.EventHandler(this.TabCntrl_SelectedIndexChanged);
            // 
            // tp_1
            // 
            this.tp_1.AutoScroll = true;
            this.tp_1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(171)))), ((int)(((byte)(10)))));
            this.tp_1.ContextMenu = this.cmenu_Contacts;
            this.tp_1.Controls.Add(this.pa_msgList_tmpl);
            this.tp_1.Location = new System.Drawing.Point(0, 0);
            this.tp_1.Name = "tp_1";
            this.tp_1.Size = new System.Drawing.Size(240, 195);
            this.tp_1.Text = "tp_1 MsgList";
            this.tp_1.Paint += new System.Windows.Forms.PaintEventHandler(this.tp_1_Paint);
            // 
            // pa_msgList_tmpl
            // 
            this.pa_msgList_tmpl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(174)))), ((int)(((byte)(6)))));
            this.pa_msgList_tmpl.Controls.Add(this.la_msgList_cntnew);
            this.pa_msgList_tmpl.Controls.Add(this.pic_Delete);
            this.pa_msgList_tmpl.Controls.Add(this.pic_Info);
            this.pa_msgList_tmpl.Controls.Add(this.pic_phone);
            this.pa_msgList_tmpl.Controls.Add(this.pic_Settings);
            this.pa_msgList_tmpl.Controls.Add(this.pic_IncomMsg);
            this.pa_msgList_tmpl.Controls.Add(this.la_msgList_cnttotal);
            this.pa_msgList_tmpl.Controls.Add(this.la_msgList_LastMsg);
            this.pa_msgList_tmpl.Controls.Add(this.la_msgList_Phone);
            this.pa_msgList_tmpl.Controls.Add(this.la_msgList_DT);
            this.pa_msgList_tmpl.Controls.Add(this.la_msgList_Name);
            this.pa_msgList_tmpl.Controls.Add(this.pic_MsgList);
            this.pa_msgList_tmpl.Controls.Add(this.pic_capCont);
            this.pa_msgList_tmpl.Dock = System.Windows.Forms.DockStyle.Top;
            this.pa_msgList_tmpl.Location = new System.Drawing.Point(0, 0);
            this.pa_msgList_tmpl.Name = "pa_msgList_tmpl";
            this.pa_msgList_tmpl.Size = new System.Drawing.Size(240, 75);
            // 
            // la_msgList_cntnew
            // 
            this.la_msgList_cntnew.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.la_msgList_cntnew.ForeColor = System.Drawing.Color.Red;
            this.la_msgList_cntnew.Location = new System.Drawing.Point(4, 60);
            this.la_msgList_cntnew.Name = "la_msgList_cntnew";
            this.la_msgList_cntnew.Size = new System.Drawing.Size(10, 10);
            this.la_msgList_cntnew.Text = "9";
            // 
            // pic_Delete
            // 
            this.pic_Delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pic_Delete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(0)))), ((int)(((byte)(213)))));
            this.pic_Delete.Location = new System.Drawing.Point(221, 1);
            this.pic_Delete.Name = "pic_Delete";
            this.pic_Delete.Size = new System.Drawing.Size(20, 20);
            this.pic_Delete.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pic_Info
            // 
            this.pic_Info.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pic_Info.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(0)))), ((int)(((byte)(213)))));
            this.pic_Info.Location = new System.Drawing.Point(200, 1);
            this.pic_Info.Name = "pic_Info";
            this.pic_Info.Size = new System.Drawing.Size(20, 20);
            this.pic_Info.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pic_phone
            // 
            this.pic_phone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pic_phone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(0)))), ((int)(((byte)(213)))));
            this.pic_phone.Location = new System.Drawing.Point(179, 1);
            this.pic_phone.Name = "pic_phone";
            this.pic_phone.Size = new System.Drawing.Size(20, 20);
            this.pic_phone.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pic_Settings
            // 
            this.pic_Settings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pic_Settings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(0)))), ((int)(((byte)(213)))));
            this.pic_Settings.Location = new System.Drawing.Point(158, 1);
            this.pic_Settings.Name = "pic_Settings";
            this.pic_Settings.Size = new System.Drawing.Size(20, 20);
            this.pic_Settings.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pic_IncomMsg
            // 
            this.pic_IncomMsg.BackColor = System.Drawing.Color.Black;
            this.pic_IncomMsg.Image = ((System.Drawing.Image)(resources.GetObject("pic_IncomMsg.Image")));
            this.pic_IncomMsg.Location = new System.Drawing.Point(34, 61);
            this.pic_IncomMsg.Name = "pic_IncomMsg";
            this.pic_IncomMsg.Size = new System.Drawing.Size(14, 10);
            this.pic_IncomMsg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // la_msgList_cnttotal
            // 
            this.la_msgList_cnttotal.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.la_msgList_cnttotal.ForeColor = System.Drawing.Color.LimeGreen;
            this.la_msgList_cnttotal.Location = new System.Drawing.Point(4, 27);
            this.la_msgList_cnttotal.Name = "la_msgList_cnttotal";
            this.la_msgList_cnttotal.Size = new System.Drawing.Size(20, 10);
            this.la_msgList_cnttotal.Text = "999";
            // 
            // la_msgList_LastMsg
            // 
            this.la_msgList_LastMsg.BackColor = System.Drawing.Color.Black;
            this.la_msgList_LastMsg.ForeColor = System.Drawing.Color.White;
            this.la_msgList_LastMsg.Location = new System.Drawing.Point(55, 44);
            this.la_msgList_LastMsg.Name = "la_msgList_LastMsg";
            this.la_msgList_LastMsg.Size = new System.Drawing.Size(182, 20);
            this.la_msgList_LastMsg.Text = "la_msgList_LastMsg";
            // 
            // la_msgList_Phone
            // 
            this.la_msgList_Phone.BackColor = System.Drawing.Color.DarkGray;
            this.la_msgList_Phone.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.la_msgList_Phone.ForeColor = System.Drawing.Color.White;
            this.la_msgList_Phone.Location = new System.Drawing.Point(57, 26);
            this.la_msgList_Phone.Name = "la_msgList_Phone";
            this.la_msgList_Phone.Size = new System.Drawing.Size(100, 10);
            this.la_msgList_Phone.Text = "la_msgList_Phone";
            // 
            // la_msgList_DT
            // 
            this.la_msgList_DT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.la_msgList_DT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.la_msgList_DT.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.la_msgList_DT.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.la_msgList_DT.Location = new System.Drawing.Point(167, 22);
            this.la_msgList_DT.Name = "la_msgList_DT";
            this.la_msgList_DT.Size = new System.Drawing.Size(70, 10);
            this.la_msgList_DT.Text = "la_msgList_DT";
            // 
            // la_msgList_Name
            // 
            this.la_msgList_Name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.la_msgList_Name.BackColor = System.Drawing.Color.Black;
            this.la_msgList_Name.ForeColor = System.Drawing.Color.White;
            this.la_msgList_Name.Location = new System.Drawing.Point(6, 3);
            this.la_msgList_Name.Name = "la_msgList_Name";
            this.la_msgList_Name.Size = new System.Drawing.Size(108, 14);
            this.la_msgList_Name.Text = "la_msgList_Name";
            // 
            // pic_MsgList
            // 
            this.pic_MsgList.Location = new System.Drawing.Point(3, 26);
            this.pic_MsgList.Name = "pic_MsgList";
            this.pic_MsgList.Size = new System.Drawing.Size(48, 48);
            this.pic_MsgList.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pic_capCont
            // 
            this.pic_capCont.BackColor = System.Drawing.Color.Black;
            this.pic_capCont.ContextMenu = this.cmenu_Contacts;
            this.pic_capCont.Location = new System.Drawing.Point(0, 0);
            this.pic_capCont.Name = "pic_capCont";
            this.pic_capCont.Size = new System.Drawing.Size(121, 25);
            this.pic_capCont.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pic_msgList_tmpl_MouseMove);
            this.pic_capCont.Click += new System.EventHandler(this.pic_msgList_tmpl_Click);
            this.pic_capCont.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_msgList_tmpl_MouseDown);
            this.pic_capCont.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_msgList_tmpl_MouseUp);
            // 
            // tp_2
            // 
            this.tp_2.Controls.Add(this.TV);
            this.tp_2.Location = new System.Drawing.Point(0, 0);
            this.tp_2.Name = "tp_2";
            this.tp_2.Size = new System.Drawing.Size(232, 193);
            this.tp_2.Text = "tp_2 Contacts";
            // 
            // TV
            // 
            this.TV.CheckBoxes = true;
            this.TV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TV.Indent = 31;
            this.TV.Location = new System.Drawing.Point(0, 0);
            this.TV.Name = "TV";
            treeNode1.Text = "item";
            this.TV.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.TV.Size = new System.Drawing.Size(232, 193);
            this.TV.TabIndex = 0;
            this.TV.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TV_AfterCheck);
            this.TV.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TV_AfterSelect);
            // 
            // tp_3
            // 
            this.tp_3.BackColor = System.Drawing.Color.Black;
            this.tp_3.Controls.Add(this.pa_chatCont);
            this.tp_3.Location = new System.Drawing.Point(0, 0);
            this.tp_3.Name = "tp_3";
            this.tp_3.Size = new System.Drawing.Size(232, 193);
            this.tp_3.Text = "tp_3 Chat";
            // 
            // pa_chatCont
            // 
            this.pa_chatCont.AutoScroll = true;
            this.pa_chatCont.Controls.Add(this.pa_chat2);
            this.pa_chatCont.Controls.Add(this.pa_chat1);
            this.pa_chatCont.Dock = System.Windows.Forms.DockStyle.Top;
            this.pa_chatCont.Location = new System.Drawing.Point(0, 0);
            this.pa_chatCont.Name = "pa_chatCont";
            this.pa_chatCont.Size = new System.Drawing.Size(232, 276);
            // 
            // pa_chat2
            // 
            this.pa_chat2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(171)))), ((int)(((byte)(10)))));
            this.pa_chat2.Controls.Add(this.pic_chatDelMsg2);
            this.pa_chat2.Controls.Add(this.la_chatMsg2);
            this.pa_chat2.Controls.Add(this.la_chatPhone2);
            this.pa_chat2.Controls.Add(this.la_chatDT2);
            this.pa_chat2.Controls.Add(this.la_chatName2);
            this.pa_chat2.Controls.Add(this.pic_chatAvat2);
            this.pa_chat2.Controls.Add(this.pic_chatCont2);
            this.pa_chat2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pa_chat2.Location = new System.Drawing.Point(0, 70);
            this.pa_chat2.Name = "pa_chat2";
            this.pa_chat2.Size = new System.Drawing.Size(232, 70);
            // 
            // pic_chatDelMsg2
            // 
            this.pic_chatDelMsg2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pic_chatDelMsg2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(0)))), ((int)(((byte)(213)))));
            this.pic_chatDelMsg2.Image = ((System.Drawing.Image)(resources.GetObject("pic_chatDelMsg2.Image")));
            this.pic_chatDelMsg2.Location = new System.Drawing.Point(89, 3);
            this.pic_chatDelMsg2.Name = "pic_chatDelMsg2";
            this.pic_chatDelMsg2.Size = new System.Drawing.Size(20, 20);
            this.pic_chatDelMsg2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_chatDelMsg2.Click += new System.EventHandler(this.pic_chatDelMsg_Click);
            // 
            // la_chatMsg2
            // 
            this.la_chatMsg2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.la_chatMsg2.BackColor = System.Drawing.Color.Silver;
            this.la_chatMsg2.ForeColor = System.Drawing.Color.Black;
            this.la_chatMsg2.Location = new System.Drawing.Point(14, 36);
            this.la_chatMsg2.Name = "la_chatMsg2";
            this.la_chatMsg2.Size = new System.Drawing.Size(41, 14);
            this.la_chatMsg2.Text = "la_chatMsg2";
            // 
            // la_chatPhone2
            // 
            this.la_chatPhone2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.la_chatPhone2.BackColor = System.Drawing.Color.Black;
            this.la_chatPhone2.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.la_chatPhone2.ForeColor = System.Drawing.Color.DimGray;
            this.la_chatPhone2.Location = new System.Drawing.Point(14, 25);
            this.la_chatPhone2.Name = "la_chatPhone2";
            this.la_chatPhone2.Size = new System.Drawing.Size(0, 10);
            this.la_chatPhone2.Text = "la_chatPhone2";
            this.la_chatPhone2.Visible = false;
            // 
            // la_chatDT2
            // 
            this.la_chatDT2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.la_chatDT2.BackColor = System.Drawing.Color.Black;
            this.la_chatDT2.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
            this.la_chatDT2.ForeColor = System.Drawing.Color.White;
            this.la_chatDT2.Location = new System.Drawing.Point(19, 7);
            this.la_chatDT2.Name = "la_chatDT2";
            this.la_chatDT2.Size = new System.Drawing.Size(64, 10);
            this.la_chatDT2.Text = "la_chatDT2";
            this.la_chatDT2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // la_chatName2
            // 
            this.la_chatName2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.la_chatName2.BackColor = System.Drawing.Color.Silver;
            this.la_chatName2.ForeColor = System.Drawing.Color.Black;
            this.la_chatName2.Location = new System.Drawing.Point(14, 5);
            this.la_chatName2.Name = "la_chatName2";
            this.la_chatName2.Size = new System.Drawing.Size(0, 12);
            this.la_chatName2.Text = "la_chatName2";
            // 
            // pic_chatAvat2
            // 
            this.pic_chatAvat2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pic_chatAvat2.BackColor = System.Drawing.Color.Black;
            this.pic_chatAvat2.Image = ((System.Drawing.Image)(resources.GetObject("pic_chatAvat2.Image")));
            this.pic_chatAvat2.Location = new System.Drawing.Point(61, 24);
            this.pic_chatAvat2.Name = "pic_chatAvat2";
            this.pic_chatAvat2.Size = new System.Drawing.Size(48, 48);
            this.pic_chatAvat2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pic_chatCont2
            // 
            this.pic_chatCont2.BackColor = System.Drawing.Color.Black;
            this.pic_chatCont2.Location = new System.Drawing.Point(0, 0);
            this.pic_chatCont2.Name = "pic_chatCont2";
            this.pic_chatCont2.Size = new System.Drawing.Size(140, 25);
            // 
            // pa_chat1
            // 
            this.pa_chat1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(174)))), ((int)(((byte)(6)))));
            this.pa_chat1.Controls.Add(this.la_chatDT1);
            this.pa_chat1.Controls.Add(this.pic_chatDelMsg1);
            this.pa_chat1.Controls.Add(this.la_chatMsg1);
            this.pa_chat1.Controls.Add(this.la_chatPhone1);
            this.pa_chat1.Controls.Add(this.la_chatName1);
            this.pa_chat1.Controls.Add(this.pic_chatAvat1);
            this.pa_chat1.Controls.Add(this.pic_chatCont1);
            this.pa_chat1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pa_chat1.Location = new System.Drawing.Point(0, 0);
            this.pa_chat1.Name = "pa_chat1";
            this.pa_chat1.Size = new System.Drawing.Size(232, 70);
            // 
            // la_chatDT1
            // 
            this.la_chatDT1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.la_chatDT1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(200)))), ((int)(((byte)(251)))));
            this.la_chatDT1.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
            this.la_chatDT1.ForeColor = System.Drawing.Color.White;
            this.la_chatDT1.Location = new System.Drawing.Point(19, 7);
            this.la_chatDT1.Name = "la_chatDT1";
            this.la_chatDT1.Size = new System.Drawing.Size(64, 10);
            this.la_chatDT1.Text = "la_chatDT1";
            this.la_chatDT1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pic_chatDelMsg1
            // 
            this.pic_chatDelMsg1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pic_chatDelMsg1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(0)))), ((int)(((byte)(213)))));
            this.pic_chatDelMsg1.Image = ((System.Drawing.Image)(resources.GetObject("pic_chatDelMsg1.Image")));
            this.pic_chatDelMsg1.Location = new System.Drawing.Point(89, 3);
            this.pic_chatDelMsg1.Name = "pic_chatDelMsg1";
            this.pic_chatDelMsg1.Size = new System.Drawing.Size(20, 20);
            this.pic_chatDelMsg1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_chatDelMsg1.Click += new System.EventHandler(this.pic_chatDelMsg_Click);
            // 
            // la_chatMsg1
            // 
            this.la_chatMsg1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.la_chatMsg1.BackColor = System.Drawing.Color.Gray;
            this.la_chatMsg1.ForeColor = System.Drawing.Color.Yellow;
            this.la_chatMsg1.Location = new System.Drawing.Point(55, 39);
            this.la_chatMsg1.Name = "la_chatMsg1";
            this.la_chatMsg1.Size = new System.Drawing.Size(46, 14);
            this.la_chatMsg1.Text = "la_chatMsg1";
            // 
            // la_chatPhone1
            // 
            this.la_chatPhone1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.la_chatPhone1.BackColor = System.Drawing.Color.Black;
            this.la_chatPhone1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.la_chatPhone1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.la_chatPhone1.Location = new System.Drawing.Point(54, 26);
            this.la_chatPhone1.Name = "la_chatPhone1";
            this.la_chatPhone1.Size = new System.Drawing.Size(0, 10);
            this.la_chatPhone1.Text = "la_chatPhone1";
            // 
            // la_chatName1
            // 
            this.la_chatName1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.la_chatName1.BackColor = System.Drawing.Color.Silver;
            this.la_chatName1.ForeColor = System.Drawing.Color.Yellow;
            this.la_chatName1.Location = new System.Drawing.Point(14, 5);
            this.la_chatName1.Name = "la_chatName1";
            this.la_chatName1.Size = new System.Drawing.Size(0, 12);
            this.la_chatName1.Text = "la_chatName1";
            // 
            // pic_chatAvat1
            // 
            this.pic_chatAvat1.BackColor = System.Drawing.Color.Black;
            this.pic_chatAvat1.Image = ((System.Drawing.Image)(resources.GetObject("pic_chatAvat1.Image")));
            this.pic_chatAvat1.Location = new System.Drawing.Point(1, 25);
            this.pic_chatAvat1.Name = "pic_chatAvat1";
            this.pic_chatAvat1.Size = new System.Drawing.Size(48, 48);
            this.pic_chatAvat1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pic_chatCont1
            // 
            this.pic_chatCont1.BackColor = System.Drawing.Color.Black;
            this.pic_chatCont1.Location = new System.Drawing.Point(0, 0);
            this.pic_chatCont1.Name = "pic_chatCont1";
            this.pic_chatCont1.Size = new System.Drawing.Size(140, 25);
            // 
            // pa_Smiles
            // 
            this.pa_Smiles.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(171)))), ((int)(((byte)(10)))));
            this.pa_Smiles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pa_Smiles.Location = new System.Drawing.Point(0, 217);
            this.pa_Smiles.Name = "pa_Smiles";
            this.pa_Smiles.Size = new System.Drawing.Size(240, 33);
            this.pa_Smiles.Visible = false;
            // 
            // pa_Inpt
            // 
            this.pa_Inpt.Controls.Add(this.pic_History);
            this.pa_Inpt.Controls.Add(this.pic_Call);
            this.pa_Inpt.Controls.Add(this.pic_Send);
            this.pa_Inpt.Controls.Add(this.pic_UsrCnfg);
            this.pa_Inpt.Controls.Add(this.pic_Mute);
            this.pa_Inpt.Controls.Add(this.pic_Smiles);
            this.pa_Inpt.Controls.Add(this.pic_Trans);
            this.pa_Inpt.Controls.Add(this.txtBox);
            this.pa_Inpt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pa_Inpt.Location = new System.Drawing.Point(0, 250);
            this.pa_Inpt.Name = "pa_Inpt";
            this.pa_Inpt.Size = new System.Drawing.Size(240, 70);
            this.pa_Inpt.Visible = false;
            this.pa_Inpt.Paint += new System.Windows.Forms.PaintEventHandler(this.pa_Signal_Paint);
            // 
            // pic_History
            // 
            this.pic_History.Image = ((System.Drawing.Image)(resources.GetObject("pic_History.Image")));
            this.pic_History.Location = new System.Drawing.Point(166, 0);
            this.pic_History.Name = "pic_History";
            this.pic_History.Size = new System.Drawing.Size(32, 32);
            this.pic_History.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pic_Call
            // 
            this.pic_Call.Image = ((System.Drawing.Image)(resources.GetObject("pic_Call.Image")));
            this.pic_Call.Location = new System.Drawing.Point(134, 0);
            this.pic_Call.Name = "pic_Call";
            this.pic_Call.Size = new System.Drawing.Size(32, 32);
            this.pic_Call.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pic_Send
            // 
            this.pic_Send.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pic_Send.Image = ((System.Drawing.Image)(resources.GetObject("pic_Send.Image")));
            this.pic_Send.Location = new System.Drawing.Point(209, 0);
            this.pic_Send.Name = "pic_Send";
            this.pic_Send.Size = new System.Drawing.Size(32, 32);
            this.pic_Send.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_Send.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // pic_UsrCnfg
            // 
            this.pic_UsrCnfg.Image = ((System.Drawing.Image)(resources.GetObject("pic_UsrCnfg.Image")));
            this.pic_UsrCnfg.Location = new System.Drawing.Point(102, 0);
            this.pic_UsrCnfg.Name = "pic_UsrCnfg";
            this.pic_UsrCnfg.Size = new System.Drawing.Size(32, 32);
            this.pic_UsrCnfg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pic_Mute
            // 
            this.pic_Mute.Location = new System.Drawing.Point(70, 0);
            this.pic_Mute.Name = "pic_Mute";
            this.pic_Mute.Size = new System.Drawing.Size(32, 32);
            this.pic_Mute.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_Mute.Paint += new System.Windows.Forms.PaintEventHandler(this.pic_Mute_Paint);
            // 
            // pic_Smiles
            // 
            this.pic_Smiles.Location = new System.Drawing.Point(6, 0);
            this.pic_Smiles.Name = "pic_Smiles";
            this.pic_Smiles.Size = new System.Drawing.Size(32, 32);
            this.pic_Smiles.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_Smiles.Paint += new System.Windows.Forms.PaintEventHandler(this.pic_Smiles_Paint);
            // 
            // pic_Trans
            // 
            this.pic_Trans.Image = ((System.Drawing.Image)(resources.GetObject("pic_Trans.Image")));
            this.pic_Trans.Location = new System.Drawing.Point(38, 0);
            this.pic_Trans.Name = "pic_Trans";
            this.pic_Trans.Size = new System.Drawing.Size(32, 32);
            this.pic_Trans.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // txtBox
            // 
            this.txtBox.BackColor = System.Drawing.Color.Gainsboro;
            this.txtBox.ContextMenu = this.cmenu_Txt;
            this.txtBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBox.Location = new System.Drawing.Point(0, 32);
            this.txtBox.Multiline = true;
            this.txtBox.Name = "txtBox";
            this.txtBox.Size = new System.Drawing.Size(240, 38);
            this.txtBox.TabIndex = 5;
            this.txtBox.TextChanged += new System.EventHandler(this.txtBox_TextChanged);
            this.txtBox.GotFocus += new System.EventHandler(this.textBox1_GotFocus);
            this.txtBox.LostFocus += new System.EventHandler(this.textBox1_LostFocus);
            // 
            // cmenu_Txt
            // 
            this.cmenu_Txt.MenuItems.Add(this.mic3_copy);
            this.cmenu_Txt.MenuItems.Add(this.mic3_cut);
            this.cmenu_Txt.MenuItems.Add(this.mic3_Paste);
            this.cmenu_Txt.MenuItems.Add(this.mic3_Clear);
            this.cmenu_Txt.MenuItems.Add(this.menuItem18);
            this.cmenu_Txt.MenuItems.Add(this.mic3_Translit);
            // 
            // mic3_copy
            // 
            this.mic3_copy.Text = "Copy";
            // 
            // mic3_cut
            // 
            this.mic3_cut.Text = "Cut";
            // 
            // mic3_Paste
            // 
            this.mic3_Paste.Text = "Paste";
            // 
            // mic3_Clear
            // 
            this.mic3_Clear.Text = "Clear";
            // 
            // menuItem18
            // 
            this.menuItem18.Text = "-";
            // 
            // mic3_Translit
            // 
            this.mic3_Translit.Text = "Translit";
            // 
            // hardwareButton1
            // 
            this.hardwareButton1.AssociatedControl = null;
            // 
            // inputPanel1
            // 
            this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.pa);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "frmMain";
            this.Text = "LordaVel";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.frmMain_Deactivate);
            this.Closed += new System.EventHandler(this.frmMain_Closed);
            this.Activated += new System.EventHandler(this.frmMain_Activated);
            this.GotFocus += new System.EventHandler(this.frmMain_GotFocus);
            this.Click += new System.EventHandler(this.mic2_Quote_Click);
            this.pa.ResumeLayout(false);
            this.pa_Signal.ResumeLayout(false);
            this.TabCntrl.ResumeLayout(false);
            this.tp_1.ResumeLayout(false);
            this.pa_msgList_tmpl.ResumeLayout(false);
            this.tp_2.ResumeLayout(false);
            this.tp_3.ResumeLayout(false);
            this.pa_chatCont.ResumeLayout(false);
            this.pa_chat2.ResumeLayout(false);
            this.pa_chat1.ResumeLayout(false);
            this.pa_Inpt.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region variables
        private MainMenu mainMenu1;
        private MenuItem mi_send;
        private MenuItem mi_Menu;
        Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.MenuItem mi_options;
        private System.Windows.Forms.MenuItem mi_exit;
        private System.Windows.Forms.MenuItem mi_2;
        private System.Windows.Forms.MenuItem mi_3;
        private System.Windows.Forms.MenuItem mi_newchat;
        private System.Windows.Forms.MenuItem mi_qopt;
        private System.Windows.Forms.MenuItem mi_showInPan;
        private System.Windows.Forms.MenuItem mi_showincoming;
        private System.Windows.Forms.MenuItem mi_hidesend;
        private System.Windows.Forms.MenuItem mi_showCap;
        private System.Windows.Forms.MenuItem mi_scrOrient;
        private System.Windows.Forms.MenuItem mi_orVertical;
        private System.Windows.Forms.MenuItem mi_orHorizontR;
        private System.Windows.Forms.MenuItem mi_orHorizontL;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem mi_broadcast;
        private System.Windows.Forms.MenuItem mi_Cont;
        private System.Windows.Forms.MenuItem mi_cont__;
        private System.Windows.Forms.MenuItem mi_hide;
        private MenuItem mic_Open;
        private MenuItem mic_Call;
        private MenuItem mic_Config;
        private MenuItem mic_Outlook_add;

        public ContextMenu cmenu_Chat;
        public ContextMenu cmenu_Contacts;
        private MenuItem mic_Outlook_open;
        private MenuItem menuItem7;
        private MenuItem mic_DeleteMsgs;
        private MenuItem mic_Read;
        private Panel pa;
        public TabControl TabCntrl;
        public Panel pa_msgList_tmpl;
        public System.Windows.Forms.Label la_msgList_cntnew;
        public PictureBox pic_Delete;
        public PictureBox pic_Info;
        public PictureBox pic_phone;
        public PictureBox pic_Settings;
        public PictureBox pic_IncomMsg;
        public Label la_msgList_cnttotal;
        public Label la_msgList_LastMsg;
        public Label la_msgList_Phone;
        public Label la_msgList_DT;
        public Label la_msgList_Name;
        public PictureBox pic_MsgList;
        public PictureBox pic_capCont;
        public PictureBox pic_History;
        public PictureBox pic_Call;
        public PictureBox pic_Send;
        public PictureBox pic_UsrCnfg;
        public PictureBox pic_Mute;
        public PictureBox pic_Smiles;
        public PictureBox pic_Trans;
        public Panel pa_Smiles;
        public System.Windows.Forms.TextBox txtBox;
        public Panel pa_Inpt;
        public TreeView TV;
        public TabPage tp_3;
        public TabPage tp_1;
        public TabPage tp_2;
        private Microsoft.WindowsCE.Forms.HardwareButton hardwareButton1;
        private Panel pa_chatCont;
        public Panel pa_chat2;
        public PictureBox pic_chatDelMsg2;
        public Label la_chatMsg2;
        public Label la_chatPhone2;
        public Label la_chatDT2;
        public Label la_chatName2;
        public PictureBox pic_chatAvat2;
        public PictureBox pic_chatCont2;
        public Panel pa_chat1;
        public Label la_chatDT1;
        public PictureBox pic_chatDelMsg1;
        public Label la_chatMsg1;
        public Label la_chatPhone1;
        public Label la_chatName1;
        public PictureBox pic_chatAvat1;
        public PictureBox pic_chatCont1;
        private MenuItem mic2_BufMsg;
        private MenuItem mic2_BufPhone;
        private MenuItem mic2_DeleteMsg;
        private MenuItem menuItem11;
        private MenuItem menuItem13;
        private MenuItem mic2_Quote;
        private ContextMenu cmenu_Txt;
        public MenuItem mic3_copy;
        public MenuItem mic3_cut;
        public MenuItem mic3_Paste;
        public MenuItem mic3_Translit;
        public MenuItem mic3_Clear;
        public MenuItem mic2_Call;
        public MenuItem mic2_CloseChat;
        public MenuItem mic2_Translit;
        public MenuItem mic2_History;
        public MenuItem mic2_UsrConf;
        private MenuItem menuItem18;
        private MenuItem menuItem1;
        private MenuItem mi_Menu2;
        private MenuItem mi_Cont2;
        private MenuItem mi_exit2;
        private MenuItem mi_hide2;
        private MenuItem menuItem3;
        private MenuItem mi_options2;
        private MenuItem menuItem4;
        private MenuItem mi_newchat2;
        private MenuItem mi_broadcast2;
        private MenuItem mi_ShowMenu;
        private MenuItem mi_SilentMode;

        private MenuItem mi_Vibro;
        public Panel pa_Signal;
        public PictureBox pic_SigVibro;
        public PictureBox pic_SigMute;
        public PictureBox pic_Sig_SilentMode;
        public TrackBar tb_Volume;
        private MenuItem mi_ShowNew;
        private MenuItem mi_Donate;

        #endregion
    }
}
