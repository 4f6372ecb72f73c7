using System.Xml.Serialization;
using LansaTra.Helpers;

namespace LansaTra.DBToolsLib
{
    //////////////////////////////////////////////////////////////////////
    // One row of the databases grid.
    public class Database
    {
        private string _databaseName = string.Empty;
        private string _companyName = string.Empty;
        private bool _enabled = true;

        public string DatabaseName
        {
            get { return _databaseName; }
            set { Changed |= _databaseName != value; _databaseName = value; }
        }
        public string CompanyName
        {
            get { return _companyName; }
            set { Changed |= _companyName != value; _companyName = value; }
        }
        public bool Enabled
        {
            get { return _enabled; }
            set { Changed |= _enabled != value; _enabled = value; }
        }
        [XmlIgnore]
        public bool Changed { get; set; }
    }

    //////////////////////////////////////////////////////////////////////
    // The SQL Server that holds the databases, and the login used for all of them.
    public class ServerSettings
    {
        public string Name { get; set; }
        public string LoginId { get; set; }
        [XmlIgnore]
        public string ClearPassword { get; set; }
        public string Password
        {
            get { return Helper.Encrypt(ClearPassword); }
            set { ClearPassword = Helper.Decrypt(value); }
        }

        public ServerSettings()
        {
            Name = "localhost";
            LoginId = "sa";
            ClearPassword = string.Empty;
        }
    }
}
