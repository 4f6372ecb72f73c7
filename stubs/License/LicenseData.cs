// STAND-IN for LansaTra.Helpers.License.LicenseData, the maker's license key validation, which is
// not re-created here. Activated() is false for every key: no key, setting, date or file makes it
// pass. Only a test's own call to ActivateForTest gives activation and an expiry date, so that
// tests can reach the grace-period and expiry branches.
using System;

namespace LansaTra.Helpers.License
{
    public class LicenseData
    {
        private static DateTime? _expiresForTest;

        public string ProductCode { get; private set; }
        public string Licensee { get; set; }
        public string ClientID { get; set; }
        public string LicenseKey { get; set; }

        public string FormattedLicenseKey
        {
            get { return LicenseKey; }
        }

        public LicenseData(string productCode)
        {
            ProductCode = productCode;
        }

        // For tests only: null takes the activation away again.
        public static void ActivateForTest(DateTime? expires)
        {
            _expiresForTest = expires;
        }

        public bool Activated()
        {
            return _expiresForTest.HasValue;
        }

        public bool Expired(int days)
        {
            int daysToExpire;
            return Expired(days, out daysToExpire);
        }

        // Expired when fewer than the given number of days remain before the expiry date.
        public bool Expired(int days, out int daysToExpire)
        {
            daysToExpire = _expiresForTest.HasValue ? (int)(_expiresForTest.Value.Date - DateTime.Today).TotalDays : 0;
            return !_expiresForTest.HasValue || daysToExpire < days;
        }
    }
}
