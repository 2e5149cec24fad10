using System;
using TORTEZA.MailExaminerCommon;

namespace TORTEZA.Reader
{
    // The contracts between the wizard and the reader plug-ins it loads by path.
    public delegate void ItemFound(object p_obj);
    public delegate void FolderFound(object p_obj);
    public delegate void FolderCompletion(object p_obj);
    public delegate void UpdatePercentage(int p_iPercentage);

    public enum Mode
    {
        EXPORT
    }

    public enum ScanType
    {
        NORMAL_SCAN
    }

    /// <summary>
    /// The item types that a scan reads.
    /// </summary>
    public class CheckItemType
    {
        public bool bCkhMail;
        public bool bCkhCalendar;
        public bool bCkhContact;
        public bool bCkhJournal;
        public bool bCkhTask;
        public bool bCkhNote;
    }

    /// <summary>
    /// The item types and date ranges that a scan keeps.
    /// </summary>
    public class FilterOption
    {
        public bool bIsEmailFilter;
        public DateTime ObjDateMailFrom;
        public DateTime ObjDateMailTo;
        public bool bIsCalFilter;
        public DateTime ObjDateCalFrom;
        public DateTime ObjDateCalTo;
        public bool bIsTaskFilter;
        public DateTime ObjDateTaskFrom;
        public DateTime ObjDateTaskTo;
        public bool bIsJournalFilter;
        public DateTime ObjJournalFrom;
        public DateTime ObjJournalTo;
        public bool bIsContactFilter;
        public DateTime ObjContactFrom;
        public DateTime ObjContactTo;
        public bool bExcludeDelItem;
        public CheckItemType ObjChkItemType;
    }

    public class GetParams
    {
        public AttachFilterOptions AttachFilter;
        public FilterOption ObjectFilter;
    }

    public class ScanParams
    {
        public Mode m_objMode;
        public ScanType m_objScanType;
        public GetParams m_objGetParams;
    }

    /// <summary>
    /// What a reader opens and where it keeps its working files.
    /// </summary>
    public class CreateParam
    {
        public string m_strSourcePath;
        public string m_strDestinationPath;
        public bool m_IsDemoVersion;
    }

    /// <summary>
    /// A reader's parameters for a mailbox on a Domino server or in a local file.
    /// </summary>
    public class NSFCreateParam : CreateParam
    {
        public bool IsDominoServer;
        public string DominoServerName;
        public string DominoClientPassword;

        public NSFCreateParam()
        {
        }

        public NSFCreateParam(bool p_IsDominoServer, string p_strDominoServerName, string p_strDominoClientPassword)
        {
            IsDominoServer = p_IsDominoServer;
            DominoServerName = p_strDominoServerName;
            DominoClientPassword = p_strDominoClientPassword;
        }
    }

    /// <summary>
    /// Raised when a folder is read through: its id and how many items it had.
    /// </summary>
    public class ClsFolderCompletion
    {
        public object m_objFolderID;
        public uint m_uiFolderItemsCnt;
    }

    public interface IReader
    {
        event ItemFound OnItemFound;
        event FolderFound OnFolderFound;
        event FolderCompletion OnFolderCompletion;
        event UpdatePercentage OnUpdatePercentage;

        bool StartScan(ScanParams p_objScanParams);
        void Stop();
        void Resume();
        void GetLastErrorCode(out string p_strErrorMsg, out int p_iErrorCode);
        void Release();
    }

    /// <summary>
    /// Base of every reader plug-in's factory; the reader manager finds a factory by it.
    /// </summary>
    public abstract class IReaderFactory
    {
        public abstract IReader CreateInstance(CreateParam p_objParams, string p_strReaderID);
    }
}
