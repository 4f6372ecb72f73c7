/*
 * Shows a small dialog whose one label says whether a newer build exists, comparing the build date
 * it is given with the date read from the URL in the settings. The download and the comparison
 * both run inside the constructor. The dialog therefore appears only after the request finishes or
 * fails, and every failure becomes the label text rather than an exception.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Windows.Forms;

namespace FastDataIntegrity
{
    //////////////////////////////////////////////////////////////////////
    // Reads the date of the latest build from Properties.Settings.URLLatestBuild (a yyyy-MM-dd
    // line) and says whether this build is older.
    public class CheckForUpdates : Form
    {
        private readonly Label lblResult = new Label();

        public CheckForUpdates(DateTime buildDate)
        {
            Text = "Check for Updates";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 130);
            lblResult.Location = new Point(12, 12);
            lblResult.Size = new Size(376, 80);
            lblResult.Text = LatestBuildMessage(buildDate);
            Controls.Add(lblResult);
            var btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(313, 98) };
            Controls.Add(btnOK);
            AcceptButton = CancelButton = btnOK;
        }
        //////////////////////////////////////////////////////////////////////
        private static string LatestBuildMessage(DateTime buildDate)
        {
            string sUrl = Properties.Settings.Default.URLLatestBuild;
            try
            {
                string sLatest;
                // The download is synchronous. Trim drops surrounding whitespace, so a leading
                // blank line cannot take the place of the date.
                using (var client = new WebClient())
                    sLatest = client.DownloadString(sUrl).Trim();
                // Only the first line counts, trimmed again to drop a carriage return. It must be
                // exactly yyyy-MM-dd in the invariant culture; anything else throws
                // FormatException into the catch.
                DateTime latest = DateTime.ParseExact(sLatest.Split('\n')[0].Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                // Only the calendar date of the build is compared, so a build from the same day as
                // the latest counts as the latest.
                if (buildDate.Date < latest)
                    return string.Format("A newer build of {0} from {1:yyyy-MM-dd} is available. This build is from {2:yyyy-MM-dd}.",
                        Application.ProductName, latest, buildDate);
                return string.Format("This build of {0} from {1:yyyy-MM-dd} is the latest.", Application.ProductName, buildDate);
            }
            catch (Exception ex)
            {
                // Network errors, an empty response and a malformed date all end here, and are
                // shown together with the URL that was tried.
                return string.Format("Cannot check for updates at {0}. Error={1}", sUrl, ex.Message);
            }
        }
    }
}
