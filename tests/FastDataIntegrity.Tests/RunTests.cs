/*
 * Exercises the integrity run end to end in three ways: through the form by Harness clicks,
 * through a separately started process for unattended runs, and directly through TestEngine with
 * hand-built TestParameters. The form tests click btnProcess, answer the confirmation with "Yes",
 * then read the on-screen log (h.Log) and the single .log file written to settings.LogFileFolder.
 * The mail tests count the messages held by Servers before a run, so only mail from that run is
 * inspected. The engine tests each write to a GUID-named log file in one shared folder, so their
 * files never collide.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LansaTra.DBTestLib;
using LansaTra.Helpers;
using Xunit;

namespace FastDataIntegrity.Tests
{
    // The run, Cancel, the notification, the unattended run; the engine's rules.
    public class RunTests
    {
        /// <summary>
        /// Single() fails the test when the folder holds no .log file or more than one, so a run
        /// must leave exactly one log behind.
        /// </summary>
        private static string LogFile(Settings settings)
        {
            return Directory.GetFiles(settings.LogFileFolder, "*.log").Single();
        }

        [Fact]
        public void RunChecksEveryEnabledDatabase()
        {
            // Its result is discarded; the third database below is passed by the literal name
            // instead.
            Servers.Database("NOTACC");
            // Three databases: two resolved through Servers and one by its plain name, which the
            // run reports as not being of the expected kind.
            Settings settings = Harness.NewSettings(Servers.Database("SAMINC"), Servers.Database("OLDINC"), "NOTACC");
            // Detail level is set before the run; the record-level ERROR and WARNING lines
            // asserted below are read from the file written at this level.
            settings.Loglevel = Logging.LogLevel.Detail;
            using (var h = new Harness(settings))
            {
                h.Click("btnProcess", "Yes");
                string log = h.Log;
                Assert.Contains("Checking Application: AR 65A", log);
                Assert.Contains("Completed - 3 Errors Found.", log);
                Assert.Contains("There were 1 integrity warning(s) detected.", log);
                Assert.Contains("There were 5 integrity error(s) detected.", log);
                Assert.Contains("does not support version AR60A.", log);
                Assert.Contains("does not support version GL66A. You should upgrade", log);
                Assert.Contains("NOTACC is not an Accpac database.", log);
                Assert.Contains("FastDataIntegrity completed with warnings.", log);
                // The file holds the totals across all databases and the individual record lines,
                // which the on-screen log assertions do not cover.
                string file = File.ReadAllText(LogFile(settings));
                Assert.Contains("There were 5 error(s) detected in all databases.", file);
                Assert.Contains("ERROR: ARCUS IDCUST=C2: IDGRP XXX has no ARGRO record.", file);
                Assert.Contains("WARNING: ARCUS IDCUST=C4: CODETERM N60 has no ARRTA record.", file);
                // Once the run has ended, btnProcess is visible again.
                Assert.True(h.Get<Button>("btnProcess").Visible);
            }
        }

        [Fact]
        public void CancelStopsTheRun()
        {
            using (var h = new Harness(Harness.NewSettings(Servers.Database("SAMINC"))))
            {
                var cancel = h.Get<Button>("btnCancel");
                var txtLog = h.Get<TextBox>("txtLog");
                // Cancel is pressed as soon as the first database is being checked.
                txtLog.TextChanged += (s, e) => { if (cancel.Visible && txtLog.Text.Contains("Checking")) cancel.PerformClick(); };
                h.Click("btnProcess", "Yes");
                Assert.Contains("FastDataIntegrity was canceled by the user.", h.Log);
                // No totals line shows that the run stopped before any database finished.
                Assert.DoesNotContain("integrity error(s) detected", h.Log);
            }
        }

        [Fact]
        public void RunMailsItsLogWithTheSubjectFilledIn()
        {
            // Counting first lets Skip(before) pick out only the message this run sent, whatever
            // earlier tests left behind.
            int before = Servers.Mails().Length;
            Settings settings = Harness.NewSettings(Servers.Database("SAMINC"));
            settings.JobName = "Nightly";
            settings.Email.Notification = true;
            // Notification goes to the local capture server on Servers.SmtpPort, which holds the
            // mail read back below.
            settings.Email.ServerName = "127.0.0.1";
            settings.Email.ServerPort = Servers.SmtpPort;
            settings.Email.To = "admin@example.com";
            using (var h = new Harness(settings))
                h.Click("btnProcess", "Yes");
            // Single() fails the test if the run sent no mail or more than one.
            string mail = Servers.Mails().Skip(before).Single();
            // The subject carries the job name, a status word and the counts; 5 errors and 1
            // warning match the SAMINC totals asserted elsewhere in this class.
            Assert.Contains("Subject: Nightly Succeeded: 5 error(s), 1 warning(s)", mail);
            // The log file is attached under the same name it has on disk.
            Assert.Contains("filename=" + Path.GetFileName(LogFile(settings)), mail);
        }

        [Fact]
        public void NotificationIsOnlySentAsTheSettingsSay()
        {
            int before = Servers.Mails().Length;
            Settings settings = Harness.NewSettings(Servers.Database("OLDINC"));
            // The first run is asserted to log nothing about notification; with only-if-errors
            // set, that holds when this reduced application list yields no findings.
            settings.Applications.Remove("GL");
            settings.Email.Notification = true;
            settings.Email.OnlySendEmailIfErrorsDetected = true;
            settings.Email.ServerName = "127.0.0.1";
            // A port from FreePort rather than SmtpPort, so a send attempt cannot be captured; the
            // final count check confirms no mail arrived.
            settings.Email.ServerPort = Servers.FreePort();
            settings.Email.To = "admin@example.com";
            using (var h = new Harness(settings))
            {
                h.Click("btnProcess", "Yes");
                Assert.DoesNotContain("Email notification", h.Log);
                // From here on settings are changed through the form controls, which the next runs
                // pick up.
                h.Get<TextBox>("txtMailTo").Text = "emailto@yourcompany.com";
                // Unchecking the only-if-errors box forces a notification attempt, which this time
                // fails on address validation.
                h.Get<CheckBox>("chkOnlySendEmailIfErrorsOrWarningsDetected").Checked = false;
                h.Click("btnProcess", "Yes");
                Assert.Contains("emailto@yourcompany.com is not a valid email address.", h.Log);
                h.Get<TextBox>("txtMailTo").Text = "admin@example.com";
                // With a valid address and a delay of 0, the attempt reaches the unused port, and
                // the failed send is logged as an ERROR.
                h.Get<TextBox>("txtDelay").Text = "0";
                h.Click("btnProcess", "Yes");
                Assert.Contains("ERROR: Email notification to admin@example.com failed.", h.Log);
            }
            // Neither attempt may leave a mail on the capture server.
            Assert.Equal(before, Servers.Mails().Length);
        }

        /// <summary>
        /// Starts the exe under mono with the settings file as its only argument and waits up to
        /// 120 seconds, failing the test on a hang. MONO_EVENTLOG_TYPE with a "local:" prefix makes
        /// mono write event-log entries as files under the given folder, which the callers then
        /// search.
        /// </summary>
        private static int Unattended(string exe, string settingsFile, string eventLog)
        {
            // Both paths are quoted so folders with spaces stay single arguments; UseShellExecute
            // must be false for EnvironmentVariables to apply.
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + settingsFile + "\"") { UseShellExecute = false };
            info.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + eventLog;
            using (Process p = Process.Start(info))
            {
                Assert.True(p.WaitForExit(120000));
                return p.ExitCode;
            }
        }

        [Fact]
        public void UnattendedRunChecksAndExitsZero()
        {
            Settings settings = Harness.NewSettings(Servers.Database("SAMINC"));
            string file = Path.Combine(Servers.Folder, "unattended.xml");
            Harness.Write(settings, file);
            string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The test assembly itself is run as the program, from the folder it was loaded from;
            // exit code 0 together with the 5-error totals shows that findings alone do not make
            // the unattended run fail.
            Assert.Equal(0, Unattended(Path.Combine(dir, "FastDataIntegrity.Tests.exe"), file, Path.Combine(Servers.Folder, "events")));
            Assert.Contains("There were 5 error(s) detected in all databases.", File.ReadAllText(LogFile(settings)));
        }

        [Fact]
        public void UnattendedRunExitsTwoOnAnUnreadableFileOrRefusal()
        {
            string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // A GUID in the folder name keeps event files from other runs out of the search.
            string events = Path.Combine(Servers.Folder, "events-" + Guid.NewGuid());
            string missing = Path.Combine(Servers.Folder, "missing.xml");
            // A settings path that does not exist gives exit code 2 and an event entry naming the
            // file.
            Assert.Equal(2, Unattended(Path.Combine(dir, "FastDataIntegrity.Tests.exe"), missing, events));
            // All subfolders are searched, so the assertion does not depend on where under the
            // folder the entry is stored.
            Assert.Contains(Directory.GetFiles(events, "*", SearchOption.AllDirectories), f => File.ReadAllText(f).Contains("Cannot read the settings file " + missing));

            string file = Path.Combine(Servers.Folder, "refused.xml");
            // The second case runs FastDataIntegrity.exe rather than the test exe, with settings
            // from the argument-less NewSettings(), and expects the same exit code 2.
            Harness.Write(Harness.NewSettings(), file);
            Assert.Equal(2, Unattended(Path.Combine(dir, "FastDataIntegrity.exe"), file, events));
        }

        //////////////////////////////////////////////////////////////////////
        private static TestParameters Parameters(string database, params string[] apps)
        {
            // Engine input for one database with the shared server login; the GUID file name keeps
            // runs apart, and tests read the log back through logfolderName and logfileName.
            return new TestParameters
            {
                serverName = Servers.SqlServer,
                loginID = Servers.Login,
                loginPW = Servers.Password,
                databaseName = Servers.Database(database),
                logfolderName = Path.Combine(Servers.Folder, "engine"),
                logfileName = Guid.NewGuid() + ".log",
                logAppend = true,
                appList = apps.Select(a => new TestParameters.TestAppParameters { id = a }).ToList()
            };
        }

        [Theory]
        [InlineData("", 5)]
        [InlineData("inactive", 6)]
        [InlineData("completed", 6)]
        [InlineData("required", 6)]
        [InlineData("year", 4)]
        public void EachOptionChangesWhatIsFound(string option, int errors)
        {
            // Each case turns on at most one option: the empty case is the baseline of 5 errors,
            // each of the three switches adds one (6), and an earliest fiscal year of 2024 drops
            // one (4), while the warning count stays 1.
            TestParameters p = Parameters("SAMINC", "AR", "GL");
            p.testInactiveRecords = option == "inactive";
            p.testCompletedTransactions = option == "completed";
            p.testForMissingReqOptFlds = option == "required";
            p.earliestFiscalYear = option == "year" ? "2024" : null;
            TestResults results;
            // TestDatabase returns true for a database it checked; the counts come back through
            // the out parameter.
            Assert.True(new TestEngine().TestDatabase(p, out results));
            Assert.Equal(errors, results.totalErrors);
            Assert.Equal(1, results.totalWarnings);
            Assert.False(results.runtimeError);
        }

        [Fact]
        public void MaximumErrorsCapsTheLogNotTheCount()
        {
            TestParameters p = Parameters("SAMINC", "AR");
            // A cap of 1 limits the ERROR lines logged per test: the ARIBH test logs one line yet
            // reports "2 error(s) found.", and the total still counts all 3 errors.
            p.maxErrorsPerTest = 1;
            TestResults results;
            new TestEngine().TestDatabase(p, out results);
            string log = File.ReadAllText(Path.Combine(p.logfolderName, p.logfileName));
            // Splitting on '\n' counts lines whether or not a '\r' precedes the break.
            Assert.Equal(1, log.Split('\n').Count(l => l.Contains("ERROR: ARIBH")));
            Assert.Contains("2 error(s) found.", log);
            Assert.Equal(3, results.totalErrors);
        }

        [Fact]
        public void CallbackFalseCancels()
        {
            var events = new List<TestEvent>();
            var engine = new TestEngine();
            // Returning false from the callback stops the engine; only TestStarting is refused
            // here, so the run stops at AR's first test.
            engine.SetCallback(e => { events.Add(e); return e.eventId != TestEventID.TestStarting; });
            TestResults results;
            // A cancelled run still returns true.
            Assert.True(engine.TestDatabase(Parameters("SAMINC", "AR", "GL"), out results));
            Assert.Equal(AppStatus.Cancelled, events.Last().status);
            // Exactly three events: after the refused TestStarting only AppFinished follows, with
            // Cancelled status, and GL is never started.
            Assert.Equal(new[] { TestEventID.AppStarting, TestEventID.TestStarting, TestEventID.AppFinished }, events.Select(e => e.eventId).ToArray());
        }

        [Fact]
        public void StatusesForFailingSqlMissingDescriptorAndMissingApp()
        {
            var finished = new List<TestEvent>();
            var engine = new TestEngine();
            // Only AppFinished events are kept, and returning true lets every run continue.
            engine.SetCallback(e => { if (e.eventId == TestEventID.AppFinished) finished.Add(e); return true; });
            TestResults results;
            TestParameters p = Parameters("BROKEN", "GL");
            // On BROKEN the GL query fails: the run still returns true but flags runtimeError,
            // finishes GL as CompletedWithExceptions and writes the SQL error text to its log.
            Assert.True(engine.TestDatabase(p, out results));
            Assert.True(results.runtimeError);
            Assert.Equal(AppStatus.CompletedWithExceptions, finished.Single().status);
            Assert.Contains("Invalid object name 'GLAMF'.", File.ReadAllText(Path.Combine(p.logfolderName, p.logfileName)));

            finished.Clear();
            Assert.True(engine.TestDatabase(Parameters("OLDINC", "AR", "AP"), out results));
            // On OLDINC, AR finishes as NoXMLFile and AP as Skipped, in the order the applications
            // were listed.
            Assert.Equal(new[] { AppStatus.NoXMLFile, AppStatus.Skipped }, finished.Select(e => e.status).ToArray());
            // NOTACC makes TestDatabase return false, unlike the failing and cancelled runs above.
            Assert.False(engine.TestDatabase(Parameters("NOTACC", "AR"), out results));
        }
    }
}
