// Stand-in for Microsoft.WindowsMobile.Forms.ChooseContactDialog (the phone's contact chooser):
// a small list of every number in the Pocket Outlook stand-in's store, with OK and Cancel.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook;

namespace Microsoft.WindowsMobile.Forms
{
    public class ChooseContactDialog
    {
        /// <summary>
        /// RequiredProperties, ChooseContactOnly and HideNew are never read in this stub, which
        /// lists every non-empty number of every contact. The Windows Mobile dialog uses them to
        /// limit the contacts it offers and to hide its new-contact entry.
        /// </summary>
        public ContactProperty[] RequiredProperties;
        public bool ChooseContactOnly;
        public bool HideNew;
        public string SelectedPropertyValue = "";

        public DialogResult ShowDialog()
        {
            List<string> numbers = new List<string>();
            ListBox list = new ListBox();
            list.Dock = DockStyle.Fill;
            foreach (Contact c in new OutlookSession().Contacts.Items)
            {
                foreach (string n in new string[] { c.MobileTelephoneNumber, c.Business2TelephoneNumber, c.BusinessFaxNumber,
                    c.BusinessTelephoneNumber, c.CarTelephoneNumber, c.CompanyTelephoneNumber, c.Home2TelephoneNumber,
                    c.HomeFaxNumber, c.HomeTelephoneNumber, c.RadioTelephoneNumber })
                {
                    if (n != "")
                    {
                        numbers.Add(n);
                        list.Items.Add(c.FirstName + " " + c.LastName + ": " + n);
                    }
                }
            }
            Form form = new Form();
            form.Text = "Choose contact";
            form.Controls.Add(list);
            form.Menu = new MainMenu();
            MenuItem ok = new MenuItem("OK", delegate { form.DialogResult = DialogResult.OK; });
            form.Menu.MenuItems.Add(ok);
            form.Menu.MenuItems.Add(new MenuItem("Cancel", delegate { form.DialogResult = DialogResult.Cancel; }));
            DialogResult result = form.ShowDialog();
            if (result == DialogResult.OK && list.SelectedIndex >= 0)
                SelectedPropertyValue = numbers[list.SelectedIndex];
            else
                result = DialogResult.Cancel;
            Report.Line("CHOOSECONTACT " + (result == DialogResult.OK ? SelectedPropertyValue : "cancelled"));
            form.Dispose();
            return result;
        }
    }
}
