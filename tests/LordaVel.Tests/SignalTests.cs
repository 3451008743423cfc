/*
 * Checks the signal settings: vibration and sound playback driven by static COptions values, the
 * options page that lists LED channels and saves vibration, and the main form's signal buttons.
 * The options are static and shared between tests, so the tests that change Signal_Mute set it
 * back to false.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LordaVel;
using Xunit;

namespace LordaVel.Tests
{
    public class SignalTests
    {
        [Fact]
        public void VibrationRunsTheStoredPatternOnTheStoredChannelWithoutBlocking()
        {
            // Channel 3 is stored, yet the expected output names LED 2, so channels count from 1
            // while LED indices count from 0.
            COptions.Signal_VibroChanel = 3;
            COptions.Signal_VibroRepeate = 2;
            COptions.Signal_VibroLength = 150;
            COptions.Signal_VibroPause = 50;
            DateTime returned = DateTime.MinValue;
            DateTime start = DateTime.Now;
            // The LED and sound calls are checked through the text captured by App.StdErr.
            string err = App.StdErr(() =>
            {
                LED.Vibrate();
                returned = DateTime.Now;
                // Two repeats of 150 ms on and 50 ms off take about 400 ms, so 600 ms lets the
                // pattern finish before the capture ends.
                Thread.Sleep(600);
            });
            // Vibrate must return at once and leave the pattern to run in the background.
            Assert.True((returned - start).TotalMilliseconds < 100);
            Assert.Equal("LED 2 on\nLED 2 off\nLED 2 on\nLED 2 off\n", err);
        }

        [Fact]
        public void SoundPlaysAtTheVolumeUnlessSilent()
        {
            COptions.Signal_Mute = false;
            COptions.Signal_Volume = 255;
            string err = App.StdErr(() => SoundClass.StartPlay("/tmp/ring.wav"));
            // The test expects volume 255 to be sent as the full 32-bit value 0xFFFFFFFF before
            // PLAY.
            Assert.Equal("VOLUME 0xFFFFFFFF\nPLAY /tmp/ring.wav\n", err);
            Assert.True(SoundClass.isPlaying);
            Assert.Equal("STOP\n", App.StdErr(SoundClass.StopPlay));
            Assert.False(SoundClass.isPlaying);

            COptions.Signal_Mute = true;
            // With mute on, nothing is written and isPlaying stays false.
            Assert.Equal("", App.StdErr(() => SoundClass.StartPlay("/tmp/ring.wav")));
            Assert.False(SoundClass.isPlaying);
            COptions.Signal_Mute = false;
        }

        [Fact]
        public void SignalPageListsTheChannelsAndSavesTheVibration()
        {
            App.Reset();
            // The variable sets how many LED channels the started form finds. It is cleared in
            // finally so later tests see the default.
            Environment.SetEnvironmentVariable("WM_LED_COUNT", "4");
            frmMain form = App.Start();
            FOptFrm opt = new FOptFrm();
            try
            {
                Assert.Equal(4, form.led.m_count);
                opt.MainForm = form;
                opt.GetFormValues();
                ComboBox channels = App.Field<ComboBox>(opt, "cb_VibroChanel");
                Assert.Equal(4, channels.Items.Count);
                // The items are channel numbers counted from 1, so the stored channel shows as its
                // number.
                Assert.Equal("2", channels.Text);
                // Index 3 is channel 4, the value that Load reads back below.
                channels.SelectedIndex = 3;
                App.Field<CheckBox>(opt, "chb_Vibro").Checked = true;
                App.Field<NumericUpDown>(opt, "num_VibroRepeat").Value = 5;
                App.Call(opt, "menuItem1_Click", null, null);

                COptions.Signal_VibroChanel = 1;
                COptions.Signal_VibroRepeate = 1;
                // The statics are overwritten first, so Load can only get 4 and 5 back from
                // storage.
                new COptions().Load();
                Assert.Equal(4, COptions.Signal_VibroChanel);
                Assert.Equal(5, COptions.Signal_VibroRepeate);
                Assert.True(COptions.Signal_Vibro);

                // A stored channel the phone does not have selects none, and the rest is still filled.
                COptions.Signal_VibroChanel = 6;
                using (FOptFrm again = new FOptFrm())
                {
                    again.MainForm = form;
                    again.GetFormValues();
                    Assert.Equal("", App.Field<ComboBox>(again, "cb_VibroChanel").Text);
                    Assert.Equal("default", App.Field<ComboBox>(again, "cb_Skin").Text);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("WM_LED_COUNT", null);
                opt.Dispose();
                App.Close(form);
            }
        }

        [Fact]
        public void SignalPanelButtonsToggleTheirOptions()
        {
            App.Reset();
            frmMain form = App.Start();
            try
            {
                bool mute = COptions.Signal_Mute;
                form.Ev.Mute(form.pic_Sig_SilentMode, null);
                Assert.Equal(!mute, COptions.Signal_Mute);
                // The mute picture is visible exactly when the new setting is not muted.
                Assert.Equal(mute, form.pic_SigMute.Visible);
                bool vibro = COptions.Signal_Vibro;
                form.Ev.Vibro(form.pic_SigVibro, null);
                Assert.Equal(!vibro, COptions.Signal_Vibro);
                form.tb_Volume.Value = 40;
                // Moving the track bar updates the option at once, with no save step.
                Assert.Equal(40, COptions.Signal_Volume);
            }
            finally
            {
                COptions.Signal_Mute = false;
                App.Close(form);
            }
        }
    }
}
