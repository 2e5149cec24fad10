/*
 * Identifies a message's folder as a FolderID plus a folder path. It can be built empty, by
 * copying another instance, or from reader, mailbox and folder ids with an optional folder type.
 * GetFolderObject parses an underscore-separated string back into a plain FolderID and sets its
 * folder type.
 */
using System;
using System.Collections.Generic;

namespace TORTEZA.DalvoNix
{
    [Serializable]
    public class MessageId : FolderID
    {
        /// <summary>
        /// This public field takes part in serialization together with the inherited ids.
        /// </summary>
        public string m_strFolderPath;
        /// <summary>
        /// Default constructor
        /// </summary>
        public MessageId()
        {
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="p_objFolderID"></param>
        public MessageId(MessageId p_objFolderID)
        {
            // A null source leaves every field at its default instead of throwing.
            if (p_objFolderID == null)
                return;
            // A new MailboxID is built from the source's mailbox id, so the two instances do not
            // share that object.
            this.m_objMailboxId = new MailboxID(p_objFolderID.m_objMailboxId);
            this.m_strFolderID = p_objFolderID.m_strFolderID;
            this.m_FolderType = p_objFolderID.m_FolderType;
            this.m_strFolderPath = p_objFolderID.m_strFolderPath;
        }
        /// <summary>
        /// Parametrized constructor
        /// </summary>
        /// <param name="p_strReaderID"></param>
        /// <param name="p_strMailboxID"></param>
        /// <param name="p_strFolderID"></param>
        /// <param name="p_strFolderPath"></param>
        public MessageId(string p_strReaderID, string p_strMailboxID, string p_strFolderID, string p_strFolderPath)
        {
            // This overload does not set m_FolderType, so that field keeps whatever value
            // FolderID's construction gives it.
            m_objMailboxId = new MailboxID(p_strReaderID, p_strMailboxID);
            this.m_strFolderID = p_strFolderID;
            m_strFolderPath = p_strFolderPath;
        }
        /// <summary>
        /// Parametrized constructor
        /// </summary>
        /// <param name="p_strReaderID"></param>
        /// <param name="p_strMailboxID"></param>
        /// <param name="p_strFolderID"></param>
        /// <param name="p_strFolderPath"></param>
        /// <param name="p_FolderType"></param>
        public MessageId(string p_strReaderID, string p_strMailboxID, string p_strFolderID, string p_strFolderPath, FolderType p_FolderType)
        {
            m_objMailboxId = new MailboxID(p_strReaderID, p_strMailboxID);
            this.m_strFolderID = p_strFolderID;
            this.m_FolderType = (int)p_FolderType;
            m_strFolderPath = p_strFolderPath;
        }
        /// <summary>
        /// To get the folder object
        /// </summary>
        /// <param name="p_str"></param>
        /// <returns></returns>
        public static FolderID GetFolderObject(string p_str)
        {
            // Returns a FolderID rather than a MessageId, so no folder path is restored.
            FolderID objFolderID = null;
            string[] arrStr = null;
            char charRegSeperator = '_';
            int iFolderType = 0;

            if (string.IsNullOrEmpty(p_str))
                return null;

            arrStr = p_str.Split(charRegSeperator);
            // Exactly four parts are required: the first three go to the FolderID constructor and
            // the fourth is the folder type number. A string with any other number of underscores,
            // such as one where an id itself contains an underscore, returns null.
            if (arrStr.Length == 4)
            {
                objFolderID = new FolderID(arrStr[0], arrStr[1], arrStr[2]);

                // Convert.ToInt32 throws FormatException for non-numeric text and
                // OverflowException for out-of-range values, and neither is caught here.
                iFolderType = Convert.ToInt32(arrStr[3]);

                // A number matching none of the listed folder types leaves m_FolderType as the
                // FolderID constructor set it.
                switch (iFolderType)
                {
                    case (int)FolderType.Inbox:
                        objFolderID.m_FolderType = (int)FolderType.Inbox;
                        break;
                    case (int)FolderType.SentItem:
                        objFolderID.m_FolderType = (int)FolderType.SentItem;
                        break;
                    case (int)FolderType.DeletedItem:
                        objFolderID.m_FolderType = (int)FolderType.DeletedItem;
                        break;
                    case (int)FolderType.Draft:
                        objFolderID.m_FolderType = (int)FolderType.Draft;
                        break;
                    case (int)FolderType.Search:
                        objFolderID.m_FolderType = (int)FolderType.Search;
                        break;
                    case (int)FolderType.Queue:
                        objFolderID.m_FolderType = (int)FolderType.Queue;
                        break;
                    case (int)FolderType.Import:
                        objFolderID.m_FolderType = (int)FolderType.Import;
                        break;
                    case (int)FolderType.Export:
                        objFolderID.m_FolderType = (int)FolderType.Export;
                        break;
                }
            }
            return objFolderID;
        }
    }
}
