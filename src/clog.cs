/*
 * Appends timestamped lines to sms_gui.log in the application folder, but only if logging was
 * enabled at construction, and shows a message box on request. Msg and Error both go through
 * Write, which opens, writes and closes the file for each line.
 */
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
        /// While Enabled, appends one dated line to sms_gui.log in the application folder.
        /// </summary>
        public void Msg(string Msg)
        {
            Write(Msg);
        }
        public void Error(string Msg)
        {
            Write("ERROR " + Msg);
        }
        private void Write(string Msg)
        {
            if (!Enabled)
                return;
            // The lock keeps concurrent callers from overwriting the shared fs and wr fields
            // mid-write.
            lock (this)
            {
                fs = new System.IO.FileStream(_MainForm.Options.AppPath + @"\sms_gui.log", System.IO.FileMode.Append, System.IO.FileAccess.Write);
                wr = new System.IO.BinaryWriter(fs);
                // Raw UTF-8 bytes are written, prefixed by a 24-hour timestamp and ended with
                // CRLF.
                wr.Write(System.Text.Encoding.UTF8.GetBytes(System.DateTime.Now.ToString("dd.MM.yy HH:mm:ss ") + Msg + "\r\n"));
                wr.Close();
            }
        }
        public void ErrorMsg(string Msg)
        {
            // This only shows the message; nothing is logged.
            MessageBox.Show(Msg);
        }
    }
}
