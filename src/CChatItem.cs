using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LordaVel
{
    /// <summary>
    /// An open conversation: a tab page (captioned with the contact's name, its Tag this chat) that
    /// holds one bubble a message of MsgList, the newest at the bottom.
    /// </summary>
    public class CChatItem
    {
        private frmMain MainForm;
        private List<CMsgChatItem> Items = new List<CMsgChatItem>();

        public CMsgList MsgList;
        public TabPage Page;
        // Room kept for the page's scroll bar on the right.
        public int scrollWidth = 2;

        public CChatItem(frmMain Form, CMsgList _MsgList)
        {
            MainForm = Form;
            MsgList = _MsgList;

            Page = new TabPage();
            Page.Text = MsgList.From.Name;
            Page.Tag = this;
            Page.AutoScroll = true;
            Page.BackColor = MainForm.tp_3.BackColor;
            Page.Paint += new PaintEventHandler(MainForm.tp_1_Paint);
            MainForm.TabCntrl.TabPages.Add(Page);
            RebuildControls();
        }

        public void RebuildControls()
        {
            Page.SuspendLayout();
            foreach (CMsgChatItem item in Items)
            {
                item.pa_Cont.Dispose();
            }
            Items.Clear();

            int h = 0;
            foreach (CSimpleMsg msg in MsgList.Msgs)
            {
                h += (msg.typ == 1) ? MainForm.pa_chat1.Height : MainForm.pa_chat2.Height;
            }
            scrollWidth = (h > Page.ClientRectangle.Height) ? 22 : 2;

            // Each bubble is brought to the front as it is made, so the one made last, the newest,
            // is docked at the bottom.
            for (int i = MsgList.Msgs.Count - 1; i >= 0; i--)
            {
                Items.Add(new CMsgChatItem(Page, MainForm, MsgList.Msgs[i], MsgList));
            }
            Page.ResumeLayout();
        }

        public void Show()
        {
            RebuildControls();
            MainForm.TabCntrl.SelectedIndex = MainForm.TabCntrl.TabPages.IndexOf(Page);
            if (Items.Count > 0)
            {
                Page.ScrollControlIntoView(Items[Items.Count - 1].pa_Cont);
            }
        }

        public void Close()
        {
            MainForm.TabCntrl.TabPages.Remove(Page);
            Page.Dispose();
        }
    }
}
