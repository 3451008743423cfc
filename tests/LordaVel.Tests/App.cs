using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LordaVel;
using Xunit;

namespace LordaVel.Tests
{
    /// <summary>
    /// Starts the program as Program.Main does, in the tests' output folder, which holds the shipped
    /// data; Reset puts that data back as shipped.
    /// </summary>
    public static class App
    {
        public static readonly string Dir = Path.GetDirectoryName(typeof(frmMain).Assembly.Location);
        public static readonly string MsgDir = Path.Combine(Dir, "Msg");
        public static readonly string Contacts = Path.Combine(Dir, "contacts.txt");
        // The shipped data as it is in the source tree.
        private static readonly string Shipped = Path.GetFullPath(Path.Combine(Dir, "..", "..", "..", "..", "..", "src", "data"));
        private static int port = 47900;

        public static int Port { get { return port; } }

        /// <summary>
        /// Starts the program; without splash the options shown are the shipped ones with the
        /// splash screen off, so its second window thread does not run beside the test.
        /// </summary>
        public static frmMain Start(bool withSplash = false)
        {
            if (!withSplash)
            {
                COptions options = new COptions();
                options.Load();
                options.ShowSplashScreen = false;
                options.Save();
            }
            Environment.SetEnvironmentVariable("WM_MSG_PORT", (++port).ToString());
            frmSplash.isVisible = true;
            frmMain form = new frmMain();
            Thread splash = (Thread)typeof(frmMain).GetField("thread_Splash", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            if (splash != null)
            {
                splash.Join(5000);
            }
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static void Reset()
        {
            Environment.SetEnvironmentVariable("WM_SIM_NUMBER", "+79110000000");
            Environment.SetEnvironmentVariable("WM_CONTACTS", Contacts);
            Environment.SetEnvironmentVariable("WM_RADIO", null);
            foreach (string dir in new[] { "Msg", "draft", "UsrCnfg" })
            {
                foreach (string f in Directory.GetFiles(Path.Combine(Dir, dir)))
                {
                    if (Path.GetFileName(f) != "default")
                    {
                        File.Delete(f);
                    }
                }
            }
            foreach (string f in new[] { "sms_gui.cfg", "lng/english.lng", "UsrCnfg/default", "avatar/my_avatar" })
            {
                File.Copy(Path.Combine(Shipped, f), Path.Combine(Dir, f), true);
            }
            File.Delete(Path.Combine(Dir, "sms_gui.log"));
            File.WriteAllText(Contacts, "FirstName=Ivan\tLastName=Petrov\tMobileTelephoneNumber=+7 911 000-00-01\tCategories=Friends\n"
                + "FirstName=Anna\tLastName=Smirnova\tMobileTelephoneNumber=+79110000002\tHomeTelephoneNumber=+78120000002\tCategories=Work, Friends\n"
                + "FirstName=Oleg\tLastName=Sidorov\tMobileTelephoneNumber=+79110000003\n");
        }

        /// <summary>
        /// Writes a conversation file; each message is (typ, text), oldest first, a minute apart.
        /// </summary>
        public static void WriteSms(string phone, uint flag, params object[] msgs)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(MsgDir, phone + ".sms"))))
            {
                w.Write(1u);
                w.Write(1u);
                w.Write(flag);
                for (int i = 0; i < msgs.Length; i += 2)
                {
                    string text = (string)msgs[i + 1];
                    w.Write((int)msgs[i]);
                    w.Write(DateTime.Now.AddMinutes(i - msgs.Length).ToFileTime());
                    w.Write(text.Length);
                    w.Write(Encoding.Unicode.GetBytes(text));
                }
            }
        }

        /// <summary>
        /// Texts of the records in a conversation file, oldest first.
        /// </summary>
        public static List<string> ReadSms(string phone)
        {
            List<string> res = new List<string>();
            using (BinaryReader r = new BinaryReader(File.OpenRead(Path.Combine(MsgDir, phone + ".sms"))))
            {
                r.BaseStream.Seek(12, SeekOrigin.Begin);
                while (r.BaseStream.Position < r.BaseStream.Length)
                {
                    int typ = r.ReadInt32();
                    r.ReadInt64();
                    res.Add(typ + ":" + Encoding.Unicode.GetString(r.ReadBytes(r.ReadInt32() * 2)));
                }
            }
            return res;
        }

        /// <summary>
        /// Calls a handler of the program that is not public, as its control would.
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>
        /// Makes the control the one a context menu was opened on, as a tap and hold does.
        /// </summary>
        public static void HoldOn(ContextMenu menu, Control source)
        {
            typeof(ContextMenu).GetField("src_control", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(menu, source);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Receives an SMS through the phone's service stand-in while the program runs.
        /// </summary>
        public static void Deliver(string from, string text)
        {
            System.Diagnostics.Process p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "\"" + Path.Combine(Dir, "SmsService.exe") + "\" " + from + " \"" + text + "\"") { UseShellExecute = false });
            p.WaitForExit();
        }

        /// <summary>
        /// Lets the window handle what has arrived for it until the condition holds.
        /// </summary>
        public static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Runs the action once the window that the next call opens is up, as a user's taps in it.
        /// </summary>
        public static void InModal(Action action)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += delegate { timer.Dispose(); action(); };
            timer.Start();
        }

        public static void Close(frmMain form)
        {
            form.Close();
            form.Dispose();
            Application.DoEvents();
            // What the closed window left is finalized now, not while the next test draws.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // Saving the options writes the service file, which would point the SMS service here.
            File.Delete("/LordaVel");
        }

        [DllImport("libc")]
        private static extern int dup(int fd);
        [DllImport("libc")]
        private static extern int dup2(int fd, int fd2);
        [DllImport("libc")]
        private static extern int open(string path, int flags, int mode);
        [DllImport("libc")]
        private static extern int close(int fd);

        /// <summary>
        /// Runs the action with standard error, where the phone's stand-ins report, going to a file,
        /// and returns what was written there.
        /// </summary>
        public static string StdErr(Action action)
        {
            string file = Path.Combine(Dir, "Temp", "stderr.txt");
            int saved = dup(2);
            int fd = open(file, 0x241, 420);
            dup2(fd, 2);
            close(fd);
            try
            {
                action();
            }
            finally
            {
                dup2(saved, 2);
                close(saved);
            }
            return File.ReadAllText(file);
        }
    }
}
