/*
 * Feeds messages in through App.Deliver, then runs App.PumpUntil until the main form shows them.
 * Each test then checks the contact rows, the open chats, the _buf_ file and the signals. Output
 * captured by App.StdErr is searched for POWER and PLAY, which stand for the screen being woken
 * and a sound being played. Every test writes its message files before App.Start. One test
 * restarts the form so that a saved contact config is in force when messages are read at start.
 */
using System;
using System.IO;
using System.Linq;
using LordaVel;
using Xunit;

namespace LordaVel.Tests
{
    public class IncomingTests
    {
        [Fact]
        public void IncomingMessageMovesItsRowUpAndShowsInItsChat()
        {
            App.Reset();
            App.WriteSms("79110000001", 0, 1, "hi");
            App.WriteSms("79110000003", 0, 1, "hello");
            // Making the first contact's file an hour older puts its row below 79110000003 at
            // start, so its move up can be seen.
            File.SetLastWriteTime(Path.Combine(App.MsgDir, "79110000001.sms"), DateTime.Now.AddHours(-1));
            frmMain form = App.Start();
            try
            {
                // With opening on receipt off and the list tab selected, the chat stays open but
                // unseen, so the message counts as new.
                form.Options.ShowIncomOnRecive = false;
                CContactMsgListItem ivan = form.FindContactMsgList("79110000001");
                form.pic_msgList_tmpl_Click(ivan.pa_Cont, null);
                form.TabCntrl.SelectedIndex = 0;
                string err = App.StdErr(() =>
                {
                    App.Deliver("+79110000001", "news");
                    App.PumpUntil(() => ivan.New > 0);
                });
                Assert.Equal(1, ivan.New);
                Assert.True(ivan.timer.Enabled);
                Assert.True(ivan.pa_Cont.Top < form.FindContactMsgList("79110000003").pa_Cont.Top);
                CChatItem chat = form.FindOpenChat("79110000001");
                // The chat page gains a second bubble and the new message comes first in Msgs. The
                // _buf_ file is emptied once read.
                Assert.Equal(2, chat.Page.Controls.Count);
                Assert.Equal("news", chat.MsgList.Msgs[0].Text);
                Assert.Equal(0, new FileInfo(Path.Combine(App.MsgDir, "_buf_")).Length);
                // The screen is woken and the default settings' sound is on.
                Assert.Contains("POWER", err);
                Assert.Contains("PLAY", err);
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void MessageFromANewNumberGetsARowAndItsChatIsShown()
        {
            App.Reset();
            App.WriteSms("79110000003", 0, 1, "hello");
            App.WriteSms("79110000004", 0, 1, "x");
            frmMain form = App.Start();
            try
            {
                // The window fills the 240x320 screen, as on the phone.
                form.Bounds = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                // A number with no row yet still gets a row, and the name Anna Smirnova for it.
                App.Deliver("+79110000002", "from Anna");
                App.PumpUntil(() => form.FindContactMsgList("79110000002") != null && form.TabCntrl.TabPages.Count > 1);
                Assert.Equal("Anna Smirnova", form.FindContactMsgList("79110000002").MsgList.From.Name);
                // ShowIncomOnRecive is on as shipped.
                Assert.Equal("Anna Smirnova", form.TabCntrl.SelectedTab.Text);
                // The text box for the reply lies inside the window's client area.
                Assert.True(form.ClientRectangle.Contains(form.RectangleToClient(form.txtBox.RectangleToScreen(form.txtBox.ClientRectangle))));

                // The soft keyboard takes its height off the panel once, however often the layout runs.
                System.Windows.Forms.Panel pa = App.Field<System.Windows.Forms.Panel>(form, "pa");
                Microsoft.WindowsCE.Forms.InputPanel keyboard = App.Field<Microsoft.WindowsCE.Forms.InputPanel>(form, "inputPanel1");
                keyboard.Enabled = true;
                form.inputPanel1_EnabledChanged(null, null);
                Assert.Equal(form.ClientSize.Height - keyboard.Bounds.Height, pa.Height);
                keyboard.Enabled = false;
                // Once the bubbles are drawn, the window still lays out its panel when the screen turns.
                System.Windows.Forms.Application.DoEvents();
                form.Bounds = new System.Drawing.Rectangle(0, 0, 320, 240);
                Assert.Equal(form.ClientSize, pa.Size);
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void TranslitIncomingConvertsEachMessageOnce()
        {
            App.Reset();
            App.WriteSms("79110000001", 0, 1, "Privet, Ivan");
            App.WriteSms("79110000003", 0, 1, "hello");
            frmMain form = App.Start();
            // The translit setting is saved and the form restarted, so the stored config is in
            // force when the old message is read at start.
            CUsrConfigItem cfg = form.UsrCnfg.NewUsrConfig("79110000001");
            cfg._TranslitIn = true;
            cfg.Save();
            App.Close(form);
            form = App.Start();
            try
            {
                form.pic_msgList_tmpl_Click(form.FindContactMsgList("79110000001").pa_Cont, null);
                CChatItem chat = form.FindOpenChat("79110000001");
                Assert.Equal("Привет, Иван", chat.MsgList.Msgs[0].Text);
                App.Deliver("+79110000001", "Kak dela");
                App.PumpUntil(() => chat.Page.Controls.Count > 1);
                // Msgs lists the newest message first. The old message stays converted once and is
                // not converted again when the new one arrives.
                Assert.Equal(new[] { "Как дела", "Привет, Иван" }, chat.MsgList.Msgs.Select(m => m.Text));
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void HiddenConversationComesBackWithANewMessage()
        {
            App.Reset();
            // This file is written with 1 where the others have 0, which keeps its row out of the
            // list. A new message brings the row back with the flag at 0.
            App.WriteSms("79110000001", 1, 1, "hidden");
            App.WriteSms("79110000003", 0, 1, "hello");
            App.WriteSms("79110000004", 0, 1, "x");
            frmMain form = App.Start();
            try
            {
                Assert.Null(form.FindContactMsgList("79110000001"));
                App.Deliver("+79110000001", "back");
                App.PumpUntil(() => form.FindContactMsgList("79110000001") != null);
                Assert.Equal(0u, form.FindContactMsgList("79110000001").MsgList.FileFlag);
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void AutoReplyContactGetsNoSignal()
        {
            App.Reset();
            App.WriteSms("79110000003", 0, 1, "hello");
            App.WriteSms("79110000004", 0, 1, "x");
            frmMain form = App.Start();
            try
            {
                // A contact with auto-reply set still gets its row, but neither the screen wake
                // nor the sound.
                CUsrConfigItem cfg = form.UsrCnfg.NewUsrConfig("79110000001");
                cfg._AutoReply = true;
                cfg.Save();
                string err = App.StdErr(() =>
                {
                    App.Deliver("+79110000001", "away?");
                    App.PumpUntil(() => form.FindContactMsgList("79110000001") != null);
                });
                Assert.DoesNotContain("PLAY", err);
                Assert.DoesNotContain("POWER", err);
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void MessagesReceivedWhileClosedShowAtStart()
        {
            App.Reset();
            App.WriteSms("79110000003", 0, 1, "hello");
            // Delivered before App.Start, the message waits in _buf_. It is read when the form
            // starts, and that empties the buffer.
            App.Deliver("+79110000001", "while you were away");
            frmMain form = App.Start();
            try
            {
                // ShowIncomOnRecive is on as shipped, so the message's chat is open.
                Assert.Equal("while you were away", form.FindOpenChat("79110000001").MsgList.Msgs[0].Text);
                Assert.Equal(0, new FileInfo(Path.Combine(App.MsgDir, "_buf_")).Length);
            }
            finally
            {
                App.Close(form);
            }
        }
    }
}
