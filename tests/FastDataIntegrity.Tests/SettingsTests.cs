/*
 * Checks how Settings is saved, loaded and tracked for changes, both through the form driven by
 * Harness and directly. Read deserializes a file with a plain XmlSerializer, so assertions see
 * what actually reached disk rather than the form's state. Dialogs answers message boxes with the
 * button it is given and collects their texts for the assertions.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using LansaTra.Helpers;
using Xunit;

namespace FastDataIntegrity.Tests
{
    // The settings file; the rules it rests on.
    public class SettingsTests
    {
        private static Settings Read(string file)
        {
            using (var sr = new StreamReader(file))
                return (Settings)new XmlSerializer(typeof(Settings)).Deserialize(sr);
        }

        [Fact]
        public void SaveWritesTheFormAndOpenReadsItBack()
        {
            using (var h = new Harness(Harness.NewSettings("SAMINC")))
            {
                string sSaved = Path.Combine(Servers.Folder, "saved.xml");
                h.Get<TextBox>("txtSettingsFile").Text = sSaved;
                h.Get<TextBox>("txtTaskName").Text = "Saved job";
                // Saving writes to the path in txtSettingsFile and records that path as
                // LAST_XML_FILE.
                h.Click("btnSave", "Save");
                Assert.Equal("Saved job", Read(sSaved).JobName);
                Assert.Equal(sSaved, Properties.Settings.Default.LAST_XML_FILE);

                Settings other = Harness.NewSettings("OTHER");
                other.JobName = "Other job";
                string sOther = Path.Combine(Servers.Folder, "other.xml");
                // A second file, written outside the form, is opened through btnSettingsFile; the
                // task name and first database row show that the form reloaded from it.
                Harness.Write(other, sOther);
                h.Get<TextBox>("txtSettingsFile").Text = sOther;
                h.Click("btnSettingsFile", "Open");
                Assert.Equal("Other job", h.Get<TextBox>("txtTaskName").Text);
                Assert.Equal("OTHER", h.Get<DataGridView>("dgDatabases").Rows[0].Cells[0].Value);
            }
        }

        [Fact]
        public void ClosingAsksToSaveOnlyWhenSomethingChanged()
        {
            var h = new Harness(Harness.NewSettings("SAMINC"));
            using (var dialogs = new Dialogs())
            {
                // The login is changed and set back; because Changed compares against the loaded
                // values, the form counts as unchanged and closes without a prompt.
                h.Get<TextBox>("txtLoginID").Text = "other";
                h.Get<TextBox>("txtLoginID").Text = Servers.Login;
                h.Form.Close();
                // Pending messages are processed so that any prompt raised while closing would
                // have shown before Texts is checked.
                Harness.Pump();
                Assert.Empty(dialogs.Texts);
            }
            h = new Harness(Harness.NewSettings("SAMINC"));
            using (var dialogs = new Dialogs("Yes"))
            {
                // Answering Yes to the save prompt writes MaximumErrors 7 to h.SettingsFile, which
                // is read back once the dialogs are disposed.
                h.Get<TextBox>("txtMaxErrors").Text = "7";
                h.Form.Close();
                Assert.Contains("Do you want to save the changes to " + h.SettingsFile, dialogs.All);
            }
            Assert.Equal(7, Read(h.SettingsFile).MaximumErrors);
        }

        [Fact]
        public void ChangedFollowsTheValuesAsLoaded()
        {
            var settings = new Settings();
            // Changed is false for a fresh Settings, turns true on an edit and false again once
            // the account is restored to string.Empty.
            Assert.False(settings.Changed);
            settings.Email.Account = "someone";
            Assert.True(settings.Changed);
            settings.Email.Account = string.Empty;
            Assert.False(settings.Changed);
            settings.Databases.Add(new LansaTra.DBToolsLib.Database { DatabaseName = "X" });
            // Clearing Changed after adding a database makes the new list the baseline, so editing
            // that database's Enabled flag then counts as a change.
            settings.Changed = false;
            Assert.False(settings.Changed);
            settings.Databases[0].Enabled = false;
            Assert.True(settings.Changed);
        }

        [Fact]
        public void PasswordsAreStoredEncrypted()
        {
            var settings = new Settings();
            settings.Server.ClearPassword = "Server#Secret";
            settings.Email.ClearPassword = "Mail#Secret";
            string file = Path.Combine(Servers.Folder, "passwords.xml");
            Directory.CreateDirectory(Servers.Folder);
            // The written file may contain neither the plain passwords nor an element named
            // ClearPassword, yet reading it back restores both plain passwords.
            Harness.Write(settings, file);
            string text = File.ReadAllText(file);
            Assert.DoesNotContain("Secret", text);
            Assert.DoesNotContain("ClearPassword", text);
            Settings read = Read(file);
            Assert.Equal("Server#Secret", read.Server.ClearPassword);
            Assert.Equal("Mail#Secret", read.Email.ClearPassword);
        }

        [Fact]
        public void SubjectTokensAreReplaced()
        {
            using (var h = new Harness(Harness.NewSettings()))
            {
                // The form's own _settings object is fetched, so edits here act on the settings
                // the form uses.
                var settings = h.Get<Settings>("_settings");
                settings.JobName = "Nightly";
                Assert.Contains("%STATUS%", settings.Email.Subject);
                // %JOB% and %TASK% both give the job name, %STATUS% gives the exit-code wording,
                // and the counts come from _iErrors and _iWarnings; %DATETIME% is checked only by
                // no '%' remaining.
                settings.Email.Subject = "%JOB%|%TASK%|%STATUS%|%ERRORS%|%WARNINGS%|%DATETIME%";
                h.Set("_iErrors", 3);
                h.Set("_iWarnings", 2);
                string subject = (string)h.Call("Subject", Logging.ExitCodes.Notes);
                Assert.StartsWith("Nightly|Nightly|Completed with notes|3|2|", subject);
                Assert.DoesNotContain("%", subject);
                // ExitCodes.Fail turns %STATUS% into Failed.
                Assert.Contains("|Failed|", (string)h.Call("Subject", Logging.ExitCodes.Fail));
            }
        }
    }
}
