namespace TORTEZA.MailExaminerCommon
{
    public enum EncryptionMethods
    {
        None,
        PGP,
        SMIME
    }

    /// <summary>
    /// Which attachments a reader or a mail mapping leaves out; ExcludeAll leaves out every one.
    /// </summary>
    public class AttachFilterOptions
    {
        public bool ExcludeAll;
    }
}
