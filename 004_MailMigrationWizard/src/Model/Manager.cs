/*
 * Runs one mail migration: StartMigration sets up a reader manager and a writer manager, opens the
 * CSV reports and starts the scan, and the handlers wired in the constructors react to what the
 * reader and writer report. When the reader reports a folder, the folder's path is normalized and
 * the folder is stored in m_objFolderDictionary under its folder ID. When it reports an item, the
 * item's folder is looked up by that ID and the item goes to the writer, which updates the
 * per-type and per-folder counters and raises eUpdateCount. When a folder is completed, a report
 * row is written and the per-folder counters are reset. Writer failures, renamed files and a full
 * drive feed the reports or stop the reader. The shared m_bPause flag links StopReader,
 * ResumeReader, the drive-full handler and the end of StartMigration. StartMigration must run
 * before any reader event, because it assigns the run settings and starts the stopwatch that the
 * handlers read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Threading;
using TORTEZA.MailExaminerCommon;
using TORTEZA.Reader;
using TORTEZA.ReaderManager;
using TORTEZA.DalvoNix;
using TORTEZA.Writer;
using log4net;
using MailMigrationWizard.Classes;
namespace MailMigrationWizard.Model
{
    internal class Manager
    {
        string CLASS_NAME = "Manager";
        /// <summary>
        /// Static, so it is shared by every instance and created once in the static constructor;
        /// each catch block in the class writes its message and stack trace here.
        /// </summary>
        public static ILog m_objLogFile;
        #region Data Members
        /// <summary>
        /// Settings of the current run. The parameterless constructor starts it as an empty object,
        /// the three-argument constructor leaves it null, and StartMigration replaces it with its
        /// argument. The folder-found handler reads its hierarchy and deleted-items flags, and the
        /// report and writer setup read its destination path.
        /// </summary>
        ExportThreadParams m_objThreadData = null;

        MMReaderManager m_objReaderMgr = null;
        MMWriterManager m_objWriterMgr = null;
        /// <summary>
        /// Maps a folder ID string to the Folder whose path was normalized when the reader first
        /// reported it. The item and folder-completion handlers look folders up here, and nothing
        /// in this class removes entries, so IDs seen earlier stay mapped.
        /// </summary>
        Dictionary<string, Folder> m_objFolderDictionary = new Dictionary<string, Folder>();

        bool m_IsDemoVersion = false;

        /// <summary>
        /// The per-type counters are running totals for the run and are passed to eUpdateCount.
        /// m_iFolderExportCount and m_iFoldFailCount cover only the folder being read and are
        /// zeroed on each folder completion.
        /// </summary>
        int m_iMailCnt = 0, m_iCalCnt = 0, m_iContactCnt = 0, m_iJournalCnt = 0, m_iTaskCnt = 0, m_iStickyNoteCnt = 0,
            m_iFolderExportCount = 0,
            m_iFoldFailCount = 0;

        /// <summary>
        /// InitializeReader sets m_CurrentFilePath to the source path; that path is passed as the
        /// user ID in every event raised here and is the file measured for the final record.
        /// m_strMailboxName is the path's file name and becomes the prefix of the report file
        /// names.
        /// </summary>
        string m_CurrentFilePath = "", m_strMailboxName = "";

        /// <summary>
        /// Created and started in StartMigration; the item and percentage handlers read its elapsed
        /// time, so a reader event arriving before that throws inside their try blocks.
        /// </summary>
        Stopwatch m_objStopWatch = null;
        StreamWriter m_objFolderReport = null;
        /// <summary>
        /// Report base path without extension, set by createFolderReport; AddFailCount appends
        /// "_Report.csv" to it.
        /// </summary>
        string m_strFoldRepFilePath = "";
        /// <summary>
        /// Opened lazily by AddFailCount on the first failure, so the failure report exists only
        /// for runs that had one.
        /// </summary>
        StreamWriter m_objExportReport = null;
        StreamWriter m_objFileNameChangeReport = null;


        /// <summary>
        /// True while export is halted by StopReader or a full drive. While it is set,
        /// StartMigration skips its final file record and the resume-completed handler does not
        /// resume the writer.
        /// </summary>
        bool m_bPause = false;
        ManualResetEvent m_objCompletedEvent = new ManualResetEvent(false);

        Source m_SourceType;
        Target m_TargetType;

        /// <summary>
        /// Sum of the Size of every item the writer accepted.
        /// </summary>
        long m_lngExportedBytes = 0;

        #endregion Ends

        #region Event Handler

        // Update Count
        public delegate void UpdateCountDelegate(int p_MailCount, string p_ItemColName, string p_UserID, long p_TimeInSeconds);

        /// <summary>
        /// Receives the running total for one item type, a column key such as "FinalRepMails", the
        /// source path and whole elapsed seconds.
        /// </summary>
        public event UpdateCountDelegate eUpdateCount;

        public delegate void UpdatePercentageDel(int p_Percentage, string p_UserID, long p_TimeInSeconds);

        /// <summary>
        /// Forwards the reader's percentage unchanged, with the source path and whole elapsed
        /// seconds.
        /// </summary>
        public event UpdatePercentageDel eUpdatePercentage;

        // update Final Stage status text
        public delegate void UpdateStatusDel(string p_UserID, string p_Status);

        public event UpdateStatusDel eUpdateStatus;

        // raise the ExportCompleted event
        public delegate void ExportCompleted(string p_UserID, long p_TimeInSeconds);

        public event ExportCompleted eExportCompleted;

        public delegate void StopExplicitly(string p_UserID);

        public event StopExplicitly eReaderStopped;

        public delegate void UpdateFileRecord(string p_strFilePath, long p_TimeInSeconds, float p_SizeInMB);

        /// <summary>
        /// Raised at the end of StartMigration unless the run is paused, with the source file size
        /// in megabytes from GetFileSize.
        /// </summary>
        public event UpdateFileRecord eUpdateFileRecord;

        #endregion Event Hanlder Ends

        #region Constructor

        static Manager()
        {
            // A single named logger is fetched once for the type, before any instance is created.
            m_objLogFile = LogManager.GetLogger("Manager");
        }

        public Manager()
        {
            // Builds empty run settings, which StartMigration later replaces. Source and target
            // keep their enum defaults, because only the other constructor sets them.
            m_objThreadData = new ExportThreadParams();

            m_objReaderMgr = new MMReaderManager();
            RegisterReaderMgrEvents();

            m_objWriterMgr = new MMWriterManager();
            RegisterWriterMgrEvents();
        }

        public Manager(Source p_SourceType, Target p_TargetType, bool p_IsDemoVersion)
        {
            // Same reader and writer wiring as the parameterless constructor. m_objThreadData
            // stays null here until StartMigration assigns it.
            m_objReaderMgr = new MMReaderManager();
            RegisterReaderMgrEvents();

            m_objWriterMgr = new MMWriterManager();
            RegisterWriterMgrEvents();

            m_SourceType = p_SourceType;
            m_TargetType = p_TargetType;

            this.m_IsDemoVersion = p_IsDemoVersion;
        }
            #endregion Constructor Ends

        #region Public Methods

        /// <summary>
        /// Used to resume exporting
        /// </summary>
        public void ResumeReader()
        {
            string strMethodName = "ResumeReader";
            try
            {
                // The reader is resumed on a BackgroundWorker, so this call returns at once. The
                // writer is resumed later, in the completed handler, once the reader's last error
                // has been checked.
                BackgroundWorker ResumeBGWorker = new BackgroundWorker();
                ResumeBGWorker.DoWork += new DoWorkEventHandler(f_ResumeBGWorker_DoWork);
                ResumeBGWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(f_ResumeBGWorker_RunWorkerCompleted);
                ResumeBGWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error((CLASS_NAME + "->" + strMethodName + ": " + ex.Message));
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// this event is raised when the resuming of exporting data is done
        /// </summary>
        private void f_ResumeBGWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string strMethodName = "f_ResumeBGWorker_RunWorkerCompleted";
            try
            {
                // If StopReader or the drive-full handler set the pause flag again while the
                // reader was resuming, the completed handler does nothing and the writer stays
                // paused.
                if (!m_bPause)
                {
                    string strErrorMsg = "";
                    int iErrorCode = 0;
                    // The reader manager returns both its last message text and a numeric code;
                    // the text decides whether an error happened, and the code picks the shown
                    // message.
                    m_objReaderMgr.GetLastErrorCode(out strErrorMsg, out iErrorCode);
                    // An empty message, or exactly the reader's success text, counts as no error.
                    // When there are no eUpdateStatus subscribers, this branch is skipped and the
                    // writer is resumed even if an error message is present.
                    if (!string.IsNullOrEmpty(strErrorMsg) && strErrorMsg != " Download completed successfully." && eUpdateStatus != null)
                    {
                        // The reader's own text is replaced by GetErrorMsg's fixed text. For
                        // example, code 4 shows "Login Failed", and setting the pause flag keeps
                        // the writer halted.
                        strErrorMsg = GetErrorMsg(iErrorCode);
                        eUpdateStatus(m_CurrentFilePath, strErrorMsg);
                        m_bPause = true;
                    }
                    else
                    {
                        m_objWriterMgr.Resume();
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error((CLASS_NAME + "->" + strMethodName + ": " + ex.Message));
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// called from ResumeReader()
        /// </summary>
        private void f_ResumeBGWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string strMethodName = "f_ResumeBGWorker_DoWork";
            try
            {
                // Cleared before the reader resumes, so the completed handler can resume the
                // writer unless a stop arrives in the meantime.
                m_bPause = false;
                m_objReaderMgr.ResumeReader();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error((CLASS_NAME + "->" + strMethodName + ": " + ex.Message));
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// to stop the exporting process
        /// </summary>
        public void StopReader()
        {
            string strMethodName = "StopReader";
            try
            {
                // The pause flag is set before the stop, so that StartMigration, whose scan the stop
                // ends, skips its final record and a later resume goes through ResumeReader.
                if (m_objReaderMgr != null)
                {
                    m_bPause = true;
                    m_objReaderMgr.StopReader();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error((CLASS_NAME + "->" + strMethodName + ": " + ex.Message));
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
        }

        private void f_StopBGWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string strMethodName = "f_StopBGWorker_RunWorkerCompleted";
            try
            {
            }
            catch (Exception ex)
            {
                m_objLogFile.Error((CLASS_NAME + "->" + strMethodName + ": " + ex.Message));
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
        }

        private void f_StopBGWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string strMethodName = "f_StopBGWorker_DoWork";
            try
            {
                m_objReaderMgr.StopReader();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error((CLASS_NAME + "->" + strMethodName + " : " + ex.Message));
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
        }

        #endregion Public Method

        #region Private Methods

        /// <summary>
        /// registers events fired by reader manager
        /// </summary>
        private void RegisterReaderMgrEvents()
        {
            try
            {
                // Each constructor wires these once per instance. If a registration throws, the
                // empty catch hides it and that reader event then goes unhandled.
                this.m_objReaderMgr.eveItemFound += new MMReaderManager.ItemFound(m_objReaderMgr_eveItemFound);
                this.m_objReaderMgr.eveUpdatePercentage += new MMReaderManager.UpdatePercentage(m_objReaderMgr_eveUpdatePercentage);
                this.m_objReaderMgr.eveFolderFound += new MMReaderManager.FolderFound(m_objReaderMgr_eveFolderFound);
                this.m_objReaderMgr.eveFolderCompletion += new MMReaderManager.FolderCompletion(m_objReaderMgr_eveFolderCompletion);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Event handled when folder completion comes</summary>
        private void m_objReaderMgr_eveFolderCompletion(object p_obj)
        {
            string strMethodName = "m_objReaderMgr_eveFolderCompletion";
            FolderID objFolID = null;
            Folder FolderObj = null;

            // The `as` cast gives null for any other type. The next dereference then throws into
            // the catch, and the per-folder counters are not reset.
            ClsFolderCompletion objFolderCom = p_obj as ClsFolderCompletion;
            try
            {
                objFolID = (FolderID)objFolderCom.m_objFolderID;
                // A folder the folder-found handler skipped or never stored has no entry, so
                // FolderObj stays null.
                if (m_objFolderDictionary.ContainsKey(objFolID.m_strFolderID)) FolderObj = m_objFolderDictionary[objFolID.m_strFolderID];

                // A folder that was skipped, and so is not in the dictionary, gets no report row.
                if (FolderObj != null)
                    AddFolderReport(FolderObj.m_folderPath, objFolderCom.m_uiFolderItemsCnt.ToString(), m_iFolderExportCount.ToString(), m_iFoldFailCount.ToString());
                // Reset even when no row was written, so the next folder's export and fail counts
                // start at zero.
                m_iFoldFailCount = 0;
                m_iFolderExportCount = 0;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error((CLASS_NAME + "->" + strMethodName + " : " + ex.Message));
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
        }

        private void AddFolderReport(string p_strFolderPath, string p_strFolderCount, string p_strExportCount, string p_strFailCount)
        {
            try
            {
                // A trailing backslash is removed and commas become underscores, so the path stays
                // one CSV column; for example "Mailbox\A,B\" is written as "Mailbox\A_B".
                p_strFolderPath = p_strFolderPath.TrimEnd('\\');
                p_strFolderPath = p_strFolderPath.Replace(",", "_");
                // If createFolderReport failed, the writer is null and the row is dropped without
                // notice.
                if (m_objFolderReport != null)
                {
                    // Three columns, matching the header "Folder Path, Export Count, Fail Count";
                    // the folder item count argument is not written.
                    m_objFolderReport.WriteLine(p_strFolderPath + "," + p_strExportCount + "," + p_strFailCount);
                    m_objFolderReport.Flush();
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.Error(CLASS_NAME + " AddFolderReport: ", objException);
            }
        }

        private void AddFailCount(string p_strFolderPath, string p_Subject, string p_Reason)
        {
            try
            {
                if (m_objExportReport == null)
                {
                    // The file name reuses the run's report base path, so it sits next to the
                    // folder report and has the same timestamp.
                    m_objExportReport = new StreamWriter(m_strFoldRepFilePath + "_Report.csv");
                    m_objExportReport.WriteLine("Folder Path, Subject, Reason");
                    m_objExportReport.Flush();
                }

                // Commas in the subject and path become underscores, so a subject such as "Hi,
                // all" keeps the row at three columns; a null subject would throw here, which the
                // failure handler guards against.
                p_Subject = p_Subject.Replace(",", "_");
                p_strFolderPath = p_strFolderPath.Replace(",", "_");
                m_objExportReport.WriteLine(p_strFolderPath + "," + p_Subject + "," + p_Reason);
                m_objExportReport.Flush();
            }
            catch (Exception objException)
            {
                m_objLogFile.Error(CLASS_NAME + " AddFailCount: ", objException);
            }
        }

        private void RegisterWriterMgrEvents()
        {
            try
            {
                // The drive-full handler halts the reader, the failure handler counts and reports
                // a failed item, and the rename handler logs changed output names.
                this.m_objWriterMgr.eveExportDriveFull += new MMWriterManager.ExportDriveFull(m_objWriterMgr_eveExportDriveFull);
                this.m_objWriterMgr.eveExportFailure += new ExportFailure(m_objWriterMgr_eveExportFailure);
                this.m_objWriterMgr.eveExportFileNameChanged += new ExportFileNameChanged(M_objWriterMgr_eveExportFileNameChanged);
            }
            catch (Exception)
            {
            }
        }

        private void M_objWriterMgr_eveExportFileNameChanged(ExportFileInfo p_objEptFileInfo)
        {
            try
            {
                // Only real renames are reported; a name the writer kept unchanged adds no row.
                if (p_objEptFileInfo.OriginalFileName != p_objEptFileInfo.ChangedFileName)
                {
                    AddFolderNameChangeReport(p_objEptFileInfo.OriginalFileName, p_objEptFileInfo.ChangedFileName);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->M_objWriterMgr_eveExportFileNameChanged(): " + ex.Message);
            }
        }

        private void AddFolderNameChangeReport(string OriginalFileName, string ChangedFileName)
        {
            try
            {
                // Rows are added only after createFolderReport has opened this writer.
                if (m_objFileNameChangeReport != null)
                {
                    m_objFileNameChangeReport.WriteLine(OriginalFileName + "," + ChangedFileName);
                    m_objFileNameChangeReport.Flush();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->AddFolderNameChangeReport(): " + ex.Message);
            }
        }

        private void m_objWriterMgr_eveExportFailure(ItemInfo p_objItemInfo)
        {
            string strMethodName = "m_objWriterMgr_eveExportFailure";
            try
            {
                // Counted before the checks below, so a failure without a folder path or a subject
                // still raises the folder's fail count but gets no row in the failure report.
                m_iFoldFailCount++;
                // An empty subject is allowed; only a null subject or an empty path skips the row.
                if (!string.IsNullOrEmpty(p_objItemInfo.FolderPath) && p_objItemInfo.Subject != null)
                {
                    AddFailCount(p_objItemInfo.FolderPath, p_objItemInfo.Subject, "Writing Failed");
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error((CLASS_NAME + "->" + strMethodName + ": " + ex.Message));
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
        }

        private void m_objWriterMgr_eveExportDriveFull()
        {
            string strMethodName = "m_objWriterMgr_eveExportDriveFull";
            try
            {
                if (m_objReaderMgr != null)
                {
                    // The reader is stopped and the pause flag is set, so StartMigration skips its
                    // final record and a later resume goes through the resume-completed check.
                    m_objReaderMgr.StopReader();
                    m_bPause = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error((CLASS_NAME + "->" + strMethodName + ": " + ex.Message));
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
        }

        /// <summary>Event that's fired when a folder is found</summary>
        private void m_objReaderMgr_eveFolderFound(object p_obj)
        {
            string strMethodName = "m_objReaderMgr_eveFolderFound";
            Folder objFolder = null;

            try
            {
                // Any argument that is not a Folder makes the cast throw; the catch logs it, and
                // the folder is neither stored nor sent to the writer.
                objFolder = (Folder)p_obj;
                // Only the first report of a folder ID is normalized and stored. A repeat of the
                // same ID goes straight to AddFolder with the path the reader gave.
                if (!m_objFolderDictionary.ContainsKey(objFolder.m_objFolderID.m_strFolderID))
                {
                    // The path is normalized in place on the reader's Folder object. For example
                    // "\Mailbox\Top\Store\Inbox" becomes "Mailbox\Top\Store\Inbox", which splits
                    // into Mailbox, Top, Store and Inbox.
                    objFolder.m_folderPath = objFolder.m_folderPath.TrimStart('\\');
                    string[] arrFolderNames = objFolder.m_folderPath.Split('\\');
                    string strRootFolder = arrFolderNames[0].Trim();
                    // The third segment is taken as the location. A path with fewer than three
                    // segments throws an index error, which the catch logs, and the folder is
                    // skipped entirely.
                    string strLocation = arrFolderNames[2].Trim();
                    // Folders whose path mentions "Recovered folder" or "Orphan folder" are
                    // skipped before being stored or written.
                    if (objFolder.m_folderPath.Contains("Recovered folder") || objFolder.m_folderPath.Contains("Orphan folder"))
                        return;
                    // When the third segment is "IPMRoot" in any letter case, the fourth segment
                    // becomes the location instead; a path that ends at IPMRoot then throws an
                    // index error and is skipped.
                    if (strLocation.ToLower().Equals("ipmroot"))
                    {
                        strLocation = arrFolderNames[3].Trim();
                    }
                    if (string.IsNullOrEmpty(strLocation))
                        return;

                    if (objFolder.m_folderPath.Contains(strLocation))
                    {
                        int iLocationLength = strLocation.Length;
                        // Everything up to and including the first occurrence of the location text
                        // is cut off. With location "Store", "Mailbox\Top\Store\Inbox" becomes
                        // "\Inbox".
                        int iStartIndex = objFolder.m_folderPath.IndexOf(strLocation) + iLocationLength;
                        objFolder.m_folderPath = objFolder.m_folderPath.Substring(iStartIndex);
                        // The location folder itself leaves an empty path, or only "\", and is not
                        // stored.
                        if (objFolder.m_folderPath == "" || objFolder.m_folderPath == null || objFolder.m_folderPath == "\\")
                            return;
                    }


                    if (m_objThreadData.m_ExcludeDeletedItems)
                    {
                        // The remaining path starts with a backslash, so element 0 is empty and
                        // element 1 is the first folder below the location; "\Deleted Items\Old"
                        // is skipped, as is its localized name.
                        string[] arrSubFolders = objFolder.m_folderPath.Split('\\');
                        if (!string.IsNullOrEmpty(arrSubFolders[1]) && (arrSubFolders[1].ToLower().Contains("deleted items") || arrSubFolders[1].Contains("刪除的郵件")))
                            return;
                    }


                    // In hierarchy mode, a top-level folder is renamed to the target's special
                    // name; for example "\Sent Items" becomes "\Sent" and "\Inbox" becomes
                    // "\$Inbox".
                    if (m_objThreadData.m_ISMaintainFolderHierarchy)
                    {
                        string strFolderName = objFolder.m_folderPath;
                        strFolderName = strFolderName.Replace("\\", "").Trim();
                        // The switch compares the path with every backslash removed, so only a
                        // single-level path can match; "\Inbox\Work" becomes "InboxWork" here and
                        // keeps its name. Each English name has a localized counterpart that maps
                        // to the same target.
                        switch (strFolderName)
                        {
                            case "Inbox":
                                objFolder.m_folderPath = objFolder.m_folderPath.Replace("Inbox", "$Inbox");
                                break;
                            case "收件箱":
                                objFolder.m_folderPath = objFolder.m_folderPath.Replace("收件箱", "$Inbox");
                                break;
                            case "已发送邮件":
                                objFolder.m_folderPath = objFolder.m_folderPath.Replace("已发送邮件", "Sent");
                                break;
                            case "Sent Items":
                                objFolder.m_folderPath = objFolder.m_folderPath.Replace("Sent Items", "Sent");
                                break;
                            case "日历":
                                objFolder.m_folderPath = objFolder.m_folderPath.Replace("日历", "($Calendar)");
                                break;
                            case "Calendar":
                                objFolder.m_folderPath = objFolder.m_folderPath.Replace("Calendar", "($Calendar)");
                                break;
                            case "Tasks":
                                objFolder.m_folderPath = objFolder.m_folderPath.Replace("Tasks", "($ToDo)");
                                break;
                            case "任务":
                                objFolder.m_folderPath = objFolder.m_folderPath.Replace("任务", "($ToDo)");
                                break;
                            case "Contacts":
                                objFolder.m_folderPath = objFolder.m_folderPath.Replace("Contacts", "($Contacts)");
                                break;
                            case "Drafts":
                                objFolder.m_folderPath = objFolder.m_folderPath.Replace("Drafts", "($Drafts)");
                                break;
                        }

                        m_objFolderDictionary.Add(objFolder.m_objFolderID.m_strFolderID, objFolder);
                    }
                    else
                    {
                        // Without hierarchy mode, the root segment is put back in front of the
                        // trimmed path: "Mailbox" plus "\Inbox" gives "Mailbox\Inbox".
                        objFolder.m_folderPath = strRootFolder + objFolder.m_folderPath;
                        m_objFolderDictionary.Add(objFolder.m_objFolderID.m_strFolderID, objFolder);
                    }
                }

                // Every folder that gets past the early returns is offered to the writer,
                // including repeats of a known ID, and AddFolder's result is not used.
                if (m_objWriterMgr.m_WriterObj != null)
                {
                    if (m_objWriterMgr.m_WriterObj.AddFolder(objFolder))
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error((CLASS_NAME + "->" + strMethodName + ": " + ex.Message));
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
        }

        private void m_objReaderMgr_eveUpdatePercentage(int p_iPercentatge)
        {
            try
            {
                // Whole seconds by integer division; for example 12,345 ms is reported as 12. With
                // no stopwatch yet, the empty catch drops the update.
                long lngElapsedMs = m_objStopWatch.ElapsedMilliseconds;
                long lngSeconds = Convert.ToInt64((lngElapsedMs / 1000));
                if (eUpdatePercentage != null) eUpdatePercentage(p_iPercentatge, m_CurrentFilePath, lngSeconds);
            }
            catch (Exception)
            {
            }
        }

        private void UpdateCount(int p_MailCount, string p_ItemColName, string p_UserID, long p_TimeInSeconds)
        {
            string strMethodName = "UpdateCount";
            try
            {
                // Raising the event through this wrapper keeps a subscriber's exception out of the
                // item handler; it is logged instead.
                if (eUpdateCount != null) eUpdateCount(p_MailCount, p_ItemColName, p_UserID, p_TimeInSeconds);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error((CLASS_NAME + "->" + strMethodName + ": " + ex.Message));
                m_objLogFile.Error("Stack Trace: " + ex.StackTrace);
            }
        }

        private void updateFinalProgressbar(string p_strFilePath, long p_Seconds, float p_Size)
        {
            string strMethodName = "updateFinalProgressbar";
            try
            {
                // Same guard as UpdateCount: a failing subscriber is logged, not thrown back into
                // StartMigration.
                if (this.eUpdateFileRecord != null)
                    this.eUpdateFileRecord(p_strFilePath, p_Seconds, p_Size);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error((CLASS_NAME + "->" + strMethodName + ": " + ex.Message));
                m_objLogFile.Error("Stack Trace: " + ex.StackTrace);
            }
        }

        private void ReaderStoped(string p_UserID)
        {
            string strMethodName = "ReaderStoped";
            try
            {
                if (eReaderStopped != null) eReaderStopped(p_UserID);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error((CLASS_NAME + "->" + strMethodName + ": " + ex.Message));
                m_objLogFile.Error("Stack Trace: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Item found event of reader manager
        /// </summary>
        private void m_objReaderMgr_eveItemFound(object p_obj)
        {
            string strMethodName = "m_objReaderMgr_eveItemFound";

            // This cast sits outside the try, so an argument that is not a GenericMessageItem
            // throws back to the reader manager instead of being logged.
            GenericMessageItem mailObj = (GenericMessageItem)p_obj;
            string strObjType = "";

            Folder objFolder = null;

            CreateParams objCrParams = new CreateParams();
            try
            {
                // The runtime type's full name, upper-cased, picks the case. A type that matches
                // no case is neither written nor counted, though the finally block still runs.
                strObjType = mailObj.GetType().ToString().ToUpperInvariant();
                long lngSeconds = 0;
                switch (strObjType)
                {
                    case "TORTEZA.DALVONIX.MAIL":
                        Mail objEmail = (Mail)p_obj;
                        if (m_objFolderDictionary.ContainsKey(objEmail.m_objMail_ID.m_objFolderID.m_strFolderID))
                        {
                            objFolder = m_objFolderDictionary[objEmail.m_objMail_ID.m_objFolderID.m_strFolderID];
                        }

                        objCrParams.objGenericMsgItem = objEmail;
                        // A mail whose folder ID has no dictionary entry is dropped without being
                        // counted as a failure.
                        if (objFolder != null)
                        {
                            // Mail and notes are only written when their folder is known. Other
                            // item types go to AddItem even when objFolder is still null.
                            if (m_objWriterMgr.m_WriterObj.AddItem(objFolder, objCrParams))
                            {
                                m_iMailCnt++;
                                m_iFolderExportCount++;
                                m_lngExportedBytes += objEmail.Size;
                                // Each accepted item adds one to its type total and to the folder
                                // count, adds its size to the byte total, and reports the new
                                // total with whole elapsed seconds.
                                lngSeconds = Convert.ToInt64((m_objStopWatch.ElapsedMilliseconds / 1000));
                                UpdateCount(m_iMailCnt, "FinalRepMails", m_CurrentFilePath, lngSeconds);
                            }
                        }

                        break;

                    case "TORTEZA.DALVONIX.CONTACTITEM":
                        ContactItem objConItem = (ContactItem)p_obj;
                        if (m_objFolderDictionary.ContainsKey(objConItem.Contact_ID.m_objFolderID.m_strFolderID))
                        {
                            objFolder = m_objFolderDictionary[objConItem.Contact_ID.m_objFolderID.m_strFolderID];
                        }
                        objCrParams.objGenericMsgItem = objConItem;
                        // Contacts, appointments, tasks, journals and distribution lists are
                        // passed to AddItem even when the folder lookup failed and objFolder is
                        // null.
                        if (m_objWriterMgr.m_WriterObj.AddItem(objFolder, objCrParams))
                        {
                            m_iContactCnt++;
                            m_iFolderExportCount++;
                            m_lngExportedBytes += objConItem.Size;
                            lngSeconds = Convert.ToInt64((m_objStopWatch.ElapsedMilliseconds / 1000));
                            UpdateCount(m_iContactCnt, "FinalRepContacts", m_CurrentFilePath, lngSeconds);
                        }

                        break;

                    case "TORTEZA.DALVONIX.APPOINTMENTITEM":
                        AppointmentItem objCalItem = (AppointmentItem)p_obj;
                        if (m_objFolderDictionary.ContainsKey(objCalItem.Appointment_ID.m_objFolderID.m_strFolderID))
                        {
                            objFolder = m_objFolderDictionary[objCalItem.Appointment_ID.m_objFolderID.m_strFolderID];
                        }

                        objCrParams.objGenericMsgItem = objCalItem;
                        if (m_objWriterMgr.m_WriterObj.AddItem(objFolder, objCrParams))
                        {
                            m_iCalCnt++;
                            m_iFolderExportCount++;
                            m_lngExportedBytes += objCalItem.Size;
                            lngSeconds = Convert.ToInt64((m_objStopWatch.ElapsedMilliseconds / 1000));
                            UpdateCount(m_iCalCnt, "FinalRepCalendars", m_CurrentFilePath, lngSeconds);
                        }
                        // The appointment's ICS file is deleted after AddItem whether or not the
                        // item was accepted; a missing file is skipped.
                        if (File.Exists(objCalItem.ICSPath))
                        {
                            File.Delete(objCalItem.ICSPath);
                        }

                        break;

                    case "TORTEZA.DalvoNix.FolderType.APPOINTMENT":
                        AppointmentItem objAppItem = (AppointmentItem)p_obj;
                        if (m_objFolderDictionary.ContainsKey(objAppItem.Appointment_ID.m_objFolderID.m_strFolderID))
                        {
                            objFolder = m_objFolderDictionary[objAppItem.Appointment_ID.m_objFolderID.m_strFolderID];
                        }

                        objCrParams.objGenericMsgItem = objAppItem;
                        if (m_objWriterMgr.m_WriterObj.AddItem(objFolder, objCrParams))
                        {
                            m_iCalCnt++;
                            m_iFolderExportCount++;
                            m_lngExportedBytes += objAppItem.Size;
                            lngSeconds = Convert.ToInt64((m_objStopWatch.ElapsedMilliseconds / 1000));
                            UpdateCount(m_iCalCnt, "FinalRepCalendars", m_CurrentFilePath, lngSeconds);
                        }
                        if (File.Exists(objAppItem.ICSPath))
                        {
                            File.Delete(objAppItem.ICSPath);
                        }
                        break;

                    case "TORTEZA.DALVONIX.TASKITEM":
                        TaskItem objTaskItem = (TaskItem)p_obj;
                        if (m_objFolderDictionary.ContainsKey(objTaskItem.Task_ID.m_objFolderID.m_strFolderID))
                        {
                            objFolder = m_objFolderDictionary[objTaskItem.Task_ID.m_objFolderID.m_strFolderID];
                        }

                        objCrParams.objGenericMsgItem = objTaskItem;
                        if (m_objWriterMgr.m_WriterObj.AddItem(objFolder, objCrParams))
                        {
                            m_iTaskCnt++;
                            m_iFolderExportCount++;
                            m_lngExportedBytes += objTaskItem.Size;
                            lngSeconds = Convert.ToInt64((m_objStopWatch.ElapsedMilliseconds / 1000));
                            UpdateCount(m_iTaskCnt, "FinalRepTasks", m_CurrentFilePath, lngSeconds);
                        }

                        break;

                    case "TORTEZA.DALVONIX.JOURNALITEM":
                        JournalItem objJournalItem = (JournalItem)p_obj;
                        if (m_objFolderDictionary.ContainsKey(objJournalItem.Journal_ID.m_objFolderID.m_strFolderID))
                        {
                            objFolder = m_objFolderDictionary[objJournalItem.Journal_ID.m_objFolderID.m_strFolderID];
                        }

                        objCrParams.objGenericMsgItem = objJournalItem;
                        if (m_objWriterMgr.m_WriterObj.AddItem(objFolder, objCrParams))
                        {
                            m_iJournalCnt++;
                            m_iFolderExportCount++;
                            m_lngExportedBytes += objJournalItem.Size;
                            lngSeconds = Convert.ToInt64((m_objStopWatch.ElapsedMilliseconds / 1000));
                            UpdateCount(m_iJournalCnt, "FinalRepJournals", m_CurrentFilePath, lngSeconds);
                        }

                        break;

                    case "TORTEZA.DALVONIX.DISTLISTITEM":
                    case "IPM.DistList":
                        // Distribution lists are added to the contact total and reported under the
                        // same "FinalRepContacts" key.
                        DistListItem objDistItem = (DistListItem)p_obj;
                        if (m_objFolderDictionary.ContainsKey(objDistItem.DistList_ID.m_objFolderID.m_strFolderID))
                        {
                            objFolder = m_objFolderDictionary[objDistItem.DistList_ID.m_objFolderID.m_strFolderID];
                        }

                        objCrParams.objGenericMsgItem = objDistItem;
                        if (m_objWriterMgr.m_WriterObj.AddItem(objFolder, objCrParams))
                        {
                            m_iContactCnt++;
                            m_iFolderExportCount++;
                            m_lngExportedBytes += objDistItem.Size;
                            lngSeconds = Convert.ToInt64((m_objStopWatch.ElapsedMilliseconds / 1000));
                            UpdateCount(m_iContactCnt, "FinalRepContacts", m_CurrentFilePath, lngSeconds);
                        }

                        break;

                    case "TORTEZA.DALVONIX.NOTEITEM":
                        NoteItem objNoteItem = (NoteItem)p_obj;
                        if (m_objFolderDictionary.ContainsKey(objNoteItem.Note_ID.m_objFolderID.m_strFolderID))
                        {
                            objFolder = m_objFolderDictionary[objNoteItem.Note_ID.m_objFolderID.m_strFolderID];
                        }
                        objCrParams.objGenericMsgItem = objNoteItem;
                        if (objFolder != null)
                        {
                            if (m_objWriterMgr.m_WriterObj.AddItem(objFolder, objCrParams))
                            {
                                m_iStickyNoteCnt++;
                                m_iFolderExportCount++;
                                m_lngExportedBytes += objNoteItem.Size;
                                lngSeconds = Convert.ToInt64((m_objStopWatch.ElapsedMilliseconds / 1000));
                                UpdateCount(m_iStickyNoteCnt, "FinalRepNotes", m_CurrentFilePath, lngSeconds);
                            }
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error((CLASS_NAME + "->" + strMethodName + ": " + ex.Message));
                m_objLogFile.Error("Stack Trace: " + ex.StackTrace);
            }
            finally
            {
                // Runs once per reported item, including unmatched types and items whose handling
                // threw.
                GC.Collect();
            }
        }

        public void StartMigration(object p_objThread)
        {
            string strMethodName = "StartMigration";
            ScanParams objScanParams = null;
            float FileSize = 0;

            try
            {
                // Started before setup, so the reported times include reader and writer
                // initialization.
                m_objStopWatch = new Stopwatch();
                m_objStopWatch.Start();

                // The parameter is typed object and cast here; anything other than
                // ExportThreadParams throws into the catch, and the finally block still releases
                // the reader.
                m_objThreadData = (ExportThreadParams)p_objThread;

                // If either setup step fails, the method returns early with no scan and no final
                // record, but the finally block still runs; the reports were never opened, so the
                // close calls are skipped.
                if (!InitializeReader())
                {
                    return;
                }
                if (!InitializeWriter())
                {
                    return;
                }

                // Reports are opened only after both managers initialized, and before the scan
                // starts so that events can write rows.
                createFolderReport();

                if (m_objReaderMgr != null)
                {
                    objScanParams = new ScanParams();

                    objScanParams.m_objGetParams = new GetParams();
                    objScanParams.m_objGetParams.AttachFilter = new AttachFilterOptions();
                    // Only a PST source gets export mode, a normal scan, attachments kept and the
                    // user's item filters; other sources scan with default parameters.
                    if (m_SourceType == Source.PST)
                    {
                        objScanParams.m_objMode = Mode.EXPORT;
                        objScanParams.m_objScanType = ScanType.NORMAL_SCAN;
                        objScanParams.m_objGetParams.AttachFilter = new AttachFilterOptions();
                        objScanParams.m_objGetParams.AttachFilter.ExcludeAll = false;
                        objScanParams.m_objGetParams.ObjectFilter = GetFilterOption(m_objThreadData.FilterOptions);
                    }

                    m_objReaderMgr.StartScan(objScanParams);
                }
                // The size is that of the source file; a missing file gives 0.
                FileSize = GetFileSize(m_CurrentFilePath);
                long lngElapsedMs = m_objStopWatch.ElapsedMilliseconds;
                long lngSeconds = Convert.ToInt64((lngElapsedMs / 1000));
                m_objStopWatch.Stop();

                // A stop or a full drive during the scan suppresses the final file record.
                if (!m_bPause) updateFinalProgressbar(m_CurrentFilePath, lngSeconds, FileSize);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error((CLASS_NAME + "->" + strMethodName + ": " + ex.Message));
                m_objLogFile.Error("Stack Trace: " + ex.StackTrace);
            }
            finally
            {
                // The reader, the writer and the report writers are released even on failure, so
                // the source and target are not held and rows already flushed stay readable.
                m_objReaderMgr.ReleaseReader();

                // The writer is released only for an NSF target, while the reader is released on
                // every path.
                if (m_TargetType == Target.NSF)
                {
                    m_objWriterMgr.Release();
                }
                if (m_objExportReport != null)
                {
                    m_objExportReport.Close();
                }
                if (m_objFolderReport != null)
                {
                    m_objFolderReport.Close();
                }
                if (m_objFileNameChangeReport != null)
                {
                    m_objFileNameChangeReport.Close();
                }
            }
        }

        private bool InitializeReader()
        {
            string strMethodName = "InitializeReader";
            bool bSucceed = false;
            CreateParam objCreateParams = null;
            string SelectedPath = "";
            try
            {
                // Element 0 receives the create parameters and element 1 a fixed identifier
                // string; for non-PST sources, element 1 stays null.
                object[] objArr = new object[2];
                if (m_SourceType == Source.PST)
                {
                    // Both branches read the same source path. The selected-mailbox branch also
                    // passes the server name and password, while the other passes the password
                    // only when one was given.
                    if (m_objThreadData.m_ISDominoMailBoxSelected)
                    {
                        SelectedPath = m_objThreadData.SourceFilePath;
                        objCreateParams = new NSFCreateParam(true,
                            m_objThreadData.DominoServerName,
                            m_objThreadData.DominoClientPassword);
                    }
                    else
                    {
                        SelectedPath = m_objThreadData.SourceFilePath;
                        objCreateParams = new NSFCreateParam();
                        if (!string.IsNullOrEmpty(m_objThreadData.DominoClientPassword))
                            ((NSFCreateParam)objCreateParams).DominoClientPassword = m_objThreadData.DominoClientPassword;
                    }
                    objArr[1] = "{01B5D572-D8B6-4ae0-95A2-01AA812F54B4}";
                }

                // Set before the reader starts, so every later event and report name uses this
                // path.
                m_CurrentFilePath = SelectedPath;
                m_strMailboxName = Path.GetFileName(m_CurrentFilePath);
                // For any source other than PST, objCreateParams is still null. This line then
                // throws, the catch logs it, and the method returns false.
                objCreateParams.m_strSourcePath = SelectedPath;
                // Working files go into a temporary folder under the user's roaming application
                // data, which is created if it is missing.
                objCreateParams.m_strDestinationPath =
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\BRASATRO\\" +
                    ResourceFile.APP_NAME + "\\" + ResourceFile.TEMP_FOLDER_NAME;
                objCreateParams.m_IsDemoVersion = this.m_IsDemoVersion;
                if (!Directory.Exists(objCreateParams.m_strDestinationPath))
                    Directory.CreateDirectory(objCreateParams.m_strDestinationPath);
                objArr[0] = objCreateParams;
                // A false result from the reader manager is returned without logging.
                if (!m_objReaderMgr.InitializeReader(objArr))
                {
                    return false;
                }

                bSucceed = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error((CLASS_NAME + "->" + strMethodName + ": " + ex.Message));
                m_objLogFile.Error("Stack Trace: " + ex.StackTrace);
            }
            return bSucceed;
        }

        private bool InitializeWriter()
        {
            string strMethodName = "";
            bool bSucceed = false;
            TORTEZA.Writer.SysWriterCommon.CreateWriterParams objCrWriterParams = null;
            string strPath = "";

            try
            {
                // For targets other than NSF, element 0 stays null and only the target's name
                // tells GetWriter what to create.
                object[] objArr = new object[1];
                objCrWriterParams = new TORTEZA.Writer.SysWriterCommon.CreateWriterParams();
                if (m_TargetType == Target.NSF)
                {
                    // A fresh output folder is chosen by appending (1), (2) and so on. With
                    // destination "D:\out", source "box.pst" and "D:\out\box" already present, the
                    // folder becomes "D:\out\box(1)", and then "D:\out\box(2)" if that exists as
                    // well.
                    strPath = m_objThreadData.DestFolderPath + "\\" + Path.GetFileNameWithoutExtension(m_objThreadData.SourceFilePath);
                    int nDuplicate = 1;
                    while (Directory.Exists(strPath))
                    {
                        strPath = m_objThreadData.DestFolderPath + "\\" + Path.GetFileNameWithoutExtension(m_objThreadData.SourceFilePath) + "(" + nDuplicate++ + ")";
                    }

                    // The NSF file takes the source's base name inside that folder, for example
                    // "D:\out\box(1)\box.nsf"; this method does not create the folder.
                    strPath = strPath + "\\" + Path.GetFileNameWithoutExtension(m_objThreadData.SourceFilePath) + ".nsf";
                    // Read from app settings; a missing key leaves the journal file name null.
                    string strJournalFileName = ConfigurationManager.AppSettings["JournalNotebookFile"];

                    objCrWriterParams.p_strPath = strPath;
                    objCrWriterParams.objMode = TORTEZA.Writer.SysWriterCommon.Mode.EXPORT;
                    objCrWriterParams.create_SepareteNsf = m_objThreadData.m_ContactNsfCreate;
                    objCrWriterParams.JournalFileName = strJournalFileName;
                    objArr[0] = objCrWriterParams;
                }

                if (!m_objWriterMgr.GetWriter(objArr, m_TargetType.ToString(), ""))
                {
                    return bSucceed;
                }
                bSucceed = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error((CLASS_NAME + "->" + strMethodName + ": " + ex.Message));
                m_objLogFile.Error("Stack Trace: " + ex.StackTrace);
            }
            return bSucceed;
        }

        public FilterOption GetFilterOption(FilterOptions p_objFilterOptions)
        {
            // A null argument returns a FilterOption with every field left at its default.
            FilterOption objFlOpt = new FilterOption();
            try
            {
                if (p_objFilterOptions != null)
                {
                    objFlOpt.bIsEmailFilter = p_objFilterOptions.EmailDateFilter;
                    objFlOpt.bIsCalFilter = p_objFilterOptions.CalendarDateFilter;
                    objFlOpt.bIsTaskFilter = p_objFilterOptions.TaskDateFilter;
                    objFlOpt.ObjDateMailFrom = p_objFilterOptions.EmailFrom;
                    objFlOpt.ObjDateMailTo = p_objFilterOptions.EmailTo;
                    objFlOpt.ObjDateCalFrom = p_objFilterOptions.CalFrom;
                    objFlOpt.ObjDateCalTo = p_objFilterOptions.CalTo;
                    objFlOpt.ObjDateTaskFrom = p_objFilterOptions.TaskFrom;
                    objFlOpt.ObjDateTaskTo = p_objFilterOptions.TaskTo;
                    objFlOpt.bIsJournalFilter = p_objFilterOptions.JournalDateFilter;
                    objFlOpt.ObjJournalFrom = p_objFilterOptions.JournalFrom;
                    objFlOpt.ObjJournalTo = p_objFilterOptions.JournalTo;

                    objFlOpt.bIsContactFilter = p_objFilterOptions.ContactDateFilter;
                    objFlOpt.ObjContactFrom = p_objFilterOptions.ContactFrom;
                    objFlOpt.ObjContactTo = p_objFilterOptions.ContactTo;

                    objFlOpt.bExcludeDelItem = p_objFilterOptions.ExcludeDeltedItems;

                    // The item-type choices go into a separate CheckItemType object attached to
                    // the filter.
                    CheckItemType objChkItemType = new CheckItemType();
                    objChkItemType.bCkhMail = p_objFilterOptions.MailSelected;
                    objChkItemType.bCkhCalendar = p_objFilterOptions.CalendarSelected;
                    objChkItemType.bCkhContact = p_objFilterOptions.ContactSelected;
                    objChkItemType.bCkhJournal = p_objFilterOptions.JournalSelected;
                    objChkItemType.bCkhTask = p_objFilterOptions.TaskSelected;
                    objChkItemType.bCkhNote = p_objFilterOptions.NoteSelected;
                    objFlOpt.ObjChkItemType = objChkItemType;
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.Error(CLASS_NAME + "->GetFilterOption: ", objException);
            }
            return objFlOpt;
        }

        private bool InternetConnection()
        {
            try
            {
                IPHostEntry objIpHostEntry = Dns.GetHostEntry("www.google.com");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void raiseExportCompleted(string p_Status)
        {
            string strMethodName = "RaiseExportCompleted";
            try
            {
                if (eUpdateStatus != null) eUpdateStatus(m_CurrentFilePath, p_Status);

                m_objCompletedEvent.Set();

                long lngElapsedMs = m_objStopWatch.ElapsedMilliseconds;
                long lngSeconds = Convert.ToInt64((lngElapsedMs / 1000));
                if (eExportCompleted != null) eExportCompleted(m_CurrentFilePath, lngSeconds);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error((CLASS_NAME + "->" + strMethodName + ": " + ex.Message));
                m_objLogFile.Error("Stack Trace: " + ex.StackTrace);
            }
        }

        private float GetFileSize(string p_strFilePath)
        {

            // For a 5,767,168-byte file (5.5 MB), FileSize is 5 and the remainder gives 512 KB, so
            // the result is 5 + 512/1024 = 5.5, rounded to 2 places.
            long MEGABYTE = 1024 * 1024;
            long FileSize = 0;
            float decimalRemainder = 0;
            float fltSize = 0;

            try
            {
                if (File.Exists(p_strFilePath))
                {
                    FileInfo FileInfoObj = new FileInfo(p_strFilePath);
                    FileSize = FileInfoObj.Length / MEGABYTE;

                    // Both divisions are on integers, so the remainder is cut to whole kilobytes
                    // before it becomes a float; a 1,536-byte file yields 1 KB, not 1.5.
                    decimalRemainder = (FileInfoObj.Length % MEGABYTE) / 1024;
                }

                // Files under 1 MB keep 4 decimals so they do not show as 0; the 1,536-byte file
                // gives 1/1024, reported as 0.001. A missing file returns 0.
                if (FileSize != 0)
                    fltSize = (float)Math.Round(FileSize + (decimalRemainder / 1024), 2);
                else
                    fltSize = (float)Math.Round(FileSize + (decimalRemainder / 1024), 4);
            }
            catch (Exception objException)
            {
                m_objLogFile.Error(CLASS_NAME + "->GetFileSize(): ", objException);
            }
            return fltSize;
        }

        private string GetErrorMsg(int p_ErrorCode)
        {
            string strErrorMsg = "";
            try
            {
                // Codes 1 and 3 both mean the network is unavailable, 4 means login failed, and 5
                // means paused. Code 2 and any other code, including 0, are shown as "Completed".
                switch (p_ErrorCode)
                {
                    case 1:
                    case 3:
                        strErrorMsg = "Network Not Available";
                        break;

                    case 2:
                        strErrorMsg = "Completed";
                        break;

                    case 4:
                        strErrorMsg = "Login Failed";
                        break;

                    case 5:
                        strErrorMsg = "Pause";
                        break;

                    default:
                        strErrorMsg = "Completed";
                        break;
                }
            }
            catch (Exception )
            {
            }
            return strErrorMsg;
        }

        private void ResetCounter()
        {
            m_iMailCnt = 0;
            m_iCalCnt = 0;
            m_iContactCnt = 0;
            m_iJournalCnt = 0;
            m_iTaskCnt = 0;
            m_iFolderExportCount = 0;
            m_iFoldFailCount = 0;

            m_iStickyNoteCnt = 0;
        }

        private void createFolderReport()
        {
            string strFilePath = "";
            string strDestFolderPath = "";
            string FoldChangedPath = "";
            try
            {
                // Without a destination folder, reports go to an ExportReport folder beside the
                // running assembly, which is created if it is missing.
                if (!string.IsNullOrEmpty(m_objThreadData.DestFolderPath))
                    strDestFolderPath = m_objThreadData.DestFolderPath;
                else
                    strDestFolderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\ExportReport";
                if (!Directory.Exists(strDestFolderPath))
                {
                    Directory.CreateDirectory(strDestFolderPath);
                }

                strFilePath = strDestFolderPath + "\\" + m_strMailboxName;

                // The timestamp parts are not zero-padded. For "box.pst" at day 5, month 3,
                // 9:07:03, the base becomes "box.pst_5-3-" plus the year and "_9-7-3", and the
                // three report files add ".csv", "_FolderFathChanged.csv" and "_Report.csv".
                m_strFoldRepFilePath = strFilePath + "_" + System.DateTime.Now.Day.ToString() + "-" + System.DateTime.Now.Month.ToString() + "-" + System.DateTime.Now.Year.ToString() + "_" + System.DateTime.Now.Hour.ToString() + "-" + System.DateTime.Now.Minute.ToString() + "-" + System.DateTime.Now.Second.ToString();
                strFilePath = m_strFoldRepFilePath;
                strFilePath += ".csv";
                // StreamWriter replaces an existing file, so two runs of the same mailbox within
                // the same second write to the same report names.
                m_objFolderReport = new StreamWriter(strFilePath);
                FoldChangedPath = m_strFoldRepFilePath + "_FolderFathChanged.csv";
                m_objFolderReport.WriteLine("Folder Path, Export Count, Fail Count");
                m_objFolderReport.Flush();

                m_objFileNameChangeReport = new StreamWriter(FoldChangedPath);
                m_objFileNameChangeReport.WriteLine("Original Path__(Subject), Changed Path__(Subject)");
                m_objFileNameChangeReport.Flush();
                // Cleared so AddFailCount opens a new failure report under this run's base name on
                // the first failure.
                m_objExportReport = null;
            }
            catch (Exception objException)
            {
                m_objLogFile.Error(CLASS_NAME + " CreateFoderReport: ", objException);
            }
        }

        #endregion Private Methods
    }
}
