using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using FastDataIntegrity.Properties;
using LansaTra.AccpacAPI;
using LansaTra.DBTestLib;
using LansaTra.DBToolsLib;
using LansaTra.Helpers;

namespace FastDataIntegrity
{
    public partial class Form1 : Form
    {
        #region Member Variables

        private List<string> _serversList;
        private ApplicationList _applicationList;
        private Logging _log;
        private TestParameters _testParameters;
        private TestEngine _engine;
        private TestResults _testResults;
        private bool _bDisplayed;
        private bool _isHeaderCheckBoxClicked;
        private const string PRODUCT_CODE = "100029";
        private const int LICENSE_GRACE_PERIOD = 30;
        private LansaTra.Helpers.License.LicenseData _licenseData;
        private Chilkat.Global _chilkatGlobal;
        private Settings _settings;
        private bool _nonNumberEntered;
        private const string YourCompanyEmail = "emailto@yourcompany.com";

        private const string FOLDER_DESCRIPTORS = "Descriptors";
        private int _iWarnings;
        private int _iErrors;
        private bool _bRuntimeErrors;
        private StreamReader _readerLog;

        #endregion Member Variables

        #region Constructor
        public Form1()
        {
            InitializeComponent();

            // The items come from Enum.GetNames, which keeps the SelectedIndex cast in LoadForm
            // and the Enum.Parse in UnloadForm in step with the enum.
            cboLogLevel.Items.Clear();

            // The scheduling buttons appear only when the OS major version is 6 or higher, where
            // the Task Scheduler 2.0 interface used by CreateTask exists.
            btnCreateScheduledTask.Visible = Environment.OSVersion.Version.Major >= 6;
            btnStartTaskScheduler.Visible = Environment.OSVersion.Version.Major >= 6;

            foreach (string sItem in Enum.GetNames(typeof(Logging.LogLevel)))
            {
                cboLogLevel.Items.Add(sItem);
            }

            // GetCommandLineArgs includes the executable path, so a length of 2 means exactly one
            // argument. That argument is the settings file path that CreateTask puts in the
            // scheduled action. Any other count starts the interactive setup.
            if (Environment.GetCommandLineArgs().Length == 2)
            {
                _settings = ReadStartupSettings();
                // A missing or unreadable startup file ends the process with code 2.
                // ReadStartupSettings has already written the cause to the event log.
                if (_settings == null)
                    Environment.Exit(2);
            }
            else
            {
                // With no remembered file, the default name in My Documents is proposed.
                // ReadSettings returns defaults if that file does not exist yet.
                txtSettingsFile.Text = string.IsNullOrEmpty(Properties.Settings.Default.LAST_XML_FILE) ? Helper.AppendPath
                    (Environment.GetFolderPath(Environment.SpecialFolder.Personal), Properties.Settings.Default.DEFAULT_SETTINGS_XML_FILE) : Properties.Settings.Default.LAST_XML_FILE;
                _settings = ReadSettings();
            }
            lblSmtpServer.Text = Resources.MAIL_SERVER_LABEL;
        }
        #endregion Constructor

        #region Misc Functions

