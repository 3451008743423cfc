// Stand-in for Microsoft.WindowsMobile.PocketOutlook (Pocket Outlook and the SMS radio of the phone).
// Contacts live in a plain text store: the file named by WM_CONTACTS, else contacts.txt beside this
// assembly; one contact a line, fields as Name=Value separated by tabs (FirstName, LastName, FileAs,
// Categories, Picture = an image path, and the ten phone number properties). Sent SMS are reported
// on standard error; Send throws unless the radio (WM_RADIO) is on.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Microsoft.WindowsMobile.Status;

namespace Microsoft.WindowsMobile.PocketOutlook
{
    public enum ContactProperty { AllPhone }

    public class OutlookSession
    {
        public ContactFolder Contacts { get { return new ContactFolder(); } }
    }

    public class ContactFolder
    {
        public List<Contact> Items { get { return Contact.ReadStore(); } }
    }

    public class Contact
    {
        private Dictionary<string, string> fields = new Dictionary<string, string>();
        private int line = -1;

        public static string StorePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("WM_CONTACTS");
                return string.IsNullOrEmpty(path) ? Path.Combine(Path.GetDirectoryName(typeof(Contact).Assembly.Location), "contacts.txt") : path;
            }
        }

        internal static List<Contact> ReadStore()
        {
            List<Contact> list = new List<Contact>();
            if (!File.Exists(StorePath))
                return list;
            string[] lines = File.ReadAllLines(StorePath);
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Trim() == "")
                    continue;
                Contact c = new Contact();
                c.line = i;
                foreach (string field in lines[i].Split('\t'))
                {
                    int eq = field.IndexOf('=');
                    if (eq > 0)
                        c.fields[field.Substring(0, eq)] = field.Substring(eq + 1);
                }
                list.Add(c);
            }
            return list;
        }

        private string Get(string name)
        {
            string value;
            return fields.TryGetValue(name, out value) ? value : "";
        }

        public string FirstName { get { return Get("FirstName"); } set { fields["FirstName"] = value; } }
        public string LastName { get { return Get("LastName"); } set { fields["LastName"] = value; } }
        public string FileAs { get { return Get("FileAs"); } set { fields["FileAs"] = value; } }
        public string Categories { get { return Get("Categories"); } set { fields["Categories"] = value; } }
        public string MobileTelephoneNumber { get { return Get("MobileTelephoneNumber"); } set { fields["MobileTelephoneNumber"] = value; } }
        public string Business2TelephoneNumber { get { return Get("Business2TelephoneNumber"); } }
        public string BusinessFaxNumber { get { return Get("BusinessFaxNumber"); } }
        public string BusinessTelephoneNumber { get { return Get("BusinessTelephoneNumber"); } }
        public string CarTelephoneNumber { get { return Get("CarTelephoneNumber"); } }
        public string CompanyTelephoneNumber { get { return Get("CompanyTelephoneNumber"); } }
        public string Home2TelephoneNumber { get { return Get("Home2TelephoneNumber"); } }
        public string HomeFaxNumber { get { return Get("HomeFaxNumber"); } }
        public string HomeTelephoneNumber { get { return Get("HomeTelephoneNumber"); } }
        public string RadioTelephoneNumber { get { return Get("RadioTelephoneNumber"); } }

        public Image Picture
        {
            get { return File.Exists(Get("Picture")) ? new Bitmap(Get("Picture")) : null; }
        }

        /// <summary>
        /// The contact card: reported, then the contact is written into the store (a new contact is
        /// added at its end).
        /// </summary>
        public void ShowDialog()
        {
            List<string> parts = new List<string>();
            foreach (KeyValuePair<string, string> p in fields)
                parts.Add(p.Key + "=" + p.Value);
            string text = string.Join("\t", parts.ToArray());
            Report.Line("CONTACT " + text.Replace('\t', ' '));

            List<string> lines = new List<string>(File.Exists(StorePath) ? File.ReadAllLines(StorePath) : new string[0]);
            if (line < 0 || line >= lines.Count)
            {
                line = lines.Count;
                lines.Add(text);
            }
            else
                lines[line] = text;
            File.WriteAllLines(StorePath, lines.ToArray());
        }
    }

    public class Recipient
    {
        public Recipient(string address) { Address = address; }
        public string Address { get; private set; }
    }

    public class SmsMessage
    {
        private List<Recipient> to = new List<Recipient>();
        public List<Recipient> To { get { return to; } }
        public string Body { get; set; }

        public void Send()
        {
            if (!SystemState.PhoneRadioPresent || SystemState.PhoneRadioOff || SystemState.PhoneNoService)
                throw new InvalidOperationException("The phone radio is not in service");
            foreach (Recipient r in to)
                Report.Line("SMS " + r.Address + ": " + Body);
        }
    }
}

namespace Microsoft.WindowsMobile.PocketOutlook.MessageInterception
{
    /// <summary>
    /// Only the namespace is imported by the program; nothing of it is called.
    /// </summary>
    public class MessageInterceptor
    {
    }
}
