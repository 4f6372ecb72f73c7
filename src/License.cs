/*
 * A fixed-size modal dialog that edits a LicenseData object in place. The constructor fills three
 * text boxes from the object's Licensee, ClientID and LicenseKey. Only the OK button's Click
 * handler copies the boxes back, so Cancel or closing the window leaves the object untouched. The
 * caller reads the result from its own LicenseData reference, together with the DialogResult.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using LansaTra.Helpers.License;

namespace FastDataIntegrity
{
    //////////////////////////////////////////////////////////////////////
    // Shows and edits the licensee, client ID and license key of the LicenseData it is given.
    public class License : Form
    {
        /// <summary>
        /// The caller keeps this same object, so edits reach it when OK is clicked, and not before.
        /// </summary>
        private readonly LicenseData _licenseData;
        private readonly TextBox txtLicensee = new TextBox();
        private readonly TextBox txtClientID = new TextBox();
        private readonly TextBox txtLicenseKey = new TextBox();

        public License(LicenseData licenseData, string sUrl)
        {
            _licenseData = licenseData;
            Text = Application.ProductName + " License";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 170);

            // The y values 12, 40 and 68 space the rows 28 pixels apart. They stay above the link
            // at 100 and the buttons at 135, inside the 170-pixel client area.
            AddField("Licensee", txtLicensee, licenseData.Licensee, 12);
            AddField("Client ID", txtClientID, licenseData.ClientID, 40);
            AddField("License Key", txtLicenseKey, licenseData.LicenseKey, 68);

            var lnkUrl = new LinkLabel { Text = sUrl, Location = new Point(12, 100), Size = new Size(396, 20) };
            // Process.Start gets the link text itself, so sUrl must be something the shell can
            // open.
            lnkUrl.LinkClicked += (s, e) => Process.Start(sUrl);
            Controls.Add(lnkUrl);

            var btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(252, 135) };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, 135) };
            // btnOK is also the AcceptButton, so pressing Enter runs this handler too before the
            // dialog closes with OK.
            btnOK.Click += btnOK_Click;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
        //////////////////////////////////////////////////////////////////////
        private void AddField(string sLabel, TextBox txt, string sValue, int y)
        {
            Controls.Add(new Label { Text = sLabel, Location = new Point(12, y + 3), Size = new Size(90, 20) });
            txt.Location = new Point(105, y);
            txt.Size = new Size(303, 20);
            txt.Text = sValue;
            Controls.Add(txt);
        }
        //////////////////////////////////////////////////////////////////////
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            _licenseData.Licensee = txtLicensee.Text;
            _licenseData.ClientID = txtClientID.Text;
            _licenseData.LicenseKey = txtLicenseKey.Text;
        }
    }
}
