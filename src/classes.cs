/*
 * Sends one SMS text to every phone number that is checked in the main form's contact tree, and
 * wires the main form's buttons and menu items to handlers that act on the open chat or on a
 * contact row. Broadcast keeps a duplicate-free list of numbers: GetContactList must run first to
 * fill it, then SendSMS walks it. A number that already has a message file is sent through its
 * conversation object, and any other number is sent directly, up to 100 of them. BtnEvents builds
 * its delegates once in the constructor. Its own handlers take the chat from the selected tab's
 * Tag or the contact from the clicked PictureBox's Tag, and log any exception with a numbered code
 * instead of letting it escape.
 */
using System;
using System.Collections.Generic;
using Microsoft.WindowsMobile;
using System.Windows.Forms;
using System.Data;
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.Telephony;
using Microsoft.WindowsMobile.PocketOutlook;
using Microsoft.Win32;
using Microsoft.WindowsMobile.Status;
using LordaVel.Sys;
using LordaVel;



namespace LordaVel
{
    //Рассылка сообщений
    //---------------------------------------------------------------------------------------------------------
    public class Broadcast
    {
        /// <summary>
        /// Source of the contact tree, options, log and language strings used by the methods below.
        /// </summary>
        private frmMain MainForm;
        /// <summary>
        /// Numbers picked by GetContactList and read by SendSMS, each kept once; it stays filled
        /// between calls until Clear or the next GetContactList.
        /// </summary>
        private List<string> Contacts = new List<string>();
        public Broadcast(frmMain _MainForm)
        {
            MainForm = _MainForm;
        }
        /// <summary>
        /// Linear search with exact string equality, so the same phone written two ways (for
        /// example with and without a leading "+") counts as two entries; adding n numbers costs
        /// O(n²) comparisons.
        /// </summary>
        private bool IsPhoneExists(string Phone) 
        {
            foreach (string contact in this.Contacts)
            {
                if (Phone.Equals(contact))
                {
                    return true;
                }
            }
            return false;
        }
        public void Clear() 
        { 
            Contacts.Clear(); 
        }
        public void AddContact(string Phone)
        {
            //Comparing number with already added to array
            //if not found we can write it into Contacts array
            if (!IsPhoneExists(Phone))
            {
                Contacts.Add(Phone); 
            }
        }
        //Получить выбранные телефоны
        //--------------------------------------------------
        public void GetContactList()
        {
            // Emptied first so that a second call reflects only the current checkboxes and not the
            // numbers from an earlier selection.
            this.Clear();

            //Перебор таб-страниц в поисках выбранного телефона
            foreach (TreeNode tn1 in MainForm.TV.Nodes)
            {
                foreach (TreeNode tn in tn1.Nodes)
                {
                /*
                 * Алгоритм заключается в том, что если нашли ноду с 
                 * vCards - перебираем vCards
                 * else 
                 * если нашли проверяем номер
                 */
                    if (tn.Tag == null)
                    {
                        foreach (TreeNode tn_vCard in tn.Nodes)
                        {
                            // At the third level a node counts only if it both carries a number
                            // and is checked; its parent's checkbox is ignored. The Tag must be a
                            // string, or the cast throws.
                            if ((tn_vCard.Tag != null) && (tn_vCard.Checked))
                            {
                                AddContact((String)tn_vCard.Tag);
                            }
                        }
                    }
                    else
                    {
                        // A second-level node with a Tag is treated as a single number, and its
                        // own children are not looked at.
                        if (tn.Checked) 
                            AddContact((String)tn.Tag);
                    }
                }
            }
        }

