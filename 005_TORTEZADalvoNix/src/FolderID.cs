using System;

namespace TORTEZA.DalvoNix
{
    /// <summary>
    /// Kinds of folder, as the fourth part of a folder string ("reader_mailbox_folder_type") gives them.
    /// </summary>
    public enum FolderType
    {
        Inbox = 1,
        SentItem,
        DeletedItem,
        Draft,
        Search,
        Queue,
        Import,
        Export
    }

    /// <summary>
    /// The reader and the mailbox that a folder comes from.
    /// </summary>
    [Serializable]
    public class MailboxID
    {
        public string m_strReaderID;
        public string m_strMailboxID;

        public MailboxID(string p_strReaderID, string p_strMailboxID)
        {
            m_strReaderID = p_strReaderID;
            m_strMailboxID = p_strMailboxID;
        }

        public MailboxID(MailboxID p_objMailboxID)
        {
            if (p_objMailboxID == null)
                return;
            m_strReaderID = p_objMailboxID.m_strReaderID;
            m_strMailboxID = p_objMailboxID.m_strMailboxID;
        }
    }

    /// <summary>
    /// Identifies a folder: its mailbox, its own id and its FolderType as a number.
    /// </summary>
    [Serializable]
    public class FolderID
    {
        public MailboxID m_objMailboxId;
        public string m_strFolderID;
        public int m_FolderType;

        public FolderID()
        {
        }

        public FolderID(string p_strReaderID, string p_strMailboxID, string p_strFolderID)
        {
            m_objMailboxId = new MailboxID(p_strReaderID, p_strMailboxID);
            m_strFolderID = p_strFolderID;
        }
    }
}
