/*
 * Covers form start-up and the checks made before a run may go ahead: licence prompts with their
 * grace-period wording, and a failing library unlock. Window placement and the last settings are
 * seeded in Properties.Settings and in the settings Harness loads, then read back from the form.
 * The licence tests set the activation state with LicenseData.ActivateForTest, call the form's
 * methods by name through h.Call, and let Dialogs answer the prompts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LansaTra.Helpers;
using LansaTra.Helpers.License;
using Xunit;

namespace FastDataIntegrity.Tests
{
    // The start, licence prompts, Chilkat check, window placement.
    public class StartTests
    {
        [Fact]
        public void StartLoadsLastSettingsApplicationsAndWindowPlacement()
        {
            // Placement is stored before the Harness builds the form, so the form applies it
            // during start.
            Properties.Settings.Default.Location = new Point(10, 20);
            Properties.Settings.Default.Size = new Size(900, 700);
            Properties.Settings.Default.WindowState = "Normal";
            Settings settings = Harness.NewSettings("SAMINC");
            settings.JobName = "Nightly";
            using (var h = new Harness(settings))
            {
                Assert.Equal("FastDataIntegrity", h.Form.Text);
                Assert.Equal("Nightly", h.Get<TextBox>("txtTaskName").Text);
                Assert.Equal(settings.Server.Name, h.Get<ComboBox>("cbServerName").Text);
                // The password appears on the form in clear text, matching the server password.
                Assert.Equal(Servers.Password, h.Get<TextBox>("txtPassword").Text);
                var apps = h.Get<DataGridView>("dgApplications");
                Assert.Equal(6, apps.Rows.Count);
                Assert.Equal(2, (int)h.Get<CheckBox>("chkAllApps").Tag);
                Assert.Equal(new Point(10, 20), h.Form.Location);
                Assert.Equal(new Size(900, 700), h.Form.Size);
            }
        }

        [Fact]
        public void UnactivatedLicenseShowsLicenseDialogUntilCancel()
        {
            using (var h = new Harness())
            {
                // null clears the activation, and Cancel on the licence dialog makes
                // ValidateLicense refuse.
                LicenseData.ActivateForTest(null);
                using (var dialogs = new Dialogs("Cancel"))
                {
                    Assert.False((bool)h.Call("ValidateLicense"));
                    Assert.Contains("License Key", dialogs.All);
                }
            }
        }

        [Theory]
        [InlineData(0, "expire today.")]
        [InlineData(1, "expire in 1 day.")]
        [InlineData(10, "expire in 10 days.")]
        public void LicenseInGracePeriodWarnsAndStillRuns(int days, string wording)
        {
            using (var h = new Harness())
            {
                // An expiry of today counts as 0 days, yet the run still goes ahead once the
                // warning is dismissed with No; 1 and 10 days show the singular and plural
                // wording.
                LicenseData.ActivateForTest(DateTime.Today.AddDays(days));
                using (var dialogs = new Dialogs("No"))
                {
                    Assert.True((bool)h.Call("ValidateLicense"));
                    Assert.Contains(wording, dialogs.All);
                }
            }
        }

        [Fact]
        public void ExpiredLicenseRefusesWhenNoNewKeyIsEntered()
        {
            using (var h = new Harness())
            {
                // An expiry of yesterday has passed, and declining to enter a new key makes
                // ValidateLicense return false.
                LicenseData.ActivateForTest(DateTime.Today.AddDays(-1));
                using (var dialogs = new Dialogs("No"))
                {
                    Assert.False((bool)h.Call("ValidateLicense"));
                    Assert.Contains("has expired", dialogs.All);
                }
            }
        }

        [Fact]
        public void LicenseDaysCountToTheExpiryDate()
        {
            LicenseData.ActivateForTest(DateTime.Today.AddDays(30));
            var license = new LicenseData("100029");
            int days;
            // With expiry 30 days ahead, Expired(30) is false with 30 days left, while a 31-day
            // threshold reports it as expired.
            Assert.False(license.Expired(30, out days));
            Assert.Equal(30, days);
            Assert.True(license.Expired(31));
            // Clearing the activation makes Activated false on the same instance.
            LicenseData.ActivateForTest(null);
            Assert.False(license.Activated());
        }

        [Fact]
        public void ChilkatRefusesToUnlock()
        {
            using (var h = new Harness(null, false))
            {
                // UnlockForTest(false) makes the unlock fail; Interactive is turned off so the
                // failure produces no message box.
                Chilkat.Global.UnlockForTest(false);
                Logging.Interactive = false;
                try
                {
                    Assert.False((bool)h.Call("UnlockChilkat"));
                }
                finally
                {
                    // Restored in finally so later tests see Interactive on again even when the
                    // assert throws.
                    Logging.Interactive = true;
                }
            }
        }
    }
}
