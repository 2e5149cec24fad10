using System;
using TORTEZA.DalvoNix;
using TORTEZA.Writer.SysWriterCommon;

namespace TORTEZA.Writer
{
    // The contracts that the wizard shares with the writer plug-ins it loads by path.
    public delegate void ExportSuccess(ItemInfo p_objItemInfo);
    public delegate void ExportFailure(ItemInfo p_objItemInfo);
    public delegate void ExportDriveFull();
    public delegate void ExportFileNameChanged(ExportFileInfo p_objEptFileInfo);

    public enum ItemType
    {
        MAIL,
        CALENDER,
        TASK,
        CONTACT,
        CONTACT_GROUP,
        JOURNAL,
        NOTES
    }

    /// <summary>
    /// What a writer reports of one item it wrote or failed to write.
    /// </summary>
    public class ItemInfo
    {
        public string FolderPath;
        public string ReaderID;
        public string Subject;
        public ItemType Type;
        public string EmlPath;
        public string ErrorMsg;
    }

    /// <summary>
    /// A folder or file name that a writer had to change, before and after.
    /// </summary>
    public class ExportFileInfo
    {
        public string OriginalFileName;
        public string ChangedFileName;
    }

    /// <summary>
    /// The item handed to IWriter.AddItem.
    /// </summary>
    public class CreateParams
    {
        public GenericMessageItem objGenericMsgItem;
    }

    public interface IWriter
    {
        event ExportDriveFull OnExportDriveFull;
        event ExportFailure OnExportFailure;
        event ExportFileNameChanged onExportFileNameChanged;

        bool AddFolder(Folder p_objFolder);
        bool AddItem(Folder p_objFolder, CreateParams p_objParams);
        void Release();
    }

    /// <summary>
    /// Base of every writer plug-in's factory; WriterManager finds a factory by this base and calls
    /// its CreateInstance.
    /// </summary>
    public abstract class IWriterFactory
    {
        public abstract IWriter CreateInstance(CreateWriterParams p_objParams);
    }
}

namespace TORTEZA.Writer.SysWriterCommon
{
    public enum Mode
    {
        EXPORT,
        write,
        directAppendServer
    }

    /// <summary>
    /// Where and how a writer writes: the destination file, the mode and the size of one file.
    /// </summary>
    public class CreateWriterParams
    {
        public string p_strPath;
        public Mode objMode;
        public bool create_SepareteNsf;
        public string JournalFileName;
        /// <summary>Bytes one file may reach before the next one is started; 0 for no limit.</summary>
        public long SizeLimit;
        public bool IsHtml;
    }

    /// <summary>
    /// A Notes writer's parameters, with the Domino server to write to.
    /// </summary>
    public class NSFWriterParams : CreateWriterParams
    {
        public bool IsDominoServer;
        public string DominoServerName;
        public string DominoClientPassword;
    }

    /// <summary>
    /// The account that an Exchange or Office 365 source is read with.
    /// </summary>
    public class ExchangeUserCredentials
    {
    }
}
