using System.Windows.Forms;
using Microsoft.Win32;


namespace LordaVel
{
    public class CLog
    {
        private frmMain _MainForm;
        private bool Enabled;
        private System.IO.FileStream fs;
        private System.IO.BinaryWriter wr;
        public CLog(frmMain MainForm, bool IsEnabled)
        {
            _MainForm = MainForm;
            Enabled = IsEnabled;
        }
        ~CLog()
        {
        }
        /// <summary>
        /// The message is discarded.
        /// </summary>
        public void Msg(string Msg)
        {
        }
        public void Error(string Msg)
        {
        
        }
        public void ErrorMsg(string Msg)
        {
            // Shown whatever the Enabled flag says; it blocks the calling thread until the user
            // closes the box.
            MessageBox.Show(Msg);
        }
    }
}
