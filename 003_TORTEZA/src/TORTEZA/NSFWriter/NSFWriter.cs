using System;
using TORTEZA.DalvoNix;
using TORTEZA.Writer;

namespace TORTEZA.NSFWriter
{
    /// <summary>
    /// Base of the Notes writers: the IWriter events and the RaiseOn... methods that raise them.
    /// </summary>
    abstract class NSFWriter : IWriter
    {
        public event ExportSuccess OnExportSuccess;
        public event ExportFailure OnExportFailure;
        public event ExportDriveFull OnExportDriveFull;
        public event ExportFileNameChanged onExportFileNameChanged;

        public abstract bool AddFolder(Folder p_objFolder);
        public abstract bool AddItem(Folder p_objFolder, CreateParams p_objParams);
        public abstract bool AddFolderItems(Folder p_objFolder, GenericMessageItem[] p_objItems);
        public abstract bool AddFolderItems(Folder p_objFolder, CreateParams[] p_objParams);
        public abstract Guid GetWriterID();
        public abstract void Release();

        protected void RaiseOnExportSuccess(ItemInfo p_objItemInfo)
        {
            if (OnExportSuccess != null)
                OnExportSuccess(p_objItemInfo);
        }

        protected void RaiseOnExportFailure(ItemInfo p_objItemInfo)
        {
            if (OnExportFailure != null)
                OnExportFailure(p_objItemInfo);
        }

        protected void RaiseOnExportDriveFull()
        {
            if (OnExportDriveFull != null)
                OnExportDriveFull();
        }

        protected void RaiseOnFileNameChanged(ExportFileInfo p_objEptFileInfo)
        {
            if (onExportFileNameChanged != null)
                onExportFileNameChanged(p_objEptFileInfo);
        }

        /// <summary>
        /// A path too long to export is reported as a changed file name.
        /// </summary>
        protected void RaiseOnLongPathToExport(ExportFileInfo p_objEptFileInfo)
        {
            RaiseOnFileNameChanged(p_objEptFileInfo);
        }
    }

    enum NSFErrorCode
    {
        DatabaseNull,
        SessionNull,
        VersionNull,
        PathNull
    }

    /// <summary>
    /// A Notes object the writer needs is missing; the message is the CommonMessageLiterals text.
    /// </summary>
    class NSFWriterException : Exception
    {
        public NSFErrorCode ErrorCode { get; private set; }

        public NSFWriterException(NSFErrorCode p_ErrorCode)
            : base(GetMessage(p_ErrorCode))
        {
            ErrorCode = p_ErrorCode;
        }

        private static string GetMessage(NSFErrorCode p_ErrorCode)
        {
            switch (p_ErrorCode)
            {
                case NSFErrorCode.DatabaseNull:
                    return CommonMessageLiterals.DBNull;
                case NSFErrorCode.SessionNull:
                    return CommonMessageLiterals.SessionNull;
                case NSFErrorCode.VersionNull:
                    return CommonMessageLiterals.VersionNull;
                default:
                    return CommonMessageLiterals.PathNull;
            }
        }
    }

    /// <summary>
    /// The Notes task states that a task document's DueState item holds.
    /// </summary>
    enum DueState
    {
        NOT_STARTED,
        DUE_LATER,
        COMP_WITH_CHECK
    }
}
