namespace MailMigrationWizard
{
    /// <summary>
    /// Names of the application and of the protected readers and writers lists under XML\.
    /// </summary>
    internal static class MessageClass
    {
        internal static string strAppName
        {
            get { return ResourceFile.APP_NAME; }
        }

        internal static string WriterXmlFilePath = "Writers.xml";
        internal static string WriterXMLTagName = "Writer";
        internal static string ReaderXmlFilePath = "Readers.xml";
        internal static string ReaderXMLTagName = "Reader";
    }
}
