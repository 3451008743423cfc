/*
 * Checks what a start loads: options, language texts, and the skin's image, visibility and colour.
 * It also checks that frmSplash reads its colours and font from a binary param file under Startup.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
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
                // The colour is compared as ARGB because Color equality also compares how the
                // colour was named.
                Assert.Equal(System.Drawing.Color.FromArgb(41, 171, 10).ToArgb(), form.tp_1.BackColor.ToArgb());
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void SplashTakesColoursAndFontFromItsParameters()
        {
            App.Reset();
            frmMain form = App.Start();
            string dir = Path.Combine(App.Dir, "Startup", "blue");
            Directory.CreateDirectory(dir);
            try
            {
                // BinaryWriter writes each integer as four little-endian bytes and each string
                // with a length prefix, here in UTF-16 because the writer uses Encoding.Unicode.
                using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(dir, "param")), Encoding.Unicode))
                {
                    // The fifteen integers run in order: back colour, fore colour, values this
                    // test leaves unchecked, then font style and font size.
                    foreach (int v in new[] { Color.Navy.ToArgb(), Color.Yellow.ToArgb(), Color.Black.ToArgb(), 500, 0, 0, 0, 480, 40, 0, 0, 10, 10, (int)FontStyle.Bold, 12 })
                    {
                        w.Write(v);
                    }
                    w.Write("Tahoma");
                    w.Write("Please wait..");
                }
                // nmSplash names the folder under Startup from which the splash reads its param
                // file.
                form.Options.nmSplash = "blue";
                using (frmSplash splash = new frmSplash(form))
                {
                    Assert.Equal(Color.Navy.ToArgb(), splash.BackColor.ToArgb());
                    Assert.Equal(Color.Yellow.ToArgb(), splash.ForeColor.ToArgb());
                    Assert.True(splash.Font.Bold);
                    Assert.Equal(12, splash.Font.Size);
                }
            }
            finally
            {
                // The folder is removed even on failure, so later tests find no stray splash.
                Directory.Delete(dir, true);
                App.Close(form);
            }
        }
    }
}
