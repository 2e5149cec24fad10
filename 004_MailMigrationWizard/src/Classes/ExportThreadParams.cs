/*
 * Carries the settings for one export run as public mutable fields, with no behavior beyond a
 * constructor that sets defaults. Each flag starts false, each string empty and each object
 * reference null. ExportType is not set there, so it keeps the enum's zero value, PST.
 */
using TORTEZA.Writer.SysWriterCommon;

namespace MailMigrationWizard.Classes
{
    class ExportThreadParams
    {
        public bool m_ISMaintainFolderHierarchy;
        public bool m_ISDominoMailBoxSelected;
        public string DominoServerName;
        public string DominoClientPassword;
        public string DestFolderPath;
        public string SourceFilePath;
        public FilterOptions FilterOptions;
        public ExportAS ExportType;
        public bool m_ExcludeDeletedItems;
        public bool m_ContactNsfCreate;
        public ExchangeUserCredentials m_objExchUsrCredentials;
        public bool m_ISOffice365UserImpersonation;
        public ExportThreadParams()
        {
            m_ISMaintainFolderHierarchy = false;
            m_ISDominoMailBoxSelected = false;
            DominoServerName = "";
            DominoClientPassword = "";
            DestFolderPath = "";
            SourceFilePath = "";
            FilterOptions = null;
            m_ExcludeDeletedItems = false;
            m_ContactNsfCreate = false;
            m_objExchUsrCredentials = null;
            m_ISOffice365UserImpersonation = false;
        }
    }
}
