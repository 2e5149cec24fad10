using System;

namespace MailMigrationWizard
{
    /// <summary>
    /// Class that saves all the information
    /// </summary>
    public class ExportInfo
    {
        /// <summary>
        /// Destination file path
        /// </summary>
        public string DestFilePath = "";
        /// <summary>
        /// Destination file name without extension
        /// </summary>
        public string DestFileNameWithOutExt = "";
        /// <summary>
        /// destination source folder
        /// </summary>
        public string DestFolderPath = "";
        /// <summary>
        /// Destination source folder name in short format
        /// </summary>
        public string ShortFolderPath = "";
        /// <summary>
        /// Writer Name
        /// </summary>
        public string WriterName = "";        
        /// <summary>
        /// Export AS Info
        /// </summary>
        public ExportAS ExpAs;
        /// <summary>
        /// Skip system folder
        /// </summary>
        public bool SkipSystemFolder;
        /// <summary>
        /// Filter options
        /// </summary>
        public FilterOptions ExportFilterOptions = null;
        /// <summary>
        /// Rescan status
        /// </summary>
        public bool IsReScanExport = false;

        /// <summary>
        /// Domino server Name
        /// </summary>
        public string DominoServerName = "";

        /// <summary>
        /// Domino client password
        /// </summary>
        public string DominoClientPassword = "";
    }

    /// <summary>
    /// Generic filter options 
    /// </summary>
    [Serializable]
    public class FilterOptions
    {
        /// <summary>
        /// Mail item Selected
        /// </summary>
        public bool MailSelected =false;
        /// <summary>
        /// Contact item selected
        /// </summary>
        public bool ContactSelected = false;
        /// <summary>
        /// Calendar item selected
        /// </summary>
        public bool CalendarSelected = false;
        /// <summary>
        /// Task item selected
        /// </summary>
        public bool TaskSelected = false;
        /// <summary>
        /// Journal item selected
        /// </summary>
        public bool JournalSelected = false;
        /// <summary>
        /// Exclude deleted items
        /// </summary>
        public bool ExcludeDeltedItems = false;
        /// <summary>
        /// Date filter for mail
        /// </summary>
        public bool EmailDateFilter = false;

        /// <summary>
        /// Note selected
        /// </summary>
        public bool NoteSelected = false;

        /// <summary>
        /// Mail from date
        /// </summary>
        public DateTime EmailFrom;
        /// <summary>
        /// Mail to date
        /// </summary>
        public DateTime EmailTo;
        /// <summary>
        /// Date Filter for calendars 
        /// </summary>
        public bool CalendarDateFilter = false;
        /// <summary>
        /// Calendar From
        /// </summary>
        public DateTime CalFrom;
        /// <summary>
        /// Calendar To
        /// </summary>
        public DateTime CalTo;
        /// <summary>
        /// Date Filter for tasks 
        /// </summary>
        public bool TaskDateFilter = false;
        /// <summary>
        /// Task From
        /// </summary>
        public DateTime TaskFrom;
        /// <summary>
        /// Task To
        /// </summary>
        public DateTime TaskTo;
        /// <summary>
        /// Date Filter for journals 
        /// </summary>
        public bool JournalDateFilter = false;
        /// <summary>
        /// Journal From
        /// </summary>
        public DateTime JournalFrom;
        /// <summary>
        /// Journal To
        /// </summary>
        public DateTime JournalTo;

        /// <summary>
        /// Date Filter for contacts 
        /// </summary>
        public bool ContactDateFilter = false;
        /// <summary>
        /// Contact From
        /// </summary>
        public DateTime ContactFrom;
        /// <summary>
        /// Contact To
        /// </summary>
        public DateTime ContactTo;

    }
}
