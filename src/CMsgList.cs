using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.WindowsMobile.PocketOutlook;
using Microsoft.WindowsMobile.Status;

namespace LordaVel
{
    /// <summary>
    /// One conversation, kept in the file Msg\&lt;digits&gt;.sms: UInt32 Version, UInt32 Release,
    /// UInt32 FileFlag (1 = hidden), then records oldest first to the end of the file, each an
    /// Int32 typ (1 incoming, 2 outgoing), an Int64 time (DateTime.ToFileTime), an Int32 count and
    /// count UTF-16 characters. Msgs holds the messages read, newest first.
    /// </summary>
    public class CMsgList
    {
        private frmMain MainForm;
        private string FileName;
        private List<long> RecordPos = new List<long>();

        public CContactInfo From;
        public CContactInfo To;
        public CUsrConfigItem UsrConfig;
        public CContactMsgListItem MsgListItem;
        public List<CSimpleMsg> Msgs = new List<CSimpleMsg>();
        public int FCount;
        public uint FileFlag;
        public int Count_Cntrl;

        public CMsgList(frmMain Form, string Phone, CUsrConfigItem _UsrConfig)
        {
            MainForm = Form;
            UsrConfig = _UsrConfig;
            FileName = MainForm.Options.MsgPath + Phone + MainForm.Options.MsgFileExtension;
            From = new CContactInfo(Phone, MainForm.OutlookSes);
            To = new CContactInfo(MainForm.Options.MyPhoneNum, null);
            if (MainForm.Options.MyNick != "")
            {
                To.Name = MainForm.Options.MyNick;
            }
        }

        /// <summary>
        /// Reads the header and every record, oldest first, and counts them in FCount. A record cut
        /// short ends the list.
        /// </summary>
        private List<CSimpleMsg> ReadFile()
        {
            List<CSimpleMsg> res = new List<CSimpleMsg>();
            RecordPos.Clear();
            FileFlag = 0;
            if (File.Exists(FileName))
            {
                try
                {
                    using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        BinaryReader r = new BinaryReader(fs);
                        r.ReadUInt32();
                        r.ReadUInt32();
                        FileFlag = r.ReadUInt32();
                        while (fs.Position < fs.Length)
                        {
                            long pos = fs.Position;
                            int typ = r.ReadInt32();
                            DateTime dt = DateTime.FromFileTime(r.ReadInt64());
                            int cnt = r.ReadInt32();
                            byte[] txt = r.ReadBytes(cnt * 2);
                            if (txt.Length < cnt * 2)
                            {
                                break;
                            }
                            res.Add(new CSimpleMsg(typ, dt, Encoding.Unicode.GetString(txt)));
                            RecordPos.Add(pos);
                        }
                    }
                }
                catch (Exception e)
                {
                    MainForm.log.Error("CMsgList.ReadFile : " + e.Message);
                }
            }
            FCount = res.Count;
            return res;
        }

        /// <summary>
        /// Reads the header and puts the records newer than Msgs[0] in front of Msgs; with Msgs
        /// empty, only the newest record.
        /// </summary>
        public void ReadLast()
        {
            List<CSimpleMsg> all = ReadFile();
            int from = all.Count - 1;
            if (Msgs.Count > 0)
            {
                int held = all.FindLastIndex(delegate(CSimpleMsg m) { return IsSame(m, Msgs[0]); });
                if (held >= 0)
                {
                    from = held + 1;
                }
            }
            for (int i = Math.Max(from, 0); i < all.Count; i++)
            {
                Msgs.Insert(0, all[i]);
            }
        }

        /// <summary>
        /// Msgs becomes the newest Count messages of the file.
        /// </summary>
        public void Read(int Count)
        {
            List<CSimpleMsg> all = ReadFile();
            Msgs.Clear();
            for (int i = all.Count - 1; (i >= 0) && (Msgs.Count < Count); i--)
            {
                Msgs.Add(all[i]);
            }
        }

        public void ReadAll()
        {
            Read(int.MaxValue);
        }