        //Отправка смс
        //--------------------------------------------------
        public void SendSMS(String MsgBody)
        {
            // The three radio checks all have to pass; with no radio, radio off or no service
            // nothing is sent, only the error message is shown, and Contacts is left as it is.
            if ((SystemState.PhoneRadioPresent) &
                (!SystemState.PhoneRadioOff) &
                (!SystemState.PhoneNoService))
            {
                // Count of successful direct sends, compared against the 100 limit below.
                int it = 0;

                //курсор на экране - ждите
                Cursor.Current = Cursors.WaitCursor;

                // Together with the cleaned number and MsgFileExtension, this gives the file whose
                // existence decides how each contact is sent.
                string path = MainForm.Options.MsgPath + @"\";

                MainForm.log.Msg("Send broadcast sms");

                CMsgList msg;
                string correcttedphone;
                int err_cnt;
                foreach (String contact in this.Contacts)
                {
                    // Cleaned once and used both for the file lookup and, with "+" in front, as
                    // the direct recipient.
                    correcttedphone = CContactInfo.CleanPhone(contact);
                    if (System.IO.File.Exists(path + correcttedphone + MainForm.Options.MsgFileExtension))
                    {
                        //Пытаемся загрузить список смс по номеру телефона
                        MainForm.log.Msg("Contact file found. Try to load it..");
                        // An existing conversation file means the text is handed to that
                        // conversation's own SendSMS, not sent from here.
                        msg = MainForm.GetMsgList(correcttedphone);
                        msg.SendSMS(MsgBody);
                    }
                    else
                    {
                        // Reset for each contact, so it is only ever 0 or 1 and the error message
                        // below appears once per failed number.
                        err_cnt = 0;
                        try
                        {
                            // The counter rises only for numbers with no message file, so sends
                            // routed through an existing conversation are not capped; the check
                            // runs before the send, so at most 100 such messages go out.
                            if (it >= 100)
                            {
                                MainForm.log.ErrorMsg(@"Can send only 100 sms");
                                // Leaves the loop for the cursor reset at the end of the method.
                                break;
                            }

                            //Добавляем + перед цифрами
                            correcttedphone = "+" + correcttedphone;

                            //Отправляем смс
                            SmsMessage newSMS = new SmsMessage();
                            // The number already has "+" in front at this point, so the error log
                            // in the catch shows the prefixed form.
                            Recipient recipNumber = new Recipient(correcttedphone);
                            newSMS.To.Add(recipNumber);
                            newSMS.Body = MsgBody;
                            newSMS.Send();
                            // Incremented only after Send returns, so a failed send does not use
                            // up one of the 100.
                            it++;

                        }
                        catch (Exception ex)
                        {
                            err_cnt++;
                            MainForm.log.Error("Can not send to:" + correcttedphone);
                            MainForm.log.Error(ex.Message);
                        }

                        if (err_cnt > 0)
                        {
                            // Shown inside the loop, so a broadcast with several failing numbers
                            // raises one message for each of them.
                            MainForm.log.ErrorMsg(MainForm.Lng.D["emsg SendBrdCstErr"] + err_cnt.ToString());
                        }
                    }
                }
            }
            else
                MainForm.log.ErrorMsg(MainForm.Lng.D["emsg NoSignal"]);

            // Runs after both branches, so the wait cursor set above is cleared whether or not the
            // radio check passed.
            Cursor.Current = Cursors.Default; 
        }
    }

    //Обработчики событий - FrmMain
    //---------------------------------------------------------------------------------------------------------
    public class BtnEvents
    {
        /// <summary>
        /// Main form whose controls and state every handler reads and changes.
        /// </summary>
        private frmMain MF;

        /// <summary>
        /// Public so the form can attach them to its controls; Send and NewChat forward to
        /// frmMain's own methods, and all the others to the private or public handlers of this
        /// class.
        /// </summary>
        public EventHandler Call;
        public EventHandler Mute;
        public EventHandler MuteUsr;
        public EventHandler Vibro;
        public EventHandler Sound;
        public EventHandler History;
        public EventHandler UsrCnfg;
        public EventHandler CloseChat;
        public EventHandler ClpBrdCopy;
        public EventHandler ClpBrdCut;
        public EventHandler ClpBrdPaste;
        public EventHandler TxtBoxClear;
        public EventHandler TxtBoxTranslit;
        public EventHandler cont_Info;
        public EventHandler cont_Hide;
        public EventHandler cont_Delete;
        public EventHandler cont_Phone;
        public EventHandler cont_Settings;
        public EventHandler Smiles;
        public EventHandler Send;
        public EventHandler NewChat;
        public EventHandler TxtBoxFullScreen;

