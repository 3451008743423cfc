/*
 * Checks the reading and rewriting of one conversation's .sms file through CMsgList: partial and
 * full reads, appending new records, a truncated tail, the hidden flag and deleting one record. It
 * also checks contact lookup by phone. xUnit builds a new instance for each test, so every test
 * gets its own App.Reset and started form, which Dispose closes again.
 */
using System;
using System.IO;
using System.Linq;
using LordaVel;
using Xunit;

namespace LordaVel.Tests
{
    /// <summary>
    /// The rules of the conversation file that the jobs rest on.
    /// </summary>
    public class MsgListTests : IDisposable
    {
        private frmMain form;

        public MsgListTests()
        {
            App.Reset();
            App.WriteSms("79110000003", 0, 1, "keep the list from opening a chat");
            App.WriteSms("79110000004", 0, 1, "x");
            form = App.Start();
        }

        public void Dispose()
        {
            App.Close(form);
        }

        [Fact]
        public void ReadCountsRecordsAndKeepsNewestFirst()
        {
            App.WriteSms("79110000001", 0, 1, "a", 2, "b", 1, "c");
            CMsgList list = form.GetMsgList("79110000001");
            list.Read(2);
            // Read(2) loads only the two newest records, newest first, while FCount counts all
            // three records in the file.
            Assert.Equal(3, list.FCount);
            Assert.Equal(new[] { "c", "b" }, list.Msgs.Select(m => m.Text));
            list.ReadAll();
            Assert.Equal(new[] { "c", "b", "a" }, list.Msgs.Select(m => m.Text));
        }

        [Fact]
        public void ReadLastAddsOnlyTheRecordsNotHeldYet()
        {
            App.WriteSms("79110000001", 0, 1, "a", 2, "b");
            CMsgList list = form.GetMsgList("79110000001");
            list.Read(5);
            App.Deliver("+79110000001", "c");
            App.Deliver("+79110000001", "d");
            // The first ReadLast takes both delivered records. The second finds nothing new and
            // adds no duplicates.
            list.ReadLast();
            list.ReadLast();
            Assert.Equal(new[] { "d", "c", "b", "a" }, list.Msgs.Select(m => m.Text));
            Assert.Equal(4, list.FCount);
        }

        [Fact]
        public void RecordCutShortEndsTheList()
        {
            App.WriteSms("79110000001", 0, 1, "whole", 1, "cut");
            string file = Path.Combine(App.MsgDir, "79110000001.sms");
            byte[] data = File.ReadAllBytes(file);
            // Dropping the last two bytes leaves the second record incomplete. ReadAll is expected
            // to stop before it rather than fail.
            File.WriteAllBytes(file, data.Take(data.Length - 2).ToArray());
            CMsgList list = form.GetMsgList("79110000001");
            list.ReadAll();
            Assert.Equal(new[] { "whole" }, list.Msgs.Select(m => m.Text));
        }

        [Fact]
        public void HiddenFlagIsKeptInTheFile()
        {
            App.WriteSms("79110000001", 0, 1, "a");
            CMsgList list = form.GetMsgList("79110000001");
            list.SetHiddenFlag(1u);
            // Clearing the flag in memory shows that ReadLast reads it back from the file.
            list.FileFlag = 0;
            list.ReadLast();
            Assert.Equal(1u, list.FileFlag);
            // Setting the flag leaves the record itself unchanged.
            Assert.Equal(new[] { "1:a" }, App.ReadSms("79110000001"));
        }

        [Fact]
        public void DeleteMsgRemovesOnlyThatRecord()
        {
            App.WriteSms("79110000001", 1, 1, "a", 2, "b", 1, "c");
            CMsgList list = form.GetMsgList("79110000001");
            list.ReadAll();
            // A message whose text was changed on screen (translit) is still found by its time.
            list.Msgs[1].Text = "changed";
            list.DeleteMsg(list.Msgs[1]);
            Assert.Equal(new[] { "1:a", "1:c" }, App.ReadSms("79110000001"));
            // The file is rewritten without 'b'. The ReadLast that follows shows the file flag of
            // 1, written at the start, survived the rewrite.
            Assert.Equal(2, list.FCount);
            list.ReadLast();
            Assert.Equal(1u, list.FileFlag);
        }

        [Fact]
        public void ContactIsFoundByAnyNumberComparedAsDigits()
        {
            CContactInfo anna = new CContactInfo("78120000002", form.OutlookSes);
            Assert.Equal("Anna Smirnova", anna.Name);
            Assert.False(anna.IsNew);
            // CleanPhone keeps only the digits, so '+7 (911) 000-00-01' becomes 79110000001, the
            // form that the lookup on the next line uses.
            Assert.Equal("79110000001", CContactInfo.CleanPhone("+7 (911) 000-00-01"));
            Assert.Equal("Ivan Petrov", new CContactInfo("79110000001", form.OutlookSes).Name);
        }
    }
}
