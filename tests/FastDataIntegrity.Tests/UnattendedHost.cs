using System;
using LansaTra.Helpers.License;

namespace FastDataIntegrity.Tests
{
    // Run as a program, this assembly starts FastDataIntegrity's own Main in its own process behind
    // the Chilkat and license checks, so that the unattended-run tests can reach its exit codes:
    // FastDataIntegrity.Tests.exe <settings file>
    public static class UnattendedHost
    {
        public static void Main(string[] args)
        {
            Chilkat.Global.UnlockForTest(true);
            LicenseData.ActivateForTest(DateTime.Today.AddYears(1));
            typeof(Form1).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }
    }
}