        public BtnEvents(frmMain _MainForm)
        {
            MF = _MainForm;
            Send = new EventHandler(MF.menuItem1_Click);
            NewChat = new EventHandler(MF.mi_newchat_Click);
            Smiles = new EventHandler(pic_Smiles_Click);
            cont_Settings = new EventHandler(pic_Settings_Click);
            cont_Delete = new EventHandler(pic_Delete_Click);
            cont_Phone = new EventHandler(pic_phone_Click);
            cont_Hide = new EventHandler(pic_HideMsgList_Click);
            cont_Info = new EventHandler(pic_Info_Click);
            TxtBoxTranslit = new EventHandler(mic3_Translit_Click);
            TxtBoxClear = new EventHandler(mic3_Clear_Click);
            ClpBrdPaste = new EventHandler(mic3_Paste_Click);
            ClpBrdCut = new EventHandler(mic3_cut_Click);
            ClpBrdCopy = new EventHandler(mic3_copy_Click);
            CloseChat = new EventHandler(mic2_CloseChat_Click);
            History = new EventHandler(pic_History_Click);
            Call = new EventHandler(pic_Call_Click);
            Mute = new EventHandler(pic_Mute_Click);
            MuteUsr = new EventHandler(pic_MuteUsr_Click);
            Vibro = new EventHandler(pic_SigVibro_Click);
            Sound = new EventHandler(pic_Sound_Click);
            UsrCnfg = new EventHandler(pic_UsrCnfg_Click);
            TxtBoxFullScreen = new EventHandler(TxtBoxFullScreen_Click);
        }
        /// <summary>
        /// The contact's own settings, created from the default ones if it has none yet, joined
        /// both ways to its conversation.
        /// </summary>
        private CUsrConfigItem OwnUsrConfig(CMsgList MsgList)
        {
            CUsrConfigItem UsrCfg = MF.UsrCnfg.NewUsrConfig(MsgList.From.Phone);
            // The config and the conversation point to each other, so code that starts from either
            // side reaches the same object.
            UsrCfg.MsgList = MsgList;
            MsgList.UsrConfig = UsrCfg;
            return UsrCfg;
        }
        //Mute ON/OFF
        private void pic_Mute_Click(Object sender, EventArgs e)
        {
            try
            {
                // COptions.Signal_Mute is static, so this switches sound for all chats, unlike
                // pic_MuteUsr_Click, which changes one contact.
                COptions.Signal_Mute = !COptions.Signal_Mute;
                MF.pa_Signal.Hide();
                // The indicator is visible while sound is on and hidden while muted; the panel
                // holding the switch is closed once the choice is made.
                MF.pic_SigMute.Visible = !COptions.Signal_Mute;
                MF.pic_Mute.Invalidate();
                ((PictureBox)sender).Invalidate();
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-001:" + ex.ToString());
            }
        }
        //Mute user ON/OFF
        //------------------------------------------------------------
        private void pic_MuteUsr_Click(Object sender, EventArgs e)
        {
            try
            {
                // Tab 0 is not a chat, and -1 means no tab is selected, so in both cases nothing
                // is changed.
                if (MF.TabCntrl.SelectedIndex < 1) return;

                CChatItem ChatInfo = (CChatItem)MF.TabCntrl.TabPages[MF.TabCntrl.SelectedIndex].Tag;
                CUsrConfigItem UsrCfg = OwnUsrConfig(ChatInfo.MsgList);
                // Flips the flag on the contact's own config, then Save stores it at once.
                UsrCfg._Sound_enabled = !UsrCfg._Sound_enabled;
                UsrCfg.Save();
                MF.pa_Signal.Hide();
                MF.pic_Mute.Invalidate();
                ((PictureBox)sender).Invalidate();
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-002:" + ex.ToString());
            }
        }

        //On/Off vibro signals
        //------------------------------------------------------------
        private void pic_SigVibro_Click(Object sender, EventArgs e)
        {
            try
            {
                // Static option shared by all chats; the signal panel is closed after the toggle,
                // as with mute.
                COptions.Signal_Vibro = !COptions.Signal_Vibro;
                MF.pa_Signal.Hide();
                ((PictureBox)sender).Invalidate();
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-003:" + ex.ToString());
            }
        }

