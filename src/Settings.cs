using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using LansaTra.DBToolsLib;
using LansaTra.Helpers;

namespace FastDataIntegrity
{
    //////////////////////////////////////////////////////////////////////
    // The settings file: what Form1 shows and what a run checks.
    public class Settings
    {
        public string JobName { get; set; }
        public ServerSettings Server { get; set; }
        public string LogFileFolder { get; set; }
        public List<Database> Databases { get; set; }
        public List<string> Applications { get; set; }
        public string FiscalYear { get; set; }
        public int MaximumErrors { get; set; }
        public bool CheckInactiveRecords { get; set; }
        public bool CheckMissingRequiredOptionalFields { get; set; }
        public bool CheckCompletedTransactions { get; set; }
        public EmailSettings Email { get; set; }
        public int Delay { get; set; }
        public int MaximumDelay { get; set; }
        public Logging.LogLevel Loglevel { get; set; }

        // The file's text as it was last loaded or saved; Changed compares the settings with it.
        private string _saved;

        public Settings()
        {
            JobName = System.Windows.Forms.Application.ProductName;
            Server = new ServerSettings();
            LogFileFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
                System.Windows.Forms.Application.ProductName);
            Databases = new List<Database>();
            Applications = new List<string>();
            FiscalYear = string.Empty;
            Email = new EmailSettings();
            Delay = 1;
            MaximumDelay = 15;
            Loglevel = Logging.LogLevel.Normal;
            _saved = Text();
        }

        //////////////////////////////////////////////////////////////////////
        [XmlIgnore]
        public Dictionary<string, string> ApplicationDictionary
        {
            get
            {
                var dictionary = new Dictionary<string, string>();
                foreach (string sApp in Applications)
                    dictionary[sApp] = sApp;
                return dictionary;
            }
        }
        //////////////////////////////////////////////////////////////////////
        // True when any value differs from the file as loaded or last saved. Setting it to false
        // makes the current values the saved ones.
        [XmlIgnore]
        public bool Changed
        {
            get { return _saved != Text(); }
            set { _saved = value ? null : Text(); }
        }
        private string Text()
        {
            using (var sw = new StringWriter())
            {
                new XmlSerializer(typeof(Settings)).Serialize(sw, this);
                return sw.ToString();
            }
        }
    }

    //////////////////////////////////////////////////////////////////////
    // Applications.xml beside the executable: every application that can be checked.
    public class ApplicationList
    {
        public List<ApplicationSelector> Selectors { get; set; }

        public ApplicationList()
        {
            Selectors = new List<ApplicationSelector>();
        }
    }

    public class ApplicationSelector
    {
        public string Selector { get; set; }
        public string Name { get; set; }
        [XmlIgnore]
        public bool Selected { get; set; }
    }

    //////////////////////////////////////////////////////////////////////
    // The license file in the common application data folder.
    public class LicenseFile
    {
        public string Licensee { get; set; }
        public string ClientID { get; set; }
        public string LicenseKey { get; set; }
    }
}
