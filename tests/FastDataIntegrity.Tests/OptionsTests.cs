/*
 * Checks the options on the form: browsing for the log folder, the applications grid with its
 * header check box, the fiscal-year choice, the check options and the digits-only maximum errors
 * box. Control values reach the Settings object only when UnloadForm is called by reflection,
 * after which the private _settings field is read and compared.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace FastDataIntegrity.Tests
{
    // The log folder, the applications grid and the check options.
    public class OptionsTests
    {
        [Fact]
        public void BrowseReturnsTheChosenLogFolder()
        {
            using (var h = new Harness(Harness.NewSettings()))
            {
                string folder = Directory.CreateDirectory(Path.Combine(Servers.Folder, "chosen")).FullName;
                h.Get<TextBox>("txtLogFileFolder").Text = folder;
                // The folder dialog is answered OK without being changed, so the chosen folder is
                // the one already in the text box.
                Dialogs dialogs = h.Click("btnExportFolder", "OK");
                Assert.Contains("Log File Folder", dialogs.All);
                Assert.Equal(folder, h.Get<TextBox>("txtLogFileFolder").Text);
            }
        }

        [Fact]
        public void ApplicationsAndOptionsGoIntoTheSettings()
        {
            using (var h = new Harness(Harness.NewSettings()))
            {
                var header = h.Get<CheckBox>("chkAllApps");
                Assert.False(header.Checked);
                // As with the databases grid, setting Checked and then calling the handler checks
                // every row. The Tag count becomes 6, one per application row.
                header.Checked = true;
                h.Call("chkAllApps_MouseClick", header, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal(6, (int)header.Tag);
                // Unchecking row 0 lowers the count to 5 and clears the header; the saved list
                // below then lacks AP.
                h.Get<DataGridView>("dgApplications")[2, 0].Value = false;
                Assert.Equal(5, (int)header.Tag);
                Assert.False(header.Checked);

                // Choosing a range enables the fiscal-year box, which must show the current year.
                h.Get<RadioButton>("rbtnRange").Checked = true;
                Assert.Equal(DateTime.Now.Year.ToString(CultureInfo.InvariantCulture), h.Get<ComboBox>("cboFiscalYear").Text);
                h.Get<CheckBox>("chkTestInactiveRecords").Checked = true;
                h.Get<CheckBox>("chkTestReqOptFlds").Checked = true;
                h.Get<TextBox>("txtMaxErrors").Text = "25";
                h.Call("UnloadForm");
                // UnloadForm copies into this same object, so the second call's result is read
                // from it at the end.
                var settings = h.Get<Settings>("_settings");
                Assert.Equal(5, settings.Applications.Count);
                Assert.DoesNotContain("AP", settings.Applications);
                Assert.Equal(DateTime.Now.Year.ToString(CultureInfo.InvariantCulture), settings.FiscalYear);
                // Completed transactions was never checked, so it must stay false.
                Assert.True(settings.CheckInactiveRecords && settings.CheckMissingRequiredOptionalFields && !settings.CheckCompletedTransactions);
                Assert.Equal(25, settings.MaximumErrors);

                // Switching back to All disables the year box, and the next save clears the year.
                h.Get<RadioButton>("rbtnAll").Checked = true;
                Assert.False(h.Get<ComboBox>("cboFiscalYear").Enabled);
                h.Call("UnloadForm");
                Assert.Equal(string.Empty, settings.FiscalYear);
            }
        }

        [Fact]
        public void NumberBoxesTakeDigitsOnly()
        {
            using (var h = new Harness(Harness.NewSettings()))
            {
                var box = h.Get<TextBox>("txtMaxErrors");
                var letter = new KeyPressEventArgs('a');
                // KeyDown is sent before KeyPress, as in a real keystroke. The letter must then be
                // marked Handled and dropped, while the numpad digit passes through.
                h.Call("txtMaxErrors_KeyDown", box, new KeyEventArgs(Keys.A));
                h.Call("txtMaxErrors_KeyPress", box, letter);
                Assert.True(letter.Handled);
                var digit = new KeyPressEventArgs('5');
                h.Call("txtMaxErrors_KeyDown", box, new KeyEventArgs(Keys.NumPad5));
                h.Call("txtMaxErrors_KeyPress", box, digit);
                Assert.False(digit.Handled);
            }
        }
    }
}