        //Настройки пользователя
        //------------------------------------------------------------
        private void pic_UsrCnfg_Click(Object sender, EventArgs e)
        {
            try
            {
                // Each chat tab carries its CChatItem in Tag; the contact's phone is taken from
                // its message list.
                CChatItem ChatInfo = (CChatItem)MF.TabCntrl.TabPages[MF.TabCntrl.SelectedIndex].Tag;

                //Если нет конфига для номера то создаем его (по умолчанию он будет общим)
                OwnUsrConfig(ChatInfo.MsgList);
                // The config is made the contact's own before the settings screen opens, so edits
                // there go to this contact.
                MF.ShowUserConfig(ChatInfo.MsgList.From.Phone);
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-004:" + ex.ToString());
            }
        }

        //Позвонить другу
        private void pic_Call_Click(Object sender, EventArgs e)
        {
            try
            {
                // Dials only when the radio is present, switched on and has service; otherwise the
                // click does nothing and logs nothing.
                if ((SystemState.PhoneRadioPresent) &
                    (!SystemState.PhoneRadioOff) &
                    (!SystemState.PhoneNoService))
                {
                    CChatItem ChatInfo = (CChatItem)MF.TabCntrl.TabPages[MF.TabCntrl.SelectedIndex].Tag;
                    Phone myPhone = new Phone();
                    myPhone.Talk(ChatInfo.MsgList.From.Phone);
                }
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-005:" + ex.ToString());
            }
        }
        //Кнопка - история сообщений
        //------------------------------------------------------------
        private void pic_History_Click(Object sender, EventArgs e)
        {
            try
            {
                CChatItem ChatInfo = (CChatItem)MF.TabCntrl.TabPages[MF.TabCntrl.SelectedIndex].Tag;

                //Курсор песочные часы
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();


                // Loads the full history first, and only then rebuilds the chat's controls so they
                // show the newly read messages.
                ChatInfo.MsgList.ReadAll();
                ChatInfo.RebuildControls();

                //Курсор в норму
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-006:" + ex.ToString());
            }
        }

        private void mic3_copy_Click(Object sender, EventArgs e)
        {
            try
            {
                // With no selection SelectedText is empty, so the clipboard gets an empty string.
                Clipboard.SetDataObject(MF.txtBox.SelectedText);
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-007:" + ex.ToString());
            }
        }
        private void mic3_cut_Click(Object sender, EventArgs e)
        {
            try
            {
                Clipboard.SetDataObject(MF.txtBox.SelectedText);
                // Setting SelectedText to "" removes the selected text after it has been copied.
                MF.txtBox.SelectedText = "";
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-008:" + ex.ToString());
            }
        }
        private void mic3_Paste_Click(Object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.IDataObject iData = Clipboard.GetDataObject();
                // Replaces the selection, or inserts at the caret when nothing is selected, with
                // the clipboard text.
                MF.txtBox.SelectedText = (String)iData.GetData(DataFormats.Text);
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-009:" + ex.ToString());
            }
        }
        private void mic3_Translit_Click(Object sender, EventArgs e)
        {
            try
            {
                String s = "";
                // Converts the selection if there is one. Otherwise it takes the whole text and
                // selects all of it, so writing SelectedText below replaces everything.
                if (MF.txtBox.SelectionLength > 0)
                    s = MF.txtBox.SelectedText;
                else
                {
                    s = MF.txtBox.Text;
                    MF.txtBox.SelectAll();
                }
                // The direction depends on the text: text that isRU accepts goes through RU_ENG,
                // anything else through ENG_RU.
                if (MF.Trans.isRU(s))
                    MF.txtBox.SelectedText = MF.Trans.RU_ENG(s);
                else
                    MF.txtBox.SelectedText = MF.Trans.ENG_RU(s);
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-010:" + ex.ToString());
            }
        }
        private void mic2_CloseChat_Click(Object sender, EventArgs e)
        {
            try
            {
                // The chat is read before switching to tab 0, because after the switch
                // SelectedIndex no longer points at it.
                CChatItem ChatInfo = (CChatItem)MF.TabCntrl.TabPages[MF.TabCntrl.SelectedIndex].Tag;
                MF.txtBox.Text = "";
                // The stored previous index is set to 0 before the switch, so the form's own
                // record of the last tab matches tab 0.
                MF.TabControl_old_ind = 0;
                MF.TabCntrl.SelectedIndex = 0;
                ChatInfo.Close();
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-011:" + ex.ToString());
            }
        }
        private void mic3_Clear_Click(Object sender, EventArgs e)
        {
            try
            {
                MF.txtBox.Text = "";
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-012:" + ex.ToString());
            }
        }
        private void pic_Smiles_Click(Object sender, EventArgs e)
        {
            try
            {
                // Shows or hides the smiles panel; the button is repainted so its image can follow
                // the new state.
                MF.pa_Smiles.Visible = !MF.pa_Smiles.Visible;
                MF.pic_Smiles.Invalidate();
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-013:" + ex.ToString());
            }
        }
        private void pic_Sound_Click(Object sender, EventArgs e)
        {
            try
            {
                // Opens or closes the signal panel; the mute and vibro handlers close it again
                // after a choice.
                MF.pa_Signal.Visible = !MF.pa_Signal.Visible;
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-014:" + ex.ToString());
            }
        }

