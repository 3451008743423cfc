using System;
using System.Windows.Forms;
using LordaVel;
using Xunit;

namespace LordaVel.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartLoadsOptionsSkinAndLanguage()
        {
            App.Reset();
            frmMain form = App.Start(true);
            try
            {
                Assert.Equal("english.lng", form.Options.Language);
                Assert.Equal("+79110000000", form.Options.MyPhoneNum);
                Assert.Equal("Recent Msg", form.tp_1.Text);
                Assert.Single(form.TabCntrl.TabPages);
                Assert.NotNull(frmMain.Skin.Img_BG);
                Assert.True(frmMain.Skin.Visible[form.pic_Info]);
                Assert.Equal(System.Drawing.Color.FromArgb(41, 171, 10).ToArgb(), form.tp_1.BackColor.ToArgb());
            }
            finally
            {
                App.Close(form);
            }
        }
    }
}
