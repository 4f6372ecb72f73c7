/*
 * Typed access to the program's settings through ApplicationSettingsBase. Each property reads or
 * writes the value stored under its own name. Its attributes give the scope and the default used
 * while no stored value exists. User-scoped values have setters and are kept per user once the
 * base class's Save is called; application-scoped ones have no setter. All callers share the one
 * instance returned by Default.
 */
namespace FastDataIntegrity.Properties
{
    // The program's settings: user-scoped values are saved per user, application-scoped ones
    // can be changed in FastDataIntegrity.exe.config.
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized makes access to the single shared instance thread-safe. The cast back is
        /// needed because the method is declared to return SettingsBase.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Stays at the default empty string until a path has been stored and saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LAST_XML_FILE
        {
            get { return (string)this["LAST_XML_FILE"]; }
            set { this["LAST_XML_FILE"] = value; }
        }

        /// <summary>
        /// The settings provider converts the default string to a Point. A user with no saved value
        /// therefore gets (0, 0), which cannot be told apart from a window really saved at the
        /// origin.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point Location
        {
            get { return (global::System.Drawing.Point)this["Location"]; }
            set { this["Location"] = value; }
        }

        /// <summary>
        /// Likewise, a 0 by 0 size is what a user gets before any size has been saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size Size
        {
            get { return (global::System.Drawing.Size)this["Size"]; }
            set { this["Size"] = value; }
        }

        /// <summary>
        /// Kept as a string rather than as a window-state enum. Whoever reads it has to parse the
        /// text and handle the empty default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowState
        {
            get { return (string)this["WindowState"]; }
            set { this["WindowState"] = value; }
        }

        /// <summary>
        /// Defaults to True, so it is True for any user whose settings have never been saved. It
        /// turns False only when a caller sets it and saves.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpgradeRequired
        {
            get { return (bool)this["UpgradeRequired"]; }
            set { this["UpgradeRequired"] = value; }
        }

        /// <summary>
        /// This setting and those below are application-scoped, so their values come only from the
        /// config file or from these defaults.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CHILKAT_UNLOCKING_CODE
        {
            get { return (string)this["CHILKAT_UNLOCKING_CODE"]; }
        }

        /// <summary>
        /// A .NET custom format: four-digit year, two-digit month and day, then 24-hour time to the
        /// minute.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute]
        [global::System.Configuration.DefaultSettingValueAttribute("yyyy-MM-dd HH:mm")]
        public string DATE_FORMAT
        {
            get { return (string)this["DATE_FORMAT"]; }
        }

        /// <summary>
        /// This default and the license file name are bare file names with no folder.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute]
        [global::System.Configuration.DefaultSettingValueAttribute("FastDataIntegrity.xml")]
        public string DEFAULT_SETTINGS_XML_FILE
        {
            get { return (string)this["DEFAULT_SETTINGS_XML_FILE"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute]
        [global::System.Configuration.DefaultSettingValueAttribute("License.xml")]
        public string LICENSE_FILE
        {
            get { return (string)this["LICENSE_FILE"]; }
        }

        /// <summary>
        /// The six MAIL_SUBJECT_ values are token strings in %NAME% form. They are read from here,
        /// so the config file can change the token text.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute]
        [global::System.Configuration.DefaultSettingValueAttribute("%JOB%")]
        public string MAIL_SUBJECT_JOB
        {
            get { return (string)this["MAIL_SUBJECT_JOB"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute]
        [global::System.Configuration.DefaultSettingValueAttribute("%TASK%")]
        public string MAIL_SUBJECT_TASK
        {
            get { return (string)this["MAIL_SUBJECT_TASK"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute]
        [global::System.Configuration.DefaultSettingValueAttribute("%DATETIME%")]
        public string MAIL_SUBJECT_DATETIME
        {
            get { return (string)this["MAIL_SUBJECT_DATETIME"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute]
        [global::System.Configuration.DefaultSettingValueAttribute("%STATUS%")]
        public string MAIL_SUBJECT_STATUS
        {
            get { return (string)this["MAIL_SUBJECT_STATUS"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute]
        [global::System.Configuration.DefaultSettingValueAttribute("%ERRORS%")]
        public string MAIL_SUBJECT_ERRORS
        {
            get { return (string)this["MAIL_SUBJECT_ERRORS"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute]
        [global::System.Configuration.DefaultSettingValueAttribute("%WARNINGS%")]
        public string MAIL_SUBJECT_WARNINGS
        {
            get { return (string)this["MAIL_SUBJECT_WARNINGS"]; }
        }

        /// <summary>
        /// A relative file name, like the other file settings.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute]
        [global::System.Configuration.DefaultSettingValueAttribute("UserGuide.txt")]
        public string PathUserGuide
        {
            get { return (string)this["PathUserGuide"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.lansatra.com")]
        public string URLLansaTra
        {
            get { return (string)this["URLLansaTra"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.lansatra.com/FastDataIntegrity/features.html")]
        public string URLLatestFeatures
        {
            get { return (string)this["URLLatestFeatures"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.lansatra.com/FastDataIntegrity/LatestBuild.txt")]
        public string URLLatestBuild
        {
            get { return (string)this["URLLatestBuild"]; }
        }
    }
}
