/*
 * Checks how the language file under lng becomes interface texts. The tests cover the texts a
 * normal start shows, a start with most keys missing, the editor form that saves or discards a
 * change, and how one line is split into key and value. Each test calls App.Reset and starts the
 * main form. It closes the form in finally, so a failed assertion still closes it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LordaVel;
using Xunit;

namespace LordaVel.Tests
{
    public class LanguageTests
    {
        private static readonly string LngFile = Path.Combine(App.Dir, "lng", "english.lng");

        [Fact]
        public void StartShowsTheTextsOfTheLanguageFile()
        {
            App.Reset();
            frmMain form = App.Start();
            try
            {
                Assert.Equal("Exit", App.Field<MenuItem>(form, "mi_exit").Text);
                Assert.Equal("New chat", App.Field<MenuItem>(form, "mi_send").Text);
                Assert.Equal("New chat", App.Field<MenuItem>(form, "mi_newchat2").Text);
                Assert.Equal("Close chat", App.Field<MenuItem>(form, "mic2_CloseChat").Text);
                Assert.Equal("Recent Msg", form.tp_1.Text);
                // The dialog takes its texts from the main form's loaded language, so it is built
                // after start. It is disposed here because it is never shown.
                frmDialog dialog = new frmDialog(form.Lng);
                Assert.Equal("Select file", dialog.Text);
                dialog.Dispose();
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void MissingKeyDoesNotStopTheStart()
        {
            App.Reset();
            // Only two keys are left, so every other text lookup misses.
            File.WriteAllLines(LngFile, new[] { "Exit=Leave", "Send=Go" });
            frmMain form = App.Start();
            try
            {
                Assert.Equal("Go", App.Field<MenuItem>(form, "mi_send").Text);
                // The test expects start to log the missing keys under SetLanguage instead of
                // throwing, while the keys that are present are still applied.
                Assert.Contains("SetLanguage", File.ReadAllText(Path.Combine(App.Dir, "sms_gui.log")));
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void EditorSavesAChangedTextAndCancelKeepsTheFile()
        {
            App.Reset();
            frmMain form = App.Start();
            frmLng editor = new frmLng(form);
            try
            {
                ListBox keys = App.Field<ListBox>(editor, "lb_Keys");
                TextBox value = App.Field<TextBox>(editor, "txt_Value");
                string before = File.ReadAllText(LngFile);

                editor.Show();
                // isVisible is static and follows Show and Hide, so it is checked after each of
                // them.
                Assert.True(frmLng.isVisible);
                keys.SelectedItem = "Exit";
                // Selecting a key fills the value box with that key's current text.
                Assert.Equal("Exit", value.Text);
                value.Text = "Quit";
                App.Call(editor, "mi_Cancel_Click", null, null);
                editor.Hide();
                Assert.False(frmLng.isVisible);
                // After Cancel, both the file on disk and the loaded dictionary keep the old text.
                Assert.Equal(before, File.ReadAllText(LngFile));
                Assert.Equal("Exit", form.Lng.D["Exit"]);

                editor.Show();
                keys.SelectedItem = "Exit";
                value.Text = "Quit";
                App.Call(editor, "mi_Save_Click", null, null);
                Assert.Equal("Quit", App.Field<MenuItem>(form, "mi_exit").Text);
                // A fresh CLanguage rereads the file, which shows that the save reached disk. The
                // untouched Send key shows that saving one key keeps the others.
                Assert.Equal("Quit", new CLanguage(form).D["Exit"]);
                Assert.Equal("Send", new CLanguage(form).D["Send"]);
            }
            finally
            {
                editor.Dispose();
                App.Close(form);
            }
        }

        [Fact]
        public void KeyEndsAtTheFirstEqualsSign()
        {
            App.Reset();
            File.WriteAllLines(LngFile, new[] { "emsg NoSignal=No signal = no SMS", "no equals sign", "=no key" });
            frmMain form = App.Start();
            try
            {
                // Only the first '=' splits the line, so the key 'emsg NoSignal' keeps its inner
                // space and the value keeps its later '=' and spaces.
                Assert.Equal("No signal = no SMS", form.Lng.D["emsg NoSignal"]);
                // Single shows that the line without '=' and the line with an empty key were both
                // dropped.
                Assert.Single(form.Lng.D);
            }
            finally
            {
                App.Close(form);
            }
        }
    }
}
