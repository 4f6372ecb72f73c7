/*
 * Covers the remaining buttons and menus: printing the log, the log-files button, creating a
 * scheduled task and the help menu items. Printed output is expected as a new PDF in a folder
 * under the user's home, which is polled for and read back with pdftotext. The update check and
 * the license menu are driven through files written or deleted under the temp and application data
 * folders.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FastDataIntegrity.Tests
{
    // Print, log folder, scheduled task, menus.
    public class OtherJobsTests
    {
        [Fact]
        public void PrintSendsEveryLineOfTheLogToThePrinter()
        {
            // Printed output is expected as PDF files in this folder. Files already there are
            // excluded below.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
            using (var h = new Harness(Harness.NewSettings()))
            {
                // With an empty log, only a message is shown and nothing is printed.
                Dialogs empty = h.Click("btnPrint", "OK");
                Assert.Contains("FastDataIntegrity has nothing to print: the log is empty.", empty.All);

                string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
                // 150 lines are more than fit on one page, so the extracted text must contain at
                // least two form feeds.
                h.Get<TextBox>("txtLog").Text = string.Join(Environment.NewLine, Enumerable.Range(1, 150).Select(i => "Printed line " + i));
                h.Click("btnPrint");
                string pdf = null;
                // Polls every 100 ms, for up to 30 seconds, for a new PDF.
                for (int i = 0; i < 300 && pdf == null; i++)
                {
                    Thread.Sleep(100);
                    pdf = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").Except(before).FirstOrDefault() : null;
                }
                Assert.NotNull(pdf);
                // Waits another second so the file has been fully written before it is read.
                Thread.Sleep(1000);
                // With - as the output, pdftotext writes the text to standard output and separates
                // pages with form feeds.
                var info = new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
                string text;
                using (var p = System.Diagnostics.Process.Start(info))
                    text = p.StandardOutput.ReadToEnd();
                Assert.Contains("Printed line 1\n", text);
                Assert.Contains("Printed line 150", text);
                Assert.True(text.Count(c => c == '\f') >= 2);
            }
        }

        [Fact]
        public void LogFilesNeedsAnExistingFolder()
        {
            using (var h = new Harness(Harness.NewSettings()))
            {
                // The new log folder from NewSettings does not exist yet.
                Dialogs dialogs = h.Click("btnLogFiles", "OK");
                Assert.Contains("FastDataIntegrity has no log files yet", dialogs.All);
            }
        }

        [Fact]
        public void ScheduledTaskNeedsAnExistingSettingsFile()
        {
            using (var h = new Harness(Harness.NewSettings()))
            {
                Assert.True(h.Get<Button>("btnCreateScheduledTask").Visible);
                // Points at a file that is never written.
                h.Get<TextBox>("txtSettingsFile").Text = Path.Combine(Servers.Folder, "not-saved.xml");
                Dialogs dialogs = h.Click("btnCreateScheduledTask", "OK");
                Assert.Contains("In order to create a Scheduled Task the 'Settings File' must exist.", dialogs.All);
            }
        }

        [Fact]
        public void HelpMenusShowTheirDialogs()
        {
            string latest = Path.Combine(Servers.Folder, "latest.txt");
            // A build date far in the future makes the form report that a newer build is
            // available.
            File.WriteAllText(latest, "2999-01-01");
            // The update check reads this file through a file URI. The setting is global, so it
            // stays changed for later tests.
            Properties.Settings.Default["URLLatestBuild"] = new Uri(latest).AbsoluteUri;
            using (var h = new Harness(Harness.NewSettings()))
            {
                Assert.Contains("Version " + AboutBox.BuildNumber, h.Click("AboutToolStripMenuItem", "OK").All);
                Assert.Contains("A newer build of FastDataIntegrity from 2999-01-01 is available.", h.Click("checkForProductUpdatesToolStripMenuItem", "OK").All);
                // With the file deleted, the next check cannot read it and reports that.
                File.Delete(latest);
                Assert.Contains("Cannot check for updates", h.Click("checkForProductUpdatesToolStripMenuItem", "OK").All);

                string licenseFile = Path.Combine(new LansaTra.Helpers.CommonApplicationData("LansaTra", "FastDataIntegrity").ApplicationFolderPath, "License.xml");
                // With the license file deleted, opening the license information must write a new
                // one.
                File.Delete(licenseFile);
                Assert.Contains("License Key", h.Click("LicenseInformationToolStripMenuItem", "OK").All);
                Assert.True(File.Exists(licenseFile));

                Assert.Contains("UserGuide.txt does not exist.", h.Click("UserGuideToolStripMenuItem", "OK").All);
            }
        }
    }
}