        private static bool IsSame(CSimpleMsg a, CSimpleMsg b)
        {
            return (a.typ == b.typ) && (a.dt == b.dt);
        }

        /// <summary>
        /// Sends the text to From (transliterated for a contact with TranslitOut), trying at most
        /// Options.ResendCnt times, and stores it as an outgoing record. Without a signal nothing is
        /// sent or stored.
        /// </summary>
        public void SendSMS(string Text)
        {
            if (!(SystemState.PhoneRadioPresent && !SystemState.PhoneRadioOff && !SystemState.PhoneNoService))
            {
                MainForm.log.ErrorMsg(MainForm.Lng.D["emsg NoSignal"]);
                return;
            }
            if (UsrConfig._TranslitOut && MainForm.Trans.isRU(Text))
            {
                Text = MainForm.Trans.RU_ENG(Text);
            }

            bool sent = false;
            for (int i = 0; (i < MainForm.Options.ResendCnt) && !sent; i++)
            {
                try
                {
                    SmsMessage sms = new SmsMessage();
                    sms.To.Add(new Recipient("+" + From.Phone));
                    sms.Body = Text;
                    sms.Send();
                    sent = true;
                }
                catch (Exception e)
                {
                    MainForm.log.Error("CMsgList.SendSMS " + From.Phone + " : " + e.Message);
                }
            }
            if (!sent)
            {
                MainForm.log.ErrorMsg(MainForm.Lng.D["emsg SendErr"] + From.Phone);
                return;
            }

            bool isNew = !File.Exists(FileName);
            using (FileStream fs = new FileStream(FileName, FileMode.Append, FileAccess.Write))
            {
                BinaryWriter wr = new BinaryWriter(fs);
                if (isNew)
                {
                    wr.Write(MainForm.Options.Version);
                    wr.Write(MainForm.Options.Release);
                    wr.Write((uint)0);
                }
                wr.Write(2);
                wr.Write(DateTime.Now.ToFileTime());
                wr.Write(Text.Length);
                wr.Write(Encoding.Unicode.GetBytes(Text));
            }
            ReadLast();

            // The first message of a new conversation gives it its row in the recent list.
            if (MsgListItem == null)
            {
                MsgListItem = new CContactMsgListItem(MainForm.tp_1, MainForm, this, From.Phone);
                MainForm.ContMsgList.Add(MsgListItem);
                MsgListItem.MoveTop();
            }
        }

        public void SetHiddenFlag(uint Flag)
        {
            FileFlag = Flag;
            if (File.Exists(FileName))
            {
                using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Write))
                {
                    fs.Seek(8, SeekOrigin.Begin);
                    new BinaryWriter(fs).Write(Flag);
                }
            }
        }

        public void DeleteFile()
        {
            if (File.Exists(FileName))
            {
                File.Delete(FileName);
            }
            Msgs.Clear();
            FCount = 0;
        }

        /// <summary>
        /// Removes the message's record (the one of the same direction and time) from the file.
        /// </summary>
        public void DeleteMsg(CSimpleMsg Msg)
        {
            List<CSimpleMsg> all = ReadFile();
            int i = all.FindIndex(delegate(CSimpleMsg m) { return IsSame(m, Msg); });
            if (i < 0)
            {
                return;
            }
            byte[] data = File.ReadAllBytes(FileName);
            long start = RecordPos[i];
            long end = (i + 1 < RecordPos.Count) ? RecordPos[i + 1] : data.Length;
            using (FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write))
            {
                fs.Write(data, 0, (int)start);
                fs.Write(data, (int)end, data.Length - (int)end);
            }
            FCount--;
        }

        public DateTime LastMsgTime()
        {
            if (Msgs.Count > 0)
            {
                return Msgs[0].dt;
            }
            return File.GetLastWriteTime(FileName);
        }

        /// <summary>
        /// The newest message's text, cut to Len characters.
        /// </summary>
        public string LastMsg(int Len)
        {
            if (Msgs.Count == 0)
            {
                return "";
            }
            string s = Msgs[0].Text;
            return (s.Length > Len) ? s.Substring(0, Len) : s;
        }
    }
}
