/*
 * Runs data-integrity checks against one SQL Server database. TestDatabase connects, confirms it
 * is a company database, maps the installed applications by id and walks the caller's application
 * list. For each installed application, TestApplication loads an XML descriptor of tests, and
 * RunTest turns each test into one SELECT whose rows are the findings. The caller hears
 * AppStarting, then TestStarting and TestFinished for each test, then AppFinished, and a false
 * answer cancels the rest. _parameters is set by TestDatabase and read by the other methods, and
 * one TestResults collects the counts across all applications.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using LansaTra.AccpacAPI;

namespace LansaTra.DBTestLib
{
    #region Types
    public enum TestEventID
    {
        AppStarting,
        TestStarting,
        TestFinished,
        AppFinished
    }

    /// <summary>
    /// Skipped means the application is not installed in the database, NoXMLFile means no
    /// descriptor file exists, DidNotComplete means the descriptor could not be read, and
    /// CompletedWithExceptions means at least one test threw.
    /// </summary>
    public enum AppStatus
    {
        Completed,
        CompletedWithExceptions,
        Skipped,
        DidNotComplete,
        Cancelled,
        NoXMLFile
    }

    // What the engine reports to its caller while it works.
    public class TestEvent
    {
        public TestEventID eventId;
        public string appId;
        public string appVersion;
        public string testName;
        public AppStatus status;
        /// <summary>
        /// Counts only non-warning findings of the current application so far.
        /// </summary>
        public int numErrors;
    }

    // Returning false stops the testing.
    public delegate bool TestCallback(TestEvent e);

    public class TestParameters
    {
        public class TestAppParameters
        {
            public string id;
            public bool deleteOrphans;
        }

        public string serverName;
        public string loginID;
        public string loginPW;
        public string databaseName;
        public string logfolderName;
        public string logfileName;
        public bool logAppend;
        // Rows of an earlier fiscal year are not checked; null checks all years.
        public string earliestFiscalYear;
        // The most findings written to the log per test; 0 writes all.
        public int maxErrorsPerTest;
        /// <summary>
        /// When these are false, rows holding 1 in a test's inactiveColumn or completedColumn are
        /// left out, and tests without such a column are unaffected. testForMissingReqOptFlds false
        /// skips RequiredOptionalField tests entirely.
        /// </summary>
        public bool testInactiveRecords;
        public bool testForMissingReqOptFlds;
        public bool testCompletedTransactions;
        /// <summary>
        /// Ids are tested in this order; an id that is not installed is reported as Skipped.
        /// </summary>
        public List<TestAppParameters> appList = new List<TestAppParameters>();
    }

    public class TestResults
    {
        /// <summary>
        /// Warnings are counted apart from errors. runtimeError marks any connection, descriptor or
        /// test failure and is independent of the findings.
        /// </summary>
        public int totalErrors;
        public int totalWarnings;
        public bool runtimeError;
    }
    #endregion Types

    #region Descriptor
    // Descriptors\<id><version>.xml: the tests of one version of one application.
    [XmlRoot("Application")]
    public class AppDescriptor
    {
        /// <summary>
        /// Each Test child element becomes one TestDescriptor in document order, which is the order
        /// the tests run.
        /// </summary>
        [XmlElement("Test")]
        public List<TestDescriptor> Tests = new List<TestDescriptor>();
    }

    public class TestDescriptor
    {
        public const string ORPHAN = "Orphan";
        public const string REQUIRED_OPTIONAL_FIELD = "RequiredOptionalField";

        [XmlAttribute] public string name;
        // Orphan: rows of table whose column has no parentColumn row in parentTable.
        // RequiredOptionalField: rows of table with no value in valueTable (key, OPTFIELD, VALUE)
        // for an optional field that setupTable (OPTFIELD, REQUIRED) marks required.
        [XmlAttribute] public string kind;
        /// <summary>
        /// When true, findings count as warnings and never add to the application's error count.
        /// </summary>
        [XmlAttribute] public bool warning;
        [XmlAttribute] public string table;
        /// <summary>
        /// The column printed in each finding and used for ordering; in RequiredOptionalField it is
        /// also the join column to valueTable.
        /// </summary>
        [XmlAttribute] public string key;
        [XmlAttribute] public string column;
        [XmlAttribute] public string parentTable;
        [XmlAttribute] public string parentColumn;
        [XmlAttribute] public string setupTable;
        [XmlAttribute] public string valueTable;
        // Flag columns holding 1 for an inactive record or a completed transaction.
        [XmlAttribute] public string inactiveColumn;
        [XmlAttribute] public string completedColumn;
        /// <summary>
        /// When set and earliestFiscalYear is given, rows with a smaller value in this column are
        /// not checked.
        /// </summary>
        [XmlAttribute] public string fiscalYearColumn;
    }
    #endregion Descriptor

    public class TestEngine
    {
        private const string FOLDER_DESCRIPTORS = "Descriptors";
        private TestCallback _callback;
        private TestParameters _parameters;

        //////////////////////////////////////////////////////////////////////
        public void SetCallback(TestCallback callback)
        {
            _callback = callback;
        }
        //////////////////////////////////////////////////////////////////////
        private bool Raise(TestEventID id, string sAppId, string sVersion, string sTest, AppStatus status, int nErrors)
        {
            // With no callback every event answers go on, so the run ends only when the list is
            // done.
            return _callback == null || _callback(new TestEvent
            {
                eventId = id, appId = sAppId, appVersion = sVersion, testName = sTest, status = status, numErrors = nErrors
            });
        }
        //////////////////////////////////////////////////////////////////////
        private void Log(string sLine)
        {
            // No log file name turns logging off. Each line reopens and appends to the file, so
            // nothing stays open between lines.
            if (string.IsNullOrEmpty(_parameters.logfileName))
                return;
            string sFile = Path.Combine(_parameters.logfolderName ?? string.Empty, _parameters.logfileName);
            // The folder is created on every line, and a relative name resolves against the
            // current directory.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(sFile)));
            File.AppendAllText(sFile, sLine + Environment.NewLine);
        }
        //////////////////////////////////////////////////////////////////////
        // Tests every application of parameters.appList in the database. False when the database
        // cannot be tested at all.
        public bool TestDatabase(TestParameters parameters, out TestResults results)
        {
            results = new TestResults();
            _parameters = parameters;
            // Without append, the old log is removed once per database run; the first Log call
            // creates the file again.
            if (!parameters.logAppend && !string.IsNullOrEmpty(parameters.logfileName))
                File.Delete(Path.Combine(parameters.logfolderName ?? string.Empty, parameters.logfileName));

            var builder = new SqlConnectionStringBuilder
            {
                DataSource = parameters.serverName,
                UserID = parameters.loginID,
                Password = parameters.loginPW,
                InitialCatalog = parameters.databaseName
            };
            using (var conn = new SqlConnection(builder.ConnectionString))
            {
                var installed = new Dictionary<string, ActiveApp>();
                try
                {
                    conn.Open();
                    // A database that is not a company database returns false with nothing logged
                    // and runtimeError still false.
                    if (!Datadict.IsAccpacDatabase(conn))
                        return false;
                    // Uses indexer assignment, so a duplicate id keeps the last row instead of
                    // throwing.
                    foreach (ActiveApp app in ActiveApp.getActiveAppList(conn))
                        installed[app.id] = app;

                    Log(string.Empty);
                    Log("Database " + parameters.databaseName);
                    foreach (TestParameters.TestAppParameters appParameters in parameters.appList)
                    {
                        ActiveApp app;
                        // A missing id leaves app null, which TestApplication turns into Skipped
                        // with no log line.
                        installed.TryGetValue(appParameters.id, out app);
                        string sVersion = app != null ? app.version : string.Empty;
                        // A false answer to AppStarting skips this application's tests, still
                        // raises AppFinished with Cancelled, and then leaves the loop.
                        bool bGoOn = Raise(TestEventID.AppStarting, appParameters.id, sVersion, null, AppStatus.Completed, 0);
                        int nErrors = 0;
                        // TestApplication can clear bGoOn through ref when a test event is
                        // answered false.
                        AppStatus status = bGoOn ? TestApplication(conn, app, results, ref nErrors, ref bGoOn) : AppStatus.Cancelled;
                        Raise(TestEventID.AppFinished, appParameters.id, sVersion, null, status, nErrors);
                        if (!bGoOn)
                            break;
                    }
                }
                catch (SqlException ex)
                {
                    // Only SQL errors are caught here; a file error while logging passes out after
                    // the finally has run.
                    Log("Cannot test database " + parameters.databaseName + ". Error=" + ex.Message);
                    results.runtimeError = true;
                    return false;
                }
                finally
                {
                    // No idle pooled connection to the database stays open after the test.
                    SqlConnection.ClearPool(conn);
                }
            }
            // Returns true even when applications were skipped, cancelled or had failing tests,
            // since those outcomes show in the events and the results.
            return true;
        }
        //////////////////////////////////////////////////////////////////////
        private AppStatus TestApplication(SqlConnection conn, ActiveApp app, TestResults results, ref int nErrors, ref bool bGoOn)
        {
            if (app == null)
                return AppStatus.Skipped;
            Log("Application " + app.id + " " + app.version);
            // The descriptor sits next to the executable: id AB with version 61A reads
            // Descriptors\AB61A.xml.
            string sFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), FOLDER_DESCRIPTORS, app.id + app.version + ".xml");
            if (!File.Exists(sFile))
            {
                Log("    No application descriptor " + Path.GetFileName(sFile));
                return AppStatus.NoXMLFile;
            }
            AppDescriptor descriptor;
            try
            {
                // Any read or XML error ends this application with DidNotComplete and runs none of
                // its tests.
                using (var reader = new StreamReader(sFile))
                    descriptor = (AppDescriptor)new XmlSerializer(typeof(AppDescriptor)).Deserialize(reader);
            }
            catch (Exception ex)
            {
                Log("    Cannot read " + Path.GetFileName(sFile) + ". Error=" + ex.Message);
                results.runtimeError = true;
                return AppStatus.DidNotComplete;
            }

            // The status starts as Completed, can only change to CompletedWithExceptions, and is
            // passed in every later event.
            AppStatus status = AppStatus.Completed;
            foreach (TestDescriptor test in descriptor.Tests)
            {
                // These tests are skipped with no TestStarting event and no log line.
                if (test.kind == TestDescriptor.REQUIRED_OPTIONAL_FIELD && !_parameters.testForMissingReqOptFlds)
                    continue;
                if (!Raise(TestEventID.TestStarting, app.id, app.version, test.name, status, nErrors))
                {
                    bGoOn = false;
                    return AppStatus.Cancelled;
                }
                Log("    Test: " + test.name);
                try
                {
                    int nFound = RunTest(conn, test);
                    // Warnings go only to the run total, while nErrors, which the events carry,
                    // counts only this application's errors.
                    if (test.warning)
                        results.totalWarnings += nFound;
                    else
                    {
                        results.totalErrors += nFound;
                        nErrors += nFound;
                    }
                    Log(string.Format("        {0} {1}(s) found.", nFound, test.warning ? "warning" : "error"));
                }
                catch (Exception ex)
                {
                    Log("        Test could not run. Error=" + ex.Message);
                    results.runtimeError = true;
                    // A failed test leaves the counts untouched, and the remaining tests still
                    // run.
                    status = AppStatus.CompletedWithExceptions;
                }
                if (!Raise(TestEventID.TestFinished, app.id, app.version, test.name, status, nErrors))
                {
                    bGoOn = false;
                    return AppStatus.Cancelled;
                }
            }
            return status;
        }
        //////////////////////////////////////////////////////////////////////
        // Runs one test, writes its findings (up to maxErrorsPerTest) and returns how many it found.
        private int RunTest(SqlConnection conn, TestDescriptor test)
        {
            SqlCommand comm = conn.CreateCommand();
            // 0 means no time limit, since one query may scan a whole table.
            comm.CommandTimeout = 0;
            var sql = new StringBuilder();
            string sFinding;
            if (test.kind == TestDescriptor.ORPHAN)
            {
                // Selects child rows with a non-blank column value and no matching parent row.
                // NULL fails the <> test, so it is never a finding, and SQL Server ignores
                // trailing spaces, so an all-space value counts as blank.
                sql.AppendFormat("SELECT t.[{0}], t.[{1}] FROM [{2}] t WHERE t.[{1}] <> @blank AND NOT EXISTS " +
                    "(SELECT 1 FROM [{3}] p WHERE p.[{4}] = t.[{1}])", test.key, test.column, test.table, test.parentTable, test.parentColumn);
                // {0} and {1} are filled with the key and the second selected column of each row.
                sFinding = test.table + " " + test.key + "={0}: " + test.column + " {1} has no " + test.parentTable + " record.";
            }
            else if (test.kind == TestDescriptor.REQUIRED_OPTIONAL_FIELD)
            {
                // Every table row is paired with every setup field whose REQUIRED is 1, and each
                // pair lacking a non-blank value is one finding, so 3 rows each missing 2 required
                // fields give 6.
                sql.AppendFormat("SELECT t.[{0}], s.[OPTFIELD] FROM [{1}] t, [{2}] s WHERE s.[REQUIRED] = @flag AND NOT EXISTS " +
                    "(SELECT 1 FROM [{3}] v WHERE v.[{0}] = t.[{0}] AND v.[OPTFIELD] = s.[OPTFIELD] AND v.[VALUE] <> @blank)",
                    test.key, test.table, test.setupTable, test.valueTable);
                // Any other kind throws, which TestApplication logs as a test that could not run.
                sFinding = test.table + " " + test.key + "={0}: required optional field {1} has no value.";
            }
            else
                throw new InvalidDataException("Unknown test kind " + test.kind + ".");
            // Both parameters are always added, because the base query and the optional filters
            // share them.
            comm.Parameters.AddWithValue("@blank", string.Empty);
            comm.Parameters.AddWithValue("@flag", 1);

            // These filters follow the closing parenthesis of NOT EXISTS, so they join the outer
            // WHERE and narrow the t rows.
            if (!string.IsNullOrEmpty(test.inactiveColumn) && !_parameters.testInactiveRecords)
                sql.AppendFormat(" AND t.[{0}] <> @flag", test.inactiveColumn);
            if (!string.IsNullOrEmpty(test.completedColumn) && !_parameters.testCompletedTransactions)
                sql.AppendFormat(" AND t.[{0}] <> @flag", test.completedColumn);
            if (!string.IsNullOrEmpty(test.fiscalYearColumn) && !string.IsNullOrEmpty(_parameters.earliestFiscalYear))
            {
                // The comparison is on text, so it follows numeric order only when the values have
                // the same length.
                sql.AppendFormat(" AND t.[{0}] >= @year", test.fiscalYearColumn);
                comm.Parameters.AddWithValue("@year", _parameters.earliestFiscalYear);
            }
            sql.AppendFormat(" ORDER BY t.[{0}]", test.key);
            comm.CommandText = sql.ToString();

            int nFound = 0;
            using (SqlDataReader reader = comm.ExecuteReader())
            {
                while (reader.Read())
                {
                    nFound++;
                    // Every row is counted, but only up to the limit are logged: with a limit of
                    // 100 and 250 rows, 100 lines are written and 250 is returned. DBNull converts
                    // to an empty string, and values are trimmed of column padding.
                    if (_parameters.maxErrorsPerTest == 0 || nFound <= _parameters.maxErrorsPerTest)
                        Log("        " + (test.warning ? "WARNING: " : "ERROR: ") +
                            string.Format(sFinding, Convert.ToString(reader.GetValue(0)).Trim(), Convert.ToString(reader.GetValue(1)).Trim()));
                }
            }
            return nFound;
        }
    }
}
