using System;
using System.Windows.Forms;

namespace LordaVel
{
    /// <summary>
    /// The open chats: the tab pages of the main form whose Tag is a CChatItem.
    /// </summary>
    public class CMsgChats
    {
        private frmMain MainForm;

        public CMsgChats(frmMain Form)
        {
            MainForm = Form;
        }

        public bool ChatExists(string Phone)
        {
            return MainForm.FindOpenChat(Phone) != null;
        }

        /// <summary>
        /// Returns the chat of the number; a new one shows the last LastMsgLength messages and is
        /// selected.
        /// </summary>
        public CChatItem NewChat(string Phone)
        {
            CChatItem chat = MainForm.FindOpenChat(Phone);
            if (chat == null)
            {
                CMsgList list = MainForm.GetMsgList(Phone);
                list.Read(MainForm.Options.LastMsgLength);
                chat = new CChatItem(MainForm, list);
                MainForm.TabCntrl.SelectedIndex = MainForm.TabCntrl.TabPages.IndexOf(chat.Page);
            }
            return chat;
        }

        public void ShowChat(CChatItem Chat)
        {
            Chat.Show();
        }

        /// <summary>
        /// Closes the number's chat, if open, and takes its row out of the recent list.
        /// </summary>
        public void HideChat(string Phone)
        {
            CChatItem chat = MainForm.FindOpenChat(Phone);
            if (chat != null)
            {
                chat.Close();
            }
            CContactMsgListItem item = MainForm.FindContactMsgList(Phone);
            if (item != null)
            {
                MainForm.ContMsgList.Remove(item);
            }
        }

        public void RemChat(CContactMsgListItem Item)
        {
            HideChat(Item.Phone);
        }

        public void RebuildControls()
        {
            foreach (TabPage page in MainForm.TabCntrl.TabPages)
            {
                if (page.Tag is CChatItem)
                {
                    ((CChatItem)page.Tag).RebuildControls();
                }
            }
        }
    }
}
