// Stand-in for Microsoft.WindowsCE.Forms (the phone's soft keyboard, hardware buttons, screen
// rotation and message windows). Each change is reported on standard error. A MessageWindow
// receives the messages that other programs post to it as 12-byte datagrams (Int32 msg, wParam,
// lParam) on the loopback UDP port WM_MSG_PORT (47800 when unset), and hands each to WndProc on
// the thread that created it; a window that cannot bind the port receives none.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Microsoft.WindowsMobile;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        private bool enabled;
        public event EventHandler EnabledChanged;

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled == value)
                    return;
                enabled = value;
                Report.Line("INPUTPANEL " + (value ? "on" : "off"));
                if (EnabledChanged != null)
                    EnabledChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>The keyboard takes the bottom strip of the screen.</summary>
        public Rectangle Bounds
        {
            get
            {
                Rectangle screen = Screen.PrimaryScreen.Bounds;
                return new Rectangle(0, screen.Height - 80, screen.Width, 80);
            }
        }
    }

    public class HardwareButton : Component
    {
        /// <summary>
        /// Setting this only stores the control; on a device, the Windows CE HardwareButton sends
        /// the assigned key's presses to that control, which this stub never does.
        /// </summary>
        public Control AssociatedControl { get; set; }
    }

    public static class SystemSettings
    {
        private static ScreenOrientation orientation = ScreenOrientation.Angle0;

        public static ScreenOrientation ScreenOrientation
        {
            get { return orientation; }
            // On a device this setting rotates the display; here it only stores the value and
            // reports it, and only when the value differs from the stored one.
            set
            {
                if (orientation != value)
                    Report.Line("ORIENTATION " + value);
                orientation = value;
            }
        }
    }

    public struct Message
    {
        public IntPtr HWnd;
        public int Msg;
        public IntPtr WParam;
        public IntPtr LParam;
        public IntPtr Result;

        public static Message Create(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam)
        {
            Message m = new Message();
            m.HWnd = hWnd;
            m.Msg = msg;
            m.WParam = wparam;
            m.LParam = lparam;
            return m;
        }
    }

    public class MessageWindow : IDisposable
    {
        private Control owner = new Control();
        private UdpClient udp;

        public MessageWindow()
        {
            Hwnd = owner.Handle;
            string port = Environment.GetEnvironmentVariable("WM_MSG_PORT");
            try
            {
                udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, string.IsNullOrEmpty(port) ? 47800 : int.Parse(port)));
            }
            catch (SocketException)
            {
                return;
            }
            Thread listener = new Thread(Listen);
            listener.IsBackground = true;
            listener.Start();
        }

        public IntPtr Hwnd { get; private set; }

        protected virtual void WndProc(ref Message m)
        {
        }

        private void Listen()
        {
            IPEndPoint from = null;
            while (true)
            {
                byte[] data;
                try
                {
                    data = udp.Receive(ref from);
                }
                catch (Exception)
                {
                    return;
                }
                if (data.Length < 12)
                    continue;
                Message m = Message.Create(Hwnd, BitConverter.ToInt32(data, 0), (IntPtr)BitConverter.ToInt32(data, 4), (IntPtr)BitConverter.ToInt32(data, 8));
                owner.BeginInvoke((MethodInvoker)delegate
                {
                    Report.Line("MESSAGE 0x" + m.Msg.ToString("X"));
                    WndProc(ref m);
                });
            }
        }

        public void Dispose()
        {
            if (udp != null)
                udp.Close();
            owner.Dispose();
        }
    }
}
