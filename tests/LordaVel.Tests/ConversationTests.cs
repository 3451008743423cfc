using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LordaVel;
using Xunit;

namespace LordaVel.Tests
{
    public class ConversationTests
    {
        /// <summary>
        /// Reads the chat bound to the selected tab through its Tag, so callers select a chat tab
        /// first.
        /// </summary>
        private static CChatItem Chat(frmMain form)
        {
            return (CChatItem)form.TabCntrl.SelectedTab.Tag;
        }

        [Fact]
        public void RecentListShowsVisibleConversationsNewestFirst()
        {
            App.Reset();
            // The arguments after the flag are pairs of type and text: 1 for a received record and
            // 2 for a sent one. The store has Ivan's mobile written as +7 911 000-00-01, so the
            // name asserts need the program to match that form to these digits.
            App.WriteSms("79110000001", 0, 1, "old one", 2, "newest from Ivan");
            // Flag 1 in the header marks the conversation hidden, so it must stay out of the list.
            App.WriteSms("79110000009", 1, 1, "hidden");
            App.WriteSms("79110000005", 0, 1, "stranger");
            // The files are written within the same moment. Moving Ivan's file back an hour makes
            // the expected order by file time certain.
            File.SetLastWriteTime(Path.Combine(App.MsgDir, "79110000001.sms"), DateTime.Now.AddHours(-1));
            frmMain form = App.Start();
            try
            {
                Assert.Equal(new[] { "79110000005", "79110000001" }, form.ContMsgList.Select(r => r.Phone));
                CContactMsgListItem ivan = form.ContMsgList[1];
                Assert.Equal("Ivan Petrov", ivan.MsgList.From.Name);
                Assert.Equal(2, ivan.MsgList.FCount);
                // The preview is the first six characters of the newest record, "newest from
                // Ivan".
                Assert.Equal("newest", ivan.MsgList.LastMsg(6));
                // A number missing from the contacts is shown by its digits and counts as new.
                Assert.Equal("79110000005", form.ContMsgList[0].MsgList.From.Name);
                Assert.True(form.ContMsgList[0].MsgList.From.IsNew);
                // Rows dock at the top in reverse z-order: the newest file is the top row.
                Assert.True(form.ContMsgList[0].pa_Cont.Top < ivan.pa_Cont.Top);
                // With two conversations no chat opens at start, so only the list tab exists.
                Assert.Single(form.TabCntrl.TabPages);
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void RecentListStopsAtLastContLength()
        {
            App.Reset();
            // The twelve files, 791100001000 to 791100001011, go past the list length. The assert
            // holds only while the shipped LastContLength is at most twelve.
            for (int i = 0; i < 12; i++)
            {
                App.WriteSms("7911000010" + i.ToString("00"), 0, 1, "hi");
            }
            frmMain form = App.Start();
            try
            {
                Assert.Equal(form.Options.LastContLength, form.ContMsgList.Count);
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void SingleConversationOpensItsChatAtStart()
        {
            App.Reset();
            // Six records in the only conversation. The two tabs asserted are the list tab and
            // this chat, which is opened at start.
            App.WriteSms("79110000001", 0, 1, "one", 2, "two", 1, "three", 2, "four", 1, "five", 2, "six");
            frmMain form = App.Start();
            try
            {
                Assert.Equal(2, form.TabCntrl.TabPages.Count);
                Assert.Equal("Ivan Petrov", form.TabCntrl.SelectedTab.Text);
                CChatItem chat = Chat(form);
                // One bubble per record, up to LastMsgLength, so the shipped value must not exceed
                // the six records here.
                Assert.Equal(form.Options.LastMsgLength, form.TabCntrl.SelectedTab.Controls.Count);
                // Msgs is indexed newest first.
                Assert.Equal("six", chat.MsgList.Msgs[0].Text);
                // The newest bubble is docked lowest.
                Control newest = form.TabCntrl.SelectedTab.Controls.Cast<Control>().First(c => ((CMsgChatItem)c.Tag).Msg.Text == "six");
                Assert.True(form.TabCntrl.SelectedTab.Controls.Cast<Control>().All(c => c.Top <= newest.Top));
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void TappingARowOpensItsChatAndHistoryShowsAll()
        {
            App.Reset();
            // Seven records against the five bubbles asserted below. The second file stops a chat
            // from opening at start, so the tap is what opens it.
            App.WriteSms("79110000001", 0, 1, "1", 2, "2", 1, "3", 2, "4", 1, "5", 2, "6", 1, "7");
            App.WriteSms("79110000003", 0, 1, "from Oleg");
            frmMain form = App.Start();
            try
            {
                CContactMsgListItem row = form.FindContactMsgList("79110000001");
                // The row's panel is passed as the sender, as a tap on it would be.
                form.pic_msgList_tmpl_Click(row.pa_Cont, null);
                Assert.Equal("Ivan Petrov", form.TabCntrl.SelectedTab.Text);
                Assert.Equal(5, form.TabCntrl.SelectedTab.Controls.Count);
                Assert.Equal(1, Chat(form).MsgList.Msgs.Last().typ);

                // History adds the older records, so all seven now have bubbles.
                form.Ev.History(null, null);
                Assert.Equal(7, form.TabCntrl.SelectedTab.Controls.Count);
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void SendStoresTheMessageAndShowsItsBubble()
        {
            App.Reset();
            App.WriteSms("79110000001", 0, 1, "hi");
            App.WriteSms("79110000003", 0, 1, "hello");
            frmMain form = App.Start();
            try
            {
                form.pic_msgList_tmpl_Click(form.FindContactMsgList("79110000001").pa_Cont, null);
                form.txtBox.Text = "how are you";
                string err = App.StdErr(() => form.menuItem1_Click(null, null));
                Assert.Contains("SMS +79110000001: how are you", err);
                // The sent text is appended to the file as a type 2 record after the received one.
                Assert.Equal(new[] { "1:hi", "2:how are you" }, App.ReadSms("79110000001"));
                Assert.Equal(2, form.TabCntrl.SelectedTab.Controls.Count);
                // The text box is cleared once the message is sent.
                Assert.Equal("", form.txtBox.Text);
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void SendToAContactWithTranslitOutGoesInLatin()
        {
            App.Reset();
            App.WriteSms("79110000001", 0, 1, "hi");
            App.WriteSms("79110000003", 0, 1, "hello");
            frmMain form = App.Start();
            try
            {
                // A per-number config is made, saved and set on the list directly, without the
                // settings dialog.
                CUsrConfigItem cfg = form.UsrCnfg.NewUsrConfig("79110000001");
                cfg._TranslitOut = true;
                cfg.Save();
                CMsgList list = form.GetMsgList("79110000001");
                list.UsrConfig = cfg;
                // Both the report and the stored record hold the Latin form, so the conversion
                // happens before the text is sent and saved.
                string err = App.StdErr(() => list.SendSMS("Привет"));
                Assert.Contains("SMS +79110000001: Privet", err);
                Assert.Equal("2:Privet", App.ReadSms("79110000001").Last());
            }
            finally
            {
                App.Close(form);
            }
        }

        /// <summary>
        /// Ticks "Translit outgoing" in the open settings dialog and saves, as the user does.
        /// </summary>
        private static void TickTranslitOutAndSave(frmMain form)
        {
            // Reads form.frmOpt when it runs, so it must run while the settings dialog is open;
            // that is why it is handed to App.InModal.
            App.Field<CheckBox>(form.frmOpt, "chb_translit_out").CheckState = CheckState.Checked;
            App.Call(form.frmOpt, "menuItem1_Click", null, null);
        }

        [Fact]
        public void ContactSettingsFromTheChatOrTheRowApplyToTheConversationAlone()
        {
            App.Reset();
            App.WriteSms("79110000001", 0, 1, "hi");
            App.WriteSms("79110000003", 0, 1, "hello");
            // The shipped default config is kept, to show at the end that no per-contact change
            // was written into it.
            string defaults = Path.Combine(App.Dir, "UsrCnfg", "default");
            byte[] shipped = File.ReadAllBytes(defaults);
            frmMain form = App.Start();
            try
            {
                form.pic_msgList_tmpl_Click(form.FindContactMsgList("79110000001").pa_Cont, null);
                // Mute from the chat's signal icon changes only this conversation's config, not
                // the default.
                form.Ev.MuteUsr(form.pic_SigMute, null);
                Assert.False(Chat(form).MsgList.UsrConfig._Sound_enabled);
                Assert.True(form.UsrCnfg.Default._Sound_enabled);
                // The timer is armed before the next line opens the settings dialog. That call
                // blocks until the tick, 200 ms later, ticks the box and saves from inside the
                // dialog's message loop.
                App.InModal(() => TickTranslitOutAndSave(form));
                form.Ev.UsrCnfg(null, null);
                form.txtBox.Text = "привет Иван";
                // The saved setting turns the Cyrillic text into Latin on send.
                Assert.Contains("SMS +79110000001: privet Ivan", App.StdErr(() => form.menuItem1_Click(null, null)));

                CContactMsgListItem oleg = form.FindContactMsgList("79110000003");
                // The same setting, this time from the row's settings button, for Oleg, whose chat
                // is not yet open.
                App.InModal(() => TickTranslitOutAndSave(form));
                form.Ev.cont_Settings(oleg.pic_btn_settings, null);
                form.pic_msgList_tmpl_Click(oleg.pa_Cont, null);
                form.txtBox.Text = "привет Олег";
                Assert.Contains("SMS +79110000003: privet Oleg", App.StdErr(() => form.menuItem1_Click(null, null)));
                // Ivan's mute did not reach Oleg's config.
                Assert.True(Chat(form).MsgList.UsrConfig._Sound_enabled);
                // The default config file is still byte for byte as shipped.
                Assert.Equal(shipped, File.ReadAllBytes(defaults));
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void HideButtonHidesTheConversationAcrossARestart()
        {
            App.Reset();
            App.WriteSms("79110000001", 0, 1, "hi");
            App.WriteSms("79110000003", 0, 1, "hello");
            frmMain form = App.Start();
            CContactMsgListItem row = form.FindContactMsgList("79110000001");
            // The row's delete button hides the conversation: the row leaves the list and its
            // panel is no longer shown.
            form.Ev.cont_Hide(row.pic_btn_delete, null);
            Assert.Null(form.FindContactMsgList("79110000001"));
            Assert.False(row.pa_Cont.Visible);
            App.Close(form);

            // A second form is built as App.Start builds one, but without resaving the options or
            // showing the form. The list it reads from the files alone shows whether the hiding
            // was stored.
            frmSplash.isVisible = true;
            form = new frmMain();
            try
            {
                Assert.Equal(new[] { "79110000003" }, form.ContMsgList.Select(r => r.Phone));
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void DeletingAConversationRemovesFileRowAndChat()
        {
            App.Reset();
            App.WriteSms("79110000001", 0, 1, "hi");
            App.WriteSms("79110000003", 0, 1, "hello");
            frmMain form = App.Start();
            try
            {
                CContactMsgListItem row = form.FindContactMsgList("79110000001");
                form.pic_msgList_tmpl_Click(row.pa_Cont, null);
                // What pic_Delete_Click does once the user confirms.
                form.CC.RemChat(row);
                row.DeleteControls();
                // The conversation file, its row and its chat tab are all gone, leaving the list
                // tab alone.
                Assert.False(File.Exists(Path.Combine(App.MsgDir, "79110000001.sms")));
                Assert.Null(form.FindContactMsgList("79110000001"));
                Assert.False(form.CC.ChatExists("79110000001"));
                Assert.Single(form.TabCntrl.TabPages);
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void RowMenuOpensTheChatAndMarksItRead()
        {
            App.Reset();
            App.WriteSms("79110000001", 0, 1, "hi");
            App.WriteSms("79110000003", 0, 1, "hello");
            frmMain form = App.Start();
            try
            {
                CContactMsgListItem row = form.FindContactMsgList("79110000001");
                // Gives the row an unread count of three. The DoEvents after it lets the row draw
                // before the Paint watch is hooked, so only a repaint after marking it read sets
                // painted.
                row.New = 3;
                Application.DoEvents();
                bool painted = false;
                row.pa_Cont.Paint += delegate { painted = true; };
                // Sets the row's panel as the control the row menu was opened on, as the mic_
                // handlers below need.
                App.HoldOn(form.cmenu_Contacts, row.pa_Cont);
                App.Call(form, "mic_Read_Click", null, null);
                Application.DoEvents();
                Assert.Equal(0, row.New);
                // The row is drawn again, without its unread count.
                Assert.True(painted);
                App.Call(form, "mic_Open_Click", null, null);
                Assert.Equal("Ivan Petrov", form.TabCntrl.SelectedTab.Text);
                // A call reports the bare digits, whereas an SMS report shows a leading +.
                Assert.Contains("CALL 79110000001", App.StdErr(() => App.Call(form, "mic_Call_Click", null, null)));
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void MessageMenuQuotesCopiesAndCloseChatClosesTheTab()
        {
            App.Reset();
            App.WriteSms("79110000001", 0, 1, "privet");
            App.WriteSms("79110000003", 0, 1, "hello");
            frmMain form = App.Start();
            try
            {
                form.pic_msgList_tmpl_Click(form.FindContactMsgList("79110000001").pa_Cont, null);
                // The chat's only bubble is taken as the one the message menu was held on.
                App.HoldOn(form.cmenu_Chat, form.TabCntrl.SelectedTab.Controls[0]);
                App.Call(form, "mic2_Quote_Click", null, null);
                // Quote writes >, the sender's name, a colon and the message text into the text
                // box.
                Assert.Equal(">Ivan Petrov: privet", form.txtBox.Text);
                App.Call(form, "mic2_BufMsg_Click", null, null);
                Assert.Equal("privet", Clipboard.GetDataObject().GetData(DataFormats.Text));
                App.Call(form, "mic2_BufPhone_Click", null, null);
                Assert.Equal("79110000001", Clipboard.GetDataObject().GetData(DataFormats.Text));
                // Translit turns the bubble's Latin text into Cyrillic and changes the stored
                // message text.
                App.Call(form, "mic2_Translit_Click", null, null);
                Assert.Equal("привет", ((CMsgChatItem)form.TabCntrl.SelectedTab.Controls[0].Tag).Msg.Text);

                // Closing the chat drops its tab and its chat, and clears the text box.
                form.Ev.CloseChat(null, null);
                Assert.Single(form.TabCntrl.TabPages);
                Assert.False(form.CC.ChatExists("79110000001"));
                Assert.Equal("", form.txtBox.Text);
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void CallDialsOnlyWhileTheRadioIsInService()
        {
            App.Reset();
            App.WriteSms("79110000001", 0, 1, "hi");
            App.WriteSms("79110000003", 0, 1, "hello");
            frmMain form = App.Start();
            try
            {
                CContactMsgListItem row = form.FindContactMsgList("79110000001");
                // WM_RADIO is unset after Reset, so the radio is on and the call goes through.
                Assert.Contains("CALL 79110000001", App.StdErr(() => form.Ev.cont_Phone(row.pic_btn_phone, null)));
                Environment.SetEnvironmentVariable("WM_RADIO", "noservice");
                Assert.DoesNotContain("CALL", App.StdErr(() => form.Ev.cont_Phone(row.pic_btn_phone, null)));
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void ContactButtonAddsANewSenderToTheContacts()
        {
            App.Reset();
            App.WriteSms("79110000005", 0, 1, "who am I");
            App.WriteSms("79110000003", 0, 1, "hello");
            frmMain form = App.Start();
            try
            {
                CContactMsgListItem row = form.FindContactMsgList("79110000005");
                // The row of a sender who is not a contact shows the add-contact image.
                Assert.Same(frmMain.Skin.Img_Contact_Add, row.pic_btn_contactinfo.Image);
                form.Ev.cont_Info(row.pic_btn_contactinfo, null);
                Assert.Contains("MobileTelephoneNumber=79110000005", File.ReadAllText(App.Contacts));
                Assert.False(row.MsgList.From.IsNew);
                Assert.Same(frmMain.Skin.Img_Contact_Info, row.pic_btn_contactinfo.Image);
                Assert.False(new CContactInfo("79110000005", form.OutlookSes).IsNew);
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void BroadcastSendsThroughConversationsOrDirectly()
        {
            App.Reset();
            App.WriteSms("79110000001", 0, 1, "hi");
            frmMain form = App.Start();
            try
            {
                // Broadcast switches to tp_2 and fills the tree with the recent contacts, a
                // no-category node, and then the categories found in the store.
                App.Call(form, "mi_broadcast_Click", null, null);
                Assert.Same(form.tp_2, form.TabCntrl.SelectedTab);
                // Labels come from the language file where it has the key, and are the key itself
                // otherwise. Anna's "Work, Friends" yields two categories.
                Assert.Equal(new[] { "RecentCont", "NoCateg", "Friends", "Work" }.Select(k => form.Lng.D.ContainsKey(k) ? form.Lng.D[k] : k),
                    form.TV.Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Ivan (in a category, with a conversation) and Oleg (no category, none).
                TreeNode ivan = form.TV.Nodes[2].Nodes.Cast<TreeNode>().First(n => n.Text.StartsWith("Ivan"));
                ivan.Checked = true;
                // Nodes[1] is the no-category node; its first child is taken to be Oleg, the only
                // contact without a category.
                form.TV.Nodes[1].Nodes[0].Checked = true;
                form.txtBox.Text = "to all";
                string err = App.StdErr(() => form.menuItem1_Click(null, null));
                Assert.Contains("SMS +79110000001: to all", err);
                Assert.Contains("SMS +79110000003: to all", err);
                // Ivan's conversation gets a sent record. Oleg has no conversation, so he is sent
                // to directly and no file is made for him.
                Assert.Equal("2:to all", App.ReadSms("79110000001").Last());
                Assert.False(File.Exists(Path.Combine(App.MsgDir, "79110000003.sms")));
            }
            finally
            {
                App.Close(form);
            }
        }
    }
}
