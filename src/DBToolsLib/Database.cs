/*
 * Holds the settings-file form of one row of the databases grid and of the server login, both read
 * and written with XmlSerializer. Only the encrypted form of the password is ever written.
 */
using System.Xml.Serialization;
using LansaTra.Helpers;

namespace LansaTra.DBToolsLib
{
    //////////////////////////////////////////////////////////////////////
    // One row of the databases grid.
    public class Database
    {
        public string DatabaseName { get; set; }
        public string CompanyName { get; set; }
        public bool Enabled { get; set; }
        /// <summary>
        /// Kept in memory only and never written to the file.
        /// </summary>
        [XmlIgnore]
        public bool Changed { get; set; }

        public Database()
        {
            DatabaseName = string.Empty;
            CompanyName = string.Empty;
            Enabled = true;
        }
    }

    //////////////////////////////////////////////////////////////////////
    // The SQL Server that holds the databases, and the login used for all of them.
    public class ServerSettings
    {
        public string Name { get; set; }
        public string LoginId { get; set; }
        [XmlIgnore]
        public string ClearPassword { get; set; }
        /// <summary>
        /// On save it writes Helper.Encrypt of ClearPassword, and on load its setter decrypts, so
        /// the plain text exists only in memory.
        /// </summary>
        public string Password
        {
            get { return Helper.Encrypt(ClearPassword); }
            set { ClearPassword = Helper.Decrypt(value); }
        }

        /// <summary>
        /// These defaults apply to new settings and to any element missing from a loaded file,
        /// because XmlSerializer sets only the elements it finds.
        /// </summary>
        public ServerSettings()
        {
            Name = "localhost";
            LoginId = "sa";
            ClearPassword = string.Empty;
        }
    }
}
