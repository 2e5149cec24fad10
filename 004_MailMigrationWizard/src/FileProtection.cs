namespace MailMigrationWizard
{
    /// <summary>
    /// Reads the protected readers and writers lists. Their protection is the product's own and is
    /// not decoded here: no list is read, so no reader or writer is found through one.
    /// </summary>
    internal class FileProtection
    {
        internal string DecryptXMLFile(string p_strFilePath)
        {
            return null;
        }
    }
}
