using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace FastDataIntegrity
{
    public class AboutBox : Form
    {
        // The version of this build, shown here and in each run's log.
        public static string BuildNumber
        {
            // The assembly version, in four parts joined by dots.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public AboutBox()
        {
            Text = "About " + Application.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 150);
            // The assembly must carry an AssemblyCopyrightAttribute; indexing [0] takes the first
            // one found.
            var copyright = (AssemblyCopyrightAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0];
            Controls.Add(new Label
            {
                Location = new Point(12, 12),
                Size = new Size(336, 90),
                Text = Application.ProductName + "\r\nVersion " + BuildNumber + "\r\n" + copyright.Copyright + "\r\n" + Application.CompanyName
            });
            var btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(273, 115) };
            Controls.Add(btnOK);
            // The same button serves as accept and cancel, so both Enter and Esc close the dialog
            // with OK.
            AcceptButton = CancelButton = btnOK;
        }
    }
}
