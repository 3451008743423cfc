using System;
using Microsoft.WindowsCE.Forms;

namespace LordaVel
{
    /// <summary>
    /// The window that the SMS service posts WM_APP+1 to once it has stored an incoming message and
    /// added its record to the flags file; the main form then shows it.
    /// </summary>
    public class MessageHook : MessageWindow
    {
        public const int WM_APP = 0x8000;
        private frmMain MainForm;

        public MessageHook(frmMain Form)
        {
            MainForm = Form;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_APP + 1)
            {
                MainForm.LoadIncomMsgFlags();
                MainForm.SetMsgFlags();
            }
            base.WndProc(ref m);
        }
    }
}
