/*
 * Drives the new-chat chooser frmSelCont from tests. A helper plays the user inside the chooser
 * while mi_newchat_Click waits. The tests check the contact tree and its filter, which selections
 * open a chat tab, and that the first send creates the conversation file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LordaVel;
using Xunit;

namespace LordaVel.Tests
{
    public class NewChatTests
    {
        /// <summary>
        /// Runs mi_newchat_Click while a timer plays the user in the chooser.
        /// </summary>
        private static void NewChat(frmMain form, Action<frmSelCont> user)
        {
            // A Windows Forms timer ticks on the UI thread, so the callback runs inside the
            // message loop that the click keeps running while the chooser is open.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                frmSelCont dlg = Application.OpenForms.OfType<frmSelCont>().FirstOrDefault();
                if (dlg != null && dlg.Visible)
                {
                    // Stopping first keeps later ticks from calling the user action a second time
                    // while it runs.
                    timer.Stop();
                    // The action has to close the chooser through Select or Cancel, or the click
                    // never returns.
                    user(dlg);
                }
            };
            timer.Start();
            form.mi_newchat_Click(null, null);
            timer.Dispose();
        }

        [Fact]
        public void ChosenNumberOpensAChatWhereSendingCreatesTheFile()
        {
            App.Reset();
            App.WriteSms("79110000001", 0, 1, "hi");
            App.WriteSms("79110000003", 0, 1, "hello");
            frmMain form = App.Start();
            try
            {
                NewChat(form, dlg =>
                {
                    TreeView tv = App.Field<TreeView>(dlg, "TV");
                    App.Field<TextBox>(dlg, "txt_Filter").Text = "smirn";
                    // The filter ignores case, so 'smirn' leaves only Anna Smirnova under both
                    // lists.
                    Assert.Equal(new[] { "Anna Smirnova" }, tv.Nodes[1].Nodes.Cast<TreeNode>().Concat(tv.Nodes[2].Nodes.Cast<TreeNode>()).Select(n => n.Text).Distinct());
                    // A leaf two levels below the third root is selected. A group node opens
                    // nothing, as the next test shows.
                    tv.SelectedNode = tv.Nodes[2].Nodes[0].Nodes[1];
                    App.Call(dlg, "mi_Select_Click", null, null);
                });
                Assert.Equal("78120000002", ((CChatItem)form.TabCntrl.SelectedTab.Tag).MsgList.From.Phone);
                Assert.Equal("Anna Smirnova", form.TabCntrl.SelectedTab.Text);
                // The tab opens with no message controls, because no file exists yet for this
                // number.
                Assert.Empty(form.TabCntrl.SelectedTab.Controls);

                form.txtBox.Text = "first";
                form.menuItem1_Click(null, null);
                // Sending the first message is what creates the file, after which the contact list
                // finds the conversation.
                Assert.Equal(new[] { "2:first" }, App.ReadSms("78120000002"));
                Assert.NotNull(form.FindContactMsgList("78120000002"));
                Assert.Single(form.TabCntrl.SelectedTab.Controls);
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void CancelOrAGroupNodeOpensNoChat()
        {
            App.Reset();
            // The fields are tab-separated. This line adds the only contact in category Friend.
            File.AppendAllText(App.Contacts, "FirstName=Petr\tLastName=Ivanov\tMobileTelephoneNumber=+79110000004\tCategories=Friend\n");
            App.WriteSms("79110000001", 0, 1, "hi");
            App.WriteSms("79110000003", 0, 1, "hello");
            frmMain form = App.Start();
            try
            {
                string[] friend = null;
                NewChat(form, dlg =>
                {
                    Assert.True(App.Field<TextBox>(dlg, "txt_Filter").Visible);
                    friend = App.Field<TreeView>(dlg, "TV").Nodes.Cast<TreeNode>().Single(n => n.Text == "Friend").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                    App.Call(dlg, "mi_Cancel_Click", null, null);
                });
                // A category is not found inside the name of another.
                Assert.Equal(new[] { "Petr Ivanov(+79110000004)" }, friend);
                NewChat(form, dlg =>
                {
                    TreeView tv = App.Field<TreeView>(dlg, "TV");
                    // Nodes[1] is a group, so Select there must leave only the recent-messages
                    // tab.
                    tv.SelectedNode = tv.Nodes[1];
                    App.Call(dlg, "mi_Select_Click", null, null);
                });
                Assert.Single(form.TabCntrl.TabPages);

                // Turning SelContFilt off hides the filter box the next time the chooser opens.
                form.Options.SelContFilt = false;
                NewChat(form, dlg =>
                {
                    Assert.False(App.Field<TextBox>(dlg, "txt_Filter").Visible);
                    App.Call(dlg, "mi_Cancel_Click", null, null);
                });
            }
            finally
            {
                App.Close(form);
            }
        }
    }
}
