using System;
using System.Windows.Forms;
using LansaTra.Helpers;

namespace FastDataIntegrity
{
    internal static class Program
    {
        //////////////////////////////////////////////////////////////////////
        [STAThread]
        private static void Main(string[] args)
        {
            // Exactly one argument is the settings file of an unattended (scheduled) run, which
            // shows no dialogs.
            Logging.Interactive = args.Length != 1;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
