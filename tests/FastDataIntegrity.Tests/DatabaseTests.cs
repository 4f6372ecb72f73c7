/*
 * Drives the main form's sign-on buttons and databases grid through Harness against the SQL server
 * process, and reads the active applications straight from a sample database. Each test builds its
 * own settings file with Harness.NewSettings, clicks a button with the answers for the dialogs it
 * expects, then checks both the log text box and the collected dialog texts. A database must be
 * created with Servers.Database before the form signs on to it; a name that is never created makes
 * the sign-on fail to open it.
 */
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using LansaTra.AccpacAPI;
using Xunit;

namespace FastDataIntegrity.Tests
{
    // The sign-on tests, the databases grid; Accpac data access.
    public class DatabaseTests
    {
        [Fact]
        public void ServerSignOnSucceedsWithTheRightLogin()
        {
            using (var h = new Harness(Harness.NewSettings()))
            {
                // Answers the result message box with OK. The same outcome line must appear both
                // in the log and in that dialog.
                Dialogs dialogs = h.Click("btnSignOnTest", "OK");
                Assert.Contains("Test Sign-on succeeded.", h.Log);
                Assert.Contains("Test Sign-on succeeded.", dialogs.All);
            }
        }

        [Fact]
        public void ServerSignOnWithAWrongPasswordLogsTheReason()
        {
            using (var h = new Harness(Harness.NewSettings()))
            {
                // Overrides the password after the form has loaded it from the settings file, so
                // the sign-on uses the wrong one with the same login.
                h.Get<TextBox>("txtPassword").Text = "wrong";
                Dialogs dialogs = h.Click("btnSignOnTest", "OK");
                Assert.Contains("Login failed for user 'sa'.", h.Log);
                Assert.Contains("Test Sign-on failed.", h.Log);
                Assert.Contains("Test Sign-on failed.", dialogs.All);
            }
        }

        [Fact]
        public void DatabaseSignOnFillsCompanyNamesAndReportsTheOthers()
        {
            // Creates NOTACC from its script so it exists on the server, while GONE is never
            // created.
            Servers.Database("NOTACC");
            // Grid rows follow the order of the names passed, so row 0 is SAMINC, whose company
            // name is checked below.
            using (var h = new Harness(Harness.NewSettings(Servers.Database("SAMINC"), "NOTACC", "GONE")))
            {
                Dialogs dialogs = h.Click("btnSourceSignonTest", "OK");
                var grid = h.Get<DataGridView>("dgDatabases");
                // Column 1 holds the company name read from the database.
                Assert.Equal("Sample Company Inc.", grid.Rows[0].Cells[1].Value);
                Assert.Contains("NOTACC is not an Accpac database.", h.Log);
                Assert.Contains("Cannot open database \"GONE\" requested by the login.", h.Log);
                Assert.Contains("Signing on to GONE failed.", h.Log);
                // One good database is not enough: a failure on any row makes the overall test
                // report failure.
                Assert.Contains("Test Sign-on failed.", dialogs.All);
            }
        }

        [Fact]
        public void HeaderBoxFollowsTheEnabledRows()
        {
            using (var h = new Harness(Harness.NewSettings("A", "B")))
            {
                var grid = h.Get<DataGridView>("dgDatabases");
                var header = h.Get<CheckBox>("chkAllDBs");
                Assert.True(header.Checked);
                // Setting Checked does not run the handler. The mouse-click handler is called by
                // reflection so it can apply the header state to every row.
                header.Checked = false;
                h.Call("chkAllDBs_MouseClick", header, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                // The header's Tag holds the number of checked rows, which is 0 after both are
                // cleared.
                Assert.Equal(0, (int)header.Tag);
                // The new-row placeholder at the end of the grid holds no value, so it is left
                // out.
                Assert.All(grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow), r => Assert.False((bool)r.Cells[2].Value));
                Dialogs dialogs = h.Click("btnSourceSignonTest", "OK");
                Assert.Contains("There are no databases enabled.", dialogs.All);

                // The indexer is grid[column, row]. Checking row 0 raises the count to 1 of 2 and
                // leaves the header unchecked; the header becomes checked only when the count
                // reaches both rows.
                grid[2, 0].Value = true;
                Assert.Equal(1, (int)header.Tag);
                Assert.False(header.Checked);
                grid[2, 1].Value = true;
                Assert.Equal(2, (int)header.Tag);
                Assert.True(header.Checked);
            }
        }

        [Fact]
        public void ActiveAppsAreTheProgramRowsOfSequenceZero()
        {
            // Connects directly rather than through the form, so only the library call is under
            // test.
            using (var conn = new SqlConnection(Servers.ConnectionString(Servers.Database("SAMINC"))))
            {
                conn.Open();
                var apps = ActiveApp.getActiveAppList(conn);
                // Each entry is the id joined to the version with no separator, and the list must
                // match in this order.
                Assert.Equal(new[] { "AP65A", "AR65A", "GL65A" }, apps.Select(a => a.id + a.version));
                Assert.False(AccpacPaths.Instance.IsInstalled);
            }
        }
    }
}
