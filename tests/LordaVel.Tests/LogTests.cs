/*
 * Checks that a failing load is written to sms_gui.log during start, and that a CLog built with
 * false writes nothing and does not create the file.
 */
using System;
using System.IO;
using LordaVel;
using Xunit;

namespace LordaVel.Tests
{
    public class LogTests
    {
        [Fact]
        public void FailingPathLeavesALineOnlyWhileTheLogIsOn()
        {
            App.Reset();
            string avatar = Path.Combine(App.Dir, "avatar", "my_avatar");
            string log = Path.Combine(App.Dir, "sms_gui.log");
            // Deleting the avatar makes LoadMyAvatar fail while the form starts.
            File.Delete(avatar);
            frmMain form = App.Start();
            App.Close(form);
            Assert.Contains("ERROR CUsrConfigItem.LoadMyAvatar", File.ReadAllText(log));

            File.Delete(log);
            new CLog(form, false).Error("not written");
            Assert.False(File.Exists(log));
        }
    }
}
