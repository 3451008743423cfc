/*
 * Checks three parts of frmDonate against a started frmMain: the donation record, the reminder
 * timer and the donation form. Each test starts with App.Reset and App.Start and closes the form
 * in its finally block, so a failed assertion still leaves the next test a fresh app. The stored
 * record only counts under the SIM number it was made with: once WM_SIM_NUMBER changes, it reads
 * as empty. Registred is reached through the type, so its value outlives the form.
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
    public class DonateTests
    {
        private static readonly string UserDat = Path.Combine(App.Dir, "UsrCnfg", "user.dat");

        [Fact]
        public void DonationRecordHoldsOnlyForItsOwnSim()
        {
            App.Reset();
            frmMain form = App.Start();
            try
            {
                frmDonate.AddDonation(30);
                frmDonate.AddDonation(50);
                // Donations add up, so 30 and then 50 give 80, and that total marks the app as
                // registered.
                Assert.Equal(80m, frmDonate.GetDonation());
                Assert.True(frmDonate.Registred);

                // Under another SIM number the same stored record reads as zero and unregistered.
                Environment.SetEnvironmentVariable("WM_SIM_NUMBER", "+79990000000");
                Assert.Equal(0m, frmDonate.GetDonation());
                Assert.False(frmDonate.Registred);
            }
            finally
            {
                App.Close(form);
                // Registred belongs to the type, not the form, and would otherwise carry the
                // registered state into later tests.
                frmDonate.Registred = false;
            }
        }

        [Fact]
        public void ReminderStartsTwelveDaysAfterTheLastOneWithoutDonation()
        {
            App.Reset();
            frmMain form = App.Start();
            try
            {
                Assert.Null(form._timer);
                using (BinaryWriter w = new BinaryWriter(File.Create(UserDat)))
                {
                    // The last reminder is written as a file time thirteen days back, one day past
                    // the twelve-day wait, so CheckRegistration must start the reminder timer.
                    w.Write(DateTime.Now.AddDays(-13).ToFileTime());
                }
                frmDonate.CheckRegistration(form);
                Assert.True(form._timer.Enabled);
                // Timer.Interval is in milliseconds, so the reminder ticks after ten seconds. The
                // timer is stopped so it cannot tick during cleanup.
                Assert.Equal(10000, form._timer.Interval);
                form._timer.Enabled = false;
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void DonateFormListsTheAmountsAndNoClosesIt()
        {
            App.Reset();
            frmMain form = App.Start();
            try
            {
                form.DonateForm = new frmDonate(form);
                form.DonateForm.Show();
                TabControl tabs = App.Field<TabControl>(form.DonateForm, "TabControl");
                // The first tab holds seven controls with the Нет button first. Their bounds are
                // kept to compare with a second instance of the form.
                Assert.Equal(7, tabs.TabPages[0].Controls.Count);
                Button no = (Button)tabs.TabPages[0].Controls[0];
                Assert.Equal("Нет", no.Text);
                Rectangle[] first = tabs.TabPages[0].Controls.Cast<Control>().Select(c => c.Bounds).ToArray();
                no.PerformClick();
                Assert.True(form.DonateForm.IsDisposed || !form.DonateForm.Visible);

                // Opened again, the form lays its buttons out as the first time.
                form.DonateForm = new frmDonate(form);
                tabs = App.Field<TabControl>(form.DonateForm, "TabControl");
                Assert.Equal(first, tabs.TabPages[0].Controls.Cast<Control>().Select(c => c.Bounds).ToArray());
                form.DonateForm.Dispose();
            }
            finally
            {
                App.Close(form);
            }
        }
    }
}
