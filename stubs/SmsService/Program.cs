// Stand-in for the phone's incoming-SMS service. `SmsService <from-number> <text>` takes the place
// of one received SMS: it reads the application folder from the service file \LordaVel that the
// program writes, appends an incoming record to Msg\<digits>.sms (creating the file, clearing its
// hidden flag), appends a record to Msg\_buf_, and posts WM_APP+1 to the program's message window
// (a datagram to the loopback UDP port WM_MSG_PORT, 47800 when unset).
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

class SmsService
{
    const int WM_APP = 0x8000;

    static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: SmsService <from-number> <text>");
            return 2;
        }
        string digits = "";
        foreach (char c in args[0])
            if (c >= '0' && c <= '9')
                digits += c;
        string text = args[1];

        // Service file: UInt32 Version, UInt32 Release, Boolean, Byte length of AppPath, then AppPath
        // and a backslash in UTF-16. Until the program has saved its options once, there is none,
        // and the program is taken to be beside this stand-in.
        string service = Path.DirectorySeparatorChar + "LordaVel";
        string msgPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Msg");
        if (File.Exists(service))
        using (BinaryReader r = new BinaryReader(File.OpenRead(service)))
        {
            r.ReadUInt32();
            r.ReadUInt32();
            r.ReadBoolean();
            int len = r.ReadByte();
            string appPath = Encoding.Unicode.GetString(r.ReadBytes(len * 2));
            msgPath = Path.Combine(appPath, "Msg");
        }

        string file = Path.Combine(msgPath, digits + ".sms");
        using (FileStream fs = new FileStream(file, FileMode.OpenOrCreate, FileAccess.ReadWrite))
        {
            BinaryWriter w = new BinaryWriter(fs);
            if (fs.Length < 12)
            {
                fs.SetLength(0);
                w.Write(1u);
                w.Write(1u);
            }
            fs.Seek(8, SeekOrigin.Begin);
            w.Write(0u);
            fs.Seek(0, SeekOrigin.End);
            w.Write(1);
            w.Write(DateTime.Now.ToFileTime());
            w.Write(text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
        }

        using (FileStream fs = new FileStream(Path.Combine(msgPath, "_buf_"), FileMode.OpenOrCreate, FileAccess.Write))
        {
            BinaryWriter w = new BinaryWriter(fs);
            if (fs.Length == 0)
            {
                w.Write(1u);
                w.Write(1u);
            }
            fs.Seek(0, SeekOrigin.End);
            w.Write(1);
            w.Write(digits.Length);
            w.Write(Encoding.Unicode.GetBytes(digits));
        }

        string port = Environment.GetEnvironmentVariable("WM_MSG_PORT");
        using (UdpClient udp = new UdpClient())
        {
            byte[] msg = new byte[12];
            BitConverter.GetBytes(WM_APP + 1).CopyTo(msg, 0);
            udp.Send(msg, msg.Length, "127.0.0.1", string.IsNullOrEmpty(port) ? 47800 : int.Parse(port));
        }
        Console.Error.WriteLine("SMS from +" + digits + ": " + text);
        return 0;
    }
}