        //Редактировать пользователя (настройки)
        //--------------------------------------------------
        public void pic_Settings_Click(Object sender, EventArgs e)
        {
            try
            {
                // Contact-row buttons carry their CContactMsgListItem in the PictureBox Tag,
                // unlike the chat-tab handlers, which use the selected tab.
                PictureBox pi = (PictureBox)sender;
                CContactMsgListItem msg_info = (CContactMsgListItem)pi.Tag;
                OwnUsrConfig(msg_info.MsgList);
                MF.ShowUserConfig(msg_info.Phone);
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-015:" + ex.ToString());
            }
        }
        //Звонок контакту
        //--------------------------------------------------
        public void pic_phone_Click(Object sender, EventArgs e)
        {
            try
            {
                if ((SystemState.PhoneRadioPresent) &
                    (!SystemState.PhoneRadioOff) &
                    (!SystemState.PhoneNoService))
                {
                    PictureBox pi = (PictureBox)sender;
                    CContactMsgListItem msg_info = (CContactMsgListItem)pi.Tag;
                    Phone myPhone = new Phone();
                    myPhone.Talk(msg_info.Phone);
                }
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-016:" + ex.ToString());
            }
        }
        //Получение информации о пользователе
        //--------------------------------------------------
        public void pic_Info_Click(Object sender, EventArgs e)
        {
            try
            {
                PictureBox pi = (PictureBox)sender;
                CContactMsgListItem msg_info = (CContactMsgListItem)pi.Tag;

                // An unknown sender gets a new Outlook contact, prefilled with the number and the
                // current name, for the user to complete.
                if (msg_info.MsgList.From.IsNew)
                {
                    Contact pb_Cont = new Contact();
                    pb_Cont.MobileTelephoneNumber = msg_info.Phone;
                    pb_Cont.FirstName = msg_info.MsgList.From.Name;

                    pb_Cont.ShowDialog();
                    // pb_Cont was just created and is never null here, so IsNew is set to false
                    // after the dialog whatever the user did.
                    msg_info.MsgList.From.IsNew = (pb_Cont == null);
                    msg_info.MsgList.From.Cont = pb_Cont;

                    // The name is taken from the Outlook contact only when IsNameAssigned returns
                    // true for the sender.
                    if (CContactInfo.IsNameAssigned(msg_info.MsgList.From))
                        msg_info.MsgList.From.Name = CContactInfo.GetContactName(pb_Cont);
                }
                else
                    if (msg_info.MsgList.From.Cont != null)
                    {
                        Contact pb_Cont = msg_info.MsgList.From.Cont;

                        pb_Cont.ShowDialog();
                        msg_info.MsgList.From.IsNew = (pb_Cont == null);
                        msg_info.MsgList.From.Cont = pb_Cont;

                        if (CContactInfo.IsNameAssigned(msg_info.MsgList.From))
                            msg_info.MsgList.From.Name = CContactInfo.GetContactName(pb_Cont);
                    }
                // Runs in every case so that the row shows any name change made in the dialog.
                msg_info.MsgList.MsgListItem.RebuildFromTemplate();
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-017:" + ex.ToString());
            }
        }
        //Удаление выбранной переписки из программы и удаление файла
        //--------------------------------------------------
        public void pic_Delete_Click(Object sender, EventArgs e)
        {
            try
            {
                // Button2 (No) is the default, so the chat is deleted only after an explicit Yes.
                if (MessageBox.Show(MF.Lng.D["cmsg ConfirmDel"], MF.Lng.D["cmsg ConfirmDelCap"], MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    PictureBox pi = (PictureBox)sender;
                    CContactMsgListItem msg_info = (CContactMsgListItem)pi.Tag;

                    // The chat is removed from the collection first and its controls afterwards;
                    // clearing the local variable then has no effect outside this method.
                    MF.CC.RemChat(msg_info);
                    msg_info.DeleteControls();
                    msg_info = null;
                }
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-018:" + ex.ToString());
            }
        }
        //Скрытие переписки из-под контакта
        //--------------------------------------------------
        public void pic_HideMsgList_Click(Object sender, EventArgs e)
        {
            try
            {
                PictureBox pi = (PictureBox)sender;
                CContactMsgListItem msg_info = (CContactMsgListItem)pi.Tag;

                // Three steps: removed from the visible list by phone, the hidden flag stored on
                // the message list, and the row's panel hidden at once.
                MF.CC.HideChat(msg_info.Phone);
                msg_info.MsgList.SetHiddenFlag(1u);
                msg_info.pa_Cont.Hide();
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-019:" + ex.ToString());
            }
        }

        private void TxtBoxFullScreen_Click(Object sender, EventArgs e)
        {
            try
            {
                // The Dock value of the input panel is the full-screen state: Fill means full
                // screen, so this click switches it off and any other value switches it on.
                if (MF.pa_Inpt.Dock != DockStyle.Fill)
                {
                    // Entering full screen hides the tabs and moves the smiles and signal panels
                    // to the top, so the input box takes the rest of the screen.
                    MF.TabCntrl.Visible = false;
                    MF.txtBox.Focus();
                    MF.pa_Inpt.Visible = true;
                    MF.pa_Smiles.Dock = DockStyle.Top;
                    MF.pa_Signal.Dock = DockStyle.Top;
                    MF.pa_Inpt.Dock = DockStyle.Fill;
                }
                else
                {
                    // Leaving full screen shows the tabs and puts the three panels back at the
                    // bottom, then focus returns to the tab control.
                    MF.TabCntrl.Visible = true;
                    MF.pa_Smiles.Dock = DockStyle.Bottom;
                    MF.pa_Signal.Dock = DockStyle.Bottom;
                    MF.pa_Inpt.Dock = DockStyle.Bottom;
                    MF.tp_1.Focus();
                    MF.TabCntrl.Focus();

                    // Reapplies the layout for the soft input panel's current state after the
                    // docking returns to normal; under Mono the strip's own controls are then
                    // placed again only on request.
                    MF.inputPanel1_EnabledChanged(sender, e);
                    MF.pa_Inpt.PerformLayout();
                }
            }
            catch (Exception ex)
            {
                MF.log.Error("EBEV-020:" + ex.ToString());
            }
        }
    }
    //Структура для хранения переписки, в которой установлен флаг
    //------------------------------------------------
    public struct PhoneFlags 
    { 
        public int Flag; 
        public String Phone; 
    }
    
}

namespace LordaVel.Sys 
{
    // Virtual phone number address types
    public enum AddressType { Unknown, International, National, NetworkSpecific, Subscriber, Alphanumeric, Abbreviated }
    
    // Contains a virtual phone number
    public struct PhoneAddress
    {
        /// <summary>
        /// Kind of number, from the enum above, stored with the number text.
        /// </summary>
        public AddressType AddressType;
        public string Address;
    }
}