        //////////////////////////////////////////////////////////////////////
        private void RestoreFormState()
        {
            try
            {
                Point pt = Properties.Settings.Default.Location;
                Size sz = Properties.Settings.Default.Size;
                string sState = Properties.Settings.Default.WindowState;

                // A zero size or a blank state means nothing has been saved yet, so the designer
                // layout is kept.
                if (sz.Width == 0 || sz.Height == 0 || string.IsNullOrWhiteSpace(sState))
                    return;

                FormWindowState fs = sState.Equals("Maximized") ? FormWindowState.Maximized : FormWindowState.Normal;
                switch (fs)
                {
                    case FormWindowState.Normal:
                        // Only the primary screen's working area is tested, so a window saved to
                        // the left (negative X) or past the right edge moves to (0,0). For
                        // example, with a 1920x1040 working area and a window saved at (1500,100)
                        // with size 818x662: 1500+818 = 2318 > 1920, so it opens at (0,0).
                        var bIsOnScreen = !(pt.X < 0 || pt.Y < 0 ||
                            pt.X + sz.Width > Screen.PrimaryScreen.WorkingArea.Width ||
                            pt.Y + sz.Height > Screen.PrimaryScreen.WorkingArea.Height);

                        var bValidSize = sz.Height <= Screen.PrimaryScreen.WorkingArea.Height &&
                            sz.Height > 0 && sz.Width <= Screen.PrimaryScreen.WorkingArea.Width &&
                            sz.Width > 0;

                        WindowState = FormWindowState.Normal;
                        StartPosition = FormStartPosition.Manual;
                        // A saved size larger than the working area is ignored and the designer
                        // size is kept.
                        if (bValidSize)
                            Size = sz;
                        Location = bIsOnScreen ? pt : new Point(0, 0);
                        break;
                    case FormWindowState.Maximized:
                        // Location and Size are set before maximizing, so leaving the maximized
                        // state returns to the saved bounds.
                        StartPosition = FormStartPosition.Manual;
                        Location = pt;
                        Size = sz;
                        WindowState = FormWindowState.Maximized;
                        break;
                }
            }
            catch
            {
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void SaveFormState()
        {
            // When the window is maximized or minimized, RestoreBounds holds the normal-window
            // rectangle. DesktopBounds would store the maximized or minimized bounds instead.
            Rectangle rect = WindowState != FormWindowState.Normal ? RestoreBounds : DesktopBounds;

            // A minimized window is recorded as Normal, so the form never reopens minimized.
            Properties.Settings.Default.WindowState = WindowState == FormWindowState.Maximized ? "Maximized" : "Normal";
            Properties.Settings.Default.Location = rect.Location;
            Properties.Settings.Default.Size = rect.Size;
            Properties.Settings.Default.Save();
        }
        //////////////////////////////////////////////////////////////////////
        private string Subject(Logging.ExitCodes exitCode)
        {
            string sSubject;

            switch (exitCode)
            {
                case Logging.ExitCodes.Success:
                    sSubject = Resources.STATUS_SUCCESS;
                    break;

                case Logging.ExitCodes.Notes:
                    sSubject = Resources.STATUS_NOTES;
                    break;

                case Logging.ExitCodes.Fail:
                    sSubject = Resources.STATUS_FAIL;
                    break;

                // Any other exit code is reported with the failure text.
                default:
                    sSubject = Resources.STATUS_FAIL;
                    break;
            }

            // Both the job token and the task token take JobName. The error and warning counts are
            // the totals for the whole run.
            return _settings.Email.Subject
                .Replace(Properties.Settings.Default.MAIL_SUBJECT_JOB, _settings.JobName)
                .Replace(Properties.Settings.Default.MAIL_SUBJECT_TASK, _settings.JobName)
                .Replace(Properties.Settings.Default.MAIL_SUBJECT_DATETIME, DateTime.Now.ToString(Properties.Settings.Default.DATE_FORMAT))
                .Replace(Properties.Settings.Default.MAIL_SUBJECT_STATUS, sSubject)
                .Replace(Properties.Settings.Default.MAIL_SUBJECT_ERRORS, _iErrors.ToString())
                .Replace(Properties.Settings.Default.MAIL_SUBJECT_WARNINGS, _iWarnings.ToString());
        }

        //////////////////////////////////////////////////////////////////////
        private string LogFolder
        {
            get
            {
                // Any exception, including one from a null _settings, yields an empty folder.
                try
                {
                    return _settings.LogFileFolder;
                }
                catch (Exception)
                {
                    return String.Empty;
                }
            }
        }
        //////////////////////////////////////////////////////////////////////
        private static string FastCheckXMLName(ActiveApp app)
        {
            // The descriptor name is the program id followed by its version. For example, id AB
            // and version 61A give Descriptors\AB61A.xml beside the executable.
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), FOLDER_DESCRIPTORS, app.id + app.version + ".xml");
        }
        //////////////////////////////////////////////////////////////////////
        private List<TestParameters.TestAppParameters> ApplicationsToTest(TestParameters testParameters)
        {
            var list = new List<TestParameters.TestAppParameters>();

            SqlConnection conn = null;
            try
            {
                conn = new SqlConnection(BuildConnectionString(testParameters.serverName, testParameters.loginID, testParameters.loginPW,
                    testParameters.databaseName));
                conn.Open();

                if (Datadict.IsAccpacDatabase(conn))
                {
                    List<ActiveApp> appList = ActiveApp.getActiveAppList(conn);
                    foreach (var app in appList)
                    {
                        // An application is tested only when it is selected in the settings and
                        // its descriptor file exists. deleteOrphans is always false here.
                        if (_settings.ApplicationDictionary.ContainsKey(app.id) &&
                            File.Exists(FastCheckXMLName(app)))
                        {
                            var appTestParams = new TestParameters.TestAppParameters
                            {
                                id = app.id,
                                deleteOrphans = false
                            };
                            list.Add(appTestParams);
                        }
                    }
                }
                conn.Close();
            }
            catch (Exception ex)
            {
                //keep going even if this fails
                LogBoth(ex.Message, EventLogEntryType.Error);
                _bRuntimeErrors = true;
            }
            finally
            {
                if (conn != null)
                {
                    if (conn.State == ConnectionState.Open)
                        conn.Close();
                    // ClearPool empties the pool for this connection string, so no idle pooled
                    // connection to the database stays open after this step.
                    SqlConnection.ClearPool(conn);
                }
            }
            return list;
        }
        //////////////////////////////////////////////////////////////////////
        private void LogApplicationsNotSupported(SqlConnection conn)
        {
            // Get a list of all applications supported by this database
            SqlCommand comm = conn.CreateCommand();

            // sequence 00 entry will tell us the datalevel we actually have installed for each pgm id
            comm.CommandText = "SELECT [SELECTOR], [PGMVER], [DATALEVEL] FROM [CSAPP] WHERE [SEQUENCE]='00'" +
                "AND [SELECTOR]=[PGMID] ORDER BY [SELECTOR]";

            SqlDataReader reader = null;
            try
            {
                // DATALEVEL is read with GetInt16, so the column must be smallint. Any failure
                // propagates to the overload below, which ignores it.
                reader = comm.ExecuteReader();
                while (reader.Read())
                {
                    var app = new ActiveApp
                    {
                        id = reader.GetString(0),
                        version = reader.GetString(1),
                        datalevel = reader.GetInt16(2)
                    };

                    // Test each app – if AS not installed don't warn – rarely used 
                    if (app.id.Equals("AS") && !AccpacPaths.Instance.IsInstalled)
                        continue;

                    // Only applications with no exact descriptor are passed on. LogAppNotSupported
                    // decides whether a message is due.
                    if (!File.Exists(FastCheckXMLName(app)))
                        LogAppNotSupported(app);
                }
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void LogApplicationsNotSupported(TestParameters testParameters)
        {
            // Get a list of all applications supported by this database
            SqlConnection conn = null;
            // This overload uses a connection of its own and ignores every failure, so this report
            // can never stop the run.
            try
            {
                conn = new SqlConnection(BuildConnectionString(testParameters.serverName, testParameters.loginID, testParameters.loginPW,
                    testParameters.databaseName));
                conn.Open();

                LogApplicationsNotSupported(conn);

                conn.Close();
            }
            catch
            {
                //keep going even if this fails
            }
            finally
            {
                if (conn != null)
                {
                    if (conn.State == ConnectionState.Open)
                        conn.Close();
                    SqlConnection.ClearPool(conn);
                }
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void LogAppNotSupported(ActiveApp app)
        {
            string sPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (sPath == null)
                return; // impossible to happen'

            sPath = Path.Combine(sPath, FOLDER_DESCRIPTORS);
            try
            {
                string sFirstVersion = string.Empty;
                string sLastVersion = string.Empty;

                // The ? wildcard matches zero or one character, so a name like AB6.xml is returned
                // too. The character test below keeps only names with two digits and a letter at
                // positions 2 to 4. That test assumes a two-character id.
                string[] files = Directory.GetFiles(sPath, app.id + "???.xml");
                foreach (string sFile in files)
                {
                    var fileInfo = new FileInfo(sFile);
                    char[] chars = fileInfo.Name.ToCharArray();
                    if (!Char.IsDigit(chars[2]) || !Char.IsDigit(chars[3]) || !Char.IsLetter(chars[4]))
                        continue;

                    // Versions are compared as ordinal strings, which orders codes of the same
                    // shape: 61A < 62A < 65A. The lowest and highest codes found bound the
                    // supported range.
                    string sSupportVersion = fileInfo.Name.Substring(2, 3).ToUpper();
                    if (string.IsNullOrWhiteSpace(sFirstVersion))
                        sFirstVersion = sSupportVersion;
                    if (string.IsNullOrWhiteSpace(sLastVersion))
                        sLastVersion = sSupportVersion;
                    if (string.Compare(sSupportVersion, sFirstVersion, StringComparison.Ordinal) < 0)
                        sFirstVersion = sSupportVersion;
                    if (string.Compare(sSupportVersion, sLastVersion, StringComparison.Ordinal) > 0)
                        sLastVersion = sSupportVersion;
                }

                // When no usable descriptor exists for this id, the application is not supported
                // at all and nothing is logged.
                if (string.IsNullOrWhiteSpace(sFirstVersion) || string.IsNullOrWhiteSpace(sLastVersion))
                    return;

                // A version that falls inside the range but has no descriptor of its own gets a
                // message from neither test.
                if (string.Compare(app.version.ToUpper(), sFirstVersion, StringComparison.Ordinal) < 0)
                {
                    // app version is lower than our lowest version and is not supported by us
                    LogBoth(Application.ProductName + " supports " + app.id + ", but does not support version " +
                            app.id + app.version + ".", EventLogEntryType.Warning);
                }

                if (string.Compare(app.version.ToUpper(), sLastVersion, StringComparison.Ordinal) > 0)
                {
                    // app version is higher than our highest version and is not supported by us
                    LogBoth(Application.ProductName + " supports " + app.id + ", but does not support version " +
                            app.id + app.version + ". You should upgrade to the latest version of " + Application.ProductName + " by downloading it from LansaTra.com.", EventLogEntryType.Warning);
                }
            }
            catch (Exception)
            {
                // catch all errors so the check for unsupported version never causes a failure of the process
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void HandleAppStartingEvent(TestEvent e)
        {
            if (_log == null)
                return;
            if (_log.Level != Logging.LogLevel.Detail)
                return;
            _log.Screen("Checking Application: " + e.appId + " " + e.appVersion);
        }
        private void HandleAppFinishedEvent(TestEvent e)
        {
            // Per-application results are shown only at Detail level. The nesting is restored in
            // finally even if logging throws.
            if (_log.Level != Logging.LogLevel.Detail)
                return;
            int nesting = _log.Nesting;
            _log.Nesting++;
            try
            {
                foreach (TestParameters.TestAppParameters appParam in _testParameters.appList)
                {
                    string sErrors;
                    switch (e.numErrors)
                    {
                        case 0:
                            sErrors = "No Errors Found";
                            break;
                        case 1:
                            sErrors = "1 Error Found";
                            break;
                        default:
                            sErrors = string.Format("{0} Errors Found", e.numErrors);
                            break;
                    }

                    // Only the first entry with the event's id prints a line.
                    if (appParam.id == e.appId)
                    {
                        switch (e.status)
                        {
                            case AppStatus.Completed: //completed
                                _log.Screen("Completed - " + sErrors + ".");
                                break;

                            case AppStatus.CompletedWithExceptions: //completed with exceptions
                                _log.Screen("Completed With Exception(s) - " + sErrors + ".");
                                break;

                            case AppStatus.Skipped: //skipped
                                _log.Screen("Not Tested");
                                break;

                            case AppStatus.DidNotComplete: //did not complete
                                _log.Screen("Did Not Complete");
                                break;

                            case AppStatus.Cancelled: //cancelled
                                _log.Screen("Cancelled");
                                break;

                            case AppStatus.NoXMLFile: //no app xml file
                                _log.Screen("Not Tested. Application descriptor not available.");
                                break;

                            default:
                                _log.Screen("Other");
                                break;
                        }
                        break;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                _log.Nesting = nesting;
            }
        }
        private static void HandleTestStartingEvent(TestEvent e)
        {
        }
        private static void HandleTestFinishedEvent(TestEvent e)
        {
        }

        public bool TestEventCallback(TestEvent e)
        {
            switch (e.eventId)
            {
                case TestEventID.AppStarting:
                    HandleAppStartingEvent(e);
                    break;

                case TestEventID.AppFinished:
                    HandleAppFinishedEvent(e);
                    break;

                case TestEventID.TestStarting:
                    HandleTestStartingEvent(e);
                    break;

                case TestEventID.TestFinished:
                    HandleTestFinishedEvent(e);
                    break;
            }
            // The result goes back to TestEngine. It turns false only after btnCancel_Click has
            // set Canceled on the current log.
            return _log == null || !_log.Canceled;
        }

        private void LogBoth(string sLine)
        {
            _log.Screen(sLine);
            _log.Append(sLine);
        }

        private void LogBoth(string sLine, EventLogEntryType e)
        {
            _log.Screen(sLine, e);
            _log.Append(sLine, e);
        }

        private bool AnyDatabasesToTest()
        {
            foreach (Database db in _settings.Databases)
            {
                // At least one row must be both enabled and named.
                if (!string.IsNullOrEmpty(db.DatabaseName) && db.Enabled)
                    return true;
            }
            return false;
        }

        private bool ValidDatabase(TestParameters testParameters, Database database)
        {
            SqlConnection conn = null;
            try
            {
                conn = new SqlConnection(BuildConnectionString(testParameters.serverName, testParameters.loginID, testParameters.loginPW,
                    testParameters.databaseName));
                conn.Open();
                bool bValidDatabase = Datadict.IsAccpacDatabase(conn);
                conn.Close();

                if (bValidDatabase)
                    return true;
                _log.Screen(string.Format(Resources.MSG_NOT_ACCPAC_DATABASE, database.DatabaseName));
                _log.Screen(string.Empty);
                return false;
            }
            catch (Exception ex)
            {
                // Connection errors are written with Screen only, not Append. They do not count as
                // runtime errors.
                _log.Screen("Cannot connect to database " + database.DatabaseName + ". Error=" + ex.Message);
                _log.Screen(string.Empty);
                return false;
            }
            finally
            {
                if (conn != null)
                {
                    if (conn.State == ConnectionState.Open)
                        conn.Close();
                    SqlConnection.ClearPool(conn);
                }
            }
        }
        private void FastDataIntegrity()
        {
            var sw = new Stopwatch();
            sw.Start();

            // A fresh Logging object is made for each run. It is set back to null in finally, and
            // btnCancel_Click, HandleAppStartingEvent and TestEventCallback all check for null
            // before using it.
            _log = new Logging
            {
                LogFilePath = LogFolder,
                TextBox = txtLog,
                Level = _settings.Loglevel,
                Delay = _settings.Delay,
                MaximumDelay = _settings.MaximumDelay
            };
            int nesting = _log.Nesting;
            // These are the totals across all databases. EmailNotification and Subject read them
            // after the loop.
            _iWarnings = 0;
            _iErrors = 0;
            _bRuntimeErrors = false;
            try
            {
                LogBoth(Application.ProductName + " " + AboutBox.BuildNumber + " " + string.Format(Resources.LOG_BANNER, Resources.STARTED, Environment.MachineName));
                LogLicense();
                LogOptions();

                if (!AnyDatabasesToTest())
                {
                    LogBoth("There are no databases enabled to check.");
                    return;
                }
                if (_settings.Applications.Count < 1)
                {
                    LogBoth("There are no applications selected to check.");
                    return;
                }

                foreach (Database db in _settings.Databases)
                {
                    // Canceled is set by btnCancel_Click. The remaining databases are skipped, but
                    // the summary and the email in finally still run.
                    if (_log.Canceled)
                        break;

                    if (!db.Enabled || string.IsNullOrEmpty(db.DatabaseName))
                        continue;

                    _log.Screen(!string.IsNullOrEmpty(db.CompanyName) ? "Checking " + dgDatabases.Columns[databaseName.Index].HeaderText + ":" +
                        db.DatabaseName + " for " + dgDatabases.Columns[companyName.Index].HeaderText + ":" +
                        db.CompanyName : "Checking " + dgDatabases.Columns[databaseName.Index].HeaderText + ":" + db.DatabaseName);

                    // Every path out of the loop body must undo this increment. If an exception
                    // escapes, the finally block restores the saved nesting.
                    _log.Nesting++;

                    _testParameters = new TestParameters
                    {
                        serverName = _settings.Server.Name,
                        loginID = _settings.Server.LoginId,
                        loginPW = _settings.Server.ClearPassword,
                        databaseName = db.DatabaseName,
                        logfolderName = _log.LogFilePath,
                        logfileName = _log.LogFileName,
                        logAppend = true,
                        earliestFiscalYear = null,
                        maxErrorsPerTest = _settings.MaximumErrors,
                        testInactiveRecords = _settings.CheckInactiveRecords,
                        testForMissingReqOptFlds = _settings.CheckMissingRequiredOptionalFields,
                        testCompletedTransactions = _settings.CheckCompletedTransactions
                    };

                    // A database that cannot be opened, or is not an Accpac database, is reported
                    // and skipped. It adds nothing to the errors, the warnings or the runtime
                    // flag.
                    if (!ValidDatabase(_testParameters, db))
                    {
                        _log.Nesting--;
                        continue;
                    }
                    // earliestFiscalYear stays null, meaning no year limit, unless a year was
                    // chosen. The form stores an empty string for all years.
                    if (!string.IsNullOrEmpty(_settings.FiscalYear))
                        _testParameters.earliestFiscalYear = _settings.FiscalYear;

                    // On failure, ApplicationsToTest logs the error as a runtime error and returns
                    // whatever it had gathered, which is often nothing. An empty list means no
                    // test runs for this database.
                    _testParameters.appList = ApplicationsToTest(_testParameters);

                    LogApplicationsNotSupported(_testParameters);

                    if (_testParameters.appList.Count > 0)
                    {
                        _engine = new TestEngine();
                        _engine.SetCallback(TestEventCallback);
                        _testResults = new TestResults();

                        // Totals are added only when TestDatabase returns true. A false result
                        // leaves the counters unchanged.
                        if (_engine.TestDatabase(_testParameters, out _testResults))
                        {
                            if (_testResults.totalWarnings > 0 || _testResults.totalErrors > 0 || _testResults.runtimeError)
                            {
                                _log.Screen(string.Empty);
                            }
                            if (_testResults.totalWarnings > 0)
                            {
                                _log.Screen(string.Format("There were {0} integrity warning(s) detected.", _testResults.totalWarnings));
                            }
                            if (_testResults.totalErrors > 0)
                            {
                                _log.Screen(string.Format("There were {0} integrity error(s) detected.", _testResults.totalErrors));
                            }
                            if (_testResults.runtimeError)
                            {
                                _log.Screen("Runtime error detected.");
                            }

                            _iWarnings += _testResults.totalWarnings;
                            _iErrors += _testResults.totalErrors;
                            if (_testResults.runtimeError)
                                _bRuntimeErrors = true;
                            _log.Screen(string.Empty);
                        }
                    }
                    _log.Nesting--;
                }
            }
            catch (Exception ex)
            {
                LogBoth(ex.Message);
            }
            finally
            {
                sw.Stop();
                _log.Nesting = nesting;
                // The finally block writes the summary even after an early return for no databases
                // or no applications, and after an exception.
                if (_iWarnings > 0 || _iErrors > 0 || _bRuntimeErrors)
                {
                    _log.Append(string.Empty);
                }
                if (_iWarnings > 0)
                {
                    LogBoth(string.Format("There were {0} warning(s) detected in all databases.", _iWarnings));
                }
                if (_iErrors > 0)
                {
                    LogBoth(string.Format("There were {0} error(s) detected in all databases.", _iErrors));
                }
                if (_bRuntimeErrors)
                {
                    LogBoth("There were runtime error(s) detected checking all databases.");
                }
                if (_log.Canceled)
                {
                    LogBoth(string.Format(Resources.MSG_CANCELED_BY_USER,
                        Application.ProductName));
                }

                string sTaskEndingMessage;

                if (_log.Errors)
                    sTaskEndingMessage = Resources.MSG_FAILED;
                else if (_log.Warnings)
                    sTaskEndingMessage = Resources.MSG_WARNINGS;
                else
                    sTaskEndingMessage = Resources.MSG_SUCCEEDED;

                sTaskEndingMessage = string.Format(sTaskEndingMessage, Application.ProductName);

                LogBoth(string.Empty);
                LogBoth(sTaskEndingMessage + " " + String.Format(Resources.MSG_TOTAL_TIME, Helper.ElapsedTime(sw)));

                // The email decision uses the totals gathered above, so a cancelled run still
                // mails what it found.
                if (EmailNotification)
                {
                    if (!string.IsNullOrWhiteSpace(_settings.Email.ServerName))
                    {
                        // An address containing YourCompanyEmail is refused and only a warning is
                        // logged.
                        if (EmailToYourCompanyDotCom(_settings.Email.To))
                        {
                            LogBoth(_settings.Email.To + " is not a valid email address.", EventLogEntryType.Warning);
                        }
                        else
                        {
                            // The attachment list is rebuilt on each run, so only this run's log
                            // file is sent.
                            _settings.Email.Attachments.Clear();
                            _settings.Email.Attachments.Add(_log.LogFileName);
                            int nBackoff = 0;
                            bool bSslFallback;
                            // Subject is rebuilt on every attempt, so its date and time show when
                            // that attempt was made, not when the run ended. Between attempts the
                            // code waits in _log.BinaryExponentialBackoff, and _log was built with
                            // the Delay and MaximumDelay settings. The retries stop when that call
                            // returns false.
                            while (!_settings.Email.Send(_log, false, out bSslFallback, Subject(_log.ExitCode)))
                            {
                                nBackoff ++;
                                if (!_log.BinaryExponentialBackoff(nBackoff))
                                {
                                    // After the last retry the failure is written to the screen
                                    // only.
                                    _log.Screen(string.Format(Resources.ERROR_EMAIL_FAILED, _settings.Email.To), EventLogEntryType.Error);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        LogBoth(string.Format(Resources.ERROR_CANNOT_BE_BLANK, Resources.MAIL_SERVER_LABEL), EventLogEntryType.Warning);
                    }
                }
                // With the log dropped, btnCancel_Click and TestEventCallback do nothing until the
                // next run.
                _log = null;
            }
        }

        //////////////////////////////////////////////////////////////////////
        private bool EmailNotification
        {
            get
            {
                if (!_settings.Email.Notification)
                    return false;
                // With notification on and the restriction off, mail always goes out. With the
                // restriction on, warnings and runtime errors count as well as errors.
                if (!_settings.Email.OnlySendEmailIfErrorsDetected)
                    return true;
                return (_settings.Email.OnlySendEmailIfErrorsDetected && (_iErrors > 0 || _iWarnings > 0 || _bRuntimeErrors));
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void DisableControls()
        {
            // Only the form's direct children are switched. Controls inside them follow their
            // parent's Enabled state.
            foreach (Control ctrl in Controls)
            {
                try
                {
                    ctrl.Enabled = false;
                }
                catch (Exception)
                {
                }
            }
            txtLog.Enabled = true;
            btnProcess.Visible = false;
            btnClose.Visible = false;
            // Cancel takes the place of Run while a check is running, and Form1_FormClosing uses
            // its visibility to refuse closing.
            btnCancel.Location = btnProcess.Location;
            btnCancel.Enabled = true;
            btnCancel.Visible = true;
            Application.DoEvents();
        }
        //////////////////////////////////////////////////////////////////////
        private void EnableControls()
        {
            foreach (Control ctrl in Controls)
            {
                try
                {
                    ctrl.Enabled = true;
                }
                catch (Exception)
                {
                }
            }
            btnCancel.Visible = false;
            btnCancel.Enabled = false;
            btnProcess.Visible = true;
            btnClose.Visible = true;
            Application.DoEvents();
        }
        //////////////////////////////////////////////////////////////////////
        private void btnProcess_Click(object sender, EventArgs e)
        {
            // Only Yes starts a run; No and Cancel both leave everything unchanged.
            DialogResult answer = MessageBox.Show(Resources.MSG_PROCEED, Application.ProductName, MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (answer == DialogResult.Yes)
            {
                try
                {
                    DisableControls();

                    // remember settings file name so we don't have to select this file again next time we're opened
                    Properties.Settings.Default.LAST_XML_FILE = txtSettingsFile.Text;
                    Properties.Settings.Default.Save();

                    // clear log window before next run
                    txtLog.Clear();
                    TabConfig.SelectTab(tabLog);
                    TabConfig.Refresh();
                    // DoEvents lets the cleared log and the selected tab paint before the check
                    // runs on this thread.
                    Application.DoEvents();

                    // UnloadForm copies the screen into _settings, so the run uses what is shown
                    // even if it was never saved to the file.
                    UnloadForm();
                    FastDataIntegrity();
                }
                catch (Exception ex)
                {
                    Logging.DisplayException("btnProcess_Click", ex);
                }
                finally
                {
                    // EnableControls runs whether the check completed, was cancelled or threw.
                    EnableControls();
                }
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void btnSignOnTest_Click(object sender, EventArgs e)
        {
            var log = new Logging { TextBox = txtLog };
            try
            {
                log.Screen(string.Format(Resources.MSG_STARTED, btnSignOnTest.Text));
                Enabled = false;
                Cursor = Cursors.WaitCursor;

                // No database name is given, so this only proves the server login against the
                // login's default database.
                var conn = new SqlConnection(BuildConnectionString(cbServerName.Text, txtLoginID.Text, txtPassword.Text, null));
                conn.Open();
                conn.Close();

                log.Screen(string.Format(Resources.MSG_SUCCEEDED, btnSignOnTest.Text));

                Logging.DisplayMessage(string.Format(Resources.MSG_SUCCEEDED, btnSignOnTest.Text));
            }
            catch (Exception ex)
            {
                log.Screen(ex.Message);
                log.Screen(string.Format(Resources.MSG_FAILED, btnSignOnTest.Text));
                Logging.DisplayError(string.Format(Resources.MSG_FAILED, btnSignOnTest.Text) + " " + Resources.MSG_SEE_LOG_TAB);
            }
            finally
            {
                Enabled = true;
                Cursor = Cursors.Default;
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void InitFiscalYearsComboBox()
        {
            cboFiscalYear.Items.Clear();
            // Offers next year and the 19 years before it. For year Y the items run from Y+1 down
            // to Y-18.
            int currentYear = DateTime.Now.Year + 1;
            for (int i = 0; i < 20; i++)
            {
                cboFiscalYear.Items.Add((currentYear - i).ToString(CultureInfo.InvariantCulture));
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void LoadForm()
        {
            // Get Applications read from this program's Applications.xml
            _applicationList = LoadApplicationList();
            InitFiscalYearsComboBox();

            // Almost cannot happen unless Applications.xml is corrupt
            if (_applicationList.Selectors.Count < 1)
            {
                if (Logging.Interactive)
                    Logging.WriteToEventLog(string.Format(Resources.MSG_NO_APPLICATIONS, Application.ProductName), EventLogEntryType.Error);
                else
                    DisplayError(Resources.MSG_NO_APPLICATIONS);
                // With no selectors nothing can be chosen or tested, so the process ends with code
                // 2.
                Environment.Exit(2);
            }

            txtTaskName.Text = _settings.JobName;
            cbServerName.Text = _settings.Server.Name;
            txtLoginID.Text = _settings.Server.LoginId;
            txtPassword.Text = _settings.Server.ClearPassword;
            txtLogFileFolder.Text = _settings.LogFileFolder;

            dgDatabases.AutoGenerateColumns = false;
            // BindingList wraps _settings.Databases without copying it, so grid edits land in the
            // same Database objects. UnloadForm still rebuilds the list from the rows.
            var dbs = new BindingList<Database>(_settings.Databases)
            {
                AllowNew = true,
                AllowRemove = true
            };
            dgDatabases.DataSource = dbs;

            chkAllDBs.Tag = 0;
            foreach (Database db in _settings.Databases)
            {
                if (db.Enabled)
                    chkAllDBs.Tag = (int)chkAllDBs.Tag + 1;
            }
            // The header box starts checked only when every database is enabled. With no
            // databases, 0 equals 0, so it also starts checked.
            chkAllDBs.Checked = ((int)chkAllDBs.Tag == _settings.Databases.Count);

            txtDelay.Text = _settings.Delay.ToString(CultureInfo.InvariantCulture);
            txtMaxDelay.Text = _settings.MaximumDelay.ToString(CultureInfo.InvariantCulture);

            dgApplications.AutoGenerateColumns = false;
            chkAllApps.Tag = 0;
            foreach (ApplicationSelector app in _applicationList.Selectors)
            {
                if (_settings.ApplicationDictionary.ContainsKey(app.Selector))
                {
                    app.Selected = true;
                    chkAllApps.Tag = (int)chkAllApps.Tag + 1;
                }
            }
            chkAllApps.Checked = ((int)chkAllApps.Tag == _applicationList.Selectors.Count);
            dgApplications.DataSource = _applicationList.Selectors;

            // The year text is set before the radio buttons. Their CheckedChanged handlers clear
            // it for All, and for Range fill in the current year only when it is empty.
            cboFiscalYear.Text = _settings.FiscalYear;

            if (string.IsNullOrEmpty(_settings.FiscalYear))
            {
                rbtnAll.Checked = true;
                rbtnRange.Checked = false;
            }
            else
            {
                rbtnAll.Checked = false;
                rbtnRange.Checked = true;
            }

            chkTestInactiveRecords.Checked = _settings.CheckInactiveRecords;
            chkTestReqOptFlds.Checked = _settings.CheckMissingRequiredOptionalFields;
            chkTestCompletedTransactions.Checked = _settings.CheckCompletedTransactions;
            txtMaxErrors.Text = _settings.MaximumErrors.ToString(CultureInfo.InvariantCulture);

            //Email Tab
            chkSendMailTo.Checked = _settings.Email.Notification;

            txtSmtpServer.Text = _settings.Email.ServerName;
            txtSmtpPort.Text = _settings.Email.ServerPort.ToString(CultureInfo.InvariantCulture);
            chkEnableSSL.Checked = _settings.Email.EnableSsl;

            txtSMTPAccountName.Text = _settings.Email.Account;
            txtSMTPPassword.Text = _settings.Email.ClearPassword;

            txtMailFrom.Text = _settings.Email.From;
            txtMailTo.Text = _settings.Email.To;

            txtMailSubject.Text = _settings.Email.Subject;
            chkOnlySendEmailIfErrorsOrWarningsDetected.Checked = _settings.Email.OnlySendEmailIfErrorsDetected;

            // Called directly because assigning Checked the value it already has raises no
            // CheckedChanged. Without this call gpbEmail would not match the checkbox.
            chkSendMailTo_CheckedChanged();

            // The index maps back to the enum because the constructor added the names in
            // Enum.GetNames order. This holds only while LogLevel values run 0, 1, 2… without
            // gaps.
            cboLogLevel.SelectedIndex = (int)_settings.Loglevel;
        }
        //////////////////////////////////////////////////////////////////////
        private void UnloadForm()
        {
            _settings.JobName = txtTaskName.Text;
            _settings.Server.Name = cbServerName.Text;
            _settings.Server.LoginId = txtLoginID.Text;
            _settings.Server.ClearPassword = txtPassword.Text;
            _settings.LogFileFolder = txtLogFileFolder.Text;

            var databases = new List<Database>();
            foreach (DataGridViewRow dr in dgDatabases.Rows)
            {
                if (dr.IsNewRow)
                    continue;
                var db = new Database
                {
                    DatabaseName = dr.Cells[databaseName.Index].FormattedValue.ToString(),
                    CompanyName = dr.Cells[companyName.Index].FormattedValue.ToString(),
                    Enabled = Convert.ToBoolean(dr.Cells[enabled.Index].FormattedValue.ToString()),
                    Changed = false
                };
                databases.Add(db);
            }
            _settings.Databases = databases;

            var apps = new List<string>();
            foreach (DataGridViewRow dr in dgApplications.Rows)
            {
                if (dr.IsNewRow)
                    continue;
                if (Convert.ToBoolean(dr.Cells[selected.Index].FormattedValue.ToString()))
                    apps.Add(dr.Cells[selector.Index].FormattedValue.ToString());
            }
            _settings.Applications = apps;

            _settings.FiscalYear = cboFiscalYear.Text;
            // MaximumErrors, ServerPort, Delay and MaximumDelay must hold digits. An empty box
            // makes Convert.ToInt32 throw FormatException out of UnloadForm.
            _settings.MaximumErrors = Convert.ToInt32(txtMaxErrors.Text);
            _settings.CheckInactiveRecords = chkTestInactiveRecords.Checked;
            _settings.CheckMissingRequiredOptionalFields = chkTestReqOptFlds.Checked;
            _settings.CheckCompletedTransactions = chkTestCompletedTransactions.Checked;

            // Email tab
            _settings.Email.Notification = chkSendMailTo.Checked;

            _settings.Email.ServerName = txtSmtpServer.Text;
            _settings.Email.ServerPort = Convert.ToInt32(txtSmtpPort.Text);
            _settings.Email.EnableSsl = chkEnableSSL.Checked;

            _settings.Email.Account = txtSMTPAccountName.Text;
            _settings.Email.ClearPassword = txtSMTPPassword.Text;

            _settings.Email.From = txtMailFrom.Text;
            _settings.Email.To = txtMailTo.Text;
            _settings.Email.Subject = txtMailSubject.Text;
            _settings.Email.OnlySendEmailIfErrorsDetected = chkOnlySendEmailIfErrorsOrWarningsDetected.Checked;

            _settings.Delay = Convert.ToInt32(txtDelay.Text);
            _settings.MaximumDelay = Convert.ToInt32(txtMaxDelay.Text);

            // cboLogLevel.Text must be one of the enum names the constructor loaded. Enum.Parse
            // throws on anything else, including an empty selection.
            _settings.Loglevel = (Logging.LogLevel)Enum.Parse(typeof(Logging.LogLevel), cboLogLevel.Text);
        }
        //////////////////////////////////////////////////////////////////////
        private void SaveSettings()
        {
            try
            {
                // StreamWriter replaces an existing file. Changed is cleared and the path
                // remembered only after serialization succeeds.
                using (var sw = new StreamWriter(txtSettingsFile.Text))
                {
                    var xs = new XmlSerializer(_settings.GetType());
                    xs.Serialize(sw, _settings);
                    _settings.Changed = false;
                    Properties.Settings.Default.LAST_XML_FILE = txtSettingsFile.Text;
                    Properties.Settings.Default.Save();
                }
            }
            catch (Exception ex)
            {
                Logging.DisplayError(string.Format(Resources.ERROR_SAVE_SETTINGS, txtSettingsFile.Text, ex.Message));
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void btnSave_Click(object sender, EventArgs e)
        {
            UnloadForm();
            SaveFileDialog1.FileName = txtSettingsFile.Text;
            SaveFileDialog1.Filter = Resources.XML_FILE_FILTER;
            SaveFileDialog1.DefaultExt = "xml";
            if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtSettingsFile.Text = SaveFileDialog1.FileName;
                SaveSettings();
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void btnSettingsFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog1.FileName = txtSettingsFile.Text;
            OpenFileDialog1.Filter = Resources.XML_FILE_FILTER;
            OpenFileDialog1.DefaultExt = "xml";
            OpenFileDialog1.CheckFileExists = true;
            if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtSettingsFile.Text = OpenFileDialog1.FileName;
                _settings = ReadSettings();
                LoadForm();
            }
        }
        //////////////////////////////////////////////////////////////////////
        private Settings ReadSettings()
        {
            // A missing file silently yields default settings. An unreadable file shows an error
            // and also falls back to defaults.
            var xml = new Settings();
            // Read and validate settings file
            if (File.Exists(txtSettingsFile.Text))
            {
                using (var sr = new StreamReader(txtSettingsFile.Text))
                {
                    try
                    {
                        var xs = new XmlSerializer(xml.GetType());
                        xml = (Settings)xs.Deserialize(sr) ?? new Settings();
                    }
                    catch (Exception)
                    {
                        Logging.DisplayError(string.Format(Resources.ERROR_READ_SETTINGS, txtSettingsFile.Text, lblSettingsFile.Text));
                    }
                }
                // Changed is cleared after reading, whether or not the deserialization succeeded.
                xml.Changed = false;
                return xml;
            }
            return new Settings();
        }
        //////////////////////////////////////////////////////////////////////
        private Settings ReadStartupSettings()
        {
            // Errors go to the Windows event log rather than a dialog. Any failure returns null,
            // which the constructor turns into exit code 2.
            string fileName = Environment.GetCommandLineArgs()[1];
            // The path is shown in the settings box so that later saves and messages name this
            // file.
            txtSettingsFile.Text = fileName;

            // Read and validate settings file
            if (File.Exists(fileName))
            {
                using (var sr = new StreamReader(fileName))
                {
                    try
                    {
                        var xs = new XmlSerializer(typeof(Settings));
                        var xmlDefs = (Settings)xs.Deserialize(sr);
                        if (xmlDefs == null)
                        {
                            Logging.WriteToEventLog(string.Format(Resources.ERROR_READ_SETTINGS, txtSettingsFile.Text, lblSettingsFile.Text), EventLogEntryType.Error);
                        }
                        return xmlDefs;
                    }
                    catch (Exception)
                    {
                        Logging.WriteToEventLog(string.Format(Resources.ERROR_READ_SETTINGS, txtSettingsFile.Text, lblSettingsFile.Text), EventLogEntryType.Error);
                    }
                }
            }
            else
            {
                Logging.WriteToEventLog(string.Format(Resources.ERROR_READ_SETTINGS, txtSettingsFile.Text, lblSettingsFile.Text), EventLogEntryType.Error);
            }
            return null;
        }
        //////////////////////////////////////////////////////////////////////
        private string LicenseFilePath
        {
            get
            {
                var wpfCommonApplicationData = new CommonApplicationData(Application.CompanyName, Application.ProductName);
                return Helper.AppendPath(wpfCommonApplicationData.ApplicationFolderPath, Properties.Settings.Default.LICENSE_FILE);
            }
        }
        //////////////////////////////////////////////////////////////////////
        private LansaTra.Helpers.License.LicenseData ReadLicense()
        {
            // Starts as an empty license for PRODUCT_CODE. A missing or unreadable file returns it
            // in that state, and callers then test Activated().
            var license = new LansaTra.Helpers.License.LicenseData(PRODUCT_CODE);
            // Read and validate license file
            if (File.Exists(LicenseFilePath))
            {
                var lf = new LicenseFile();
                using (var sr = new StreamReader(LicenseFilePath))
                {
                    try
                    {
                        var xs = new XmlSerializer(lf.GetType());
                        lf = (LicenseFile)xs.Deserialize(sr);
                        if (lf != null)
                        {
                            license.Licensee = lf.Licensee;
                            license.ClientID = lf.ClientID;
                            license.LicenseKey = lf.LicenseKey;
                        }
                    }
                    catch (Exception)
                    {
                        // A damaged file is treated the same as no file.
                        license = new LansaTra.Helpers.License.LicenseData(PRODUCT_CODE);
                    }
                }
            }
            return license;
        }
        //////////////////////////////////////////////////////////////////////
        private bool SaveLicense()
        {
            try
            {
                // Writes whatever _licenseData holds after the License dialog has closed. A
                // failure is shown and returns false, which ValidateLicense treats as a refusal to
                // continue.
                using (var sw = new StreamWriter(LicenseFilePath))
                {
                    var lf = new LicenseFile();
                    var xs = new XmlSerializer(lf.GetType());
                    lf.Licensee = _licenseData.Licensee;
                    lf.ClientID = _licenseData.ClientID;
                    lf.LicenseKey = _licenseData.LicenseKey;
                    xs.Serialize(sw, lf);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logging.DisplayError(string.Format(Resources.ERROR_SAVE_LICENSE, Application.ProductName, ex.Message));
            }
            return false;
        }
        //////////////////////////////////////////////////////////////////////
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveFormState();
        }

        //////////////////////////////////////////////////////////////////////
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // if user closed before a previous integrity check completed, cancel the close to avoid unhandled exceptions
            if (e.CloseReason == CloseReason.UserClosing && btnCancel.Visible)
            {
                e.Cancel = true;
                return;
            }

            // Changed is tested after UnloadForm has copied every control back into _settings.
            UnloadForm();
            if (_settings.Changed)
            {
                switch (MessageBox.Show(string.Format(Resources.MSG_SAVE_XML, txtSettingsFile.Text), Application.ProductName,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    case DialogResult.Yes:
                        SaveSettings();
                        break;
                    case DialogResult.No:
                        break;
                    case DialogResult.Cancel:
                        // Cancel keeps the form open with the edits still in place.
                        e.Cancel = true;
                        break;
                }
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void Form1_Load(object sender, EventArgs e)
        {
            // The size at load, before Form1_Shown applies any saved size, becomes the minimum.
            MinimumSize = Size;
            if (Properties.Settings.Default.UpgradeRequired)
            {
                // Upgrade carries user settings forward. Clearing the flag and saving makes this
                // happen only once.
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.UpgradeRequired = false;
                Properties.Settings.Default.Save();
            }
            Text = Application.ProductName;

            // The select-all boxes become children of the grids so that they paint over the header
            // cell. The CellPainting handlers position them.
            dgDatabases.Controls.Add(chkAllDBs);
            dgApplications.Controls.Add(chkAllApps);

            if (!UnlockChilkat())
                Environment.Exit(2);

            // If this is executed from the command line, no need to display anything
            if (Logging.Interactive)
                return;

            // Reached only when Logging.Interactive is false. The check then runs right here with
            // no license dialogs, and the process exits before Form1_Shown can do its own setup.
            // Setting _bDisplayed keeps Shown from repeating that setup.
            _bDisplayed = true;
            _licenseData = ReadLicense();
            if (!_licenseData.Activated())
            {
                Logging.DisplayError(string.Format(Resources.ERROR_LICENSE_INVALID, Application.ProductName));
                Environment.Exit(2);
            }
            // Unlike ValidateLicense, this path gives no grace-period warning and no chance to
            // enter a new key. It only refuses to run.
            if (_licenseData.Expired(0))
            {
                Logging.DisplayError(string.Format(Resources.ERROR_LICENSE_EXPIRED, Application.ProductName));
                Environment.Exit(2);
            }
            // LoadForm and UnloadForm run even though no form is visible. LogOptions and the
            // database banner read the grids and text boxes rather than _settings, and this way
            // the run sees the same values the interactive path would.
            LoadForm();
            Enabled = false;
            UnloadForm();
            FastDataIntegrity();
            Enabled = true;
            // The exit code is 0 whatever the run found. Only a settings, Chilkat, application
            // list or license failure ends the process with code 2.
            Environment.Exit(0);
        }

        //////////////////////////////////////////////////////////////////////
        private void Form1_Shown(object sender, EventArgs e)
        {
            // The guard makes the interactive setup run at most once.
            if (_bDisplayed)
                return;
            _bDisplayed = true;
            // Window placement is restored only on the interactive path.
            RestoreFormState();
            if (!ValidateLicense())
                Environment.Exit(2);
            LoadForm();
        }
        //////////////////////////////////////////////////////////////////////
        private bool ValidateLicense()
        {
            _licenseData = ReadLicense();

            // The license dialog is shown again until the key activates. Cancel or a failed save
            // returns false, and the caller exits with code 2.
            while (!_licenseData.Activated())
            {
                var wpfLicense = new License(_licenseData, Properties.Settings.Default.URLLatestFeatures);
                if (wpfLicense.ShowDialog(Owner) == DialogResult.Cancel)
                    return false;
                if (!SaveLicense())
                    return false;
            }
            if (_licenseData.Expired(0))
            {
                while (_licenseData.Expired(0))
                {
                    if (ExpiredLicensePrompt() != DialogResult.Yes)
                        return false;
                    if (!SaveLicense())
                        return false;
                }
            }
            else
            {
                int daysToExpire;
                // This is reached only when the key has not yet expired. Inside the
                // LICENSE_GRACE_PERIOD window of 30 days the user is offered a new key, and
                // declining still lets the program run.
                if (_licenseData.Expired(LICENSE_GRACE_PERIOD, out daysToExpire))
                {
                    // Expired(0) was false a moment ago, so this normally shows the expiring
                    // prompt. A daysToExpire of 0 or 1 selects the "today" or singular wording.
                    DialogResult answer = _licenseData.Expired(0) ? ExpiredLicensePrompt() : ExpiringLicensePrompt(daysToExpire);
                    if (answer == DialogResult.Yes)
                    {
                        if (!SaveLicense())
                            return false;
                    }
                    if (_licenseData.Expired(0))
                    {
                        while (_licenseData.Expired(0))
                        {
                            if (ExpiredLicensePrompt() != DialogResult.Yes)
                                return false;
                            if (!SaveLicense())
                                return false;
                        }
                    }
                }
            }
            return true;
        }

        private DialogResult ExpiredLicensePrompt()
        {
            var answer = MessageBox.Show(string.Format("Your license for {0} has expired. Do you want to enter a new license.", Application.ProductName),
                Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (answer == DialogResult.No)
                return answer;
            var wpfLicense = new License(_licenseData, Properties.Settings.Default.URLLatestFeatures);
            // Any dialog result other than Cancel counts as entering a new license.
            if (wpfLicense.ShowDialog(Owner) != DialogResult.Cancel)
                return DialogResult.Yes;
            return DialogResult.No;
        }

        private DialogResult ExpiringLicensePrompt(int iDaysToExpire)
        {
            string sMessage;
            switch (iDaysToExpire)
            {
                case 0:
                    sMessage = string.Format("Your license for {0} is going to expire today. Do you want to enter a new license.", Application.ProductName);
                    break;

                case 1:
                    sMessage = string.Format("Your license for {0} is going to expire in {1} day. Do you want to enter a new license.", Application.ProductName, iDaysToExpire);
                    break;

                default:
                    sMessage = string.Format("Your license for {0} is going to expire in {1} days. Do you want to enter a new license.", Application.ProductName, iDaysToExpire);
                    break;
            }
            var answer = MessageBox.Show(sMessage,
                Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (answer == DialogResult.No)
                return answer;
            var wpfLicense = new License(_licenseData, Properties.Settings.Default.URLLatestFeatures);
            if (wpfLicense.ShowDialog(Owner) != DialogResult.Cancel)
                return DialogResult.Yes;
            return DialogResult.No;
        }

        private bool EmailToYourCompanyDotCom(string sEmail)
        {
            return !(sEmail.IndexOf(YourCompanyEmail, 0, StringComparison.CurrentCultureIgnoreCase) == -1);
        }

        //////////////////////////////////////////////////////////////////////
        private void btnMailTest_Click(object sender, EventArgs e)
        {
            var log = new Logging { TextBox = txtLog };
            try
            {
                Enabled = false;
                Cursor = Cursors.WaitCursor;

                log.Screen(string.Format(Resources.MSG_STARTED, btnMailTest.Text));

                if (string.IsNullOrWhiteSpace(txtSmtpServer.Text))
                    throw new Exception(string.Format(Resources.ERROR_CANNOT_BE_BLANK, Resources.MAIL_SERVER_LABEL));
                if (EmailToYourCompanyDotCom(txtMailTo.Text))
                    throw new Exception(YourCompanyEmail + " is not a valid email address.");

                // Built from the controls alone, so a test never changes _settings or the saved
                // file.
                var email = new EmailSettings
                {
                    ServerName = txtSmtpServer.Text,
                    ServerPort = Convert.ToInt32(txtSmtpPort.Text),
                    EnableSsl = chkEnableSSL.Checked,
                    Account = txtSMTPAccountName.Text,
                    ClearPassword = txtSMTPPassword.Text,
                    From = txtMailFrom.Text,
                    To = txtMailTo.Text,
                    Body = String.Format(Resources.TEST_EMAIL_BODY, Application.ProductName),
                    OnlySendEmailIfErrorsDetected = chkOnlySendEmailIfErrorsOrWarningsDetected.Checked
                };

                bool bSslFallback;
                if (email.Send(log, true, out bSslFallback, Application.ProductName))
                {
                    // When Send reports success with the out flag set, the message says the send
                    // worked only with Enable SSL unchecked.
                    string sText = !bSslFallback ? string.Format(Resources.MSG_SUCCEEDED, btnMailTest.Text) :
                    string.Format("{0} failed with '{1}' checked. However, {0} succeeded with '{1}' unchecked. {2} {3} does not support '{1}' so it should be unchecked.",
                        btnMailTest.Text, chkEnableSSL.Text, lblSmtpServer.Text, txtSmtpServer.Text);
                    log.Screen(sText);
                    Logging.DisplayMessage(sText);
                }
                else
                {
                    string error = string.Format(Resources.MSG_FAILED, btnMailTest.Text);
                    log.Screen(error);
                    error = btnMailTest.Text + " failed. See Log tab for a failure summary.";
                    // The protocol log is offered only when EmailSettings.EmailLogFile exists.
                    if (!File.Exists(EmailSettings.EmailLogFile))
                    {
                        Logging.DisplayError(error);
                        return;
                    }
                    error += "\r\n\r\nThere is also a" +
                             " communication protocol log that provides technical details of the failure. Do you want to see this log now?";
                    if (MessageBox.Show(error, Resources.MSG_TITLE_ERROR, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) ==
                        DialogResult.Yes)
                    {
                        Process.Start(EmailSettings.EmailLogFile);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Screen(ex.Message);
                log.Screen(string.Format(Resources.MSG_FAILED, btnMailTest.Text));
                Logging.DisplayError(string.Format(Resources.MSG_FAILED, btnMailTest.Text) + " " + Resources.MSG_SEE_LOG_TAB);
            }
            finally
            {
                Enabled = true;
                Cursor = Cursors.Default;
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void txtSmtpPort_KeyDown(object sender, KeyEventArgs e)
        {
            IsKeyNonNumeric(e.KeyCode);
        }
        //////////////////////////////////////////////////////////////////////
        private void IsKeyNonNumeric(Keys keyCode)
        {
            // KeyDown records whether the key is a digit or Backspace, and the matching KeyPress
            // handler then swallows any other character. Keys that raise no KeyPress, such as the
            // arrows and Delete, are unaffected.
            _nonNumberEntered = false;

            // Determine whether the keystroke is a number from the top of the keyboard.
            if (keyCode < Keys.D0 || keyCode > Keys.D9)
            {
                // Determine whether the keystroke is a number from the keypad.
                if (keyCode < Keys.NumPad0 || keyCode > Keys.NumPad9)
                {
                    // Determine whether the keystroke is a backspace.
                    if (keyCode != Keys.Back)
                    {
                        _nonNumberEntered = true;
                    }
                }
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void txtSmtpPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_nonNumberEntered)
            {
                // Stop the character from being entered into the control since it is non-numerical.
                e.Handled = true;
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void btnDefaultEmail_Click(object sender, EventArgs e)
        {
            // A new EmailSettings supplies the defaults. The Email Notification checkbox itself is
            // left as it is.
            var email = new EmailSettings();

            txtSmtpServer.Text = email.ServerName;
            txtSmtpPort.Text = email.ServerPort.ToString(CultureInfo.InvariantCulture);
            chkEnableSSL.Checked = email.EnableSsl;

            txtSMTPAccountName.Text = email.Account;
            txtSMTPPassword.Text = email.ClearPassword;

            txtMailFrom.Text = email.From;
            txtMailTo.Text = email.To;

            txtMailSubject.Text = email.Subject;
            chkOnlySendEmailIfErrorsOrWarningsDetected.Checked = email.OnlySendEmailIfErrorsDetected;
        }
        //////////////////////////////////////////////////////////////////////
        private void txtDelay_KeyDown(object sender, KeyEventArgs e)
        {
            IsKeyNonNumeric(e.KeyCode);
        }
        //////////////////////////////////////////////////////////////////////
        private void txtDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_nonNumberEntered)
            {
                // Stop the character from being entered into the control since it is non-numerical.
                e.Handled = true;
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void txtMaxDelay_KeyDown(object sender, KeyEventArgs e)
        {
            IsKeyNonNumeric(e.KeyCode);
        }
        //////////////////////////////////////////////////////////////////////
        private void txtMaxDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_nonNumberEntered)
            {
                // Stop the character from being entered into the control since it is non-numerical.
                e.Handled = true;
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (_log != null)
                _log.Canceled = true;
        }
        //////////////////////////////////////////////////////////////////////
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        //////////////////////////////////////////////////////////////////////
        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var about = new AboutBox();
            about.ShowDialog();
        }
        //////////////////////////////////////////////////////////////////////
        private void CloseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnClose_Click(sender, e);
        }
        //////////////////////////////////////////////////////////////////////
        private void LicenseInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var wpfLicense = new License(_licenseData, Properties.Settings.Default.URLLatestFeatures);
            if (wpfLicense.ShowDialog(Owner) == DialogResult.OK)
                SaveLicense();
        }
        //////////////////////////////////////////////////////////////////////
        private void UserGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sPath = Path.Combine(Application.StartupPath, Properties.Settings.Default.PathUserGuide);
            if (File.Exists(sPath))
            {
                Process.Start(sPath);
                return;
            }
            Logging.DisplayError(string.Format(Resources.ERROR_NOT_EXIST, sPath));
        }
        //////////////////////////////////////////////////////////////////////
        private void LansaTraSoftwareIncHomePageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(Properties.Settings.Default.URLLansaTra);
        }
        //////////////////////////////////////////////////////////////////////
        private bool AnythingToCheck
        {
            get
            {
                foreach (DataGridViewRow dr in dgDatabases.Rows)
                {
                    if (dr.IsNewRow)
                        continue;
                    // Reads the grid rather than _settings, so unsaved checkbox changes count.
                    if (Convert.ToBoolean(dr.Cells[enabled.Index].FormattedValue.ToString()))
                        return true;
                }
                return false;
            }
        }
        //////////////////////////////////////////////////////////////////////
        private string GetCompanyName(SqlConnection conn)
        {
            SqlDataReader reader = null;
            try
            {
                SqlCommand comm = conn.CreateCommand();
                comm.CommandText = "SELECT TOP 1 [CONAME] FROM [CSCOM]";
                // A CommandTimeout of 0 means no timeout: the query waits as long as the server
                // takes.
                comm.CommandTimeout = 0;
                reader = comm.ExecuteReader();
                // An empty CSCOM table or any error gives an empty name.
                return reader.Read() ? reader.GetString(0) : string.Empty;
            }
            catch
            {
                return string.Empty;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void btnSourceSignonTest_Click(object sender, EventArgs e)
        {
            if (!AnythingToCheck)
            {
                Logging.DisplayError(Resources.MSG_NO_DATABASES_ENABLED);
                return;
            }
            var log = new Logging { TextBox = txtLog };
            int nesting = log.Nesting;
            Enabled = false;
            Cursor = Cursors.WaitCursor;
            bool bError = false;
            foreach (DataGridViewRow dr in dgDatabases.Rows)
            {
                if (dr.IsNewRow)
                    continue;
                if (!Convert.ToBoolean(dr.Cells[enabled.Index].FormattedValue.ToString()))
                    continue;

                string sDatabaseName = dr.Cells[databaseName.Index].FormattedValue.ToString();

                log.Screen(string.Format(Resources.MSG_STARTED,
                    string.Format(Resources.MSG_SIGNING_ON_TO, sDatabaseName)));
                try
                {
                    string sMessage;
                    SqlConnection conn = null;
                    try
                    {
                        conn = new SqlConnection(BuildConnectionString(cbServerName.Text, txtLoginID.Text, txtPassword.Text, sDatabaseName));
                        conn.Open();
                        // A database that opens but is not an Accpac database is still logged as a
                        // successful sign-on, but it marks the whole test as failed.
                        if (Datadict.IsAccpacDatabase(conn))
                        {
                            sMessage = string.Format(Resources.MSG_SUCCEEDED,
                                string.Format(Resources.MSG_SIGNING_ON_TO, sDatabaseName));
                            // This fills the read-only Company Name column from CSCOM. UnloadForm
                            // saves it and the run prints it in its banner.
                            dr.Cells[companyName.Index].Value = GetCompanyName(conn);
                        }
                        else
                        {
                            log.Nesting++;
                            log.Screen(string.Format(Resources.MSG_NOT_ACCPAC_DATABASE, sDatabaseName));
                            log.Nesting--;
                            // not an accpac DB
                            sMessage = string.Format(Resources.MSG_SUCCEEDED,
                                string.Format(Resources.MSG_SIGNING_ON_TO, sDatabaseName));
                            bError = true;
                        }
                        conn.Close();
                    }
                    catch (Exception ex)
                    {
                        if (conn != null)
                            conn.Close();
                        log.Nesting++;
                        log.Screen(ex.Message);
                        log.Nesting--;
                        sMessage = string.Format(Resources.MSG_FAILED,
                                       string.Format(Resources.MSG_SIGNING_ON_TO, sDatabaseName));
                        bError = true;
                    }
                    log.Screen(sMessage);
                }
                catch (Exception ex)
                {
                    log.Screen("btnSourceSignonTest_Click", ex);
                    bError = true;
                }
                finally
                {
                    // Nesting is reset for every row, whatever the inner blocks did.
                    log.Nesting = nesting;
                }
            }

            Enabled = true;
            Cursor = Cursors.Default;

            if (!bError)
                Logging.DisplayMessage(string.Format(Resources.MSG_SUCCEEDED, btnSourceSignonTest.Text));
            else
                Logging.DisplayError(string.Format(Resources.MSG_FAILED, btnSourceSignonTest.Text) + " " + Resources.MSG_SEE_LOG_TAB);
        }
        //////////////////////////////////////////////////////////////////////
        private void btnLogFiles_Click(object sender, EventArgs e)
        {
            string sPath = LogFolder;

            // Explorer opens only on a folder that exists. An empty or missing setting shows an
            // error instead.
            if (Directory.Exists(sPath))
            {
                Process.Start("explorer.exe", sPath);
                return;
            }
            Logging.DisplayError(string.Format(Resources.ERROR_NO_LOG_FILES, Application.ProductName));
        }
        //////////////////////////////////////////////////////////////////////
        private void PrintTextFileHandler(object sender, PrintPageEventArgs ppeArgs)
        {
            Graphics g = ppeArgs.Graphics;
            int lineCount = 0;

            float leftMargin = ppeArgs.MarginBounds.Left;
            float topMargin = ppeArgs.MarginBounds.Top;
            string sLine = null;

            float lineHeight = txtLog.Font.GetHeight(g);

            float linesPerPage = ppeArgs.MarginBounds.Height / lineHeight;

            // The reader keeps its position between PrintPage calls, so each page continues where
            // the last one stopped. Lines per page is a float ratio. For example, a 1000-unit
            // margin height with 14-unit lines gives 71.4, so rows 0 to 71 (72 lines) are drawn.
            while (lineCount < linesPerPage && ((sLine = _readerLog.ReadLine()) != null))
            {
                float yPos = topMargin + (lineCount * lineHeight);
                g.DrawString(sLine, txtLog.Font, Brushes.Black,
                    leftMargin, yPos, new StringFormat());
                lineCount++;
            }
            // A non-null last line means the loop stopped because the page was full, so another
            // PrintPage call is requested. Null means the text ran out.
            ppeArgs.HasMorePages = sLine != null;
        }
        //////////////////////////////////////////////////////////////////////
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (txtLog.Text.Length == 0)
            {
                Logging.DisplayError(string.Format(Resources.ERROR_NOTHING_TO_PRINT, Application.ProductName));
                return;
            }
            // Encoding.ASCII turns any character above 127 into '?' in the printout. The reader is
            // a field because PrintTextFileHandler is called once per page and must carry on from
            // it.
            _readerLog = new StreamReader(new MemoryStream(Encoding.ASCII.GetBytes(txtLog.Text)));
            var pd = new PrintDocument();
            pd.PrintPage += PrintTextFileHandler;
            pd.Print();
            // PrintDocument.Print returns only after the last page, so the reader can be closed
            // here.
            if (_readerLog != null)
                _readerLog.Close();
        }
        //////////////////////////////////////////////////////////////////////
        private void LogGrid(DataGridView dg)
        {
            try
            {
                var headers = new string[dg.ColumnCount];
                var widths = new int[dg.ColumnCount];

                for (int c = 0; c < dg.ColumnCount; c++)
                {
                    // A column whose header text was moved into Tag for a checkbox is logged by
                    // its Tag.
                    if (dg.Columns[c].Tag != null)
                        headers[c] = dg.Columns[c].Tag.ToString();
                    else
                        headers[c] = dg.Columns[c].HeaderText;
                }
                for (int c = 0; c < dg.ColumnCount; c++)
                {
                    widths[c] = headers[c].Length;
                }
                foreach (DataGridViewRow dr in dg.Rows)
                {
                    if (dr.IsNewRow)
                        continue;
                    for (int c = 0; c < dg.ColumnCount; c++)
                    {
                        // Each column is as wide as its longest value or its header text. For
                        // example, header "Database Name" (13) with values "ABC" and
                        // "ABCDEFGHIJKLMNOP" (16) gives a width of 16.
                        if (dr.Cells[c] != null && dr.Cells[c].FormattedValue != null && dr.Cells[c].FormattedValue.ToString().Length > widths[c])
                            widths[c] = dr.Cells[c].FormattedValue.ToString().Length;
                    }
                }
                string sHeader = string.Empty;
                string sDashes = string.Empty;
                for (int c = 0; c < dg.ColumnCount; c++)
                {
                    if (c > 0)
                    {
                        sHeader += " ";
                        sDashes += " ";
                    }
                    sHeader += headers[c].PadRight(widths[c], ' ');
                    // The rule under the header uses underscores of the same widths, with one
                    // space between columns.
                    sDashes += string.Empty.PadRight(widths[c], '_');
                }
                LogBoth(sHeader);
                LogBoth(sDashes);
                foreach (DataGridViewRow dr in dg.Rows)
                {
                    if (dr.IsNewRow)
                        continue;
                    string sDetail = string.Empty;
                    for (int c = 0; c < dg.ColumnCount; c++)
                    {
                        if (c > 0)
                            sDetail += " ";
                        if (dr.Cells[c] != null && dr.Cells[c].FormattedValue != null)
                            sDetail += dr.Cells[c].FormattedValue.ToString().PadRight(widths[c], ' ');
                        else
                            sDetail += string.Empty.PadRight(widths[c], ' ');
                    }
                    LogBoth(sDetail);
                }
            }
            catch
            {
                // catch all errors for this function - cannot cause subsequent failures in this application
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void LogOptions()
        {
            int nesting = _log.Nesting;
            try
            {
                LogBoth(string.Empty);
                LogBoth(groupDatabaseServerSettings.Text + ":");
                _log.Nesting++;

                // Only the server and the login ID are logged; the password box is not.
                LogBoth(lblTargetServer.Text + ": " + cbServerName.Text);
                LogBoth(lblTargetLoginID.Text + ": " + txtLoginID.Text);

                LogBoth(string.Empty);
                LogGrid(dgDatabases);
                LogBoth(string.Empty);
                LogGrid(dgApplications);
                LogBoth(string.Empty);
                LogBoth(grpTrans.Text);
                _log.Nesting++;

                LogBoth(lblMaxErrors.Text + ": " + txtMaxErrors.Text + " " + lblMaxErrors2.Text);
                // Logs either the all-years text, or the range text followed by the chosen year.
                LogBoth(rbtnAll.Checked ? rbtnAll.Text : rbtnRange.Text + ": " + cboFiscalYear.Text);
                LogBoth(string.Format("{0}: {1}", chkTestInactiveRecords.Text, chkTestInactiveRecords.Checked));
                LogBoth(string.Format("{0}: {1}", chkTestReqOptFlds.Text, chkTestReqOptFlds.Checked));
                LogBoth(string.Format("{0}: {1}", chkTestCompletedTransactions.Text, chkTestCompletedTransactions.Checked));

                _log.Nesting--;
                LogBoth(string.Empty);
            }
            catch
            {
                // catch all errors for this function - cannot cause subsequent failures in this application
            }
            finally
            {
                _log.Nesting = nesting;
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void cbServerName_DropDown(object sender, EventArgs e)
        {
            // Servers are looked up once; the result is kept in _serversList for later drop-downs.
            if (_serversList == null)
            {
                Application.DoEvents();
                GetServerNames();
            }

            // Items are added only to an empty combo, so repeated drop-downs add no duplicates.
            if (cbServerName.Items.Count != 0)
                return;

            foreach (string s in _serversList)
            {
                cbServerName.Items.Add(s);
            }
        }
        //////////////////////////////////////////////////////////////////////
        private static string BuildConnectionString(string serverName, string loginId, string loginPw, string databaseName)
        {
            // This enables one connection to be used to perform all the testing and fixing functions
            var s = new SqlConnectionStringBuilder
            {
                DataSource = serverName,
                UserID = loginId,
                Password = loginPw
            };
            // A null name leaves InitialCatalog unset, so the login's default database is used.
            // UserID and Password are always set, so every connection uses SQL Server
            // authentication.
            if (databaseName != null)
                s.InitialCatalog = databaseName;
            s.MultipleActiveResultSets = true;

            return s.ConnectionString;
        }

        //////////////////////////////////////////////////////////////////////

        private void GetServerNames()
        {
            Cursor.Current = Cursors.WaitCursor;
            // SqlDataSourceEnumerator broadcasts and waits for replies, which can take several
            // seconds. The wait cursor covers that time.
            DataTable dt = SqlDataSourceEnumerator.Instance.GetDataSources();
            Cursor.Current = Cursors.Default;

            _serversList = new List<string>();

            foreach (DataRow row in dt.Rows)
            {
                // A named instance becomes server\instance, which is the form the Server
                // [\Instance] label asks for.
                _serversList.Add(!string.IsNullOrEmpty(row["InstanceName"].ToString()) ?
                    string.Format("{0}\\{1}", row["ServerName"], row["InstanceName"]) : row["ServerName"].ToString());
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void dgDatabases_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only the new row is restricted: its other cells cannot be edited until a database
            // name has been typed.
            if (!dgDatabases.Rows[e.RowIndex].IsNewRow)
                return;

            if (e.ColumnIndex != databaseName.Index)
            {
                if (dgDatabases.Rows[e.RowIndex].Cells[databaseName.Index].FormattedValue == null)
                    e.Cancel = true;
                else if (string.IsNullOrEmpty(dgDatabases.Rows[e.RowIndex].Cells[databaseName.Index].FormattedValue.ToString()))
                    e.Cancel = true;
            }
        }

        //////////////////////////////////////////////////////////////////////

        private void dgDatabases_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex != enabled.Index)
                return;
            // A null Enabled in the new row is shown with the Database default instead of an empty
            // box.
            if (e.Value != null)
                return;

            var dbSettings = new Database();
            e.Value = dbSettings.Enabled;
        }

        //////////////////////////////////////////////////////////////////////

        private void dgDatabases_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // do nothing - syntax error detected on populating new row so ignore width 
            // because new row is not committed until enough has been entered.
        }

        //////////////////////////////////////////////////////////////////////

        private static void SetDataGridCheckBox(DataGridView dg, CheckBox checkBox, int boxesChecked)
        {
            checkBox.Tag = boxesChecked;
            int rowCount = dg.RowCount;
            // The trailing new row is not a data row. With 3 data rows plus the new row, RowCount
            // is 4 and the comparison uses 3.
            if (rowCount > 0 && dg.Rows[rowCount - 1].IsNewRow)
                rowCount--;

            // A count above the row count leaves the header box as it is. Enabled below is still
            // based on RowCount including the new row.
            if (boxesChecked < rowCount)
            {
                checkBox.Checked = false;
            }
            else if (boxesChecked == rowCount)
            {
                checkBox.Checked = true;
            }
            checkBox.Enabled = dg.RowCount > 0;
        }

        //////////////////////////////////////////////////////////////////////

        private static void RowCheckBoxClick(DataGridView dg, int columnIndex, int rowIndex, CheckBox chk, int enabledIndex)
        {
            if (columnIndex != enabledIndex)
                return;
            var box = (DataGridViewCheckBoxCell)dg[columnIndex, rowIndex];
            if (box == null)
                return;
            int boxesChecked = Convert.ToInt32(chk.Tag);

            int rowCount = dg.RowCount;
            if (rowCount > 0 && dg.Rows[rowCount - 1].IsNewRow)
                rowCount--;

            // Tag carries the count of checked rows for the header box. A checked row raises the
            // count, capped at the data row count; an unchecked row lowers it, never below 0. For
            // example, with 3 rows of which 2 are checked, checking the third gives 3 and the
            // header box turns on.
            if ((bool)box.Value)
                boxesChecked = Math.Min(boxesChecked + 1, rowCount);
            else if (boxesChecked > 0)
                boxesChecked--;
            SetDataGridCheckBox(dg, chk, boxesChecked);
        }

        //////////////////////////////////////////////////////////////////////

        private static void SetDataGridViewCheckBoxLocation(DataGridView dg, int columnIndex, int rowIndex, CheckBox checkBox)
        {
            // Get the bounds of the cell including the "drop down button"
            Rectangle oRectangle = dg.GetCellDisplayRectangle(columnIndex, rowIndex, true);

            // Calculate the top left corner to center the checkbox in "columnIndex" header cell
            var oPoint = new Point { X = oRectangle.Location.X + (oRectangle.Width - checkBox.Width) / 2 + 1, Y = oRectangle.Location.Y + (oRectangle.Height - checkBox.Height) / 2 + 1 };

            checkBox.Location = oPoint;
            // The header text is moved into Tag so that the checkbox sits on a blank header, and
            // LogGrid reads Tag first to keep the column title in the log. The guard stops a later
            // repaint from overwriting Tag with the emptied text.
            if (!string.IsNullOrEmpty(dg.Columns[columnIndex].HeaderText))
            {
                dg.Columns[columnIndex].Tag = dg.Columns[columnIndex].HeaderText;
                dg.Columns[columnIndex].HeaderText = string.Empty;
            }
            checkBox.ForeColor = dg.ColumnHeadersDefaultCellStyle.ForeColor;
            checkBox.BackColor = dg.ColumnHeadersDefaultCellStyle.BackColor;
            checkBox.Enabled = dg.RowCount > 0;
            checkBox.Visible = true;
        }

        //////////////////////////////////////////////////////////////////////

        private void dgApplications_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex == selected.Index)
            {
                SetDataGridViewCheckBoxLocation(dgApplications, e.ColumnIndex, e.RowIndex, chkAllApps);
            }
        }

        //////////////////////////////////////////////////////////////////////

        private void dgApplications_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (!_isHeaderCheckBoxClicked)
            {
                RowCheckBoxClick(dgApplications, e.ColumnIndex, e.RowIndex, chkAllApps, selected.Index);
            }
        }

        //////////////////////////////////////////////////////////////////////

        private void HeaderCheckBoxClick(DataGridView dg, int columnIndex, CheckBox checkBox, bool bChecked)
        {
            // This flag stops the CellValueChanged handlers from calling RowCheckBoxClick while
            // every row is being set. Tag is then written once below instead of being changed per
            // row.
            _isHeaderCheckBoxClicked = true;
            int boxesChecked = 0;

            foreach (DataGridViewRow row in dg.Rows)
            {
                if (row.IsNewRow)
                    continue;
                row.Cells[columnIndex].Value = bChecked;
                // Committing after each assignment keeps the value from being held as a pending
                // edit in the current cell.
                dg.EndEdit();
                boxesChecked++;
            }

            // Checking all sets Tag to the number of data rows, which is what SetDataGridCheckBox
            // and RowCheckBoxClick compare against.
            checkBox.Tag = bChecked ? boxesChecked : 0;
            dg.RefreshEdit();

            _isHeaderCheckBoxClicked = false;
        }

        //////////////////////////////////////////////////////////////////////

        private void btnExportFolder_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = lblLogFileFolder.Text;
            folderBrowserDialog1.SelectedPath = txtLogFileFolder.Text;
            folderBrowserDialog1.ShowNewFolderButton = true;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                txtLogFileFolder.Text = folderBrowserDialog1.SelectedPath;
        }

        //////////////////////////////////////////////////////////////////////

        private void chkAllApps_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Space)
                return;

            var chk = (CheckBox)sender;
            HeaderCheckBoxClick(dgApplications, selected.Index, chkAllApps, chk.Checked);
        }

        //////////////////////////////////////////////////////////////////////

        private void chkAllApps_MouseClick(object sender, MouseEventArgs e)
        {
            var chk = (CheckBox)sender;
            HeaderCheckBoxClick(dgApplications, selected.Index, chkAllApps, chk.Checked);
        }

        //////////////////////////////////////////////////////////////////////

        private void dgDatabases_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex == enabled.Index)
            {
                SetDataGridViewCheckBoxLocation(dgDatabases, e.ColumnIndex, e.RowIndex, chkAllDBs);
            }
        }

        //////////////////////////////////////////////////////////////////////

        private void dgDatabases_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (!_isHeaderCheckBoxClicked)
            {
                RowCheckBoxClick(dgDatabases, e.ColumnIndex, e.RowIndex, chkAllDBs, enabled.Index);
            }
        }

        //////////////////////////////////////////////////////////////////////

        private void chkAllDBs_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Space)
                return;

            var chk = (CheckBox)sender;
            HeaderCheckBoxClick(dgDatabases, enabled.Index, chkAllDBs, chk.Checked);
        }

        //////////////////////////////////////////////////////////////////////

        private void chkAllDBs_MouseClick(object sender, MouseEventArgs e)
        {
            var chk = (CheckBox)sender;
            HeaderCheckBoxClick(dgDatabases, enabled.Index, chkAllDBs, chk.Checked);
        }

        //////////////////////////////////////////////////////////////////////

        private void cboFiscalYear_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_nonNumberEntered)
            {
                // Stop the character from being entered into the control since it is non-numerical.
                e.Handled = true;
            }
        }

        //////////////////////////////////////////////////////////////////////

        private void txtMaxErrors_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_nonNumberEntered)
            {
                // Stop the character from being entered into the control since it is non-numerical.
                e.Handled = true;
            }
        }

        //////////////////////////////////////////////////////////////////////

        private void rbtnRange_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbtnRange.Checked)
                return;
            // The current year is filled in only when the box is empty, so a year loaded from
            // settings is kept.
            if (string.IsNullOrEmpty(cboFiscalYear.Text))
                cboFiscalYear.Text = DateTime.Now.Year.ToString(CultureInfo.InvariantCulture);
            cboFiscalYear.Enabled = true;
        }

        //////////////////////////////////////////////////////////////////////

        private void rbtnAll_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbtnAll.Checked)
                return;
            // An empty year is how UnloadForm records "all years".
            cboFiscalYear.Text = string.Empty;
            cboFiscalYear.Enabled = false;
        }

        //////////////////////////////////////////////////////////////////////

        private void cboFiscalYear_KeyDown(object sender, KeyEventArgs e)
        {
            IsKeyNonNumeric(e.KeyCode);
        }

        //////////////////////////////////////////////////////////////////////

        private void txtMaxErrors_KeyDown(object sender, KeyEventArgs e)
        {
            IsKeyNonNumeric(e.KeyCode);
        }

        //////////////////////////////////////////////////////////////////////

        private void dgDatabases_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
        }

        //////////////////////////////////////////////////////////////////////

        private void dgDatabases_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgDatabases_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (!(dgDatabases.CurrentCell is DataGridViewCheckBoxCell))
                return;
            if (!dgDatabases.IsCurrentCellDirty)
                return;
            // This commits a checkbox click at once, so CellValueChanged and the header count
            // update on the click rather than when the cell loses focus. EndCurrentEdit then
            // pushes the value into the bound Database object.
            dgDatabases.EndEdit();
            BindingContext[dgDatabases.DataSource].EndCurrentEdit();
        }

        //////////////////////////////////////////////////////////////////////

        private void dgApplications_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (!(dgApplications.CurrentCell is DataGridViewCheckBoxCell))
                return;
            if (!dgApplications.IsCurrentCellDirty)
                return;
            // This gives the same immediate commit for the Enabled column of the applications
            // grid, writing through to the bound ApplicationSelector.
            dgApplications.EndEdit();
            BindingContext[dgApplications.DataSource].EndCurrentEdit();
        }
        //////////////////////////////////////////////////////////////////////

        #endregion Events

        #region Scheduled Task
        //////////////////////////////////////////////////////////////////////
        private static bool IsAdministrator
        {
            get
            {
                try
                {
                    using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                    {
                        // IsInRole reads the current token, so under UAC an administrator who is
                        // not elevated gets false.
                        return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
                    }
                }
                catch
                {
                    // Any failure counts as not being an administrator.
                    return false;
                }
            }
        }
        //////////////////////////////////////////////////////////////////////
        private void CreateTask()
        {
            // Creating or replacing a task in the root folder is refused up front without
            // elevation.
            if (!IsAdministrator)
            {
                Logging.DisplayError("You must have Administrative privileges in order to create Scheduled Task '" + txtTaskName.Text + "'");
                return;
            }

            if (string.IsNullOrEmpty(txtSettingsFile.Text))
            {
                Logging.DisplayError("In order to create a Scheduled Task the '" + lblSettingsFile.Text + "' cannot be blank.");
                return;
            }

            // The file has to exist now, because a scheduled run exits with code 2 when
            // ReadStartupSettings cannot open it.
            if (!File.Exists(txtSettingsFile.Text))
            {
                Logging.DisplayError("In order to create a Scheduled Task the '" + lblSettingsFile.Text + "' must exist.");
                return;
            }

            if (string.IsNullOrEmpty(txtTaskName.Text))
            {
                Logging.DisplayError("In order to create a Scheduled Task the '" + lblTaskName.Text + "' cannot be blank.");
                return;
            }

            try
            {
                Microsoft.Win32.TaskScheduler.TaskFolder folder = Microsoft.Win32.TaskScheduler.TaskService.Instance.GetFolder("\\");
                // Task names are matched ignoring case. The old task is deleted only after the
                // user confirms, and No leaves it untouched.
                foreach (Microsoft.Win32.TaskScheduler.Task task in folder.GetTasks())
                {
                    if (task.Name.Equals(txtTaskName.Text, StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (MessageBox.Show("Scheduled Task '" + txtTaskName.Text + "' already exists. Do you want to replace it?", Application.ProductName,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        {
                            return;
                        }
                        try
                        {
                            folder.DeleteTask(txtTaskName.Text, true);
                            break;
                        }
                        catch (Exception)
                        {
                            Logging.DisplayError("Cannot delete Scheduled Task '" + txtTaskName.Text + "' in order to replace it. You may need to run " +
                                Application.ProductName + " as 'Run as administrator in order to create a Scheduled Task.");
                            return;
                        }
                    }
                }
                Microsoft.Win32.TaskScheduler.TaskDefinition td = Microsoft.Win32.TaskScheduler.TaskService.Instance.NewTask();
                td.RegistrationInfo.Description = Application.ProductName;
                td.RegistrationInfo.Author = Environment.UserDomainName + "/" + Environment.UserName;

                td.Settings.Enabled = true;
                td.Settings.Hidden = false;
                // With daily starts, a 23 hour limit ends a run before the next 22:00 start.
                // IgnoreNew also drops any start that arrives while an instance is still running.
                td.Settings.ExecutionTimeLimit = new TimeSpan(23, 0, 0);
                td.Settings.MultipleInstances = Microsoft.Win32.TaskScheduler.TaskInstancesPolicy.IgnoreNew;
                td.Settings.DisallowStartIfOnBatteries = true;
                td.Settings.AllowHardTerminate = true;
                td.Settings.StartWhenAvailable = false;
                td.Settings.RunOnlyIfNetworkAvailable = false;
                td.Settings.AllowDemandStart = true;
                td.Settings.RunOnlyIfIdle = false;
                td.Settings.WakeToRun = true;
                td.Settings.Priority = ProcessPriorityClass.High;
                td.Settings.IdleSettings.StopOnIdleEnd = true;
                td.Settings.IdleSettings.RestartOnIdle = false;

                // WeeksInterval is 1 and DaysOfWeek is replaced by AllDays below, so this weekly
                // trigger fires every day at 22:00 starting today. The Sunday passed to the
                // constructor does not survive.
                var w = new Microsoft.Win32.TaskScheduler.WeeklyTrigger(Microsoft.Win32.TaskScheduler.DaysOfTheWeek.Sunday, 1);
                w.Enabled = true;
                w.StartBoundary = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 22, 0, 0);
                w.WeeksInterval = 1;
                w.DaysOfWeek = Microsoft.Win32.TaskScheduler.DaysOfTheWeek.AllDays;

                td.Triggers.Add(w);

                // Both paths are quoted so that spaces survive. The settings path must arrive as
                // the single argument that the constructor tests for.
                td.Actions.Add("\"" + Application.ExecutablePath + "\"", "\"" + txtSettingsFile.Text + "\"", null);

                folder.RegisterTaskDefinition(txtTaskName.Text, td);   // create the task overwriting if it exists

                if (MessageBox.Show("Scheduled Task '" + txtTaskName.Text + "' has been created. You must use Task Scheduler to provide " +
                    "credentials and to complete configuration information. Do you want to start the Task Scheduler now?",
                                    Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    btnStartTaskScheduler_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                // we may not have permissions to create tasks if user instance
                if (!Microsoft.Win32.TaskScheduler.TaskService.Instance.Connected)
                {
                    Logging.DisplayException("Cannot connect to Scheduled Task Service.", ex);
                }
                else
                {
                    Logging.DisplayError("Cannot create Scheduled Task '" + txtTaskName.Text + "'. You may need to run " +
                        Application.ProductName + " as 'Run as administrator' in order to create a Scheduled Task.");
                }
            }
        }

        private void btnCreateScheduledTask_Click(object sender, EventArgs e)
        {
            CreateTask();
        }

        //////////////////////////////////////////////////////////////////////
        private void btnStartTaskScheduler_Click(object sender, EventArgs e)
        {
            if (!IsAdministrator)
            {
                Logging.DisplayError("You must have Administrative privileges in order to start the Task Scheduler.");
                return;
            }
            Process.Start("taskschd.msc", "/s");
        }
        #endregion

        #region Helper Functions
        //////////////////////////////////////////////////////////////////////
        private void LogLicense()
        {
            LogBoth(string.Empty);
            // A null licensee or key logs an empty line instead of failing.
            LogBoth(_licenseData.Licensee??"");
            LogBoth(_licenseData.FormattedLicenseKey??"");
        }
        //////////////////////////////////////////////////////////////////////
        private void chkSendMailTo_CheckedChanged()
        {
            gpbEmail.Enabled = chkSendMailTo.Checked;
        }

        //////////////////////////////////////////////////////////////////////

        private void chkSendMailTo_CheckedChanged(object sender, EventArgs e)
        {
            chkSendMailTo_CheckedChanged();
        }
        //////////////////////////////////////////////////////////////////////
        public static string MapMessage(string sMessage)
        {
            // Any message containing "protected memory", in any case, is replaced by
            // MSG_PROTECT_THE_INNOCENT before it is shown.
            return sMessage.ToLowerInvariant().Contains("protected memory".ToLowerInvariant()) ? Resources.MSG_PROTECT_THE_INNOCENT : sMessage;
        }

        public static void DisplayError(string error)
        {
            // A dialog is shown only when Logging.Interactive is false. Otherwise the text goes to
            // the event log.
            if (!Logging.Interactive)
                MessageBox.Show(MapMessage(error), Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                Logging.WriteToEventLog(MapMessage(error), EventLogEntryType.Error);
        }

        public static void DisplayException(Exception ex)
        {
            if (!Logging.Interactive)
                MessageBox.Show(MapMessage(ex.Message), ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                Logging.WriteToEventLog(MapMessage(ex.Message), EventLogEntryType.Error);
        }

        //////////////////////////////////////////////////////////////////////
        public static ApplicationList LoadApplicationList()
        {
            // Applications.xml must sit beside the executable. Any read failure is shown and an
            // empty list is returned, which LoadForm treats as fatal.
            string sPath = Helper.AppendPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Applications.xml");
            TextReader textReader = null;
            try
            {
                var xs = new XmlSerializer(typeof(ApplicationList));
                textReader = new StreamReader(sPath);
                return (ApplicationList)xs.Deserialize(textReader);
            }
            catch (Exception ex)
            {
                DisplayException(ex);
                return new ApplicationList();
            }
            finally
            {
                if (textReader != null)
                    textReader.Close();
            }
        }
        #endregion

        private void checkForProductUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var checkForUpdates = new CheckForUpdates(Helper.BuildDate);
            checkForUpdates.ShowDialog();
        }

        private bool UnlockChilkat()
        {
            try
            {
                _chilkatGlobal = new Chilkat.Global();
                // The unlocked Global object is kept in a field for the life of the form. If
                // unlocking fails, Form1_Load exits with code 2.
                var bSuccess = _chilkatGlobal.UnlockBundle(Properties.Settings.Default.CHILKAT_UNLOCKING_CODE);
                if (bSuccess)
                    return true;
                Logging.DisplayError("Cannot unlock ChilkatDotNet.dll for API access. Error=" + _chilkatGlobal.LastErrorText);
                return false;
            }
            catch (Exception e)
            {
                Logging.DisplayError("Cannot unlock ChilkatDotNet.dll for API access. Error=" + e.Message);
                return false;
            }
        }
    }
}
