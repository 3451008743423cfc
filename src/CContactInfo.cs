using System;
using System.Text;
using Microsoft.WindowsMobile.PocketOutlook;

namespace LordaVel
{
    /// <summary>
    /// The other side of a conversation: its number, the name shown for it and its Outlook contact,
    /// found by any of the contact's ten numbers compared as digits. IsNew is set when no contact
    /// holds the number.
    /// </summary>
    public class CContactInfo
    {
        public string Phone;
        public string Name;
        public Contact Cont;
        public bool IsNew = true;

        public CContactInfo(string _Phone, OutlookSession OutlookSes)
        {
            Phone = _Phone;
            Name = _Phone;
            string digits = CleanPhone(_Phone);
            if (OutlookSes == null || digits == "")
            {
                return;
            }
            foreach (Contact item in OutlookSes.Contacts.Items)
            {
                string[] nums = new string[10];
                int count = frmMain.CountContactPhones(item, nums);
                for (int i = 0; i < count; i++)
                {
                    if (CleanPhone(nums[i]) == digits)
                    {
                        Cont = item;
                        IsNew = false;
                        if (IsNameAssigned(this))
                        {
                            Name = GetContactName(item);
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only the digits, so "+7 (911) 000-11-22" gives "79110001122".
        /// </summary>
        public static string CleanPhone(string Phone)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in Phone)
            {
                if (c >= '0' && c <= '9')
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        public static bool IsNameAssigned(CContactInfo Info)
        {
            return (Info.Cont != null) && (GetContactName(Info.Cont) != "");
        }

        public static string GetContactName(Contact Cont)
        {
            if (Cont.FileAs != "")
            {
                return Cont.FileAs;
            }
            return (Cont.FirstName + " " + Cont.LastName).Trim();
        }
    }
}
