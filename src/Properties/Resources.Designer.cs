namespace FastDataIntegrity.Properties
{
    // The program's messages, kept in Resources.resx.
    internal static class Resources
    {
        private static readonly global::System.Resources.ResourceManager resourceMan =
            new global::System.Resources.ResourceManager("FastDataIntegrity.Properties.Resources", typeof(Resources).Assembly);

        internal static string ERROR_CANNOT_BE_BLANK { get { return resourceMan.GetString("ERROR_CANNOT_BE_BLANK"); } }
        internal static string ERROR_EMAIL_FAILED { get { return resourceMan.GetString("ERROR_EMAIL_FAILED"); } }
        internal static string ERROR_LICENSE_EXPIRED { get { return resourceMan.GetString("ERROR_LICENSE_EXPIRED"); } }
        internal static string ERROR_LICENSE_INVALID { get { return resourceMan.GetString("ERROR_LICENSE_INVALID"); } }
        internal static string ERROR_NOTHING_TO_PRINT { get { return resourceMan.GetString("ERROR_NOTHING_TO_PRINT"); } }
        internal static string ERROR_NOT_EXIST { get { return resourceMan.GetString("ERROR_NOT_EXIST"); } }
        internal static string ERROR_NO_LOG_FILES { get { return resourceMan.GetString("ERROR_NO_LOG_FILES"); } }
        internal static string ERROR_READ_SETTINGS { get { return resourceMan.GetString("ERROR_READ_SETTINGS"); } }
        internal static string ERROR_SAVE_LICENSE { get { return resourceMan.GetString("ERROR_SAVE_LICENSE"); } }
        internal static string ERROR_SAVE_SETTINGS { get { return resourceMan.GetString("ERROR_SAVE_SETTINGS"); } }
        internal static string LOG_BANNER { get { return resourceMan.GetString("LOG_BANNER"); } }
        internal static string MAIL_SERVER_LABEL { get { return resourceMan.GetString("MAIL_SERVER_LABEL"); } }
        internal static string MSG_CANCELED_BY_USER { get { return resourceMan.GetString("MSG_CANCELED_BY_USER"); } }
        internal static string MSG_FAILED { get { return resourceMan.GetString("MSG_FAILED"); } }
        internal static string MSG_NOT_ACCPAC_DATABASE { get { return resourceMan.GetString("MSG_NOT_ACCPAC_DATABASE"); } }
        internal static string MSG_NO_APPLICATIONS { get { return resourceMan.GetString("MSG_NO_APPLICATIONS"); } }
        internal static string MSG_NO_DATABASES_ENABLED { get { return resourceMan.GetString("MSG_NO_DATABASES_ENABLED"); } }
        internal static string MSG_PROCEED { get { return resourceMan.GetString("MSG_PROCEED"); } }
        internal static string MSG_PROTECT_THE_INNOCENT { get { return resourceMan.GetString("MSG_PROTECT_THE_INNOCENT"); } }
        internal static string MSG_SAVE_XML { get { return resourceMan.GetString("MSG_SAVE_XML"); } }
        internal static string MSG_SEE_LOG_TAB { get { return resourceMan.GetString("MSG_SEE_LOG_TAB"); } }
        internal static string MSG_SIGNING_ON_TO { get { return resourceMan.GetString("MSG_SIGNING_ON_TO"); } }
        internal static string MSG_STARTED { get { return resourceMan.GetString("MSG_STARTED"); } }
        internal static string MSG_SUCCEEDED { get { return resourceMan.GetString("MSG_SUCCEEDED"); } }
        internal static string MSG_TITLE_ERROR { get { return resourceMan.GetString("MSG_TITLE_ERROR"); } }
        internal static string MSG_TOTAL_TIME { get { return resourceMan.GetString("MSG_TOTAL_TIME"); } }
        internal static string MSG_WARNINGS { get { return resourceMan.GetString("MSG_WARNINGS"); } }
        internal static string STARTED { get { return resourceMan.GetString("STARTED"); } }
        internal static string STATUS_FAIL { get { return resourceMan.GetString("STATUS_FAIL"); } }
        internal static string STATUS_NOTES { get { return resourceMan.GetString("STATUS_NOTES"); } }
        internal static string STATUS_SUCCESS { get { return resourceMan.GetString("STATUS_SUCCESS"); } }
        internal static string TEST_EMAIL_BODY { get { return resourceMan.GetString("TEST_EMAIL_BODY"); } }
        internal static string XML_FILE_FILTER { get { return resourceMan.GetString("XML_FILE_FILTER"); } }
    }
}
