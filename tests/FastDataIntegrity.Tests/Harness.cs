/*
 * Servers starts a SQL server process under mono and an aiosmtpd SMTP process once per run on free
 * loopback ports, and creates test databases from scripts. Dialogs answers modal dialogs by
 * polling from a WinForms timer, and Harness builds the main form with a settings file of its own
 * and reaches the form's private fields and methods by reflection. All tests share these
 * processes, the temp folder, Properties.Settings and static flags, so they run one at a time. The
 * servers start on first use of Servers.SqlServer or SmtpPort. Click creates its Dialogs before it
 * clicks, because a click that opens a dialog blocks until that dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LansaTra.DBToolsLib;
using LansaTra.Helpers;
using LansaTra.Helpers.License;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FastDataIntegrity.Tests
{
    //////////////////////////////////////////////////////////////////////
    // The SQL Server and SMTP stand-ins, started once for the test run, and the test databases.
    public static class Servers
    {
        public const string Login = "sa";
        public const string Password = "Stand-in#1";
        /// <summary>
        /// The folder name includes the process id, so two test runs on the same machine use
        /// separate files.
        /// </summary>
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "fdi-tests-" + Process.GetCurrentProcess().Id);
        public static string MailFolder { get { return Path.Combine(Folder, "mail"); } }
        /// <summary>
        /// Names of the databases already created in this run. CREATE DATABASE would fail on a name
        /// that already exists.
        /// </summary>
        private static readonly HashSet<string> _databases = new HashSet<string>();
        private static int _sqlPort, _smtpPort;

        /// <summary>
        /// Reading either property starts the servers if needed, so no test has to start them
        /// itself.
        /// </summary>
        public static string SqlServer { get { Start(); return "127.0.0.1," + _sqlPort; } }
        public static int SmtpPort { get { Start(); return _smtpPort; } }

        private static void Start()
        {
            // A nonzero SQL port means startup has already run. The check is not thread-safe,
            // which the disabled parallelization allows for.
            if (_sqlPort != 0)
                return;
            Directory.CreateDirectory(Folder);
            // Both ports are chosen before the processes start, because each is passed on its
            // process's command line.
            _sqlPort = FreePort();
            _smtpPort = FreePort();
            string sDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The arguments are the program path, the port, the data folder, the login and the
            // password, with the paths quoted in case they contain spaces.
            var sql = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\" {3} {4}",
                Path.Combine(sDir, "SqlServer.exe"), _sqlPort, Path.Combine(Folder, "sql"), Login, Password)) { UseShellExecute = false, RedirectStandardOutput = true });
            // aiosmtpd's Mailbox handler saves each message as a file in a maildir at MailFolder;
            // -n runs it without setuid.
            var smtp = Process.Start(new ProcessStartInfo("/usr/bin/python3", string.Format("-m aiosmtpd -n -l 127.0.0.1:{0} -c aiosmtpd.handlers.Mailbox \"{1}\"",
                _smtpPort, MailFolder)) { UseShellExecute = false, RedirectStandardError = true });
            // Kills both processes when the test domain unloads; otherwise they would keep running
            // after the tests.
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { sql.Kill(); smtp.Kill(); };
            // Blocks until both accept connections, so the first test does not start before the
            // servers are ready.
            WaitFor(_sqlPort);
            WaitFor(_smtpPort);
        }

        public static int FreePort()
        {
            // Port 0 makes the OS pick a free port. The listener is stopped so the caller can use
            // that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void WaitFor(int port)
        {
            // Makes 100 attempts with 100 ms sleeps between them, which is about ten seconds
            // before the TimeoutException.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    // A successful connect means the server is listening. The client is closed
                    // again at once.
                    using (new TcpClient("127.0.0.1", port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("stand-in on port " + port + " did not start");
        }

        // Creates a database from tests/data/<name>.sql once per test run.
        public static string Database(string name)
        {
            // Read first so the servers are running before the connection below.
            string server = SqlServer;
            // HashSet.Add returns false for a name already created, so each script runs only once
            // per run.
            if (_databases.Add(name))
            {
                // A null database connects to the server's default one, since the target does not
                // exist yet.
                using (var conn = new SqlConnection(ConnectionString(null)))
                {
                    conn.Open();
                    new SqlCommand("CREATE DATABASE " + name, conn).ExecuteNonQuery();
                    conn.ChangeDatabase(name);
                    // Scripts are stored in a data folder next to the test assembly, and each runs
                    // as a single command.
                    string sql = File.ReadAllText(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "data", name + ".sql"));
                    new SqlCommand(sql, conn).ExecuteNonQuery();
                }
            }
            // Returns the name unchanged so that calls can be nested inside NewSettings.
            return name;
        }

        public static string ConnectionString(string database)
        {
            // With pooling off, each Open makes a new connection and Dispose really closes it.
            var builder = new SqlConnectionStringBuilder { DataSource = SqlServer, UserID = Login, Password = Password, Pooling = false };
            if (database != null)
                builder.InitialCatalog = database;
            return builder.ConnectionString;
        }

        public static string[] Mails()
        {
            string sNew = Path.Combine(MailFolder, "new");
            // A maildir keeps delivered messages in new. Sorting by write time puts them in
            // arrival order, so Skip(count) in the tests picks the newest ones; a missing folder
            // means no mail has arrived yet.
            return Directory.Exists(sNew) ? Directory.GetFiles(sNew).OrderBy(File.GetLastWriteTimeUtc).Select(File.ReadAllText).ToArray() : new string[0];
        }
    }

    //////////////////////////////////////////////////////////////////////
    // Answers the modal dialogs that appear while it is in use, by pressing the named buttons in
    // turn (or closing the dialog), and keeps what each said.
    public sealed class Dialogs : IDisposable
    {
        /// <summary>
        /// The text of each dialog seen, in order. All joins them with newlines.
        /// </summary>
        public readonly List<string> Texts = new List<string>();
        private readonly Queue<string> _answers;
        /// <summary>
        /// A WinForms timer ticks on the UI thread, so it keeps firing inside the nested message
        /// loop of a modal dialog opened by the click.
        /// </summary>
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };

        public Dialogs(params string[] answers)
        {
            _answers = new Queue<string>(answers);
            _timer.Tick += Tick;
            _timer.Start();
        }

        public string All { get { return string.Join("\n", Texts); } }

        private void Tick(object sender, EventArgs e)
        {
            // Only the topmost dialog is answered: a message box may stand over a file dialog.
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (form == null)
                return;
            // When the form has a private msgbox_text field, its text is recorded. Any other
            // dialog is recorded as its title followed by the text of every control.
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            Texts.Add(text != null ? (string)text.GetValue(form) : form.Text + ": " + string.Join(" ", Controls(form).Select(c => c.Text)));
            // Answers are used in order, one per dialog. Once none remain, the null answer matches
            // no button.
            string answer = _answers.Count > 0 ? _answers.Dequeue() : null;
            List<Button> buttons = Controls(form).OfType<Button>().ToList();
            // Tries the given answer first, then Cancel, No and OK, ignoring & accelerator marks.
            // For example, with the answer "OK" on a Yes/No box there is no OK button, so No is
            // pressed.
            Button button = new[] { answer, "Cancel", "No", "OK" }.Select(a => buttons.FirstOrDefault(b => b.Text.Replace("&", "") == a)).FirstOrDefault(b => b != null);
            if (button != null)
                button.PerformClick();
            else
                form.Close();
        }

        /// <summary>
        /// Walks all nested controls depth-first, so buttons inside panels are found too.
        /// </summary>
        private static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in Controls(c))
                    yield return child;
            }
        }

        public void Dispose()
        {
            // Stopping the timer ends the answering; any dialog opened afterwards is left open.
            _timer.Stop();
            _timer.Dispose();
        }
    }

    //////////////////////////////////////////////////////////////////////
    // Form1 as the program starts it, behind the Chilkat and license checks, with a settings file
    // of the test's own.
    public sealed class Harness : IDisposable
    {
        public readonly Form1 Form;
        public readonly string SettingsFile;

        /// <summary>
        /// With bLoad false the form is built but never shown, so its Load handler does not run.
        /// </summary>
        public Harness(Settings settings = null, bool bLoad = true)
        {
            // These static calls set up logging and the license checks before the form exists, and
            // they stay in effect for all later tests.
            Logging.Interactive = true;
            Chilkat.Global.UnlockForTest(true);
            LicenseData.ActivateForTest(DateTime.Today.AddYears(1));
            // Each harness gets a new file name, so settings saved by one test are never loaded by
            // another.
            SettingsFile = Path.Combine(Servers.Folder, Guid.NewGuid() + ".xml");
            Directory.CreateDirectory(Servers.Folder);
            if (settings != null)
                Write(settings, SettingsFile);
            // The form loads the file named by LAST_XML_FILE, so this must be set before the form
            // is constructed.
            Properties.Settings.Default.LAST_XML_FILE = SettingsFile;
            Form = new Form1();
            if (!bLoad)
                return;
            // Showing the form runs Load. Pump then lets the queued messages finish before the
            // test reads any controls.
            Form.Show();
            Pump();
        }

        public static Settings NewSettings(params string[] databases)
        {
            var settings = new Settings();
            // Reading SqlServer also starts the server processes on first use.
            settings.Server.Name = Servers.SqlServer;
            settings.Server.LoginId = Servers.Login;
            settings.Server.ClearPassword = Servers.Password;
            // Each settings object gets a new log folder that does not exist yet, which the
            // log-files test relies on.
            settings.LogFileFolder = Path.Combine(Servers.Folder, "logs-" + Guid.NewGuid());
            // A Delay of zero makes retries give up at once, as the back-off test checks.
            settings.Delay = 0;
            foreach (string db in databases)
                settings.Databases.Add(new Database { DatabaseName = db });
            // AR and GL are preselected; AP is left out.
            settings.Applications.AddRange(new[] { "AR", "GL" });
            return settings;
        }

        public static void Write(Settings settings, string file)
        {
            // Overwrites the file if it already exists.
            using (var sw = new StreamWriter(file))
                new System.Xml.Serialization.XmlSerializer(typeof(Settings)).Serialize(sw, settings);
        }

        public static void Pump()
        {
            // Five rounds of DoEvents with 10 ms sleeps, about 50 ms in all, let posted messages
            // and short timers run.
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public T Get<T>(string field)
        {
            // Reads a private instance field by name. A wrong name gives a null FieldInfo and so a
            // NullReferenceException.
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public void Set(string field, object value)
        {
            typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Form, value);
        }

        public object Call(string method, params object[] args)
        {
            // Takes the first method with this name and argument count, so overloads are told
            // apart only by how many parameters they have.
            MethodInfo m = typeof(Form1).GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .First(x => x.Name == method && x.GetParameters().Length == args.Length);
            try
            {
                return m.Invoke(m.IsStatic ? null : Form, args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the form's own exception so that assertions see it rather than the
                // reflection wrapper; its stack trace starts again here.
                throw ex.InnerException;
            }
        }

        // Clicks the button or menu item and answers the dialogs it opens.
        public Dialogs Click(string control, params string[] answers)
        {
            // Created before the click, so its timer is already running when the click blocks in a
            // modal dialog.
            var dialogs = new Dialogs(answers);
            object item = Get<object>(control);
            // A button on a tab page can be clicked only while its tab is shown.
            for (Control c = item as Control; c != null; c = c.Parent)
            {
                if (c is TabPage)
                    ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            }
            // Disposing stops the timer once the click returns. A dialog that appears later is not
            // answered or recorded.
            using (dialogs)
                Call(() => item.GetType().GetMethod("PerformClick", Type.EmptyTypes).Invoke(item, null));
            // Lets the messages posted by the click finish before the test checks anything.
            Pump();
            return dialogs;
        }

        private static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public string Log { get { return Get<TextBox>("txtLog").Text; } }

        public void Dispose()
        {
            // Answers No to any prompt raised while the form closes.
            using (new Dialogs("No"))
                Form.Close();
            Form.Dispose();
        }
    }
}
