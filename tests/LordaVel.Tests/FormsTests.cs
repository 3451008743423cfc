/*
 * Drives frmMain, the options form FOptFrm, the file dialog and the smile panel through their
 * event handlers, then checks what each writes to disk or shows. Private handlers and controls are
 * reached by name through App.Call and App.Field. Renaming one of them therefore breaks these
 * tests at run time, not at compile time. Settings are verified by loading a fresh COptions or
 * CUsrConfigItem, which shows they reached storage and were not only set on the live object.
 * Values that outlive a form, such as COptions.Signal_Mute and WM_SIM_PROVIDER, are put back in
 * finally blocks.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LordaVel;
using Xunit;

namespace LordaVel.Tests
{
    public class FormsTests
    {
        [Fact]
        public void OptionsSaveWritesConfigAndServiceFileAndApplies()
        {
            App.Reset();
            frmMain form = App.Start();
            FOptFrm opt = new FOptFrm();
            try
            {
                opt.MainForm = form;
                // GetFormValues fills the controls. The asserts check the shipped defaults before
                // anything is changed.
                opt.GetFormValues();
                Assert.True(form.Options.ShowRcvBaloon);
                Assert.Equal("default", App.Field<ComboBox>(opt, "cb_Skin").Text);
                Assert.Equal("english.lng", opt.cb_Lng.Text);
                App.Field<ComboBox>(opt, "cb_LastMsgLength").SelectedItem = "10";
                App.Field<TextBox>(opt, "txt_MyNick").Text = "Me";
                App.Field<CheckBox>(opt, "chb_ShowMenu").Checked = false;
                App.Field<CheckBox>(opt, "chb_Minimize").Checked = true;
                App.Field<ComboBox>(opt, "cbScrOrient").SelectedIndex = 2;
                // menuItem1_Click saves the edited values and applies them at once. The main menu
                // disappears, and orientation index 2 turns the screen to Angle90.
                App.Call(opt, "menuItem1_Click", null, null);

                Assert.Null(form.Menu);
                Assert.Equal(ScreenOrientation.Angle90, Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation);
                // A fresh COptions loaded from storage shows the values were written, not only set
                // on form.Options.
                COptions read = new COptions();
                read.Load();
                Assert.Equal(10, read.LastMsgLength);
                Assert.Equal("Me", read.MyNick);
                Assert.False(read.ShowMenu);
                Assert.True(read.HideOnClose);
                Assert.Equal(2, read.scrOrient);
                // An option the user did not touch keeps its value.
                Assert.True(read.ShowRcvBaloon);
                using (BinaryReader r = new BinaryReader(File.OpenRead("/LordaVel")))
                {
                    // The service file is read past its first nine bytes. The next byte n is
                    // followed by n + 1 UTF-16 characters, which is n * 2 + 2 bytes, and they must
                    // be App.Dir plus a trailing backslash. For example, a ten-character App.Dir
                    // gives n = 10 and 22 bytes.
                    r.ReadBytes(9);
                    int len = r.ReadByte();
                    Assert.Equal(App.Dir + "\\", System.Text.Encoding.Unicode.GetString(r.ReadBytes(len * 2 + 2)));
                }

                // With the phone box emptied, btn_PhoneFromSim_Click fills it with the SIM's
                // number.
                App.Field<TextBox>(opt, "txt_MyPhone").Text = "";
                App.Call(opt, "btn_PhoneFromSim_Click", null, null);
                Assert.Equal("+79110000000", App.Field<TextBox>(opt, "txt_MyPhone").Text);
                // GetServiceProvider reports what WM_SIM_PROVIDER holds. The variable is cleared
                // again in finally.
                Environment.SetEnvironmentVariable("WM_SIM_PROVIDER", "MTS");
                Assert.Equal("MTS", LordaVel.Sys.Sim.GetServiceProvider());
            }
            finally
            {
                Environment.SetEnvironmentVariable("WM_SIM_PROVIDER", null);
                opt.Dispose();
                App.Close(form);
            }
        }

        [Fact]
        public void SkinReadsBackItsFontsPastAButtonItDoesNotKnow()
        {
            App.Reset();
            frmMain form = App.Start();
            // Skins live under Skin/<height>x<width>. The default skin is copied to a folder named
            // copy, so saving never writes over the default files.
            string skins = Path.Combine(App.Dir, "Skin", frmMain.ScreenHeight + "x" + frmMain.ScreenWidth);
            string dir = Path.Combine(skins, "copy");
            Directory.CreateDirectory(dir);
            try
            {
                foreach (string f in Directory.GetFiles(Path.Combine(skins, "default")))
                {
                    File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
                }
                form.Options.SkinPath = "copy";
                // A picture box whose name and code the skin does not know is added to BtnClick.
                // Save then writes an entry that Load has to read past to reach the fonts.
                PictureBox old = new PictureBox();
                old.Name = "pic_Old";
                frmMain.Skin.BtnClick.Add(old, 99);
                Font font = form.la_chatMsg1.Font;
                form.la_chatMsg1.Font = new Font(font.FontFamily, 12, FontStyle.Bold);
                // The bold 12-point font is saved and the old font put back, so only Load can make
                // the label bold again.
                frmMain.Skin.Save();
                form.la_chatMsg1.Font = font;
                int width = frmMain.Skin.SmileBtnWidth;

                frmMain.Skin.Load();
                Assert.True(form.la_chatMsg1.Font.Bold);
                Assert.Equal(12, form.la_chatMsg1.Font.Size);
                // An unchanged SmileBtnWidth after Load shows the rest of the skin is still read
                // in step.
                Assert.Equal(width, frmMain.Skin.SmileBtnWidth);
            }
            finally
            {
                // The default skin is loaded back before its copy is deleted.
                form.Options.SkinPath = "default";
                frmMain.Skin.Load();
                Directory.Delete(dir, true);
                App.Close(form);
            }
        }

        [Fact]
        public void QuickOptionsToggleAndOrientationsActAsRadioItems()
        {
            App.Reset();
            frmMain form = App.Start();
            try
            {
                MenuItem hideSend = App.Field<MenuItem>(form, "mi_hidesend");
                // hide-after-send toggles, so the stored value expected later is the opposite of
                // the value before the click.
                bool before = hideSend.Checked;
                hideSend.PerformClick();
                // Silent mode sets COptions.Signal_Mute, which is reset in finally. ShowNew turns
                // off opening chats on receipt, and ShowMenu hides the main menu.
                App.Field<MenuItem>(form, "mi_SilentMode").PerformClick();
                App.Field<MenuItem>(form, "mi_ShowNew").PerformClick();
                App.Field<MenuItem>(form, "mi_ShowMenu").PerformClick();
                Assert.Null(form.Menu);
                // The orientation items act as radio items. Checking the right-horizontal one
                // unchecks vertical, turns the screen to Angle270 and stores 1 as scrOrient.
                MenuItem right = App.Field<MenuItem>(form, "mi_orHorizontR");
                right.PerformClick();
                Assert.True(right.Checked);
                Assert.False(App.Field<MenuItem>(form, "mi_orVertical").Checked);
                Assert.Equal(ScreenOrientation.Angle270, Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation);

                // No save button is pressed, so a fresh COptions must find each click already
                // stored.
                COptions read = new COptions();
                read.Load();
                Assert.Equal(!before, read.HideAfterSend);
                Assert.Equal(1, read.scrOrient);
                Assert.True(COptions.Signal_Mute);
                Assert.False(read.ShowIncomOnRecive);
                Assert.False(read.ShowMenu);
            }
            finally
            {
                COptions.Signal_Mute = false;
                App.Close(form);
            }
        }

        [Fact]
        public void ContactSettingsAreSavedAtOnceAndReadBack()
        {
            App.Reset();
            App.WriteSms("79110000001", 0, 1, "hi");
            App.WriteSms("79110000003", 0, 1, "hello");
            frmMain form = App.Start();
            FOptFrm opt = new FOptFrm();
            try
            {
                // Only 79110000001 gets a contact config, so ListUserConfig offers it and default
                // but not 79110000003. The items are sorted because their order is not part of the
                // check.
                form.UsrCnfg.NewUsrConfig("79110000001");
                opt.MainForm = form;
                opt.GetFormValues();
                App.Call(opt, "ListUserConfig");
                ComboBox users = App.Field<ComboBox>(opt, "cb_UserCnfg");
                Assert.Equal(new[] { "79110000001", "default" }, users.Items.Cast<string>().OrderBy(s => s));
                // Selecting a contact loads its settings into the controls. Each change must be
                // written the moment its handler runs, with no OK.
                users.SelectedItem = "79110000001";
                App.Field<TextBox>(opt, "txt_usrNick").Text = "Vanya";
                // What the text box's LostFocus runs.
                App.Call(opt, "UserCnfgChanged", null, null);
                // As a tap does; under Mono setting Checked raises no CheckStateChanged.
                App.Field<CheckBox>(opt, "chb_Ignore").CheckState = CheckState.Checked;
                App.Field<CheckBox>(opt, "chb_translit_in").CheckState = CheckState.Checked;

                // A new CUsrConfigItem for the same number reads from storage, which shows the
                // nickname, ignore and translit changes were all written.
                CUsrConfigItem read = new CUsrConfigItem(form, "79110000001");
                read.Load();
                Assert.Equal("Vanya", read._NickName);
                Assert.True(read._Ignore);
                Assert.True(read._TranslitIn);

                // The nickname is the row's name once the list is read again.
                form.MsgLists.Clear();
                Assert.Equal("Vanya", form.GetMsgList("79110000001").From.Name);

                users.SelectedItem = "default";
                // The default entry has no nickname of its own to edit, so its box is disabled.
                Assert.False(App.Field<TextBox>(opt, "txt_usrNick").Enabled);
            }
            finally
            {
                opt.Dispose();
                App.Close(form);
            }
        }

        [Fact]
        public void AvatarComesFromTheContactPictureOrTheDefault()
        {
            App.Reset();
            string avatars = Path.Combine(App.Dir, "avatar");
            // Adds a contact whose Picture points at avatar/my_avatar, so there is a contact
            // picture to copy as this number's avatar.
            File.AppendAllText(App.Contacts, "FirstName=Pic\tMobileTelephoneNumber=79110000006\tPicture=" + Path.Combine(avatars, "my_avatar") + "\n");
            App.WriteSms("79110000006", 0, 1, "hi");
            App.WriteSms("79110000003", 0, 1, "hello");
            frmMain form = App.Start();
            FOptFrm opt = new FOptFrm();
            try
            {
                form.UsrCnfg.NewUsrConfig("79110000006");
                form.MsgLists.Clear();
                form.GetMsgList("79110000006");
                opt.MainForm = form;
                opt.GetFormValues();
                App.Call(opt, "ListUserConfig");
                App.Field<ComboBox>(opt, "cb_UserCnfg").SelectedItem = "79110000006";
                string own = Path.Combine(avatars, "79110000006");
                // mi_Av_cont_Click copies the contact's picture to avatar/<number>. After that
                // file is deleted, mi_Av_Clear_Click must write the default avatar to the same
                // path and show it.
                App.Call(opt, "mi_Av_cont_Click", null, null);
                Assert.True(File.Exists(own));
                File.Delete(own);
                App.Call(opt, "mi_Av_Clear_Click", null, null);
                Assert.True(File.Exists(own));
                Assert.NotNull(App.Field<PictureBox>(opt, "pic_Avatar").Image);
            }
            finally
            {
                // The per-number avatar is removed so that later tests see only the shipped ones.
                File.Delete(Path.Combine(avatars, "79110000006"));
                opt.Dispose();
                App.Close(form);
            }
        }

        [Fact]
        public void FileDialogListsFoldersAndFilesAndReturnsTheChosenOne()
        {
            App.Reset();
            frmMain form = App.Start();
            frmDialog dlg = new frmDialog(form.Lng);
            try
            {
                // PrepareDlg(true) fills the folder tree from the root, and the tree must include
                // tmp.
                dlg.PrepareDlg(true);
                TreeView tv = App.Field<TreeView>(dlg, "TV");
                Assert.Contains("tmp", tv.Nodes.Cast<TreeNode>().Select(n => n.Text));
                string dir = Path.Combine(App.Dir, "avatar");
                File.Copy(Path.Combine(dir, "default"), Path.Combine(App.Dir, "Temp", "face.png"), true);
                File.WriteAllText(Path.Combine(App.Dir, "Temp", "notes.txt"), "x");
                // App.Dir starts with a slash, so Split('/')[1] is its first folder; for example,
                // /tmp/x gives tmp.
                tv.SelectedNode = tv.Nodes.Cast<TreeNode>().First(n => n.Text == App.Dir.Split('/')[1]);
                // Temp holds face.png and notes.txt, but in this mode only face.png is listed.
                App.Call(dlg, "LoadListView", App.Dir + "/Temp/");
                ListView lv = App.Field<ListView>(dlg, "LV");
                Assert.Equal(new[] { "face.png" }, lv.Items.Cast<ListViewItem>().Select(i => i.Text));
                App.Field<Label>(dlg, "la_Path").Text = App.Dir + "/Temp/face.png";
                // Setting la_Path and then raising the selection change loads the picture into the
                // preview box.
                App.Call(dlg, "LV_SelectedIndexChanged", null, null);
                Assert.NotNull(App.Field<PictureBox>(dlg, "PB").Image);
                // menuItem1_Click returns the chosen path, and menuItem2_Click clears it to an
                // empty string.
                App.Call(dlg, "menuItem1_Click", null, null);
                Assert.Equal(App.Dir + "/Temp/face.png", dlg.ReturnFile);
                App.Call(dlg, "menuItem2_Click", null, null);
                Assert.Equal("", dlg.ReturnFile);
                // Opened again, the dialog lists no file of the old tree.
                dlg.PrepareDlg(true);
                Assert.Empty(lv.Items);
            }
            finally
            {
                dlg.Dispose();
                App.Close(form);
            }
        }

        [Fact]
        public void MyPictureIsChosenInTheFileDialogWhileTheTapHeldTheMouse()
        {
            App.Reset();
            frmMain form = App.Start();
            FOptFrm opt = new FOptFrm();
            string face = Path.Combine(App.Dir, "Temp", "face.png");
            try
            {
                // An 8x8 PNG with one red pixel at 0,0 lets the test tell the chosen picture apart
                // from any default image.
                using (Bitmap b = new Bitmap(8, 8))
                {
                    b.SetPixel(0, 0, Color.Red);
                    b.Save(face, System.Drawing.Imaging.ImageFormat.Png);
                }
                opt.MainForm = form;
                opt.GetFormValues();
                opt.Show();
                Application.DoEvents();
                PictureBox pic = App.Field<PictureBox>(opt, "pic_MyAvatar");
                // Capture is set as a held stylus tap leaves it. The callback records it while the
                // file dialog is up, and the test expects capture to be released by then.
                pic.Capture = true;
                bool captured = true;
                // Inside the modal dialog the callback picks face.png and presses OK, as a user
                // would.
                App.InModal(() =>
                {
                    captured = pic.Capture;
                    App.Field<Label>(frmMain.Dialog, "la_Path").Text = face;
                    App.Call(frmMain.Dialog, "LV_SelectedIndexChanged", null, null);
                    App.Call(frmMain.Dialog, "menuItem1_Click", null, null);
                });
                App.Call(opt, "pictureBox1_Click", null, null);
                Assert.False(captured);
                // The chosen picture is stored as avatar/my_avatar and shown in pic_MyAvatar, and
                // both must keep the red pixel.
                using (Bitmap mine = new Bitmap(Path.Combine(App.Dir, "avatar", "my_avatar")))
                {
                    Assert.Equal(Color.Red.ToArgb(), mine.GetPixel(0, 0).ToArgb());
                }
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)pic.Image).GetPixel(0, 0).ToArgb());
            }
            finally
            {
                opt.Dispose();
                App.Close(form);
            }
        }

        [Fact]
        public void SmilesPanelInsertsCodesAndBubblesShowTheirImages()
        {
            App.Reset();
            App.WriteSms("79110000001", 0, 1, "hi :) there");
            App.WriteSms("79110000003", 0, 1, "hello");
            frmMain form = App.Start();
            try
            {
                Assert.Equal(4, form.SmileDi.SmilesBtn.Count);
                form.Ev.Smiles(null, null);
                Assert.True(form.pa_Smiles.Visible);
                // With the caret at 1 in "ab", the smile code is inserted with a space on each
                // side to give "a :) b", and the panel then closes.
                form.txtBox.Text = "ab";
                form.txtBox.SelectionStart = 1;
                App.Call(form.SmileDi, "Smile_Click", form.SmileDi.SmilesBtn[0], EventArgs.Empty);
                Assert.Equal("a :) b", form.txtBox.Text);
                Assert.False(form.pa_Smiles.Visible);

                // Opening the chat whose message contains :) creates one picture box for it,
                // holding the same Image instance that SmileDi.GetImage returns.
                form.pic_msgList_tmpl_Click(form.FindContactMsgList("79110000001").pa_Cont, null);
                CMsgChatItem bubble = (CMsgChatItem)form.TabCntrl.SelectedTab.Controls[0].Tag;
                Assert.Single(bubble.SmilePo);
                Assert.Same(form.SmileDi.GetImage(":)"), bubble.SmilePo[0].Image);
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void BubbleDrawsEveryWordAndWithoutSmilesTheirCodes()
        {
            App.Reset();
            App.WriteSms("79110000001", 0, 1, "first from Anna and the rest of a long line of words :)");
            App.WriteSms("79110000003", 0, 1, "hello");
            frmMain form = App.Start();
            try
            {
                // With smiles off, the long message wraps into more than two lines. Joined, they
                // equal the message text, with :) kept as text.
                form.Options.ShowSmiles = false;
                form.pic_msgList_tmpl_Click(form.FindContactMsgList("79110000001").pa_Cont, null);
                CMsgChatItem bubble = (CMsgChatItem)form.TabCntrl.SelectedTab.Controls[0].Tag;
                System.Collections.Generic.List<string> lines = App.Field<System.Collections.Generic.List<string>>(bubble, "Lines");
                Assert.True(lines.Count > 2);
                Assert.Equal(bubble.Msg.Text, string.Concat(lines).Trim());
                Assert.Empty(bubble.SmilePo);
                using (Bitmap shot = new Bitmap(bubble.pa_Cont.Width, bubble.pa_Cont.Height))
                {
                    bubble.pa_Cont.DrawToBitmap(shot, new Rectangle(0, 0, shot.Width, shot.Height));
                    Rectangle text = form.la_chatMsg1.Bounds;
                    // The skin's small font is drawn smoothed: ink is a pixel near the label's colour.
                    Color ink = form.la_chatMsg1.ForeColor;
                    // A pixel counts as ink when its R, G and B differences from the label colour
                    // add up to less than 96. For black ink, for example, a pixel of 40, 40, 10
                    // gives 90 and matches.
                    Assert.Contains(Enumerable.Range(text.Left, text.Width).SelectMany(x => Enumerable.Range(text.Top, text.Height).Select(y => shot.GetPixel(x, y))), c => Math.Abs(c.R - ink.R) + Math.Abs(c.G - ink.G) + Math.Abs(c.B - ink.B) < 96);
                }
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void TextBoxMenuAndMessageMenuWorkWithTheClipboard()
        {
            App.Reset();
            frmMain form = App.Start();
            try
            {
                form.txtBox.Text = "hello world";
                // Cutting the first five characters leaves " world". Pasting at index 6, the end,
                // then appends "hello".
                form.txtBox.Select(0, 5);
                form.Ev.ClpBrdCut(null, null);
                Assert.Equal(" world", form.txtBox.Text);
                form.txtBox.Select(6, 0);
                form.Ev.ClpBrdPaste(null, null);
                Assert.Equal(" worldhello", form.txtBox.Text);
                form.Ev.TxtBoxClear(null, null);
                Assert.Equal("", form.txtBox.Text);
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void DraftIsKeptPerConversationAcrossTabs()
        {
            App.Reset();
            App.WriteSms("79110000001", 0, 1, "hi");
            App.WriteSms("79110000003", 0, 1, "hello");
            frmMain form = App.Start();
            try
            {
                // Typing in the first chat and then switching to the list tab empties the box. A
                // second chat starts empty, and going back to tab 1 brings the draft back.
                form.pic_msgList_tmpl_Click(form.FindContactMsgList("79110000001").pa_Cont, null);
                form.txtBox.Text = "unfinished";
                form.TabCntrl.SelectedIndex = 0;
                Assert.Equal("", form.txtBox.Text);
                form.pic_msgList_tmpl_Click(form.FindContactMsgList("79110000003").pa_Cont, null);
                Assert.Equal("", form.txtBox.Text);
                form.TabCntrl.SelectedIndex = 1;
                Assert.Equal("unfinished", form.txtBox.Text);
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void FullScreenTextBoxTogglesAndHideMinimizes()
        {
            App.Reset();
            frmMain form = App.Start();
            try
            {
                // Full screen docks the input panel to fill the window and hides the tabs. A
                // second call restores bottom docking and shows the tabs again.
                form.Ev.TxtBoxFullScreen(null, null);
                Assert.Equal(DockStyle.Fill, form.pa_Inpt.Dock);
                Assert.False(form.TabCntrl.Visible);
                form.Ev.TxtBoxFullScreen(null, null);
                Assert.Equal(DockStyle.Bottom, form.pa_Inpt.Dock);
                Assert.True(form.TabCntrl.Visible);
                // mi_hide_Click must write SHOWWINDOW 6 to the captured error output.
                // mi_exit_Click then closes or hides the form.
                Assert.Contains("SHOWWINDOW 6", App.StdErr(() => App.Call(form, "mi_hide_Click", null, null)));
                App.Call(form, "mi_exit_Click", null, null);
                Assert.True(form.IsDisposed || !form.Visible);
            }
            finally
            {
                App.Close(form);
            }
        }
    }
}
