/*
 * Writes exported mailbox items into Lotus Notes NSF databases through the Domino COM interop,
 * turning mail, EML files, appointments, tasks, contacts, contact groups, journal entries and
 * notes into filed Notes documents. loadDominoAssembly must first create the static Notes session
 * that every writer shares; the constructor then opens or creates the main mail database.
 * AddFolder, AddItem and AddFolderItems send items through Add, which shortens the folder path and
 * picks a write*ToNsf method by item class. That method rolls over to a numbered NSF file once the
 * size limit is reached and hands a new document to an assigningPropertiesTo*Doc method, which
 * fills, saves and files it.
 */
using System;
using System.IO;
using Logger;
using System.Collections;
using Domino;
using TORTEZA.DalvoNix;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;
using System.Runtime.InteropServices;
using Chilkat;
using TORTEZA.MailExaminerCommon;
using TORTEZA.MessagingHelper;
using System.Reflection;
using Microsoft.Win32;

namespace TORTEZA.NSFWriter
{
    /// <summary>
    /// Writer whose write paths all share and change the destination path and three database
    /// handles: the mail database and, when used, the separate names and journal databases.
    /// </summary>
    class LN8_5Writer : NSFWriter
    {
        #region Delegates

        /// <summary>
        /// Signals that the file has been exported
        /// successfully in LN 8.5 format. QNA 10+
        /// </summary>
        /// <param name="p_objEptFileInfo">
        /// Contains the mailbox GUID of the mailbox that was exported, or if it was a series of
        /// export tasks, it contains the mailbox GUIDs of the various mailboxes of the tasks.
        /// </param>
        public event Writer.ExportSuccess OnExportSuccess1;

        /// <summary>
        /// Signals the export failed in LN 8.5 format. QNA 10+
        /// </summary>
        /// <param name="p_strError">Error message</param>
        /// <param name="p_objEptFileInfo">
        /// Contains the mailbox GUID of the mailbox that was exported, or if it was a series of
        /// export tasks, it contains the mailbox GUIDs of the various mailboxes of the tasks.
        /// </param>
        public event Writer.ExportFailure OnExportFailure;
        /// <summary>
        ///  Event to hide currently displaying the drive full message box, so that
        ///  threads will be valid and could continue the export. QAD - 4.5 QA
        /// </summary>
        public delegate void ExportDriveFullInfo();
        /// <summary>
        /// Raised from the catch blocks of Add and of both createNSF overloads when an exception
        /// message contains "Insufficient disk space". The constructor subscribes a handler that
        /// forwards it to RaiseOnExportDriveFull.
        /// </summary>
        public event ExportDriveFullInfo eDriveFullInfo;

        /// <summary>
        /// Signals that the destination File Name is changed.
        /// </summary>
        public event Writer.ExportFileNameChanged onExportFileNameChanged;

        #endregion

        #region Variables

        /// <summary>
        /// Static, so all writers in the process log through one logger tagged with CLASS_NAME; as
        /// a const, CLASS_NAME already has its value when this initializer runs.
        /// </summary>
        public static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger(CLASS_NAME);
        /// <summary>
        /// defines the export mode
        /// </summary>
        Mode m_objMode;
        /// <summary>
        /// Local instance of the Notes Session
        /// </summary>
        static Domino.NotesSession m_LotusNotesSession = null;

        /// <summary>
        /// Main target database. A size rollover replaces it with the new file, and createNSF(bool)
        /// overwrites it on every branch that opens a database, including calls made for contacts
        /// or journal entries on a Domino server.
        /// </summary>
        public NotesDatabase m_MailNotesDatabase = null;
        /// <summary>
        /// Separate contacts database, created on first use by the contact and group writers that
        /// m_contactNSFCreate routes here; null until then.
        /// </summary>
        private NotesDatabase m_NamesNotesDatabase = null;
        /// <summary>
        /// Journal database, created on the first journal item by writeJourToNsf; null until then.
        /// </summary>
        private NotesDatabase m_JournalNotesDatabase = null;

        /// <summary>
        /// Name of external class
        /// </summary>
        public const string CLASS_NAME = "LN8_5Writer";


        /// <summary>
        /// Full path of the current mail NSF. It starts as the path from the creation parameters
        /// and moves to the next free numbered name, such as Box(1).nsf, whenever a new file is
        /// needed; checkSize measures whichever file it names at that moment.
        /// </summary>
        string m_DestinationPath = null;
        /// <summary>
        /// Name or path of the database that createJournalNSF copies first when it makes a new
        /// journal file.
        /// </summary>
        string m_JournalNotesFileName = null;
        /// <summary>defines NSF file name</summary>
        private string m_NSFFile = null;
        /// <summary>defines html or mime</summary>
        private bool m_IsHTML = false;
        /// <summary>defines the size of NSF file</summary>
        private long m_Size = 0;
        /// <summary>Defines the count of mails</summary>
        private int m_Count = 0;

        /// <summary>
        /// Identity of this writer, created once in the constructor and returned unchanged by
        /// GetWriterID.
        /// </summary>
        private Guid m_guid;
        private static Hashtable m_WriterIDTable;

        /// <summary>
        /// Server name passed to GetDatabase when m_IsDominoServer is set. It and the two fields
        /// below are filled only from NSFWriterParams; other parameter types leave the defaults.
        /// </summary>
        public string m_DominoServerName = "";
        public string m_DominoClientPassword = "";
        /// <summary>
        /// When true, databases are opened on the named server instead of being copied locally, and
        /// the constructor turns Mode.write into Mode.directAppendServer.
        /// </summary>
        public bool m_IsDominoServer = false;

        /// <summary>contains seperate Contact NSF flag</summary>
        public bool m_contactNSFCreate = false;

        /// <summary>
        /// Set by assigningPropertiesToJourDoc to the attachment staging folder, and only on a call
        /// that has to create that folder.
        /// </summary>
        public string AttachPaths = "";
        private int cnt = 0;
        #endregion

        #region Public

        /// <summary>
        /// constructor for LotusWriter
        /// </summary>
        /// <param name="p_objCreateParam"></param>
        public LN8_5Writer(CreateWriterParams p_objCreateParam)
        {
            // Reads the creation parameters, derives the base name for numbered rollover files,
            // and opens the first mail database. A null path or a missing static session ends
            // construction with an NSFWriterException. Any other exception is only logged, so the
            // object can exist with m_MailNotesDatabase still null; the write methods then create
            // the database on their first call.
            try
            {
                m_objMode = p_objCreateParam.objMode;
                // An exact type match: only an object whose runtime type is NSFWriterParams
                // supplies the Domino settings; a subclass of it would not be recognised.
                if (p_objCreateParam.GetType() == typeof(NSFWriterParams))
                {
                    NSFWriterParams p_obj = (NSFWriterParams)p_objCreateParam;
                    m_IsDominoServer = p_obj.IsDominoServer;
                    m_DominoServerName = p_obj.DominoServerName;
                    m_DominoClientPassword = p_obj.DominoClientPassword;

                    // On a server the mode becomes directAppendServer, so createNSF(false, mode)
                    // opens the existing server database instead of taking the write-mode branch
                    // that copies a template to a new local file.
                    if (m_IsDominoServer && m_objMode == Mode.write)
                    {
                        m_objMode = Mode.directAppendServer;
                    }
                }

                m_JournalNotesFileName = p_objCreateParam.JournalFileName;
                m_DestinationPath = p_objCreateParam.p_strPath;
                // SizeLimit becomes m_Size; every caller skips checkSize when it is 0, so 0 means
                // no size limit and no rollover.
                m_Size = p_objCreateParam.SizeLimit;
                this.m_IsHTML = p_objCreateParam.IsHtml;
                m_contactNSFCreate = p_objCreateParam.create_SepareteNsf;

                // Both subscriptions send events raised inside this class to the base class
                // raisers. Without them eDriveFullInfo and onExportFileNameChanged would have no
                // handler and the null checks before raising them would skip them.
                this.eDriveFullInfo += new ExportDriveFullInfo(LN8_5Writer_eDriveFullInfo);
                this.onExportFileNameChanged += new Writer.ExportFileNameChanged(RaiseOnFileNameChanged);

                m_guid = Guid.NewGuid();

                if (m_DestinationPath != null)
                {
                    // Base name for rollover files. Text from the last "(" onwards is dropped so
                    // an already numbered path keeps one counter: "C:\out\Box(2).nsf" gives "Box",
                    // and later files are "Box(1).nsf", "Box(2).nsf" and so on.
                    m_NSFFile = System.IO.Path.GetFileNameWithoutExtension(m_DestinationPath);


                    if (m_NSFFile.Contains("("))
                    {
                        m_NSFFile = m_NSFFile.Substring(0, m_NSFFile.LastIndexOf("("));
                    }
                    // The session is static and only loadDominoAssembly creates it, so that call
                    // has to come before any writer is constructed.
                    if (m_LotusNotesSession == null)
                        throw new NSFWriterException(NSFErrorCode.SessionNull);

                }
                else
                {
                    throw new NSFWriterException(NSFErrorCode.PathNull);
                }

                // The mode-aware overload is used here; in write mode it always makes a new file
                // and it removes several views from whatever database it returns.
                m_MailNotesDatabase = createNSF(false, m_objMode);
            }
            catch (NSFWriterException Nex)
            {
                // Rethrown so the caller sees SessionNull or PathNull; throwing the caught
                // variable resets the exception's stack trace to this line.
                throw Nex;
            }
            catch (Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "LN8_5Writer (constructor)", e);
            }
            finally
            {
                p_objCreateParam = null;
            }
        }
        /// <summary>
        /// Forwards a long-path notice to the base class raiser without changing it.
        /// </summary>
        void LN8_5Writer_eOnLongPathToExport(ExportFileInfo p_objEptFileInfo)
        {
            RaiseOnLongPathToExport(p_objEptFileInfo);
        }
        /// <summary>
        /// Handler subscribed in the constructor. It forwards to RaiseOnExportDriveFull and logs
        /// the message and stack trace of anything that throws, so the export thread that raised
        /// the event carries on.
        /// </summary>
        void LN8_5Writer_eDriveFullInfo()
        {
            try
            {
                RaiseOnExportDriveFull();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "LN8_5Writer_eDriveFullInfo", ex.Message);
                m_objLogFile.LogError(CLASS_NAME, "LN8_5Writer_eDriveFullInfo", ex.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// Writes each message of one folder and reports every item separately through
        /// RaiseOnExportSuccess or RaiseOnExportFailure. Add catches its own exceptions, so item
        /// failures normally arrive as fIsValid false; the NSFWriterException clauses only see one
        /// raised outside Add. A null folder writes nothing and returns true.
        /// </summary>
        public override bool AddFolderItems(Folder p_objFolder, GenericMessageItem[] p_objItems)
        {
            string strPath = null;
            // fIsValid is not reset per item. Add assigns it for the items it writes, so a
            // previous result is reported again for a null item or an item Add leaves unassigned,
            // such as an unhandled item class, and the method returns whatever the last item left.
            bool fIsValid = true;
            ItemInfo objItemInfo = null;
            try
            {
                if (p_objFolder != null)
                {
                    // A null item array throws when the loop starts; the outer handler logs it and
                    // the method returns false.
                    foreach (GenericMessageItem objMessageItem in p_objItems)
                    {
                        // A fresh ItemInfo per item; it is handed to the raise call in the finally
                        // block and then dropped.
                        objItemInfo = new ItemInfo();
                        try
                        {
                            strPath = p_objFolder.m_folderPath;

                            objItemInfo.FolderPath = strPath;
                            // Folder path and reader ID are set before Add so a failure report
                            // still names the source; for mail, Add replaces both with the mail's
                            // own values.
                            objItemInfo.ReaderID = p_objFolder.m_objFolderID.m_objMailboxId.m_strReaderID;

                            if (objMessageItem != null)
                            {
                                Add(strPath, ref fIsValid, ref objItemInfo, objMessageItem);
                            }
                        }
                        catch (NSFWriterException NSFex)
                        {
                            // Rethrowing ends the loop, but the finally block below still reports
                            // this item, using whatever fIsValid held, before the exception
                            // leaves.
                            throw NSFex;
                        }
                        catch (System.Exception e)
                        {
                            // Errors before or around Add, such as a folder without its ID chain,
                            // fail only this item and the loop goes on.
                            fIsValid = false;
                            m_objLogFile.LogInformation("Executing foreach ->iterating genericmessageitem");
                            m_objLogFile.LogError(CLASS_NAME, "AddFolderItems", e);
                        }
                        finally
                        {
                            // Runs for every item, including one whose exception is propagating,
                            // so each item raises one success or one failure notification.
                            if (fIsValid)
                                RaiseOnExportSuccess(objItemInfo);
                            else
                            {
                                objItemInfo.ErrorMsg = "Failed to export";
                                RaiseOnExportFailure(objItemInfo);
                            }
                            objItemInfo = null;
                        }
                    }
                }
            }
            catch (NSFWriterException NSFex)
            {
                throw NSFex;
            }
            catch (Exception p_objEx)
            {
                // Reached for exceptions outside the per-item try, such as a null item array or an
                // exception thrown by a raise call in the finally block; the method then returns
                // false.
                fIsValid = false;
                m_objLogFile.LogError(CLASS_NAME, "AddFolderItems", p_objEx);
            }
            finally
            {
                // Setting parameters to null only clears this method's copies of the references;
                // the caller's objects are untouched.
                p_objFolder = null;
                p_objItems = null;

            }
            return fIsValid;
        }

        /// <summary>
        /// Same per-item flow as the array overload, reading each message from
        /// CreateParams.objGenericMsgItem. The return value is valid, which any failed item clears
        /// and nothing sets back, so one failure makes the whole call return false. A null entry in
        /// the array fails only that item.
        /// </summary>
        public override bool AddFolderItems(Folder p_objFolder, CreateParams[] p_objParams)
        {
            string strPath = null;
            bool fIsValid = true;
            ItemInfo objItemInfo = null;
            bool valid = true;

            try
            {
                if (p_objFolder != null)
                {
                    // A null parameter array throws on Length; the outer handler clears only
                    // fIsValid, so valid stays true and the call returns true.
                    for (int i = 0; i < p_objParams.Length; i++)
                    {
                        objItemInfo = new ItemInfo();
                        try
                        {
                            strPath = p_objFolder.m_folderPath;
                            objItemInfo.FolderPath = strPath;
                            objItemInfo.ReaderID = p_objFolder.m_objFolderID.m_objMailboxId.m_strReaderID;

                            if (p_objParams[i].objGenericMsgItem != null)
                            {
                                Add(strPath, ref fIsValid, ref objItemInfo, p_objParams[i].objGenericMsgItem);
                            }
                        }
                        catch (NSFWriterException NSFex)
                        {
                            throw NSFex;
                        }
                        catch (System.Exception e)
                        {
                            fIsValid = false;
                            m_objLogFile.LogInformation("Executing foreach ->iterating genericmessageitem");
                            m_objLogFile.LogError(CLASS_NAME, "AddFolderItems", e);
                        }
                        finally
                        {
                            if (fIsValid)
                                RaiseOnExportSuccess(objItemInfo);
                            else
                            {
                                valid = false;
                                objItemInfo.ErrorMsg = "Failed to export";
                                RaiseOnExportFailure(objItemInfo);
                            }
                            objItemInfo = null;
                        }
                    }
                }
            }
            catch (NSFWriterException NSFex)
            {
                throw NSFex;
            }
            catch (Exception p_objEx)
            {
                fIsValid = false;
                m_objLogFile.LogError(CLASS_NAME, "AddFolderItems", p_objEx);
            }
            finally
            {
                p_objFolder = null;
                p_objParams = null;
            }
            return valid;
        }

        /// <summary>
        /// Called by AddItem before each item. With a size limit set and the current file at or
        /// over it, createNSF(true) moves m_DestinationPath to the next numbered file and makes
        /// that file the current mail database; the item's folder is then created there with the
        /// same shortening rules as Add. Below the limit nothing happens. Errors are logged and
        /// never thrown.
        /// </summary>
        private void CreateOverflowNSF(Folder p_objFolder)
        {
            var method = "CreateOverflowNSF";
            NotesDatabase temporaryNotesDatabase = null;
            bool invalidDatabase = false;
            bool isFolderCreated = false;
            var folderPath = string.Empty;
            try
            {
                // A null folder throws here and the outer handler only logs it.
                folderPath = p_objFolder.m_folderPath;
                if (m_LotusNotesSession != null)
                {
                    if (m_Size != 0)
                    {
                        // checkSize measures the file currently named by m_DestinationPath, so
                        // right after a rollover the new, smaller file is measured and later calls
                        // do nothing until it fills.
                        invalidDatabase = checkSize();
                    }

                    if (invalidDatabase)
                    {
                        // Moves to the next free numbered file and opens it; createNSF also stores
                        // it in m_MailNotesDatabase, so the writer called next uses it.
                        temporaryNotesDatabase = createNSF(invalidDatabase);

                        // replaceCharacters returns an empty string for a null path, which the
                        // check below turns into a logged error.
                        folderPath = replaceCharacters(folderPath);
                        if (!string.IsNullOrEmpty(folderPath))
                        {
                            try
                            {
                                string reconstructedPath = "";
                                // Leading backslashes are removed before the Sent and Drafts test
                                // and before the split, so "\Sent" is renamed as well.
                                folderPath = folderPath.TrimStart('\\');
                                // The rename applies only when the whole path is "Sent" or
                                // "Drafts" in any case; "Sent\Old" keeps its name.
                                if (folderPath.ToUpper() == "SENT")
                                    folderPath = "Sent Mail";
                                if (folderPath.ToUpper() == "DRAFTS")
                                    folderPath = "Drafts Mail";
                                string[] folderNames = folderPath.Split('\\');
                                foreach (var eachFolder in folderNames)
                                {
                                    // Each segment over 64 UTF-8 bytes is cut to its first 62
                                    // bytes; a multi-byte character split by the cut decodes as a
                                    // replacement character. A 70-byte segment becomes 62 bytes, a
                                    // 64-byte segment is kept whole.
                                    byte[] bytesPerString = System.Text.Encoding.UTF8.GetBytes(eachFolder);
                                    if (bytesPerString.Length > 64)
                                    {
                                        string splittedStr = System.Text.Encoding.UTF8.GetString(bytesPerString, 0, 62);
                                        reconstructedPath += '\\' + splittedStr;
                                    }
                                    else
                                        reconstructedPath += '\\' + eachFolder;
                                }

                                var folderPathBytes = System.Text.Encoding.UTF8.GetBytes(reconstructedPath);
                                // The length includes the backslash added before each segment, so
                                // "\Inbox\Projects" counts 15 bytes. Above 130 bytes only the last
                                // segment is kept under UpdatedFolder and the change is announced
                                // through onExportFileNameChanged.
                                if (folderPathBytes.Length > 130)
                                {
                                    //Folder Name has exceeded limit and moved to Updated Folder.
                                    var updatedFolderPath = "\\UpdatedFolder\\" + reconstructedPath.Substring(reconstructedPath.LastIndexOf("\\") + 1);
                                    // EnableFolder receives the path without its leading
                                    // backslash, as UpdatedFolder\<last segment>, while the event
                                    // below reports it with the backslash.
                                    temporaryNotesDatabase.EnableFolder(updatedFolderPath.TrimStart('\\'));

                                    var eptFileInfo = new ExportFileInfo();
                                    eptFileInfo.OriginalFileName = reconstructedPath;
                                    eptFileInfo.ChangedFileName = updatedFolderPath;
                                    if (this.onExportFileNameChanged != null)
                                    {
                                        this.onExportFileNameChanged(eptFileInfo);
                                    }
                                }
                                else
                                    temporaryNotesDatabase.EnableFolder(reconstructedPath.TrimStart('\\'));

                                isFolderCreated = true;
                            }
                            catch (Exception e)
                            {
                                m_objLogFile.LogError(CLASS_NAME, method, e);
                            }
                        }
                        else
                        {
                            isFolderCreated = false;
                            m_objLogFile.LogError(CLASS_NAME, method, "Folder name is null or empty.");
                        }
                    }
                }
                else
                {
                    isFolderCreated = false;
                    m_objLogFile.LogError(CLASS_NAME, method, "Lotus notes session is null.");
                }
            }
            catch (Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, method, e);
            }
        }

        /// <summary>
        /// Writes one item: CreateOverflowNSF first rolls over to a new file if the size limit is
        /// reached, then Add writes the message and the item is reported through
        /// RaiseOnExportSuccess or RaiseOnExportFailure. A null folder or null parameters skip
        /// everything and return true. The returned flag is this item's result.
        /// </summary>
        public override bool AddItem(Folder p_objFolder, CreateParams p_objParams)
        {
            string strPath = null;
            bool fIsValid = true;
            ItemInfo objItemInfo = null;
            try
            {
                if (p_objFolder != null && p_objParams != null)
                {
                    //create nsf for special folders which are more than 2GB.
                    CreateOverflowNSF(p_objFolder);

                    objItemInfo = new ItemInfo();
                    try
                    {
                        strPath = p_objFolder.m_folderPath;

                        objItemInfo.FolderPath = strPath;
                        // Recorded before Add so a failure report still identifies the source
                        // folder and mailbox.
                        objItemInfo.ReaderID = p_objFolder.m_objFolderID.m_objMailboxId.m_strReaderID;

                        if (p_objParams.objGenericMsgItem != null)
                        {
                            // fIsValid goes in by reference and comes back holding the writer's
                            // result.
                            Add(strPath, ref fIsValid, ref objItemInfo, p_objParams.objGenericMsgItem);
                        }
                    }
                    catch (NSFWriterException NSFex)
                    {
                        throw NSFex;
                    }
                    catch (System.Exception e)
                    {
                        // Only the property reads above can throw into this block, since Add
                        // catches its own exceptions.
                        fIsValid = false;
                        m_objLogFile.LogInformation("Executing foreach ->iterating genericmessageitem");
                        m_objLogFile.LogError(CLASS_NAME, "AddItem", e);
                    }
                    finally
                    {
                        // One report per item; a null objGenericMsgItem never reaches Add, leaves
                        // fIsValid true and is reported as a success.
                        if (fIsValid)
                            RaiseOnExportSuccess(objItemInfo);
                        else
                        {
                            objItemInfo.ErrorMsg = "Failed to export";
                            RaiseOnExportFailure(objItemInfo);
                        }
                    }
                }
            }
            catch (NSFWriterException NSFex)
            {
                throw NSFex;
            }
            catch (Exception p_objEx)
            {
                // Reached when a raise call in the finally block throws; the item result then
                // becomes false.
                fIsValid = false;
                m_objLogFile.LogError(CLASS_NAME, "AddItem", p_objEx);
            }
            finally
            {
                p_objFolder = null;
                p_objParams = null;
                objItemInfo = null;
            }
            return fIsValid;
        }

        //Called from above function
        private void Add(string f_Folder, ref bool f_IsValid, ref ItemInfo f_objItemInfo, GenericMessageItem f_objMessageItem)
        {
            // Shortens the folder path, writes the item with the writer for its item class, and
            // fills ItemInfo with the subject, the item type and, for mail and appointments, the
            // source file path. Every exception, including NSFWriterException from the writers, is
            // caught here and turns into f_IsValid false; a message containing "Insufficient disk
            // space" also raises eDriveFullInfo. Item classes without a case leave f_IsValid and
            // ItemInfo untouched.
            Mail MailItem = null;
            AppointmentItem CalItem = null;
            TaskItem TaskItem = null;
            ContactItem ContactsItem = null;
            DistListItem ContactGroupItem = null;
            JournalItem JournalItem = null;
            NoteItem NotesItem = null;
            try
            {
                string strFolderPath = "";
                // The path is rebuilt segment by segment: each segment over 64 UTF-8 bytes is cut
                // to its first 62, so "Inbox\<70-byte name>" becomes "Inbox\<first 62 bytes>", and
                // the outer backslashes are trimmed afterwards.
                f_Folder = f_Folder.TrimStart('\\');
                string[] folderRaw = f_Folder.Split('\\');
                foreach (string tempFolder in folderRaw)
                {
                    byte[] tempByte = System.Text.Encoding.UTF8.GetBytes(tempFolder);
                    if (tempByte.Length > 64)
                    {
                        string truncatedName = System.Text.Encoding.UTF8.GetString(tempByte, 0, 62);
                        strFolderPath = strFolderPath + '\\' + truncatedName;
                    }
                    else
                        strFolderPath = strFolderPath + '\\' + tempFolder;
                }
                strFolderPath = strFolderPath.Trim('\\');

                byte[] folderPathBytes = System.Text.Encoding.UTF8.GetBytes(strFolderPath);
                // Measured after trimming, so "Inbox\Projects" counts 14 bytes. Above 130 bytes
                // only the last segment is kept under "\UpdatedFolder\"; unlike AddFolder, no
                // file-name-change event is raised here.
                if (folderPathBytes.Length > 130)
                {
                    //Folder Name has exceeded limit and moved to Updated Folder.
                    string updatedFolderPath = "\\UpdatedFolder\\" + strFolderPath.Substring(strFolderPath.LastIndexOf("\\") + 1);
                    strFolderPath = updatedFolderPath;
                }

                // Item classes other than the seven cases below fall through without any write.
                switch (f_objMessageItem.m_objIPMClassType)
                {
                    case IPMClassType.MAIL:   //if it is a Mail item in LOM

                        //handling scenario where a mail can be .msg or eml
                        MailItem = (Mail)f_objMessageItem;
                        // The mail's own folder path and reader ID replace the ones the caller
                        // set, so the report for this item uses the mail's values.
                        f_objItemInfo.FolderPath = "";
                        f_objItemInfo.ReaderID = "";
                        f_objItemInfo.FolderPath = MailItem.m_strFolderPath;
                        f_objItemInfo.ReaderID = MailItem.m_objMail_ID.m_objFolderID.m_objMailboxId.m_strReaderID;

                        //Scenario where mail  can be of .msg type
                        if (string.IsNullOrEmpty(MailItem.m_strEMLFilePath))
                        {
                            // The emptiness check is on the original, unshortened f_Folder; when
                            // it is empty, nothing is written and f_IsValid keeps the value it
                            // came in with.
                            if (MailItem != null && !String.IsNullOrEmpty(f_Folder))
                            {
                                f_IsValid = writeMailToNsf(MailItem, strFolderPath);
                            }
                        }
                        //If mail is an eml files
                        else
                        {
                            try
                            {
                                // Chilkat is used only to make sure the EML declares a charset: a
                                // missing one is set to utf-8 and the file is always saved back in
                                // place, so the EML on disk is rewritten before writeEMLtoNSF
                                // parses it. A failure here is logged and the write still goes
                                // ahead with the file as it is.
                                using (Chilkat.Email emlMessageObject = new Chilkat.Email())
                                {
                                    emlMessageObject.LoadEml(MailItem.m_strEMLFilePath);
                                    if (string.IsNullOrEmpty(emlMessageObject.Charset))
                                        emlMessageObject.Charset = "utf-8";

                                    emlMessageObject.SaveEml(MailItem.m_strEMLFilePath);
                                    emlMessageObject.GetMime();
                                }
                            }
                            catch (Exception e)
                            {
                                m_objLogFile.LogError(CLASS_NAME, "Add()", e);
                            }
                            string strTempEml = MailItem.m_strEMLFilePath;
                            f_IsValid = writeEMLtoNSF(MailItem, strTempEml, strFolderPath);
                        }

                        f_objItemInfo.Subject = MailItem.Subject;
                        f_objItemInfo.Type = ItemType.MAIL;
                        f_objItemInfo.EmlPath = MailItem.m_strEMLFilePath;
                        break;

                    // Appointments always go to the mail database; the ICS path is recorded as the
                    // item's source file.
                    case IPMClassType.CALENDER:

                        CalItem = (AppointmentItem)f_objMessageItem;
                        f_IsValid = writeCalsToNsf(CalItem, strFolderPath);
                        f_objItemInfo.Subject = CalItem.Subject;
                        f_objItemInfo.Type = ItemType.CALENDER;
                        f_objItemInfo.EmlPath = CalItem.ICSPath;
                        break;

                    case IPMClassType.TASK:

                        TaskItem = (TaskItem)f_objMessageItem;
                        f_IsValid = writeTaskToNsf(TaskItem, m_DestinationPath, null, strFolderPath);
                        f_objItemInfo.Subject = TaskItem.Subject;
                        f_objItemInfo.Type = ItemType.TASK;
                        break;

                    case IPMClassType.CONTACT:

                        ContactsItem = (ContactItem)f_objMessageItem;

                        // With m_contactNSFCreate true, writeContactsToNsf puts contacts in the
                        // separate names database; with it false, writeContactsToNsfNew files them
                        // in the mail database's ($Contacts) folder.
                        if (m_contactNSFCreate)
                        {
                            f_IsValid = writeContactsToNsf(ContactsItem, m_DestinationPath, null, strFolderPath);
                        }
                        else
                        {
                            f_IsValid = writeContactsToNsfNew(ContactsItem, m_DestinationPath, null, strFolderPath);
                        }
                        f_objItemInfo.Subject = ContactsItem.Subject;
                        f_objItemInfo.Type = ItemType.CONTACT;
                        break;

                    case IPMClassType.CONTACTGROUP:

                        ContactGroupItem = (DistListItem)f_objMessageItem;

                        // The group writers are paired the other way round by name: with the flag
                        // true, writeContactsGroupToNsfNew writes to the names database; with it
                        // false, writeContactsGroupToNsf writes to the mail database.
                        if (m_contactNSFCreate)
                        {
                            f_IsValid = writeContactsGroupToNsfNew(ContactGroupItem, m_DestinationPath, null, strFolderPath);
                        }
                        else
                            f_IsValid = writeContactsGroupToNsf(ContactGroupItem, m_DestinationPath, null, strFolderPath);
                        f_objItemInfo.Subject = ContactGroupItem.Subject;
                        f_objItemInfo.Type = ItemType.CONTACT_GROUP;
                        break;

                    // Journal entries go to the journal database, which for a local target is a
                    // separate file next to the mail file.
                    case IPMClassType.JOURNAL:

                        JournalItem = (JournalItem)f_objMessageItem;
                        f_IsValid = writeJourToNsf(JournalItem, m_DestinationPath, null, strFolderPath);
                        f_objItemInfo.Subject = JournalItem.Subject;
                        f_objItemInfo.Type = ItemType.JOURNAL;
                        break;

                    // Note items go to the mail database through writeNotesToNsf.
                    case IPMClassType.NOTES:
                        NotesItem = (NoteItem)f_objMessageItem;
                        f_IsValid = writeNotesToNsf(NotesItem, strFolderPath);
                        f_objItemInfo.Subject = NotesItem.Subject;
                        f_objItemInfo.Type = ItemType.NOTES;
                        break;
                }
            }

            catch (Exception e)
            {
                f_IsValid = false;
                m_objLogFile.LogError(CLASS_NAME, "Add()", e);
                // Disk-full is detected only by this message text; raising eDriveFullInfo reaches
                // RaiseOnExportDriveFull through the handler subscribed in the constructor.
                if (e.Message.Contains("Insufficient disk space"))
                {
                    if (eDriveFullInfo != null)
                        eDriveFullInfo();
                }

            }

            MailItem = null;
            CalItem = null;
            TaskItem = null;
            ContactsItem = null;
            ContactGroupItem = null;
            JournalItem = null;
        }

        /// <summary>
        /// Creates the Notes folder for a source folder in the current mail database, first rolling
        /// over to a new numbered file when the size limit is reached. Segments are shortened as in
        /// Add; an empty folder is created at once and returns true, and a longer path over 130
        /// bytes is moved to UpdatedFolder\&lt;last segment&gt; and announced through
        /// onExportFileNameChanged. Failures are logged and return false; nothing is thrown.
        /// </summary>
        public override bool AddFolder(Folder p_objFolder)
        {
            NotesDatabase TemporaryNotesDatabase = null;
            string strFolderPath = null;
            bool fIsValid = false;
            bool fIsLarger = false;
            string strTitle = "";

            try
            {


                // A null folder is logged with the same message as an empty folder name and
                // returns false.
                if (p_objFolder != null)
                {
                    strFolderPath = p_objFolder.m_folderPath;
                    if (m_LotusNotesSession != null)
                    {
                        if (m_Size != 0)
                        {
                            fIsLarger = checkSize();
                        }
                        // Called even below the limit: for an existing local file with a database
                        // already open, createNSF reopens the same path; when none is open yet it
                        // creates the next numbered file instead.
                        TemporaryNotesDatabase = createNSF(fIsLarger);

                        // replaceCharacters runs before the split, so an encoded separator such as
                        // %2F becomes "_" inside its segment instead of starting a new one.
                        strFolderPath = replaceCharacters(strFolderPath);
                        if (!string.IsNullOrEmpty(strFolderPath))
                        {
                            try
                            {
                                // Unlike Add, the path is not trimmed first; a leading backslash
                                // gives an empty first segment, and the Trim after the loop
                                // removes the extra separator.
                                string[] folderNames = strFolderPath.Split('\\');
                                foreach (var eachFolder in folderNames)
                                {
                                    byte[] tempByte = System.Text.Encoding.UTF8.GetBytes(eachFolder);
                                    if (tempByte.Length > 64)
                                    {
                                        string truncatedName = System.Text.Encoding.UTF8.GetString(tempByte, 0, 62);
                                        strTitle = strTitle + '\\' + truncatedName;
                                    }
                                    else
                                        strTitle = strTitle + '\\' + eachFolder;
                                }

                                strTitle = strTitle.Trim('\\');

                                // Empty folders are created with the shortened title directly, so
                                // the 130-byte redirection below does not apply to them.
                                if (p_objFolder.FolderItemCount == 0) // for empty folders return true and create folder structure;
                                {
                                    TemporaryNotesDatabase.EnableFolder(strTitle);
                                    return fIsValid = true;
                                }

                                // Example: "Inbox\Projects" is 14 bytes and is created as is; a
                                // 131-byte title ending in "\Q3" is created as UpdatedFolder\Q3,
                                // and the event reports the original title and
                                // "\UpdatedFolder\Q3".
                                byte[] folderPathBytes = System.Text.Encoding.UTF8.GetBytes(strTitle);
                                if (folderPathBytes.Length > 130)
                                {
                                    //Folder Name has exceeded limit and moved to Updated Folder.
                                    string updatedFolderPath = "\\UpdatedFolder\\" + strTitle.Substring(strTitle.LastIndexOf("\\") + 1);
                                    // EnableFolder receives the path without its leading
                                    // backslash, while the event reports it with one.
                                    TemporaryNotesDatabase.EnableFolder(updatedFolderPath.TrimStart('\\'));

                                    var eptFileInfo = new ExportFileInfo();
                                    eptFileInfo.OriginalFileName = strTitle;
                                    eptFileInfo.ChangedFileName = updatedFolderPath;
                                    if (this.onExportFileNameChanged != null)
                                    {
                                        this.onExportFileNameChanged(eptFileInfo);
                                    }
                                }
                                else
                                    TemporaryNotesDatabase.EnableFolder(strTitle);
                                fIsValid = true;
                            }
                            catch (Exception e)
                            {
                                // EnableFolder failures end here and the method returns false.
                                m_objLogFile.LogError(CLASS_NAME, "AddFolder", e);
                            }
                        }
                        else
                        {
                            fIsValid = false;
                            m_objLogFile.LogError(CLASS_NAME, "AddFolder", "Folder Name is null or empty.");
                        }
                    }
                    else
                    {
                        fIsValid = false;
                        m_objLogFile.LogError(CLASS_NAME, "AddFolder", "Lotus notes session is null.");
                    }
                }
                else
                {
                    fIsValid = false;
                    m_objLogFile.LogError(CLASS_NAME, "AddFolder", "Folder Name is null or empty.");
                }
            }
            catch (NSFWriterException e)
            {
                fIsValid = false;
                m_objLogFile.LogError(CLASS_NAME, "AddFolder", e);
            }

            catch (Exception e)
            {
                fIsValid = false;
                m_objLogFile.LogError(CLASS_NAME, "AddFolder", e);
            }
            finally
            {
                TemporaryNotesDatabase = null;
                p_objFolder = null;
            }

            return fIsValid;
        }

        /// <summary>
        /// Returns the GUID made in the constructor; it stays the same for the life of this writer.
        /// </summary>
        public override Guid GetWriterID()
        {
            return m_guid;
        }



        /// <summary>
        /// Releases the COM objects held by this writer and clears the fields. The session is
        /// static, so releasing it leaves every writer in the process without a session, and
        /// loadDominoAssembly must run again before another writer is constructed. Errors are
        /// logged, and any release after a failing one is skipped.
        /// </summary>
        public override void Release()
        {
            try
            {
                if (m_LotusNotesSession != null)
                {
                    Marshal.ReleaseComObject(m_LotusNotesSession);

                    m_LotusNotesSession = null;

                }
                if (m_MailNotesDatabase != null)
                {
                    Marshal.ReleaseComObject(m_MailNotesDatabase);
                    m_MailNotesDatabase = null;
                }
                if (m_NamesNotesDatabase != null)
                {
                    Marshal.ReleaseComObject(m_NamesNotesDatabase);
                    m_NamesNotesDatabase = null;
                }
                if (m_JournalNotesDatabase != null)
                {
                    Marshal.ReleaseComObject(m_JournalNotesDatabase);
                    m_JournalNotesDatabase = null;
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError(CLASS_NAME, "Release", objException);
            }
        }
        #region Private

        /// <summary>
        /// Turns an EML file into a Mail object with MailManipulator and writes it through
        /// writeMailToNsf. It only runs when m_IsHTML is false; with it true, or with an empty path
        /// or folder, it returns false without writing. The original Mail supplies the mail ID
        /// before parsing and the flag and body-format values after it.
        /// </summary>
        private bool writeEMLtoNSF(Mail p_objMail, string p_strEMLPath, string p_strFolder)
        {
            bool success = true;
            string folderKey = string.Empty;
            MailManipulator objMail_Manipulator = null;
            Mail tempMail = null;
            try
            {
                char[] folderSplitter = { '\\' };
                string[] strFolderTemp = p_strFolder.Split(folderSplitter, StringSplitOptions.RemoveEmptyEntries);
                folderKey = strFolderTemp[strFolderTemp.Length - 1];
                // A folder string over 120 characters keeps its first two segments plus a LongPath
                // folder, so "A\B\C\..." becomes "A\B\LongPath". With a single segment the second
                // index throws, and an empty folder makes the last-segment lookup above throw;
                // both end in the generic handler and return false.
                if (p_strFolder.Length > 120)
                {
                    string strfolder = strFolderTemp[0] + "\\" + strFolderTemp[1];
                    p_strFolder = strfolder + '\\' + "LongPath";
                }
                if (!string.IsNullOrEmpty(p_strEMLPath) && !string.IsNullOrEmpty(p_strFolder))
                {
                    if (!this.m_IsHTML)
                    {
                        objMail_Manipulator = new MailManipulator();
                        AttachFilterOptions atFilter = new AttachFilterOptions();
                        /* Assign Mail GUID in case of EML file - to handle Flags option */
                        objMail_Manipulator.m_objMail.m_objMail_ID = p_objMail.m_objMail_ID;
                        // MailHeaderPropertiesMapping gets the directory of the executing assembly
                        // and default attachment filter options along with the EML path and
                        // folder.
                        var apppath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                        success = objMail_Manipulator.MailHeaderPropertiesMapping(p_strEMLPath, p_strFolder, apppath, atFilter);
                        if (success)
                        {
                            // A successful mapping leaves the parsed mail in the manipulator; null
                            // there means nothing was produced and the item fails.
                            tempMail = objMail_Manipulator.m_objMail;
                            if (tempMail != null)
                            {
                                /* Added code to ignore flag, Flag importance setting to handle Flags option for releasing eml file having mesasge item as Mail */
                                try
                                {
                                    // A failure while copying any flag is logged, the remaining
                                    // flag properties are skipped, and the write still goes ahead.
                                    tempMail.FlagIcon = p_objMail.FlagIcon;
                                    tempMail.FlagRequest = p_objMail.FlagRequest;
                                    tempMail.Flags = p_objMail.Flags;
                                    tempMail.FlagStartBy = p_objMail.FlagStartBy;
                                    tempMail.FlagDueBy = p_objMail.FlagDueBy;
                                    tempMail.FlagStatus = p_objMail.FlagStatus;
                                    tempMail.BodyFormat = p_objMail.BodyFormat;
                                }
                                catch (Exception) { m_objLogFile.LogInformation("MethodwriteEMLtoNSF Flag setting Errors"); }

                                success = writeMailToNsf(tempMail, p_strFolder);
                            }
                            else
                            {
                                success = false;
                                m_objLogFile.LogInformation("Mail object  is null");
                            }
                        }
                        else
                        {
                            success = false;
                            m_objLogFile.LogInformation("unsuccesfull conversion eml to mail object(sysmesagingitem)");
                        }

                    }
                    else
                        success = false;
                }
                else
                {
                    success = false;
                    m_objLogFile.LogInformation("MethodwriteEMLtoNSF parameters are empty or null");
                }
            }
            catch (NSFWriterException NSFex)
            {
                throw NSFex;
            }
            catch (Exception objExcpetion)
            {
                success = false;
                m_objLogFile.LogError(CLASS_NAME, "writeEMLtoNSF", objExcpetion);
            }
            finally
            {
                objMail_Manipulator = null;
            }
            return success;
        }

        /// <summary>
        /// Enables a folder in the current mail database; returns false when no database is open or
        /// EnableFolder throws.
        /// </summary>
        private bool createFolder(string p_strFolder)
        {
            bool success = false;

            try
            {
                if (m_MailNotesDatabase != null)
                {
                    m_MailNotesDatabase.EnableFolder(p_strFolder);
                    success = true;
                }
            }

            catch (Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "createFolder", e);
            }
            return success;
        }

        /// <summary>
        /// function for create NSF
        /// </summary>
        /// <returns></returns>
        private NotesDatabase createNSF(bool p_IsLarger)
        {
            // Returns the database new writes should go to and stores it in m_MailNotesDatabase on
            // every branch. With p_IsLarger it first moves m_DestinationPath to the next free
            // numbered name. On a server it opens that path there; locally it copies the mail
            // template when the file is missing, copies it to the next free name when the file
            // exists but no mail database is open, and otherwise reopens the file. Errors are
            // logged and whatever tmpdatabase held at that point is returned.
            NotesDatabase database = null;
            NotesDatabase tmpdatabase = null;
            string strTemplateServerName = null;
            try
            {
                if (m_LotusNotesSession != null)
                {
                    if (p_IsLarger == true)
                    {
                        string strDestinationPath = null;
                        string strdestpath = null;
                        int count = 0;
                        m_MailNotesDatabase = null;
                        strDestinationPath = m_DestinationPath;
                        strdestpath = System.IO.Path.GetDirectoryName(m_DestinationPath);
                        while (File.Exists(strDestinationPath))
                        {
                            // Example: with Box.nsf and Box(1).nsf present, the loop tries
                            // Box(1).nsf, then Box(2).nsf, and stops at the first missing name.
                            // The counter restarts at 1 on each call, so a gap left by a deleted
                            // file is used again.
                            strDestinationPath = strdestpath + "\\" + m_NSFFile + "(" + ++count + ").nsf";
                        }
                        m_DestinationPath = strDestinationPath;
                    }

                    // On a server the path is opened on the named server with createOnFail false;
                    // no template copy is made here.
                    if (m_IsDominoServer)
                    {
                        tmpdatabase = m_LotusNotesSession.GetDatabase(m_DominoServerName, m_DestinationPath, false);
                        m_MailNotesDatabase = tmpdatabase;
                    }
                    else if (!File.Exists(m_DestinationPath)) // for local nsf
                    {
                        strTemplateServerName = CommonMessageLiterals.MailTemplate;
                        // The template file name is read from the Notes environment variable named
                        // by CommonMessageLiterals.MailTemplate; the copy gets
                        // CommonMessageLiterals.NSFTitle and the size argument
                        // CommonMessageLiterals.Size.
                        string strtemplatename = m_LotusNotesSession.GetEnvironmentString(strTemplateServerName, true);
                        tmpdatabase = m_LotusNotesSession.GetDatabase("", strtemplatename.Trim(), false);
                        database = tmpdatabase.CreateCopy("", m_DestinationPath, CommonMessageLiterals.Size);
                        database.Title = CommonMessageLiterals.NSFTitle;
                        tmpdatabase = database;
                        m_MailNotesDatabase = tmpdatabase;
                    }
                    else // local  nsf file exist .. second time onwards
                    {
                        // The file exists but no mail database is open on this writer, so a new
                        // numbered copy is made rather than appending to the existing file.
                        if (m_MailNotesDatabase == null)
                        {

                            string strDestinationPath = null;
                            string strDestPath = null;
                            int count = 0;
                            m_MailNotesDatabase = null;
                            strDestinationPath = m_DestinationPath;
                            strDestPath = System.IO.Path.GetDirectoryName(m_DestinationPath);
                            while (File.Exists(strDestinationPath))
                            {
                                strDestinationPath = strDestPath + "\\" + m_NSFFile + "(" + ++count + ").nsf";
                            }
                            m_DestinationPath = strDestinationPath;

                              strTemplateServerName = CommonMessageLiterals.MailTemplate;
                              string strtemplatename = m_LotusNotesSession.GetEnvironmentString(strTemplateServerName, true);
                              tmpdatabase = m_LotusNotesSession.GetDatabase("", strtemplatename.Trim(), false);
                              database = tmpdatabase.CreateCopy("", m_DestinationPath, CommonMessageLiterals.Size);
                              database.Title = CommonMessageLiterals.NSFTitle;
                              tmpdatabase = database;
                              m_MailNotesDatabase = tmpdatabase;
                        }
                        else
                        {
                            // With a database already open, the same path is opened again and the
                            // new handle becomes the current database.
                            tmpdatabase = m_LotusNotesSession.GetDatabase("", m_DestinationPath, false);
                            m_MailNotesDatabase = tmpdatabase;
                        }
                    }
                }
                else
                {
                    m_objLogFile.LogError(CLASS_NAME, "createNSF", "Lotus notes session is null.");
                }
            }
            catch (System.Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "createNSF", e);
                // Disk-full failures are passed on through eDriveFullInfo; in neither case is the
                // exception rethrown.
                if (e.Message.Contains("Insufficient disk space"))
                {
                    if (eDriveFullInfo != null)
                        eDriveFullInfo();
                }
            }
            finally
            {
            }
            return tmpdatabase;
        }
        /* B:- changes for Mailbox nsf file*/
        private NotesDatabase createNSF(bool p_IsLarger, Mode p_NSFFileMode)
        {
            // Mode-aware variant used by the constructor. In Mode.write it always creates a fresh
            // template copy; other modes open the server database, copy the template to a missing
            // local file, or open an existing one. It does not store the result in
            // m_MailNotesDatabase, apart from clearing it on rollover and in write mode; the
            // caller assigns it. Afterwards several views are removed from the returned database.
            var method = "createNSF";
            NotesDatabase database = null;
            NotesDatabase tmpdatabase = null;
            string strTemplateServerName = null;
            try
            {
                if (m_LotusNotesSession != null)
                {
                    if (p_IsLarger == true)
                    {
                        string strDestinationPath = null;
                        string strdestpath = null;
                        int count = 0;
                        m_MailNotesDatabase = null;
                        strDestinationPath = m_DestinationPath;
                        strdestpath = System.IO.Path.GetDirectoryName(m_DestinationPath);
                        while (File.Exists(strDestinationPath))
                        {
                            strDestinationPath = strdestpath + "\\" + m_NSFFile + "(" + ++count + ").nsf";
                        }
                        m_DestinationPath = strDestinationPath;
                    }
                    // Write mode always starts a new file: m_DestinationPath itself when it is
                    // absent, else the next free numbered name, so each writer built in write mode
                    // gets its own file.
                    if (p_NSFFileMode == Mode.write)
                    {
                        string strDestinationPath = null;
                        string strDestPath = null;
                        int count = 0;
                        m_MailNotesDatabase = null;
                        strDestinationPath = m_DestinationPath;
                        strDestPath = System.IO.Path.GetDirectoryName(m_DestinationPath);
                        while (File.Exists(strDestinationPath))
                        {
                            strDestinationPath = strDestPath + "\\" + m_NSFFile + "(" + ++count + ").nsf";
                        }
                        m_DestinationPath = strDestinationPath;
                        strTemplateServerName = CommonMessageLiterals.MailTemplate;
                        string strtemplatename = m_LotusNotesSession.GetEnvironmentString(strTemplateServerName, true);
                        tmpdatabase = m_LotusNotesSession.GetDatabase("", strtemplatename.Trim(), false);

                        database = tmpdatabase.CreateCopy("", m_DestinationPath, CommonMessageLiterals.Size);
                        database.Title = CommonMessageLiterals.NSFTitle;
                        tmpdatabase = database;
                    }
                    else
                    {
                        // Other modes reuse what exists: the server database, a new local copy for
                        // a missing file, or the existing local file.
                        if (m_IsDominoServer)
                        {
                            tmpdatabase = m_LotusNotesSession.GetDatabase(m_DominoServerName, m_DestinationPath, false);
                        }
                        else if (!File.Exists(m_DestinationPath)) // for local nsf
                        {
                            strTemplateServerName = CommonMessageLiterals.MailTemplate;
                            string strtemplatename = m_LotusNotesSession.GetEnvironmentString(strTemplateServerName, true);
                            tmpdatabase = m_LotusNotesSession.GetDatabase("", strtemplatename.Trim(), false);
                            database = tmpdatabase.CreateCopy("", m_DestinationPath, CommonMessageLiterals.Size);
                            database.Title = CommonMessageLiterals.NSFTitle;
                            tmpdatabase = database;
                        }
                        else // local  nsf file exist .. second time onwards
                        {
                            tmpdatabase = m_LotusNotesSession.GetDatabase("", m_DestinationPath, false);
                        }
                    }
                }
                else
                {
                    // Thrown inside the try, so the catch below logs it and the method returns
                    // null instead of passing it on.
                    throw new NSFWriterException(NSFErrorCode.SessionNull);

                }
            }
            catch (Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, method, e);
                if (e.Message.Contains("Insufficient disk space"))
                {
                    if (eDriveFullInfo != null)
                        eDriveFullInfo();
                    // On disk-full the method returns null at once and the view removal below is
                    // skipped.
                    return null;
                }
            }
            if (tmpdatabase != null)
            {
                try
                {
                    // Removes the $Contacts, Tasks, Calendar, $Trash, ($Drafts) and ($All) views.
                    // They share one try block, so the first removal that fails skips the rest,
                    // and the failure is ignored.
                    tmpdatabase.GetView("$Contacts").Remove();

                    tmpdatabase.GetView("Tasks").Remove();

                    tmpdatabase.GetView("Calendar").Remove();

                    tmpdatabase.GetView("$Trash").Remove();

                    tmpdatabase.GetView("($Drafts)").Remove();

                    tmpdatabase.GetView("($All)").Remove();

                }
                catch (Exception)
                {
                }
            }
            return tmpdatabase;
        }

        /// <summary>
        /// Opens or creates the separate names database next to the mail file as
        /// &lt;base&gt;_Names.nsf, copied from pernames.ntf; with p_IsLarger it moves to the next
        /// free &lt;base&gt;_Names(n).nsf. It changes neither m_DestinationPath nor, apart from
        /// clearing it on rollover, m_NamesNotesDatabase; the caller stores the result. A missing
        /// session throws NSFWriterException, which propagates; other errors are logged and return
        /// whatever tmpdatabase held.
        /// </summary>
        private NotesDatabase createNameNSF(bool p_IsLarger)
        {
            NotesDatabase database = null;
            NotesDatabase tmpdatabase = null;
            string strTemplateServerName = null;
            string strtemplatename = null;
            string strNamesNSF = null;
            string strNSFFile = null;
            try
            {
                strNamesNSF = m_DestinationPath;
                strNSFFile = System.IO.Path.GetDirectoryName(m_DestinationPath);
                // Example: mail path C:\out\Box.nsf gives C:\out\Box_Names.nsf.
                strNamesNSF = strNSFFile + "\\" + m_NSFFile + "_Names.nsf";

                if (m_LotusNotesSession != null)
                {
                    if (p_IsLarger == true)
                    {
                        int count = 0;
                        m_NamesNotesDatabase = null;
                        while (File.Exists(strNamesNSF))
                        {
                            // Example: with Box_Names.nsf present the next name is
                            // Box_Names(1).nsf, and with that present as well, Box_Names(2).nsf.
                            strNamesNSF = strNSFFile + "\\" + m_NSFFile + "_Names(" + ++count + ").nsf";
                        }
                    }
                    if (!File.Exists(strNamesNSF)) // for local nsf
                    {
                        strTemplateServerName = CommonMessageLiterals.MailTemplate;
                        strtemplatename = m_LotusNotesSession.GetEnvironmentString(strTemplateServerName, true);
                        strTemplateServerName = "pernames.ntf";
                        tmpdatabase = m_LotusNotesSession.GetDatabase("", strTemplateServerName, false);
                        database = tmpdatabase.CreateCopy("", strNamesNSF, CommonMessageLiterals.Size);
                        database.Title = CommonMessageLiterals.NSFNamesTitle;

                        tmpdatabase = database;
                    }
                    else // local  nsf file exist .. second time onwards
                    {
                        tmpdatabase = m_LotusNotesSession.GetDatabase("", strNamesNSF, false);
                    }
                }
                else
                {
                    throw new NSFWriterException(NSFErrorCode.SessionNull);
                }
            }
            catch (NSFWriterException NSFex)
            {
                throw NSFex;
            }
            catch (Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "createNameNSF", e);
            }
            return tmpdatabase;
        }
        /// <summary>
        /// Function for create Journal NSF
        /// </summary>
        /// <returns></returns>
        private NotesDatabase createJournalNSF(bool p_IsLarger)
        {

            // Opens or creates the journal database as <base>_Journal.nsf beside the mail file. A
            // new file is copied from the database named by m_JournalNotesFileName, falling back
            // to notebook9.ntf when that copy fails; an existing file is reopened. A missing
            // session throws NSFWriterException, which propagates; other errors are logged.
            NotesDatabase database = null;
            NotesDatabase tmpdatabase = null;
            string strtemplatename = "";
            try
            {
                string strJournalnsfPath = m_DestinationPath;
                string strNSFFile = System.IO.Path.GetDirectoryName(m_DestinationPath);
                // Example: mail path C:\out\Box.nsf gives C:\out\Box_Journal.nsf.
                strJournalnsfPath = strNSFFile + "\\" + m_NSFFile + "_Journal.nsf";
                if (m_LotusNotesSession != null)
                {
                    if (p_IsLarger == true)
                    {
                        int count = 0;
                        strJournalnsfPath = m_DestinationPath;
                        strNSFFile = System.IO.Path.GetDirectoryName(m_DestinationPath);
                        // With p_IsLarger the search starts at the mail file path: with Box.nsf
                        // and Box_Journal(1).nsf present, the loop passes both and stops at
                        // Box_Journal(2).nsf. If the mail file itself were missing, the loop would
                        // not run and the mail file path would be the target.
                        while (File.Exists(strJournalnsfPath))
                        {
                            strJournalnsfPath = strNSFFile + "\\" + m_NSFFile + "_Journal(" + ++count + ").nsf";
                        }
                    }
                    if (!File.Exists(strJournalnsfPath)) // for local nsf
                    {


                        // The first source is the database named by the creation parameters'
                        // JournalFileName, opened locally.
                        string strJournalFileName = m_JournalNotesFileName;
                        string strTemplateServerName = CommonMessageLiterals.JournalTemplate;
                        strtemplatename = m_LotusNotesSession.GetEnvironmentString(strTemplateServerName, true);
                        tmpdatabase = m_LotusNotesSession.GetDatabase("", strJournalFileName, false);

                        try
                        {
                            database = tmpdatabase.CreateCopy("", strJournalnsfPath, CommonMessageLiterals.Size);
                            database.Title = CommonMessageLiterals.NSFJournalTitle;
                            tmpdatabase = database;
                            string CurrentPath = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);

                        }
                        catch (Exception)
                        {
                            try
                            {
                                // Fallback source, tried only when copying the configured journal
                                // database throws.
                                strJournalFileName = "notebook9.ntf";
                                tmpdatabase = m_LotusNotesSession.GetDatabase("", strJournalFileName, false);
                                database = tmpdatabase.CreateCopy("", strJournalnsfPath, CommonMessageLiterals.Size);
                                database.Title = CommonMessageLiterals.NSFJournalTitle;
                                tmpdatabase = database;
                                string CurrentPath = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                            }
                            catch (Exception e)
                            {
                                // The copy made, if either template could be copied; never the template.
                                tmpdatabase = database;
                                m_objLogFile.LogError(CLASS_NAME, "createJournalNSF", e);
                            }
                        }

                    }
                    else // local  nsf file exist .. second time onwards
                    {
                        tmpdatabase = m_LotusNotesSession.GetDatabase("", strJournalnsfPath, false);
                    }
                }
                else
                {
                    throw new NSFWriterException(NSFErrorCode.SessionNull);
                }
            }
            catch (NSFWriterException NSFex)
            {
                throw NSFex;
            }
            catch (Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "createJournalNSF", e);

            }
            return tmpdatabase;

        }

        /// <summary>
        /// Writes a contact into the separate names database, created on first use or when the mail
        /// file has reached the size limit. On a server createNSF is used instead of createNameNSF,
        /// so the names and mail handles then point at the same server database. The folder gets
        /// the mail file's base name in front, so "Contacts" becomes "Box\Contacts". A null
        /// database throws NSFWriterException, which Add catches.
        /// </summary>
        private bool writeContactsToNsf(ContactItem p_objContacts, string p_strDestinationPath, string p_strContactsCount, string p_strFolder)
        {
            string strFolder = "";
            string strtrimText = null;
            string strPath = null;
            bool fIsValid = true;
            NotesDocument MailDoc = null;
            bool fIsLarger = false;

            try
            {
                // checkSize measures the mail file at m_DestinationPath, not the names file this
                // method writes to.
                if (m_Size != 0)
                {
                    fIsLarger = checkSize();
                }
                if (m_NamesNotesDatabase == null | fIsLarger == true)  //for first time
                {
                    if (m_IsDominoServer)
                        m_NamesNotesDatabase = createNSF(fIsLarger);
                    else
                        m_NamesNotesDatabase = createNameNSF(fIsLarger);
                }
                if (m_NamesNotesDatabase != null)
                {

                    // A null folder throws here and the generic catch returns false; the same
                    // holds for every write*ToNsf method.
                    p_strFolder = p_strFolder.TrimStart('\\').TrimEnd('\\');

                    strPath = m_NSFFile + "\\" + p_strFolder;

                    if (!String.IsNullOrEmpty(strPath))
                    {
                        strtrimText = strPath.Trim('\\');
                        strFolder = replaceCharacters(strtrimText);
                    }
                    else
                    {
                        m_objLogFile.LogInformation("FOLDER PATH EMPTY");
                        fIsValid = false;
                        return fIsValid;

                    }

                    MailDoc = m_NamesNotesDatabase.CreateDocument();
                    if (MailDoc != null)
                        fIsValid = assigningPropertiesToContactDoc(MailDoc, p_objContacts, strFolder);
                    else
                        m_objLogFile.LogError(CLASS_NAME, "writeContactsToNsf", "Document Null");
                }
                else
                {
                    fIsValid = false;
                    // Rethrown by the clause below to Add, whose catch marks the item failed.
                    throw new NSFWriterException(NSFErrorCode.DatabaseNull);

                }

            }
            catch (NSFWriterException NSFex)
            {
                throw NSFex;
            }
            catch (Exception e)
            {
                fIsValid = false;
                m_objLogFile.LogError(CLASS_NAME, "writeContactsToNsf", e);
            }
            return fIsValid;
        }

        /// <summary>
        /// Writes a contact into the mail database, opening or rolling it over first like the other
        /// writers. Whatever folder the item came from, the document is filed in ($Contacts), so
        /// the passed folder only matters for the empty-path check. Both branches of the server
        /// test call createNSF with the same argument.
        /// </summary>
        private bool writeContactsToNsfNew(ContactItem p_objContacts, string p_strDestinationPath, string p_strContactsCount, string p_strFolder)
        {
            string strFolder = "";
            string strtrimText = null;
            string strPath = null;
            bool fIsValid = true;
            NotesDocument MailDoc = null;
            bool fIsLarger = false;

            try
            {
                if (m_Size != 0)
                {
                    fIsLarger = checkSize();
                }
                if (m_MailNotesDatabase == null | fIsLarger == true)  //for first time
                {
                    if (m_IsDominoServer)
                        m_MailNotesDatabase = createNSF(fIsLarger);
                    else
                        m_MailNotesDatabase = createNSF(fIsLarger);
                }
                if (m_MailNotesDatabase != null)
                {

                    p_strFolder = p_strFolder.TrimStart('\\').TrimEnd('\\');

                    strPath = p_strFolder;

                    if (!String.IsNullOrEmpty(strPath))
                    {
                        strtrimText = strPath.Trim('\\');
                        strFolder = replaceCharacters(strtrimText);
                    }
                    else
                    {
                        m_objLogFile.LogInformation("FOLDER PATH EMPTY");
                        fIsValid = false;
                        return fIsValid;

                    }

                    if (!strFolder.Equals("($Contacts)"))
                    {
                        strFolder = "($Contacts)";
                    }

                    MailDoc = m_MailNotesDatabase.CreateDocument();
                    if (MailDoc != null)
                        fIsValid = assigningPropertiesToContactDoc(MailDoc, p_objContacts, strFolder);
                    else
                        m_objLogFile.LogError(CLASS_NAME, "writeContactsToNsf", "Document Null");
                }
                else
                {
                    fIsValid = false;
                    throw new NSFWriterException(NSFErrorCode.DatabaseNull);

                }

            }
            catch (NSFWriterException NSFex)
            {
                throw NSFex;
            }
            catch (Exception e)
            {
                fIsValid = false;
                m_objLogFile.LogError(CLASS_NAME, "writeContactsToNsf", e);
            }
            return fIsValid;
        }

        /// <summary>
        /// Writes a contact group into the mail database through
        /// assigningPropertiesToContactGroupDocNew, filed under the item's own shortened folder
        /// rather than a fixed one.
        /// </summary>
        private bool writeContactsGroupToNsf(DistListItem p_objContacts, string p_strDestinationPath, string p_strContactsCount, string p_strFolder)
        {
            string strFolder = "";

            string strtrimText = null;
            string strPath = null;
            bool fIsValid = true;
            NotesDocument MailDoc = null;
            bool fIsLarger = false;


            try
            {
                if (m_Size != 0)
                {
                    fIsLarger = checkSize();
                }
                if (m_MailNotesDatabase == null | fIsLarger == true)
                {
                    if (m_IsDominoServer)
                        m_MailNotesDatabase = createNSF(fIsLarger);
                    else
                        m_MailNotesDatabase = createNSF(fIsLarger);
                }
                if (m_MailNotesDatabase != null)
                {

                    p_strFolder = p_strFolder.TrimStart('\\').TrimEnd('\\');

                    strPath = p_strFolder;

                    if (!String.IsNullOrEmpty(strPath))
                    {
                        strtrimText = strPath.Trim('\\');
                        strFolder = replaceCharacters(strtrimText);
                    }
                    else
                    {
                        m_objLogFile.LogInformation("PATH IS EMPTY");
                        fIsValid = false;
                        return fIsValid;
                    }

                    MailDoc = m_MailNotesDatabase.CreateDocument();
                    if (MailDoc != null)
                        fIsValid = assigningPropertiesToContactGroupDocNew(MailDoc, p_objContacts, strFolder);
                    else
                        m_objLogFile.LogError(CLASS_NAME, "writeContactsGroupToNsf", "Document Null");
                }
                else
                {
                    fIsValid = false;

                    throw new NSFWriterException(NSFErrorCode.DatabaseNull);

                }

            }
            catch (NSFWriterException NSFex)
            {
                throw NSFex;
            }
            catch (Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "writeContactsGroupToNsf", e);
                fIsValid = false;
            }
            return fIsValid;
        }

        /// <summary>
        /// Writes a contact group into the names database, created with createNameNSF locally or
        /// createNSF on a server, through assigningPropertiesToContactGroupDoc. Unlike
        /// writeContactsToNsf, the folder does not get the base file name in front.
        /// </summary>
        private bool writeContactsGroupToNsfNew(DistListItem p_objContacts, string p_strDestinationPath, string p_strContactsCount, string p_strFolder)
        {
            string strFolder = "";

            string strtrimText = null;
            string strPath = null;
            bool fIsValid = true;
            NotesDocument MailDoc = null;
            bool fIsLarger = false;


            try
            {
                if (m_Size != 0)
                {
                    fIsLarger = checkSize();
                }
                if (m_NamesNotesDatabase == null | fIsLarger == true)
                {
                    if (m_IsDominoServer)
                        m_NamesNotesDatabase = createNSF(fIsLarger);
                    else
                        m_NamesNotesDatabase = createNameNSF(fIsLarger);
                }
                if (m_NamesNotesDatabase != null)
                {

                    p_strFolder = p_strFolder.TrimStart('\\').TrimEnd('\\');

                    strPath = p_strFolder;

                    if (!String.IsNullOrEmpty(strPath))
                    {
                        strtrimText = strPath.Trim('\\');
                        strFolder = replaceCharacters(strtrimText);
                    }
                    else
                    {
                        m_objLogFile.LogInformation("PATH IS EMPTY");
                        fIsValid = false;
                        return fIsValid;
                    }

                    MailDoc = m_NamesNotesDatabase.CreateDocument();
                    if (MailDoc != null)
                        fIsValid = assigningPropertiesToContactGroupDoc(MailDoc, p_objContacts, strFolder);
                    else
                        m_objLogFile.LogError(CLASS_NAME, "writeContactsGroupToNsf", "Document Null");
                }
                else
                {
                    fIsValid = false;

                    throw new NSFWriterException(NSFErrorCode.DatabaseNull);

                }

            }
            catch (NSFWriterException NSFex)
            {
                throw NSFex;
            }
            catch (Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "writeContactsGroupToNsf", e);
                fIsValid = false;
            }
            return fIsValid;
        }

        /// <summary>
        /// Writes a task into the mail database under its own folder, creating the database when
        /// none is open and rolling over to a new numbered file when the size limit is reached.
        /// </summary>
        private bool writeTaskToNsf(TaskItem obj_Task, string p_strDestinationPath, string p_strTaskCount, string p_strFolderName)
        {
            string strtrimText = null;
            string strFolder = "";
            string strPath = null;
            bool fIsValid = true;
            NotesDocument TaskDoc = null;
            bool fIsLarger = false;
            try
            {
                if (m_Size != 0)
                {
                    fIsLarger = checkSize();
                }
                // Shared pattern of the write*ToNsf methods: a null database or a reached limit
                // calls createNSF, which with p_IsLarger true moves to the next numbered file.
                // Example: with a limit of 1000 bytes and Box.nsf at 1000 bytes, writes switch to
                // Box(1).nsf and stay there until it reaches 1000 bytes.
                if (m_MailNotesDatabase == null | fIsLarger == true)
                {
                    m_MailNotesDatabase = createNSF(fIsLarger);
                }

                if (m_MailNotesDatabase != null)
                {

                    // Outer backslashes are stripped, then replaceCharacters turns %5C, %25 and
                    // %2F into underscores; an empty path returns false without creating a
                    // document.
                    p_strFolderName = p_strFolderName.TrimStart('\\').TrimEnd('\\');

                    strPath = p_strFolderName;

                    if (!String.IsNullOrEmpty(strPath))
                    {
                        strtrimText = strPath.Trim('\\');
                        strFolder = replaceCharacters(strtrimText);
                    }
                    else
                    {
                        m_objLogFile.LogInformation("FOLDER PATH EMPTY");
                        fIsValid = false;
                        return fIsValid;
                    }

                    // If CreateDocument gives null, only an error is logged and fIsValid stays
                    // true, so the item counts as written; the other writers behave the same way.
                    TaskDoc = m_MailNotesDatabase.CreateDocument();
                    if (TaskDoc != null)
                        fIsValid = assigningPropertiesToTaskDoc(TaskDoc, obj_Task, strFolder);
                    else
                        m_objLogFile.LogError(CLASS_NAME, "writeTaskToNsf", "Document Null");
                }
                else
                {
                    fIsValid = false;

                    throw new NSFWriterException(NSFErrorCode.DatabaseNull);

                }
            }
            catch (NSFWriterException NSFex)
            {
                throw NSFex;
            }
            catch (Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "writeTaskToNsf", e);
                fIsValid = false;
            }
            return fIsValid;
        }

        /// <summary>
        /// Writes an appointment into the mail database; assigningPropertiesToCalDoc files it in
        /// ($Calendar) whatever folder is passed here and reports the move as a file-name change.
        /// </summary>
        private bool writeCalsToNsf(AppointmentItem p_objCal, string p_strFolder)
        {
            string strtrimText = null;
            string strFolder = "";
            bool fIsValid = true;
            string strPath = null;
            NotesDocument MailDoc = null;
            bool fIsLarger = false;

            try
            {
                if (m_Size != 0)
                {
                    fIsLarger = checkSize();
                }
                if (m_MailNotesDatabase == null | fIsLarger == true)
                {
                    m_MailNotesDatabase = createNSF(fIsLarger);
                }

                if (m_MailNotesDatabase != null)
                {

                    p_strFolder = p_strFolder.TrimStart('\\').TrimEnd('\\');

                    strPath = p_strFolder;

                    if (!String.IsNullOrEmpty(strPath))
                    {
                        strtrimText = strPath.Trim('\\');
                        strFolder = replaceCharacters(strtrimText);
                    }
                    else
                    {
                        m_objLogFile.LogInformation("path is empty");
                        fIsValid = false;
                        return fIsValid;
                    }

                    MailDoc = m_MailNotesDatabase.CreateDocument();
                    if (MailDoc != null)
                        fIsValid = assigningPropertiesToCalDoc(MailDoc, p_objCal, strFolder);
                    else
                        m_objLogFile.LogError(CLASS_NAME, "writeCalsToNsf", "Document Null");
                }
                else
                {
                    fIsValid = false;
                    throw new NSFWriterException(NSFErrorCode.DatabaseNull);

                }

            }
            catch (NSFWriterException NSFex)
            {
                throw NSFex;
            }
            catch (Exception e)
            {
                fIsValid = false;
                m_objLogFile.LogError(CLASS_NAME, "writeCalsToNsf", e);
            }
            return fIsValid;
        }

        //called from add()
        private bool writeJourToNsf(JournalItem p_objJournal, string p_strDestinationPath, string p_strJourCount, string p_strFolder)
        {
            // Writes a journal entry into the journal database, created by createJournalNSF
            // locally or createNSF on a server; on a server createNSF also points
            // m_MailNotesDatabase at that same database. An empty folder returns false without a
            // log entry.
            string strFolder = "";
            string strtrimText = null;
            string strPath = null;
            bool fIsValid = true;
            NotesDocument MailDoc = null;
            bool fIsLarger = false;
            try
            {
                if (m_Size != 0)
                {
                    fIsLarger = checkSize();
                }
                if (m_JournalNotesDatabase == null | fIsLarger == true)
                {
                    if (m_IsDominoServer)
                        m_JournalNotesDatabase = createNSF(fIsLarger);
                    else
                        m_JournalNotesDatabase = createJournalNSF(fIsLarger);
                }

                if (m_JournalNotesDatabase != null)
                {

                    p_strFolder = p_strFolder.TrimStart('\\').TrimEnd('\\');

                    strPath = p_strFolder;

                    if (!String.IsNullOrEmpty(strPath))
                    {
                        strtrimText = strPath.Trim('\\');
                        strFolder = replaceCharacters(strtrimText);
                    }
                    else
                    {
                        fIsValid = false;
                        return fIsValid;
                    }

                    MailDoc = m_JournalNotesDatabase.CreateDocument();
                    if (MailDoc != null)
                        fIsValid = assigningPropertiesToJourDoc(MailDoc, p_objJournal, strFolder);
                    else
                        m_objLogFile.LogError(CLASS_NAME, "writeJourToNsf", "Document Null");
                }
                else
                {
                    fIsValid = false;

                    throw new NSFWriterException(NSFErrorCode.DatabaseNull);

                }
            }
            catch (NSFWriterException NSFex)
            {
                fIsValid = false;
                throw NSFex;
            }
            catch (Exception e)
            {
                fIsValid = false;
                m_objLogFile.LogError(CLASS_NAME, "writeJourToNsf", e);
            }
            return fIsValid;
        }

        //Method for writing Mail into NSF
        private bool writeMailToNsf(Mail p_objMail, string p_FolderPath)
        {
            // Writes a mail into the mail database. The ($All) name is first rewritten to an
            // ordinary All folder, then the database is opened or rolled over and
            // assigningPropertiesToMailDoc fills a new document, also receiving the trimmed folder
            // from which it picks the date fields. A null database throws NSFWriterException.
            string strPath = string.Empty;
            bool fIsValid = true;
            string strtrimText = null;
            string strFolder = "";
            NotesDocument MailDoc = null;
            bool fIsLarger = false;
            try
            {
                // Only the "($All)" text is replaced, so "Archive\($All)" becomes "Archive\All".
                if (p_FolderPath.Contains("($All)"))
                {
                    p_FolderPath = p_FolderPath.Replace("($All)", "All");
                }
                if (m_Size != 0)
                {
                    fIsLarger = checkSize();
                }
                if (m_MailNotesDatabase == null | fIsLarger == true)
                {
                    m_MailNotesDatabase = createNSF(fIsLarger);
                }
                if (m_MailNotesDatabase != null)
                {

                    p_FolderPath = p_FolderPath.TrimStart('\\').TrimEnd('\\');
                    strPath = p_FolderPath;

                    if (!String.IsNullOrEmpty(strPath))
                    {
                        strtrimText = strPath.Trim('\\');
                        strFolder = replaceCharacters(strtrimText);
                    }
                    else
                    {
                        m_objLogFile.LogInformation("writeMailToNsf() ->PATH IS EMPTY");
                        fIsValid = false;
                        return fIsValid;
                    }

                    MailDoc = m_MailNotesDatabase.CreateDocument();

                    if (MailDoc != null)
                        fIsValid = assigningPropertiesToMailDoc(MailDoc, p_objMail, strFolder, p_FolderPath);
                    else
                        m_objLogFile.LogError(CLASS_NAME, "writeMailToNsf", "Document Null");
                }
                else
                {
                    fIsValid = false;
                    throw new NSFWriterException(NSFErrorCode.DatabaseNull);

                }
            }
            catch (NSFWriterException NSFex)
            {
                throw NSFex;
            }
            catch (Exception e)
            {
                fIsValid = false;
                m_objLogFile.LogError(CLASS_NAME, "writeMailToNsf", e);
            }
            return fIsValid;
        }

        //Method for writing Notes into NSF
        private bool writeNotesToNsf(NoteItem p_objNote, string p_FolderPath)
        {
            // Same flow as writeMailToNsf for note items, without the ($All) rewrite; its log
            // entries use the writeMailToNsf name.
            string strPath = string.Empty;
            bool fIsValid = true;
            string strtrimText = null;
            string strFolder = "";
            NotesDocument MailDoc = null;
            bool fIsLarger = false;
            try
            {
                if (m_Size != 0)
                {
                    fIsLarger = checkSize();
                }
                if (m_MailNotesDatabase == null | fIsLarger == true)
                {
                    m_MailNotesDatabase = createNSF(fIsLarger);
                }
                if (m_MailNotesDatabase != null)
                {

                    p_FolderPath = p_FolderPath.TrimStart('\\').TrimEnd('\\');
                    strPath = p_FolderPath;

                    if (!String.IsNullOrEmpty(strPath))
                    {
                        strtrimText = strPath.Trim('\\');
                        strFolder = replaceCharacters(strtrimText);
                    }
                    else
                    {
                        m_objLogFile.LogInformation("writeMailToNsf() ->PATH IS EMPTY");
                        fIsValid = false;
                        return fIsValid;
                    }

                    MailDoc = m_MailNotesDatabase.CreateDocument();

                    if (MailDoc != null)
                        fIsValid = assigningPropertiesToNotesDoc(MailDoc, p_objNote, strFolder, p_FolderPath);
                    else
                        m_objLogFile.LogError(CLASS_NAME, "writeMailToNsf", "Document Null");
                }
                else
                {
                    fIsValid = false;
                    throw new NSFWriterException(NSFErrorCode.DatabaseNull);

                }
            }
            catch (NSFWriterException NSFex)
            {
                throw NSFex;
            }
            catch (Exception e)
            {
                fIsValid = false;
                m_objLogFile.LogError(CLASS_NAME, "writeMailToNsf", e);
            }
            return fIsValid;
        }

        /// <summary>
        /// Reports whether the current mail file has reached the size limit: true only when the
        /// file at m_DestinationPath exists and its length is at least m_Size. With m_Size 1000, a
        /// 1000-byte file gives true and a 999-byte file false; a missing file or an I/O error
        /// gives false.
        /// </summary>
        private bool checkSize()
        {

            try
            {
                long size = 0;
                // The length is read from disk on every call; nothing is cached between writes.
                if (File.Exists(m_DestinationPath))
                {
                    System.IO.FileInfo f1 = new System.IO.FileInfo(m_DestinationPath);
                    size = f1.Length;
                    if (!(size < m_Size))
                        return true;
                }
            }
            catch (Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "CheckSize", e);
            }
            return false;
        }

        /// <summary>
        /// Fills a new document as a Notes Person with names, company, phones, addresses, e-mail,
        /// relationship and category fields, follow-up state, privacy, birthday, anniversary and
        /// embedded attachments. It saves the document, enables the folder in the names database
        /// when m_contactNSFCreate is set or in the mail database otherwise, and files it there. A
        /// null document or empty folder returns false; any exception is logged and returns false.
        /// </summary>
        private bool assigningPropertiesToContactDoc(NotesDocument MailDoc, ContactItem p_objContacts,
                                string p_replace)
        {
            NotesRichTextItem rtf = null;
            NotesEmbeddedObject eo = null;
            bool ret = true;

            try
            {
                if (MailDoc != null && !String.IsNullOrEmpty(p_replace))
                {
                    // assigningPropertiesToMail skips null or empty values, so a missing contact
                    // field adds no item at all rather than an empty one.
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Type, "Person");
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Form, "Person");

                    // A title goes in front of the first name: Title "Dr" and FirstName "Ann" give
                    // "Dr Ann".
                    string strFirstName = p_objContacts.FirstName;
                    if (!String.IsNullOrEmpty(p_objContacts.Title))
                    {
                        strFirstName = p_objContacts.Title + " " + p_objContacts.FirstName;
                    }
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.FirstName, strFirstName);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.MiddleInitial, p_objContacts.MiddleName);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.LastName, p_objContacts.LastName);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.AltFullName, p_objContacts.NickName);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.Comment, p_objContacts.Body);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.Department, p_objContacts.Department);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.CompanyName, p_objContacts.CompanyName);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.JobTitle, p_objContacts.JobTitle);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.PhoneNumber_6, p_objContacts.PrimaryTelephoneNumber);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OfficePhoneNumber, p_objContacts.BusinessTelephoneNumber);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OfficeFaxPhoneNumber, p_objContacts.BusinessFaxNumber);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OfficeCity, p_objContacts.BusinessAddressCity);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OfficeZip, p_objContacts.BusinessAddressPostalCode);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OfficeState, p_objContacts.BusinessAddressState);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OfficeStreetAddress, p_objContacts.BusinessAddressStreet);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OfficeCountry, p_objContacts.BusinessAddressCountry);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.PhoneNumber, p_objContacts.PrimaryTelephoneNumber);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.HomePhoneNumber2, p_objContacts.Home2TelephoneNumber);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.HomeFaxPhoneNumber, p_objContacts.HomeFaxNumber);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.City, p_objContacts.HomeAddressCity);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.Country, p_objContacts.HomeAddressCountry);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.Zip, p_objContacts.HomeAddressPostalCode);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.State, p_objContacts.HomeAddressState);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.StreetAddress, p_objContacts.HomeAddressStreet);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OtherCity, p_objContacts.OtherAddressCity);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OtherCountry, p_objContacts.OtherAddressCountry);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OtherZip, p_objContacts.OtherAddressPostalCode);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OtherState, p_objContacts.OtherAddressState);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.OtherStreetAddress, p_objContacts.OtherAddressStreet);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.MailAddress, p_objContacts.Email3Address);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.dspEmail1, p_objContacts.Email1Address);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.dspEmail2, p_objContacts.Email2Address);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.MiscPhone1, p_objContacts.Email1Address);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.MiscPhone2, p_objContacts.Email2Address);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.CellPhoneNumber, p_objContacts.MobileTelephoneNumber);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.Spouse, p_objContacts.Spouse);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.ManagerName, p_objContacts.ManagerName);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.AssistantName, p_objContacts.AssistantName);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Categories, p_objContacts.Categories);


                    // Follow-up values: flag complete writes "2", no flag "3", flag marked "1";
                    // other or negative values add no FollowUpStatus item.
                    if (p_objContacts.FlagStatus >= 0)
                    {
                        switch (p_objContacts.FlagStatus)
                        {
                            case (int)OlFlagStatus.olFlagComplete:  //completed
                                MailDoc = assigningPropertiesToMail(MailDoc, "FollowUpStatus", "2");
                                break;
                            case (int)OlFlagStatus.olNoFlag:
                                MailDoc = assigningPropertiesToMail(MailDoc, "FollowUpStatus", "3");
                                break;
                            case (int)OlFlagStatus.olFlagMarked:
                                MailDoc = assigningPropertiesToMail(MailDoc, "FollowUpStatus", "1");
                                break;

                            default:
                                break;
                        }
                    }
                    // A private contact gets Confidential "1"; otherwise Confidential is written
                    // empty and PublicAccess "1" is added. These calls use AppendItemValue
                    // directly, so the empty value is stored, unlike fields set through
                    // assigningPropertiesToMail.
                    if (p_objContacts.IsPrivate == true)
                    {
                        MailDoc.AppendItemValue(CommonItemLiterals.Confidential, "1");
                    }
                    else
                    {
                        MailDoc.AppendItemValue(CommonItemLiterals.Confidential, "");
                        MailDoc.AppendItemValue(CommonCalLiterals.PublicAccess, "1");
                    }
                    // DateTime.MinValue stands for an unset date here; only set dates are written.
                    if (p_objContacts.Birthday != DateTime.MinValue)
                        MailDoc.AppendItemValue(CommonContactsLiterals.BirthdayDate, p_objContacts.Birthday);

                    if (p_objContacts.Anniversary != DateTime.MinValue)
                        MailDoc.AppendItemValue(CommonContactsLiterals.AniversryDate, p_objContacts.Anniversary);

                    if (p_objContacts.Attachments != null)
                    {
                        if (p_objContacts.Attachments.Count > 0)
                        {
                            // One Attachment rich-text item holds every embedded file of the
                            // contact.
                            rtf = MailDoc.CreateRichTextItem(CommonItemLiterals.Attachment);
                            for (int i = 0; i < p_objContacts.Attachments.Count; i++)
                            {
                                try
                                {
                                    var objAttachment = (Attachment)(p_objContacts.Attachments[i]);
                                    // Each attachment is written to a staging file in an Attach
                                    // folder under the user's application-data directory, embedded
                                    // from there, and the file is deleted. If writing the bytes
                                    // fails, the embed is still tried with whatever file is at
                                    // that path; an attachment that fails is logged and the loop
                                    // moves on.
                                    var outputStorage = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\CDTPL\Attach";
                                    if (!(Directory.Exists(outputStorage)))
                                    {
                                        Directory.CreateDirectory(outputStorage);
                                    }
                                    // Only the file-name part of the attachment name is kept, so
                                    // any directory in it is dropped, and attachments with the
                                    // same name reuse one staging path in turn.
                                    outputStorage = outputStorage + Path.DirectorySeparatorChar + Path.GetFileName(objAttachment.FileName);

                                    byte[] attachmentConvertedFile = objAttachment.AsArray;

                                    try
                                    {
                                        File.WriteAllBytes(outputStorage, attachmentConvertedFile);
                                    }
                                    catch (Exception writeBytes)
                                    {
                                        m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToContactDoc", "Exception in write bytes", writeBytes);
                                    }

                                    string strAttachmentPath = outputStorage;

                                    eo = rtf.EmbedObject(EMBED_TYPE.EMBED_ATTACHMENT, "", strAttachmentPath, CommonItemLiterals.Attachment);
                                    // The staging file is removed right after embedding; the
                                    // staging folder itself is kept.
                                    if (File.Exists(strAttachmentPath))
                                        File.Delete(strAttachmentPath);
                                }
                                catch (Exception e)
                                {
                                    m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToContactDoc", e);
                                }
                            }
                        }
                    }
                    // The third Save argument is the mark-read flag, so the document is saved as
                    // read; the folder is enabled before PutInFolder, whose true argument also
                    // lets it create a missing folder.
                    MailDoc.Save(false, false, true);
                    (m_contactNSFCreate ? m_NamesNotesDatabase : m_MailNotesDatabase).EnableFolder(p_replace);
                    MailDoc.PutInFolder(p_replace, true);
                    // Success returns here, so ret is only read on the failure paths.
                    return true;
                }
                else
                {
                    ret = false;
                    m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToContactDoc", "DOCUMENT is null OR FOLDERPATH is null");
                }
            }
            catch (System.Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToContactDoc", e);
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Fills a new document as a group: list name, categories, a comma-joined member list and
        /// the DisplayName custom property, then saves it and files it in a folder of the names
        /// database. Used when m_contactNSFCreate is set.
        /// </summary>
        private bool assigningPropertiesToContactGroupDoc(NotesDocument MailDoc, DistListItem p_objContactGroup, string p_replace)
        {
            bool ret = true;
            try
            {
                if (MailDoc != null && !String.IsNullOrEmpty(p_replace))
                {
                    // Type and Form both take the group form name from
                    // CommonContactsLiterals.GroupForm.
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Type, CommonContactsLiterals.GroupForm);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Form, CommonContactsLiterals.GroupForm);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.ListName, p_objContactGroup.DLName);

                    if (!String.IsNullOrEmpty(p_objContactGroup.Categories))
                    {
                        MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Categories, p_objContactGroup.Categories);
                    }

                    string members = "";
                    if (p_objContactGroup.Members != null && p_objContactGroup.Members.Count > 0)
                    {
                        foreach (DistListEntry entry in p_objContactGroup.Members)
                        {
                            // Each member adds its e-mail address, or its name when only the name
                            // is present. A member with address A and one with only name B give
                            // "A,B" once the trailing comma is trimmed.
                            if (string.IsNullOrEmpty(entry.EmailID) && !string.IsNullOrEmpty(entry.Name))
                            {
                                members = members + entry.Name + ",";
                            }
                            else
                                members = members + entry.EmailID + ",";
                        }
                    }
                    // Trailing commas are stripped; a list made only of commas ends up empty and
                    // assigningPropertiesToMail then writes nothing.
                    if (!string.IsNullOrEmpty(members))
                    {
                        members = members.Trim();
                        members = members.TrimEnd(',');
                        MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.Members, members);
                    }


                    // When custom properties exist, the DisplayName value is read without a
                    // presence check; a missing or null value throws and the catch below logs it
                    // and returns false.
                    if (p_objContactGroup.m_objCustomPropertiesHash != null)
                        MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.DisplayName, p_objContactGroup.m_objCustomPropertiesHash["DisplayName"].ToString());

                    // Saved as read, then the folder is enabled in the names database and the
                    // document filed there.
                    MailDoc.Save(false, false, true);
                    m_NamesNotesDatabase.EnableFolder(p_replace);
                    MailDoc.PutInFolder(p_replace, true);
                }
                else
                {
                    ret = false;
                    m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToContactGroupDoc", "DOCUMENT is null OR FOLDERPATH is null");

                }
            }
            catch (System.Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToContactGroupDoc", e);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Same fields as assigningPropertiesToContactGroupDoc, but the folder is enabled in the
        /// mail database; used when contacts stay in the mail file.
        /// </summary>
        private bool assigningPropertiesToContactGroupDocNew(NotesDocument MailDoc, DistListItem p_objContactGroup, string p_replace)
        {
            bool ret = true;
            try
            {
                if (MailDoc != null && !String.IsNullOrEmpty(p_replace))
                {
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Type, CommonContactsLiterals.GroupForm);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Form, CommonContactsLiterals.GroupForm);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.ListName, p_objContactGroup.DLName);

                    if (!String.IsNullOrEmpty(p_objContactGroup.Categories))
                    {
                        MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Categories, p_objContactGroup.Categories);
                    }

                    string members = "";
                    if (p_objContactGroup.Members != null && p_objContactGroup.Members.Count > 0)
                    {
                        foreach (DistListEntry entry in p_objContactGroup.Members)
                        {
                            if (string.IsNullOrEmpty(entry.EmailID) && !string.IsNullOrEmpty(entry.Name))
                            {
                                members = members + entry.Name + ",";
                            }
                            else
                                members = members + entry.EmailID + ",";
                        }
                    }
                    if (!string.IsNullOrEmpty(members))
                    {
                        members = members.Trim();
                        members = members.TrimEnd(',');
                        MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.Members, members);
                    }


                    if (p_objContactGroup.m_objCustomPropertiesHash != null)
                        MailDoc = assigningPropertiesToMail(MailDoc, CommonContactsLiterals.DisplayName, p_objContactGroup.m_objCustomPropertiesHash["DisplayName"].ToString());

                    MailDoc.Save(false, false, true);
                    m_MailNotesDatabase.EnableFolder(p_replace);
                    MailDoc.PutInFolder(p_replace, true);
                }
                else
                {
                    ret = false;
                    m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToContactGroupDoc", "DOCUMENT is null OR FOLDERPATH is null");

                }
            }
            catch (System.Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToContactGroupDoc", e);
                ret = false;
            }
            return ret;
        }


        //Called within TASK
        private void setReccurringEntriesForTask(ref NotesDocument TaskDoc, TaskItem obj_Task)
        {
            // Adds Notes repeat items to a task from its ObjectRecurrence: Repeats and OrgRepeats
            // "1", the unit, count, interval and end rule of the pattern, the weekend-move code,
            // and the start and end dates. A null recurrence adds nothing; an exception is logged
            // and the items after it are not written.
            try
            {
                var L_objTempRecur = obj_Task.ObjectRecurrence;

                if (L_objTempRecur != null)
                {
                    TaskDoc.AppendItemValue(CommonCalLiterals.Repeats, "1");
                    TaskDoc.AppendItemValue(CommonCalLiterals.OrgRepeats, "1");

                    // Pattern codes written to RepeatUnit: Daily "D", Weekly "W", Monthly "MP" for
                    // the DayOfMonth subtype and "MD" otherwise, Yearly "YD". RepeatForUnit
                    // defaults to the matching D, W, M or Y when the recurrence gives none, and
                    // RepeatHow is RepeatHow_U without an end date and RepeatHow_F with one.
                    switch (L_objTempRecur.RecurrencePattern)
                    {
                        case RecType.Daily:
                            TaskDoc.AppendItemValue(CommonCalLiterals.RepeatFor, L_objTempRecur.DailyRecurrence.Occurrence);
                            TaskDoc.AppendItemValue(CommonCalLiterals.RepeatUnit, "D");
                            TaskDoc.AppendItemValue(CommonCalLiterals.RepeatInterval, L_objTempRecur.DailyRecurrence.Interval.ToString());

                            if (String.IsNullOrEmpty(L_objTempRecur.DailyRecurrence.RepeatforUnit))
                            {
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, "D");
                            }
                            else
                            {
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, L_objTempRecur.DailyRecurrence.RepeatforUnit);
                            }
                            if (L_objTempRecur.DailyRecurrence.NoEndDate)
                            {
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_U);
                            }
                            else
                            {
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_F);
                            }

                            break;
                        case RecType.Weekly:
                            TaskDoc.AppendItemValue(CommonCalLiterals.RepeatUnit, "W");
                            TaskDoc.AppendItemValue(CommonCalLiterals.RepeatFor, L_objTempRecur.WeeklyRecurrence.Occurrence);
                            TaskDoc.AppendItemValue(CommonCalLiterals.RepeatInterval, L_objTempRecur.WeeklyRecurrence.Interval);
                            TaskDoc.AppendItemValue(CommonCalLiterals.RepeatAdjust, L_objTempRecur.WeeklyRecurrence.WeekDays);
                            if (String.IsNullOrEmpty(L_objTempRecur.WeeklyRecurrence.RepeatforUnit))
                            {
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, "W");
                            }
                            else
                            {
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, L_objTempRecur.WeeklyRecurrence.RepeatforUnit);
                            }
                            if (L_objTempRecur.WeeklyRecurrence.NoEndDate)
                            {
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_U);
                            }
                            else
                            {
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_F);
                            }
                            break;

                        case RecType.Monthly:
                            if (L_objTempRecur.MonthlyRecurrence.RecSubType == RecSubType.DayOfMonth)
                            {
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatUnit, "MP");
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatAdjust, L_objTempRecur.MonthlyRecurrence.DayOfMonth);
                            }
                            else
                            {
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatUnit, "MD");
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatAdjust, L_objTempRecur.MonthlyRecurrence.Week_Day);
                            }
                            if (String.IsNullOrEmpty(L_objTempRecur.MonthlyRecurrence.RepeatforUnit))
                            {
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, "M");
                            }
                            else
                            {
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, L_objTempRecur.MonthlyRecurrence.RepeatforUnit);
                            }
                            TaskDoc.AppendItemValue(CommonCalLiterals.RepeatFor, L_objTempRecur.MonthlyRecurrence.Occurrence);
                            TaskDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, L_objTempRecur.MonthlyRecurrence.RepeatforUnit);
                            TaskDoc.AppendItemValue(CommonCalLiterals.RepeatInterval, L_objTempRecur.MonthlyRecurrence.Interval);
                            if (L_objTempRecur.MonthlyRecurrence.NoEndDate)
                            {
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_U);
                            }
                            else
                            {
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_F);
                            }
                            break;

                        case RecType.Yearly:
                            TaskDoc.AppendItemValue(CommonCalLiterals.RepeatFor, L_objTempRecur.YearlyRecurrence.Occurrence);
                            TaskDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, L_objTempRecur.YearlyRecurrence.RepeatforUnit);
                            TaskDoc.AppendItemValue(CommonCalLiterals.RepeatUnit, "YD");
                            TaskDoc.AppendItemValue(CommonCalLiterals.RepeatInterval, L_objTempRecur.YearlyRecurrence.Interval);
                            if (L_objTempRecur.YearlyRecurrence.NoEndDate)
                            {
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_U);
                            }
                            else
                            {
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_F);
                            }
                            if (String.IsNullOrEmpty(L_objTempRecur.YearlyRecurrence.RepeatforUnit))
                            {
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, "Y");
                            }
                            else
                            {
                                TaskDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, L_objTempRecur.YearlyRecurrence.RepeatforUnit);
                            }
                            break;

                        default:
                            break;

                    }

                    // Weekend codes: NoAdjust "D", NextOccurring "F", Preceding "M", SameDay "N";
                    // any other value writes no RepeatWeekends item.
                    switch (L_objTempRecur.MoveRecurrence)
                    {
                        case MoveRecurrence.NoAdjust:
                            TaskDoc.AppendItemValue(CommonCalLiterals.RepeatWeekends, "D");
                            break;
                        case MoveRecurrence.NextOccurring:
                            TaskDoc.AppendItemValue(CommonCalLiterals.RepeatWeekends, "F");
                            break;
                        case MoveRecurrence.Preceding:
                            TaskDoc.AppendItemValue(CommonCalLiterals.RepeatWeekends, "M");
                            break;
                        case MoveRecurrence.SameDay:
                            TaskDoc.AppendItemValue(CommonCalLiterals.RepeatWeekends, "N");
                            break;

                    }
                    // RecurrenceEndDate fills both RepeatEndDates and RepeatUntil.
                    TaskDoc.AppendItemValue(CommonCalLiterals.RepeatStartDate, L_objTempRecur.RecurrenceStartDate);
                    TaskDoc.AppendItemValue(CommonCalLiterals.RepeatEndDates, L_objTempRecur.RecurrenceEndDate);

                    TaskDoc.AppendItemValue(CommonCalLiterals.RepeatUntil, L_objTempRecur.RecurrenceEndDate);

                }


            }
            catch (Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "setReccurringEntries", e);
            }
        }

        /// <summary>
        /// Fills a new document with the Task form: subject, body, start and due dates, sender,
        /// owner, due state, importance, access, categories, alarm, recurrence and attachments,
        /// then saves it as read and files it in the given folder of the mail database. A null
        /// document or empty folder returns false; exceptions are logged and return false.
        /// </summary>
        private bool assigningPropertiesToTaskDoc(NotesDocument TaskDoc, TaskItem obj_Task, string p_replace)
        {
            bool ret = true;

            try
            {
                NotesRichTextItem rtf = null;
                NotesEmbeddedObject eo = null;

                if (TaskDoc != null && !String.IsNullOrEmpty(p_replace))
                {
                    TaskDoc = assigningPropertiesToMail(TaskDoc, CommonItemLiterals.Subject, obj_Task.Subject);
                    // A plain Body wins and goes into a rich-text item; only when it is empty is
                    // HTMLBody written as a text/html UTF-8 MIME part through a Notes stream.
                    if (!String.IsNullOrEmpty(obj_Task.Body))
                    {
                        NotesRichTextItem temp = TaskDoc.CreateRichTextItem(CommonItemLiterals.Body);
                        temp.AppendText(obj_Task.Body);

                    }
                    else if (String.IsNullOrEmpty(obj_Task.Body) && !String.IsNullOrEmpty(obj_Task.HTMLBody))
                    {
                        NotesStream objNotesSTream = null;
                        // Each HTML body gets a new stream from the shared session, written with
                        // no line endings added.
                        Domino.NotesStream newStream = m_LotusNotesSession.CreateStream();
                        newStream.WriteText(obj_Task.HTMLBody, EOL_TYPE.EOL_NONE);

                        Domino.NotesMIMEEntity newMIMEEntity = TaskDoc.CreateMIMEEntity("Body");
                        var p_strContentType = "text/html;charset=UTF-8";
                        objNotesSTream = (NotesStream)newStream;
                        newMIMEEntity.SetContentFromText(objNotesSTream, p_strContentType, MIME_ENCODING.ENC_NONE);
                    }
                    TaskDoc = assigningPropertiesToMail(TaskDoc, CommonItemLiterals.Form, "Task");
                    // DateTime.MinValue stands for an unset date; such dates are not written.
                    if (obj_Task.StartDate != DateTime.MinValue)
                    {
                        TaskDoc.AppendItemValue(CommonItemLiterals.STARTDATE, obj_Task.StartDate);
                    }

                    if (obj_Task.DueDate != DateTime.MinValue)
                    {
                        TaskDoc.AppendItemValue(CommonTaskLiterals.DueDate, obj_Task.DueDate);
                    }

                    if (!String.IsNullOrEmpty(obj_Task.SenderEmailAddress))
                    {
                        TaskDoc.AppendItemValue(CommonItemLiterals.From, obj_Task.SenderEmailAddress);
                    }

                    // Owner is appended directly, so an empty owner is still stored as an item.
                    TaskDoc.AppendItemValue(CommonTaskLiterals.Owner, obj_Task.Owner);

                    // Status maps to DueState: not started gives DUE_LATER, complete gives
                    // COMP_WITH_CHECK, and every other status NOT_STARTED.
                    switch (Convert.ToInt32(obj_Task.Status))
                    {

                        case (int)OlTaskStatus.olTaskNotStarted:
                            int iDued = (int)DueState.DUE_LATER;
                            TaskDoc.AppendItemValue(CommonItemLiterals.DueState, iDued);

                            break;
                        case (int)OlTaskStatus.olTaskComplete:
                            int iDce = (int)DueState.COMP_WITH_CHECK;
                            TaskDoc.AppendItemValue(CommonItemLiterals.DueState, iDce);
                            break;


                        default:
                            int idefault = (int)DueState.NOT_STARTED;
                            TaskDoc.AppendItemValue(CommonItemLiterals.DueState, idefault);
                            break;

                    }

                    // Only low ("3") and high ("1") importance add an item; normal and other
                    // values add none.
                    if (obj_Task.Importance >= 0)
                    {
                        switch (obj_Task.Importance)
                        {

                            case (int)OlImportance.olImportanceLow:
                                TaskDoc.AppendItemValue(CommonTaskLiterals.Importance, "3");

                                break;
                            case (int)OlImportance.olImportanceHigh:
                                TaskDoc.AppendItemValue(CommonTaskLiterals.Importance, "1");


                                break;

                            default:

                                break;

                        }
                    }

                    // Private tasks get no access item; all others get PublicAccess "1".
                    if (obj_Task.Private == false)
                    {
                        TaskDoc.AppendItemValue(CommonTaskLiterals.PublicAccess, "1");
                    }

                    string strTemp = obj_Task.Categories;
                    if (!String.IsNullOrEmpty(strTemp))
                    {
                        TaskDoc.AppendItemValue(CommonItemLiterals.Categories, strTemp);

                    }

                    // The offset is stored in minutes, marked by AlarmUnit "M"; recurrence items
                    // are added next, before attachments and the save.
                    if (obj_Task.ReminderSet)
                    {
                        TaskDoc = assigningPropertiesToMail(TaskDoc, CommonCalLiterals.Alarm, "1");
                        TaskDoc.AppendItemValue(CommonCalLiterals.AlarmOffset, obj_Task.ReminderMinutesBeforeStart);
                        TaskDoc.AppendItemValue(CommonCalLiterals.AlarmUnit, "M");
                     
                    }
                    //Adding implementation to set Reccurring flag to the taskdoc
                    setReccurringEntriesForTask(ref TaskDoc, obj_Task);

                    if (obj_Task.Attachments != null)
                    {
                        if (obj_Task.Attachments.Count > 0)
                        {
                            rtf = TaskDoc.CreateRichTextItem("Attachment");
                            for (int i = 0; i < obj_Task.Attachments.Count; i++)
                            {
                                try
                                {
                                    var objAttachment = (Attachment)(obj_Task.Attachments[i]);
                                    var outputStorage = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\CDTPL\Attach";
                                    if (!(Directory.Exists(outputStorage)))
                                    {
                                        Directory.CreateDirectory(outputStorage);
                                    }
                                    outputStorage = outputStorage + Path.DirectorySeparatorChar + Path.GetFileName(objAttachment.FileName);
                                    byte[] attachmentConvertedFile = objAttachment.AsArray;

                                    try
                                    {
                                        File.WriteAllBytes(outputStorage, attachmentConvertedFile);
                                    }
                                    catch (Exception writeBytes)
                                    {
                                        m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToTaskDoc", "Exception in write bytes", writeBytes);
                                    }
                                    string strAttachmentPath = outputStorage;
                                    eo = rtf.EmbedObject(EMBED_TYPE.EMBED_ATTACHMENT, "", strAttachmentPath, "Attachment");
                                    if (File.Exists(strAttachmentPath))
                                        File.Delete(strAttachmentPath);
                                }
                                catch (Exception e)
                                {
                                    m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToTaskDoc", e);
                                }
                            }
                        }
                    }

                    TaskDoc.Save(false, false, true);
                    // Tasks are always filed in the mail database, never in the names or journal
                    // database.
                    m_MailNotesDatabase.EnableFolder(p_replace);
                    TaskDoc.PutInFolder(p_replace, true);
                }
                else
                {
                    ret = false;
                    m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToTaskDoc", "Document object is null");
                }
            }
            catch (System.Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToTaskDoc", e);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Fills a new document as a Memo: subject, recipients, body, sender, importance,
        /// sensitivity, follow-up, folder-dependent date fields and attachments, then saves it with
        /// a read mark that follows UnRead and files it. Afterwards it releases the COM references
        /// to the document, the last embedded object and the rich-text item. A null document or
        /// empty folder returns false; a failed save or filing also returns false, and the release
        /// still runs.
        /// </summary>
        private bool assigningPropertiesToMailDoc(NotesDocument MailDoc, Mail p_objMail, string p_replace, string p_strFolder)
        {
            bool ret = true;
            try
            {
                NotesRichTextItem rtf = null;
                NotesEmbeddedObject eo = null;

                if (MailDoc != null && !string.IsNullOrEmpty(p_replace))
                {

                    // Subject is skipped when empty, like every field passed through
                    // assigningPropertiesToMail.
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Subject, p_objMail.Subject);

                    // Recipient strings are split on ';' into multi-value items; empty parts are
                    // kept, so "a;b" gives two values and "a;" gives "a" and an empty value.
                    if (!string.IsNullOrEmpty(p_objMail.To))
                    {
                        string[] SendTo = p_objMail.To.Split(';');
                        MailDoc = assigningPropertiesToMail(MailDoc, CommonMailLiterals.SendTo, SendTo);
                    }
                    if (!string.IsNullOrEmpty(p_objMail.BCC))
                    {
                        string[] BlindCopyTo = p_objMail.BCC.Split(';');
                        MailDoc = assigningPropertiesToMail(MailDoc, CommonMailLiterals.BlindCopyTo, BlindCopyTo);
                    }
                    if (!string.IsNullOrEmpty(p_objMail.CC))
                    {
                        string[] CopyTo = p_objMail.CC.Split(';');
                        MailDoc = assigningPropertiesToMail(MailDoc, CommonMailLiterals.CopyTo, CopyTo);
                    }

                    // Body, or HTMLBody when Body is empty, is written as a text/html UTF-8 MIME
                    // part through a Notes stream, so a plain-text Body is also labelled as HTML.
                    if (!string.IsNullOrEmpty(p_objMail.Body))
                    {
                        NotesStream objNotesSTream = null;
                        Domino.NotesStream newStream = m_LotusNotesSession.CreateStream();
                        newStream.WriteText(p_objMail.Body, EOL_TYPE.EOL_NONE);

                        Domino.NotesMIMEEntity newMIMEEntity = MailDoc.CreateMIMEEntity("Body");
                        var p_strContentType = "text/html;charset=UTF-8";
                        objNotesSTream = (NotesStream)newStream;
                        newMIMEEntity.SetContentFromText(objNotesSTream, p_strContentType, MIME_ENCODING.ENC_NONE);
                    }
                    else if (string.IsNullOrEmpty(p_objMail.Body) && !string.IsNullOrEmpty(p_objMail.HTMLBody))
                    {
                        NotesStream objNotesSTream = null;
                        Domino.NotesStream newStream = m_LotusNotesSession.CreateStream();
                        newStream.WriteText(p_objMail.HTMLBody, EOL_TYPE.EOL_NONE);

                        Domino.NotesMIMEEntity newMIMEEntity = MailDoc.CreateMIMEEntity("Body");
                        var p_strContentType = "text/html;charset=UTF-8";
                        objNotesSTream = (NotesStream)newStream;
                        newMIMEEntity.SetContentFromText(objNotesSTream, p_strContentType, MIME_ENCODING.ENC_NONE);
                    }
                    // Without a sender address the sender name is used, and it is also written
                    // back into the Mail object.
                    if (string.IsNullOrEmpty(p_objMail.SenderEmailAddress))
                    {
                        if (!string.IsNullOrEmpty(p_objMail.SenderName))
                        {
                            p_objMail.SenderEmailAddress = p_objMail.SenderName;
                        }
                    }
                    // With both address and name empty, no From item is written.
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.From, p_objMail.SenderEmailAddress);

                    // Form and Type both take the Memo value, which ComputeWithForm below works
                    // with.
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Form, CommonMailLiterals.Memo);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Type, CommonMailLiterals.Memo);



                    // Importance mapping: low writes Importance_L and "3", normal Importance_N and
                    // "2", high Importance_H and "1", each pair into DeliveryPriority and
                    // Importance.
                    if (p_objMail.Importance >= 0)
                    {
                        switch (p_objMail.Importance)
                        {
                            case (int)OlImportance.olImportanceLow:
                                MailDoc.AppendItemValue(CommonMailLiterals.DeliveryPriority, CommonMailLiterals.Importance_L);
                                MailDoc.AppendItemValue(CommonMailLiterals.Importance, "3");
                                break;
                            case (int)OlImportance.olImportanceNormal:
                                MailDoc.AppendItemValue(CommonMailLiterals.DeliveryPriority, CommonMailLiterals.Importance_N);
                                MailDoc.AppendItemValue(CommonMailLiterals.Importance, "2");
                                break;
                            case (int)OlImportance.olImportanceHigh:
                                MailDoc.AppendItemValue(CommonMailLiterals.DeliveryPriority, CommonMailLiterals.Importance_H);
                                MailDoc.AppendItemValue(CommonMailLiterals.Importance, "1");
                                break;

                            default:
                                break;
                        }
                    }

                    // Confidential, personal and private all set KeepPrivate and OrgConfidential
                    // to "1"; any other value sets neither.
                    if (p_objMail.Sensitivity >= 0)
                    {
                        switch (p_objMail.Sensitivity)
                        {
                            case (int)OlSensitivity.olConfidential:
                                MailDoc.AppendItemValue(CommonMailLiterals.KeepPrivate, "1");
                                MailDoc.AppendItemValue(CommonMailLiterals.OrgConfidential, "1");
                                break;
                            case (int)OlSensitivity.olPersonal:
                                MailDoc.AppendItemValue(CommonMailLiterals.KeepPrivate, "1");
                                MailDoc.AppendItemValue(CommonMailLiterals.OrgConfidential, "1");
                                break;
                            case (int)OlSensitivity.olPrivate:
                                MailDoc.AppendItemValue(CommonMailLiterals.KeepPrivate, "1");
                                MailDoc.AppendItemValue(CommonMailLiterals.OrgConfidential, "1");
                                break;

                            default:
                                break;
                        }
                    }

                    // Follow-up values match the contact mapping: complete "2", no flag "3",
                    // marked "1".
                    if (p_objMail.FlagStatus >= 0)
                    {
                        switch (p_objMail.FlagStatus)
                        {
                            case (int)OlFlagStatus.olFlagComplete:  //completed
                                MailDoc.AppendItemValue("FollowUpStatus", "2");
                                break;
                            case (int)OlFlagStatus.olNoFlag:
                                MailDoc.AppendItemValue("FollowUpStatus", "3");
                                break;
                            case (int)OlFlagStatus.olFlagMarked:
                                MailDoc.AppendItemValue("FollowUpStatus", "1");
                                break;

                            default:
                                break;
                        }
                    }

                    // ComputeWithForm runs before the date items and attachments are added, so it
                    // sees only the fields set above.
                    MailDoc.ComputeWithForm(true, false);

                    // Date items follow the last folder segment, compared case-insensitively:
                    // "Sent" writes PostedDate from SentOn, "Drafts" the created and display dates
                    // from CreationTime, and any other folder DeliveredDate from ReceivedDateTime
                    // plus PostedDate only when SentOn is set. "Archive\Sent" counts as Sent.
                    string[] folderarray = p_strFolder.Split('\\');
                    if (!string.IsNullOrEmpty(folderarray[folderarray.Length - 1]))
                    {
                        switch (folderarray[folderarray.Length - 1].ToUpper())
                        {
                            case "SENT":
                                MailDoc.AppendItemValue(CommonMailLiterals.PostedDate, p_objMail.SentOn);
                                break;

                            case "DRAFTS":
                                MailDoc.AppendItemValue(CommonMailLiterals.DocCreatedDate, p_objMail.CreationTime);
                                MailDoc.AppendItemValue(CommonMailLiterals.DisplayDate, p_objMail.CreationTime);
                                break;

                            default:
                                MailDoc.AppendItemValue(CommonMailLiterals.DeliveredDate, p_objMail.ReceivedDateTime);
                                if (p_objMail.SentOn != DateTime.MinValue)
                                    MailDoc.AppendItemValue(CommonMailLiterals.PostedDate, p_objMail.SentOn);

                                break;
                        }
                    }

                    if (p_objMail.Attachments != null)
                    {
                        if (p_objMail.Attachments.Count > 0)
                        {
                            rtf = MailDoc.CreateRichTextItem(CommonItemLiterals.Attachment);
                            for (int i = 0; i < p_objMail.Attachments.Count; i++)
                            {
                                try
                                {
                                    var objAttachment = (Attachment)(p_objMail.Attachments[i]);
                                    var outputStorage = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\CDTPL\Attach";
                                    if (!(Directory.Exists(outputStorage)))
                                    {
                                        Directory.CreateDirectory(outputStorage);
                                    }
                                    outputStorage = outputStorage + Path.DirectorySeparatorChar + Path.GetFileName(objAttachment.FileName);
                                    byte[] attachmentConvertedFile = objAttachment.AsArray;

                                    try
                                    {
                                        File.WriteAllBytes(outputStorage, attachmentConvertedFile);
                                    }
                                    catch (Exception writeBytes)
                                    {
                                        m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToMailDoc", "Exception in write bytes", writeBytes);
                                    }
                                    string strAttachmentPath = outputStorage;
                                    eo = rtf.EmbedObject(EMBED_TYPE.EMBED_ATTACHMENT, "", strAttachmentPath, CommonItemLiterals.Attachment);
                                    if (File.Exists(strAttachmentPath))
                                        File.Delete(strAttachmentPath);

                                }
                                catch (Exception e)
                                {
                                    string attachmentName1 = p_objMail.Attachments[i].ToString();
                                    m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToMailDoc", e);
                                }
                            }
                        }
                    }

                    // Unread mail is saved with the mark-read argument false so it stays unread;
                    // read mail with it true. Errors on the unread path are not logged.
                    if (p_objMail.UnRead)
                    {
                        try
                        {
                            MailDoc.Save(false, false, false);
                            m_MailNotesDatabase.EnableFolder(p_replace);
                            MailDoc.PutInFolder(p_replace, true);
                        }
                        catch (Exception)
                        {
                            ret = false;
                        }

                    }
                    else
                    {
                        try
                        {
                            MailDoc.Save(false, false, true);
                            m_MailNotesDatabase.EnableFolder(p_replace);
                            MailDoc.PutInFolder(p_replace, true);
                        }
                        catch (Exception e)
                        {
                            ret = false;
                            m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToMailDoc", e.Message.ToString());
                        }
                    }
                }
                else
                {
                    ret = false;
                    m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToMailDoc", "Document object is null or folder path null");
                }
                try
                {
                    // Releases only this method's references; eo holds just the last embedded
                    // object, and exceptions here are ignored.
                    Marshal.ReleaseComObject(MailDoc);
                    if (eo != null) Marshal.ReleaseComObject(eo);
                    if (rtf != null) Marshal.ReleaseComObject(rtf);
                }
                catch (Exception) { }
            }

            catch (System.Exception e)
            {
                ret = false;
                m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToMailDoc", e);
            }

            return ret;
        }

        /// <summary>
        /// Mail-like variant for note items: same recipients, sender, sensitivity, follow-up,
        /// unread handling and release as assigningPropertiesToMailDoc, but without Form, Type or
        /// attachments; a plain Body goes into rich text, importance writes only low and high, and
        /// the default folder dates come from CreationTime. Its log entries use the mail method's
        /// name.
        /// </summary>
        private bool assigningPropertiesToNotesDoc(NotesDocument MailDoc, NoteItem p_objMail, string p_replace, string p_strFolder)
        {
            bool ret = true;
            try
            {
                NotesRichTextItem rtf = null;
                NotesEmbeddedObject eo = null;

                if (MailDoc != null && !string.IsNullOrEmpty(p_replace))
                {

                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Subject, p_objMail.Subject);

                    if (!string.IsNullOrEmpty(p_objMail.To))
                    {
                        string[] SendTo = p_objMail.To.Split(';');
                        MailDoc = assigningPropertiesToMail(MailDoc, CommonMailLiterals.SendTo, SendTo);
                    }
                    if (!string.IsNullOrEmpty(p_objMail.BCC))
                    {
                        string[] BlindCopyTo = p_objMail.BCC.Split(';');
                        MailDoc = assigningPropertiesToMail(MailDoc, CommonMailLiterals.BlindCopyTo, BlindCopyTo);
                    }
                    if (!string.IsNullOrEmpty(p_objMail.CC))
                    {
                        string[] CopyTo = p_objMail.CC.Split(';');
                        MailDoc = assigningPropertiesToMail(MailDoc, CommonMailLiterals.CopyTo, CopyTo);
                    }

                    if (!string.IsNullOrEmpty(p_objMail.Body))
                    {
                        // Unlike the mail writer, a plain Body is stored as rich text, not as an
                        // HTML MIME part.
                        NotesRichTextItem temp = MailDoc.CreateRichTextItem(CommonItemLiterals.Body);
                        temp.AppendText(p_objMail.Body);

                    }
                    else if (string.IsNullOrEmpty(p_objMail.Body) && !string.IsNullOrEmpty(p_objMail.HTMLBody))
                    {
                        NotesStream objNotesSTream = null;
                        Domino.NotesStream newStream = m_LotusNotesSession.CreateStream();
                        newStream.WriteText(p_objMail.HTMLBody, EOL_TYPE.EOL_NONE);

                        Domino.NotesMIMEEntity newMIMEEntity = MailDoc.CreateMIMEEntity("Body");
                        var p_strContentType = "text/html;charset=UTF-8";
                        objNotesSTream = (NotesStream)newStream;
                        newMIMEEntity.SetContentFromText(objNotesSTream, p_strContentType, MIME_ENCODING.ENC_NONE);
                    }

                    if (string.IsNullOrEmpty(p_objMail.SenderEmailAddress))
                    {
                        if (!string.IsNullOrEmpty(p_objMail.SenderName))
                        {
                            p_objMail.SenderEmailAddress = p_objMail.SenderName;
                        }
                    }
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.From, p_objMail.SenderEmailAddress);



                    if (p_objMail.Importance >= 0)
                    {
                        switch (p_objMail.Importance)
                        {
                            // Low writes only DeliveryPriority; high writes DeliveryPriority and
                            // Importance "1"; normal writes nothing.
                            case (int)OlImportance.olImportanceLow:
                                MailDoc.AppendItemValue(CommonMailLiterals.DeliveryPriority, CommonMailLiterals.Importance_L);
                                break;
                            case (int)OlImportance.olImportanceHigh:
                                MailDoc.AppendItemValue(CommonMailLiterals.DeliveryPriority, CommonMailLiterals.Importance_H);
                                MailDoc.AppendItemValue(CommonMailLiterals.Importance, "1");
                                break;
                        }
                    }

                    if (p_objMail.Sensitivity >= 0)
                    {
                        switch (p_objMail.Sensitivity)
                        {
                            case (int)OlSensitivity.olConfidential:
                                MailDoc.AppendItemValue(CommonMailLiterals.KeepPrivate, "1");
                                MailDoc.AppendItemValue(CommonMailLiterals.OrgConfidential, "1");
                                break;
                            case (int)OlSensitivity.olPersonal:
                                MailDoc.AppendItemValue(CommonMailLiterals.KeepPrivate, "1");
                                MailDoc.AppendItemValue(CommonMailLiterals.OrgConfidential, "1");
                                break;
                            case (int)OlSensitivity.olPrivate:
                                MailDoc.AppendItemValue(CommonMailLiterals.KeepPrivate, "1");
                                MailDoc.AppendItemValue(CommonMailLiterals.OrgConfidential, "1");
                                break;

                            default:
                                break;
                        }
                    }

                    if (p_objMail.FlagStatus >= 0)
                    {
                        switch (p_objMail.FlagStatus)
                        {
                            case (int)OlFlagStatus.olFlagComplete:  //completed
                                MailDoc.AppendItemValue("FollowUpStatus", "2");
                                break;
                            case (int)OlFlagStatus.olNoFlag:
                                MailDoc.AppendItemValue("FollowUpStatus", "3");
                                break;
                            case (int)OlFlagStatus.olFlagMarked:
                                MailDoc.AppendItemValue("FollowUpStatus", "1");
                                break;

                            default:
                                break;
                        }
                    }

                    MailDoc.ComputeWithForm(true, false);

                    // Sent writes PostedDate from SentOn and Drafts the created and display dates
                    // from CreationTime, matched case-insensitively on the last segment.
                    string[] folderarray = p_strFolder.Split('\\');
                    if (!string.IsNullOrEmpty(folderarray[folderarray.Length - 1]))
                    {
                        switch (folderarray[folderarray.Length - 1].ToUpper())
                        {
                            case "SENT":
                                MailDoc.AppendItemValue(CommonMailLiterals.PostedDate, p_objMail.SentOn);
                                break;

                            case "DRAFTS":
                                MailDoc.AppendItemValue(CommonMailLiterals.DocCreatedDate, p_objMail.CreationTime);
                                MailDoc.AppendItemValue(CommonMailLiterals.DisplayDate, p_objMail.CreationTime);
                                break;

                            // Outside Sent and Drafts, DeliveredDate is always written from
                            // CreationTime, and DocCreatedDate only when CreationTime is set.
                            default:
                                MailDoc.AppendItemValue(CommonMailLiterals.DeliveredDate, p_objMail.CreationTime);
                                if (p_objMail.CreationTime != DateTime.MinValue)
                                    MailDoc.AppendItemValue(CommonMailLiterals.DocCreatedDate, p_objMail.CreationTime);

                                break;
                        }
                    }

                    if (p_objMail.UnRead)
                    {
                        try
                        {
                            MailDoc.Save(false, false, false);
                            m_MailNotesDatabase.EnableFolder(p_replace);
                            MailDoc.PutInFolder(p_replace, true);
                        }
                        catch (Exception)
                        {
                            ret = false;
                        }

                    }
                    else
                    {
                        try
                        {
                            MailDoc.Save(false, false, true);
                            m_MailNotesDatabase.EnableFolder(p_replace);
                            MailDoc.PutInFolder(p_replace, true);
                        }
                        catch (Exception e)
                        {
                            ret = false;
                            m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToMailDoc", e.Message.ToString());
                        }
                    }
                }
                else
                {
                    ret = false;
                    m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToMailDoc", "Document object is null or folder path null");
                }
                try
                {
                    Marshal.ReleaseComObject(MailDoc);
                    if (eo != null) Marshal.ReleaseComObject(eo);
                    if (rtf != null) Marshal.ReleaseComObject(rtf);
                }
                catch (Exception) { }
            }

            catch (System.Exception e)
            {
                ret = false;
                m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToMailDoc", e);
            }

            return ret;
        }

        //called from Add()- assign properties to nsf
        private bool assigningPropertiesToCalDoc(NotesDocument CalDoc, AppointmentItem p_objCal,
                                string p_replace)
        {
            // Fills a new document as an Appointment and always files it in ($Calendar), whatever
            // folder the caller passed; the move is then reported through RaiseOnFileNameChanged
            // with the original and new folder each joined to the subject by "___". Attendees,
            // location, categories, times, reminder, importance, access, recurrence and
            // attachments are added before the form is computed and the document saved. A null
            // document returns false.
            bool ret = true;
            string orgReplace = "";
            try
            {
                ExportFileInfo eptFileInfo = null;
                orgReplace = p_replace;
                string strAppointmentType = "0";
                NotesRichTextItem rtf = null;
                NotesEmbeddedObject eo = null;

                // The change record is built only for a non-empty folder; an empty folder is still
                // filed in ($Calendar) but raises no event, and a null folder makes the Equals
                // call below throw, so the catch returns false.
                if (!String.IsNullOrEmpty(p_replace))
                {
                    eptFileInfo = new ExportFileInfo();
                }

                if (!p_replace.Equals("($Calendar)"))
                {
                    p_replace = "($Calendar)";
                }

                if (eptFileInfo != null)
                {
                    // Example: folder "Calendar\Team" and subject "Review" give original
                    // "Calendar\Team___Review" and changed "($Calendar)___Review"; a folder that
                    // already is ($Calendar) still raises the event with equal names.
                    eptFileInfo.OriginalFileName = orgReplace + "___" + p_objCal.Subject;
                    eptFileInfo.ChangedFileName = p_replace + "___" + p_objCal.Subject;
                }

                if (CalDoc != null && !String.IsNullOrEmpty(p_replace))
                {

                    CalDoc = assigningPropertiesToMail(CalDoc, CommonItemLiterals.Subject, p_objCal.Subject);

                    NotesRichTextItem tempRichText = null;
                    // A plain Body goes into rich text; HTMLBody is used only when Body is empty,
                    // as a text/html UTF-8 MIME part.
                    if (!String.IsNullOrEmpty(p_objCal.Body))
                    {
                        tempRichText = CalDoc.CreateRichTextItem(CommonItemLiterals.Body);
                        tempRichText.AppendText(p_objCal.Body);
                    }
                    else if (String.IsNullOrEmpty(p_objCal.Body) && !String.IsNullOrEmpty(p_objCal.HTMLBody))
                    {
                        NotesStream objNotesSTream = null;
                        Domino.NotesStream newStream = m_LotusNotesSession.CreateStream();
                        newStream.WriteText(p_objCal.HTMLBody, EOL_TYPE.EOL_NONE);

                        Domino.NotesMIMEEntity newMIMEEntity = CalDoc.CreateMIMEEntity("Body");
                        var p_strContentType = "text/html;charset=UTF-8";
                        objNotesSTream = (NotesStream)newStream;
                        newMIMEEntity.SetContentFromText(objNotesSTream, p_strContentType, MIME_ENCODING.ENC_NONE);
                    }
                    // The sender address fills From, AltChair and Chair; empty values add nothing
                    // because assigningPropertiesToMail skips them.
                    CalDoc = assigningPropertiesToMail(CalDoc, CommonItemLiterals.From, p_objCal.SenderEmailAddress);
                    CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.AltChair, p_objCal.SenderEmailAddress);
                    CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.Chair, p_objCal.SenderEmailAddress);
                    // CC and BCC are written as single text values, not split into lists as the
                    // attendee fields are.
                    CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.CopyTo, p_objCal.CC);
                    CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.BlindCopyTo, p_objCal.BCC);
                    CalDoc = assigningPropertiesToMail(CalDoc, CommonItemLiterals.Form, "Appointment");
                    CalDoc = assigningPropertiesToMail(CalDoc, CommonItemLiterals.Type, "Appointment");

                    // AppointmentType starts at "0" and becomes "3" once resources, required or
                    // optional attendees are present. Resources become the FYI names, and an empty
                    // RequiredAttendees falls back to To, which is also stored back into the item.
                    if (p_objCal.Resources != null && p_objCal.Resources != "")
                    {
                        string[] FYIAttendees = p_objCal.Resources.Split(';');
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.AltFYINames, FYIAttendees);
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.FYIAttendees, FYIAttendees);
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.INetFYINames, FYIAttendees);
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.tmpFYIAttendees, FYIAttendees);

                        strAppointmentType = "3";
                    }

                    if (string.IsNullOrEmpty(p_objCal.RequiredAttendees) && !string.IsNullOrEmpty(p_objCal.To))
                    {
                        p_objCal.RequiredAttendees = p_objCal.To;
                    }
                    if (!String.IsNullOrEmpty(p_objCal.RequiredAttendees))
                    {
                        string[] RequiredAttendees = p_objCal.RequiredAttendees.Split(';');
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.RequiredAttendees, RequiredAttendees);
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.AltRequiredNames, RequiredAttendees);
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.INetRequiredNames, RequiredAttendees);
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.tmpRequiredAttendees, RequiredAttendees);
                        strAppointmentType = "3";
                    }
                    if (!String.IsNullOrEmpty(p_objCal.OptionalAttendees))
                    {
                        string[] OptionalAttendees = p_objCal.OptionalAttendees.Split(';');
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.AltOptionalNames, OptionalAttendees);
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.INetOptionalNames, OptionalAttendees);
                        CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.tmpOptionalAttendees, OptionalAttendees);
                        strAppointmentType = "3";
                    }
                    CalDoc.AppendItemValue(CommonCalLiterals.AppointmentType, strAppointmentType);
                    CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.Location, p_objCal.Location);
                    CalDoc = assigningPropertiesToMail(CalDoc, CommonItemLiterals.Categories, p_objCal.Categories);

                    // Start fills CalendarDateTime, StartDateTime, StartDate and StartTime; End
                    // fills EndDateTime, EndDate and EndTime, each as the full DateTime.
                    CalDoc.AppendItemValue(CommonItemLiterals.CalendarDateTime, p_objCal.Start);
                    CalDoc.AppendItemValue(CommonItemLiterals.STARTDATETIME, p_objCal.Start);
                    CalDoc.AppendItemValue(CommonItemLiterals.EndDateTime, p_objCal.End);
                    CalDoc.AppendItemValue(CommonItemLiterals.STARTDATE, p_objCal.Start);
                    CalDoc.AppendItemValue(CommonItemLiterals.EndDate, p_objCal.End);
                    CalDoc.AppendItemValue(CommonItemLiterals.StartTime, p_objCal.Start);
                    CalDoc.AppendItemValue(CommonItemLiterals.EndTime, p_objCal.End);

                    // A reminder is written only when it is set and at most 1440 minutes before
                    // the start; a larger offset adds no alarm items at all.
                    if (p_objCal.ReminderSet)
                    {
                        if (p_objCal.ReminderMinutesBeforeStart <= 1440)
                        {
                            CalDoc = assigningPropertiesToMail(CalDoc, CommonCalLiterals.Alarm, "1");
                            CalDoc.AppendItemValue(CommonCalLiterals.AlarmOffset, p_objCal.ReminderMinutesBeforeStart);
                            CalDoc.AppendItemValue(CommonCalLiterals.AlarmUnit, "M");
                        }
                    }

                    // Same low, normal and high mapping as mail, into DeliveryPriority and
                    // Importance.
                    if (p_objCal.Importance >= 0)
                    {
                        switch (p_objCal.Importance)
                        {

                            case (int)OlImportance.olImportanceLow:
                                CalDoc.AppendItemValue(CommonMailLiterals.DeliveryPriority, CommonMailLiterals.Importance_L);
                                CalDoc.AppendItemValue(CommonMailLiterals.Importance, "3");
                                break;
                            case (int)OlImportance.olImportanceNormal:
                                CalDoc.AppendItemValue(CommonMailLiterals.DeliveryPriority, CommonMailLiterals.Importance_N);
                                CalDoc.AppendItemValue(CommonMailLiterals.Importance, "2");
                                break;
                            case (int)OlImportance.olImportanceHigh:
                                CalDoc.AppendItemValue(CommonMailLiterals.DeliveryPriority, CommonMailLiterals.Importance_H);
                                CalDoc.AppendItemValue(CommonMailLiterals.Importance, "1");
                                break;

                            default:
                                break;
                        }
                    }

                    // PublicAccess "1" is added only for appointments that are not private;
                    // nothing marks a private one.
                    if (!p_objCal.IsPrivate)
                    {
                        CalDoc.AppendItemValue(CommonCalLiterals.PublicAccess, "1");

                    }
                    setReccurringEntries(ref CalDoc, p_objCal); // Recurring Appointments

                    if (p_objCal.Attachments != null)
                    {
                        if (p_objCal.Attachments.Count > 0)
                        {
                            // Attachments go through the same staging, embedding and deleting
                            // steps as the other document writers.
                            rtf = CalDoc.CreateRichTextItem(CommonItemLiterals.Attachment);
                            for (int i = 0; i < p_objCal.Attachments.Count; i++)
                            {
                                try
                                {
                                    var objAttachment = (Attachment)(p_objCal.Attachments[i]);
                                    var outputStorage = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\CDTPL\Attach";
                                    if (!(Directory.Exists(outputStorage)))
                                    {
                                        Directory.CreateDirectory(outputStorage);
                                    }
                                    outputStorage = outputStorage + Path.DirectorySeparatorChar + Path.GetFileName(objAttachment.FileName);
                                    byte[] attachmentConvertedFile = objAttachment.AsArray;

                                    try
                                    {
                                        File.WriteAllBytes(outputStorage, attachmentConvertedFile);
                                    }
                                    catch (Exception writeBytes)
                                    {
                                        m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToCalDoc", "Exception in write bytes", writeBytes);
                                    }
                                    string strAttachmentPath = outputStorage;
                                    eo = rtf.EmbedObject(EMBED_TYPE.EMBED_ATTACHMENT, "", strAttachmentPath, CommonItemLiterals.Attachment);
                                    if (File.Exists(strAttachmentPath))
                                        File.Delete(strAttachmentPath);
                                }
                                catch (Exception e)
                                {
                                    m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToCalDoc", e);
                                }
                            }
                        }
                    }

                    // The form is computed after every field and attachment is in place; the
                    // document is then saved as read, enabled and filed in the mail database.
                    CalDoc.ComputeWithForm(true, false);
                    CalDoc.Save(false, false, true);

                    m_MailNotesDatabase.EnableFolder(p_replace);
                    CalDoc.PutInFolder(p_replace, true);

                    // Errors from the change notification are ignored so they cannot turn an
                    // already saved appointment into a failure.
                    try
                    {
                        if (eptFileInfo != null)
                            RaiseOnFileNameChanged(eptFileInfo);
                    }
                    catch (Exception) { }

                }
                else
                {
                    ret = false;
                    m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToCalDoc", "Document object is null or folder path is null");
                }

                try
                {
                    // Releases the document, the last embedded object and the rich-text item; on
                    // the null-document path this throws and is ignored.
                    Marshal.ReleaseComObject(CalDoc);
                    if (eo != null) Marshal.ReleaseComObject(eo);
                    if (rtf != null) Marshal.ReleaseComObject(rtf);
                }
                catch (Exception) { }
            }

            catch (System.Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToCalDoc", e);

                ret = false;
            }
            return ret;
        }

        //Called from above function
        private bool assigningPropertiesToJourDoc(NotesDocument MailDoc, JournalItem p_objJournal,
                                string p_replace)
        {
            // Fills a new document as a journal entry: subject, body as an HTML MIME part, start
            // and creation times as text, categories, privacy and attachments, then saves it as
            // read and files it in a folder of the journal database. A null document or empty
            // folder returns false; exceptions are logged and return false.
            NotesRichTextItem rtf = null;
            NotesEmbeddedObject eo = null;
            bool ret = true;
            try
            {
                if (MailDoc != null && !String.IsNullOrEmpty(p_replace))
                {
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Type, CommonJournalLiterals.JournalEntry);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Form, CommonJournalLiterals.JournalEntry);
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Subject, p_objJournal.Subject);

                    // Body and, when it is empty, HTMLBody are both stored as text/html UTF-8 MIME
                    // parts.
                    if (!String.IsNullOrEmpty(p_objJournal.Body))
                    {
                        NotesStream objNotesSTream = null;
                        Domino.NotesStream newStream = m_LotusNotesSession.CreateStream();
                        newStream.WriteText(p_objJournal.Body, EOL_TYPE.EOL_NONE);

                        Domino.NotesMIMEEntity newMIMEEntity = MailDoc.CreateMIMEEntity("Body");
                        var p_strContentType = "text/html;charset=UTF-8";
                        objNotesSTream = (NotesStream)newStream;
                        newMIMEEntity.SetContentFromText(objNotesSTream, p_strContentType, MIME_ENCODING.ENC_NONE);
                    }
                    else if (String.IsNullOrEmpty(p_objJournal.Body) && !String.IsNullOrEmpty(p_objJournal.HTMLBody))
                    {
                        NotesStream objNotesSTream = null;
                        Domino.NotesStream newStream = m_LotusNotesSession.CreateStream();
                        newStream.WriteText(p_objJournal.HTMLBody, EOL_TYPE.EOL_NONE);

                        Domino.NotesMIMEEntity newMIMEEntity = MailDoc.CreateMIMEEntity("Body");
                        var p_strContentType = "text/html;charset=UTF-8";
                        objNotesSTream = (NotesStream)newStream;
                        newMIMEEntity.SetContentFromText(objNotesSTream, p_strContentType, MIME_ENCODING.ENC_NONE);
                    }
                    // Start and CreationTime are stored as text from DateTime.ToString, so their
                    // format follows the current culture, not a Notes date value.
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonJournalLiterals.DairyDate, p_objJournal.Start.ToString());
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonJournalLiterals.TimeCreated, p_objJournal.CreationTime.ToString());
                    MailDoc = assigningPropertiesToMail(MailDoc, CommonItemLiterals.Categories, p_objJournal.Categories);
                    // Only private entries get KeepPrivate; journal entries get no public-access
                    // item.
                    if (p_objJournal.Private)
                    {
                        MailDoc = assigningPropertiesToMail(MailDoc, CommonMailLiterals.KeepPrivate, "1");
                    }



                    if (p_objJournal.Attachments != null)
                    {
                        if (p_objJournal.Attachments.Count > 0)
                        {
                            rtf = MailDoc.CreateRichTextItem(CommonItemLiterals.Attachment);
                            for (int i = 0; i < p_objJournal.Attachments.Count; i++)
                            {
                                try
                                {
                                    var objAttachment = (Attachment)(p_objJournal.Attachments[i]);
                                    var outputStorage = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\CDTPL\Attach";
                                    // AttachPaths records the staging folder only on a call that
                                    // has to create it; afterwards it keeps that earlier value.
                                    if (!(Directory.Exists(outputStorage)))
                                    {
                                        AttachPaths = outputStorage;
                                        Directory.CreateDirectory(outputStorage);
                                    }
                                    outputStorage = outputStorage + Path.DirectorySeparatorChar + Path.GetFileName(objAttachment.FileName);
                                    byte[] attachmentConvertedFile = objAttachment.AsArray;

                                    try
                                    {
                                        File.WriteAllBytes(outputStorage, attachmentConvertedFile);
                                    }
                                    catch (Exception writeBytes)
                                    {
                                        m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToJourDoc", "Exception in write bytes", writeBytes);
                                    }
                                    string strAttachmentPath = outputStorage;
                                    eo = rtf.EmbedObject(EMBED_TYPE.EMBED_ATTACHMENT, "", strAttachmentPath, CommonItemLiterals.Attachment);
                                    if (File.Exists(strAttachmentPath))
                                        File.Delete(strAttachmentPath);
                                }
                                catch (Exception e)
                                {
                                    m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToJourDoc", e);

                                }
                            }
                        }
                    }
                    MailDoc.Save(false, false, true);
                    // The folder is enabled in the journal database and the document filed there.
                    m_JournalNotesDatabase.EnableFolder(p_replace);
                    MailDoc.PutInFolder(p_replace, true);
                }
                else
                {
                    ret = false;
                    m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToJourDoc", "Document object is null or folder path is null");
                }
            }
            catch (System.Exception e)
            {
                ret = false;
                m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToJourDoc", e);
            }

            return ret;
        }

        //Called from many functions
        private NotesDocument assigningPropertiesToMail(NotesDocument MailDoc, string p_fieldName, string p_fieldValue)
        {
            // Appends one text item and returns the same document so calls can be chained. Null or
            // empty values are skipped and logged as errors, so an unset field leaves no item;
            // exceptions from AppendItemValue are logged and swallowed. AppendItemValue adds
            // another item even when one with that name already exists.
            try
            {
                if (!String.IsNullOrEmpty(p_fieldValue))
                {
                    MailDoc.AppendItemValue(p_fieldName, p_fieldValue);
                }
                else
                {
                    m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToMail", "field value null " + p_fieldName);

                }
            }
            catch (System.Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToMail", e);

            }
            return MailDoc;
        }
        /// <summary>
        /// Array variant: appends a multi-value item without checking for null or empty values; a
        /// failed append is logged and the document is still returned.
        /// </summary>
        private NotesDocument assigningPropertiesToMail(NotesDocument MailDoc, string p_fieldName, string[] p_fieldValue)
        {
            try
            {
                MailDoc.AppendItemValue(p_fieldName, p_fieldValue);
            }
            catch (System.Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "assigningPropertiesToMail(field array)", e);

            }
            return MailDoc;
        }

        /// <summary>
        /// Reads the registered Lotus Notes session version from the registry
        /// </summary>
        private static string readRegistry()
        {
            // Reads the version registered for the Notes COM class under
            // HKEY_CLASSES_ROOT\Lotus.NotesSession\CurVer and returns the data of the first value
            // GetValueNames lists. A missing key throws NSFWriterException with VersionNull, which
            // propagates; a key without values returns null; other errors are logged and return
            // null.
            string strReturnVersion = null;
            string strRegPath = @"Lotus.NotesSession\CurVer";
            try
            {
                RegistryKey rkKey = Registry.ClassesRoot.OpenSubKey(strRegPath);
                if (rkKey == null)
                {
                    throw new NSFWriterException(NSFErrorCode.VersionNull);
                }
                string[] strValue = rkKey.GetValueNames();
                foreach (string strTemp in strValue)
                {
                    strReturnVersion = rkKey.GetValue(strTemp).ToString();
                    break;
                }

            }
            catch (NSFWriterException Nex)
            {

                throw Nex;
            }
            catch (Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "readRegistry", e);
            }
            return strReturnVersion;
        }

        /// <summary>
        /// Checks that a Lotus Notes version is registered,
        /// loads the Domino interop assembly
        /// and creates the Notes session
        /// </summary>
        internal static void loadDominoAssembly()
        {
            // Creates the static Notes session once per process. It requires a registered version,
            // loads Interop.Domino.dll from Assembly\Default under the application base directory,
            // finds the type named NotesSessionClass, creates and initializes it, and opens the
            // mail template. A failure in that last part leaves the session null and is logged, so
            // the next constructor fails with SessionNull. A missing version throws
            // NSFWriterException; other errors are only logged.
            string sVersion = "";
            try
            {
                // When a session already exists the call does nothing, so repeated calls reuse it.
                if (m_LotusNotesSession == null)
                {
                    sVersion = readRegistry();
                    Assembly asm = null;
                    if (!string.IsNullOrEmpty(sVersion))
                    {
                       // The interop assembly is loaded from this fixed path, not resolved by
                       // name; a missing file throws and the outer handler logs it.
                       asm = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Assembly\Default\Interop.Domino.dll"));
                        if (asm == null)
                        {
                            return;
                        }

                        Type[] types = asm.GetTypes();
                        Type S = null;
                        string p_objServer = null;
                        // The session type is picked by its simple name; if no type matches, S
                        // stays null and CreateInstance throws inside the inner try, leaving the
                        // session null.
                        foreach (Type t in types)
                        {
                            if (t.Name == "NotesSessionClass")
                            {
                                S = t;
                                break;
                            }
                        }

                        try
                        {
                            m_LotusNotesSession = (NotesSession)Activator.CreateInstance(S);
                            m_LotusNotesSession.Initialize(p_objServer);

                            string strTemplateServerName = CommonMessageLiterals.MailTemplate;
                            // Reading the template variable and opening the template here means a
                            // failure in either resets the session to null before any writer uses
                            // it.
                            string strtemplatename = m_LotusNotesSession.GetEnvironmentString(strTemplateServerName, true);
                            NotesDatabase tmpdatabase = m_LotusNotesSession.GetDatabase("", strtemplatename.Trim(), false);

                        }
                        catch (Exception e)
                        {
                            m_LotusNotesSession = null;
                            m_objLogFile.LogError(CLASS_NAME, "loadDominoAssembly", e);
                        }
                    }
                    else
                    {
                        // Without a registered version no session is made, and this exception
                        // reaches the caller.
                        throw new NSFWriterException(NSFErrorCode.VersionNull);
                    }


                }
            }
            catch (NSFWriterException NSFex)
            {
                throw NSFex;
            }
            catch (Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "loadDominoAssembly", e);
            }

        }

        #region function changing characters
        //STRING FUNCTIONS
        /// <summary>
        /// Function to replaces the characters 
        /// </summary>
        /// <returns></returns>
        private string replaceCharacters(string p_TrimText)
        {
            // Replaces the percent-encoded sequences %5C, %25 and %2F, which stand for a
            // backslash, a percent sign and a slash, with underscores, so "Inbox%2FOld" becomes
            // "Inbox_Old". Matching is case-sensitive, so "%2f" is kept. A null input throws
            // inside the try and returns an empty string, which CreateOverflowNSF and AddFolder
            // treat as an empty folder.
            string returnText = "";
            try
            {
                returnText = p_TrimText.Replace("%5C", "_");
                if (returnText.Contains("%25"))
                    returnText = returnText.Replace("%25", "_");
                if (returnText.Contains("%2F"))
                    returnText = returnText.Replace("%2F", "_");
            }
            catch (Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "replaceCharacters", e);
            }
            return returnText;
        }

        #endregion

        #region function for setting recurring types

        //Called from determineRecurrence()
        private void CalculateWday(int[] arr, ref NotesDocument CalDoc, int count)
        {
            // Turns a seven-slot day-flag array into the list of set indexes as strings and
            // appends it as RepeatAdjust. count must equal the number of slots set to 1:
            // [0,1,0,1,0,0,0] with count 2 gives ["1","3"]. A larger count leaves null entries at
            // the end; a smaller one makes the fill throw, which is logged, and nothing is
            // appended. Slots past index 6 are ignored.
            string[] dayArray = new string[count];
            int j = 0;
            try
            {

                for (int i = 0; i < arr.Length; i++)
                {
                    // Each case writes its own index; only the value 1 counts, and any other value
                    // leaves the slot out.
                    switch (i)
                    {
                        case 0:
                            if (arr[i] == 1)
                            {
                                dayArray[j] = "0";
                                j++;
                            }
                            break;
                        case 1:
                            if (arr[i] == 1)
                            {
                                dayArray[j] = "1";
                                j++;
                            }

                            break;
                        case 2:
                            if (arr[i] == 1)
                            {
                                dayArray[j] = "2";
                                j++;
                            }
                            break;
                        case 3:
                            if (arr[i] == 1)
                            {
                                dayArray[j] = "3";
                                j++;
                            }
                            break;
                        case 4:
                            if (arr[i] == 1)
                            {
                                dayArray[j] = "4";
                                j++;
                            }
                            break;
                        case 5:
                            if (arr[i] == 1)
                            {
                                dayArray[j] = "5";
                                j++;
                            }
                            break;
                        case 6:
                            if (arr[i] == 1)
                            {
                                dayArray[j] = "6";
                                j++;
                            }
                            break;
                    }
                }
                CalDoc.AppendItemValue(CommonCalLiterals.RepeatAdjust, dayArray);
            }
            catch (Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "CalculateWday", e);

            }
        }

        //Called from assigningPropertiesToCalDoc()
        private void setReccurringEntries(ref NotesDocument CalDoc, AppointmentItem p_objCal)
        {
            // Appointment counterpart of setReccurringEntriesForTask with the same repeat items,
            // pattern codes and weekend codes, plus the recurrence text when RecurrenceString is
            // set. A null RecurrenceObject adds nothing; an exception is logged and leaves the
            // items already appended on the document.
            try
            {
                var L_objTempRecur = p_objCal.RecurrenceObject;
                if (L_objTempRecur != null)
                {
                    CalDoc.AppendItemValue(CommonCalLiterals.Repeats, "1");
                    CalDoc.AppendItemValue(CommonCalLiterals.OrgRepeats, "1");
                    // The recurrence text goes into both tempRepeatsText and dispRepeatText, and
                    // only when present.
                    if (!string.IsNullOrEmpty(p_objCal.RecurrenceString))
                    {
                        CalDoc.AppendItemValue("tempRepeatsText", p_objCal.RecurrenceString);
                        CalDoc.AppendItemValue("dispRepeatText", p_objCal.RecurrenceString);
                    }
                    // Same pattern codes, defaults and end rules as the task version: D, W, MP or
                    // MD, and YD.
                    switch (L_objTempRecur.RecurrencePattern)
                    {
                        case RecType.Daily:
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatFor, L_objTempRecur.DailyRecurrence.Occurrence);
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatUnit, "D");
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatInterval, L_objTempRecur.DailyRecurrence.Interval.ToString());

                            if (String.IsNullOrEmpty(L_objTempRecur.DailyRecurrence.RepeatforUnit))
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, "D");
                            }
                            else
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, L_objTempRecur.DailyRecurrence.RepeatforUnit);
                            }
                            if (L_objTempRecur.DailyRecurrence.NoEndDate)
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_U);
                            }
                            else
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_F);
                            }

                            break;
                        case RecType.Weekly:
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatUnit, "W");
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatFor, L_objTempRecur.WeeklyRecurrence.Occurrence);
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatInterval, L_objTempRecur.WeeklyRecurrence.Interval);
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatAdjust, L_objTempRecur.WeeklyRecurrence.WeekDays);
                            if (String.IsNullOrEmpty(L_objTempRecur.WeeklyRecurrence.RepeatforUnit))
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, "W");
                            }
                            else
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, L_objTempRecur.WeeklyRecurrence.RepeatforUnit);
                            }
                            if (L_objTempRecur.WeeklyRecurrence.NoEndDate)
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_U);
                            }
                            else
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_F);
                            }
                            break;

                        case RecType.Monthly:
                            if (L_objTempRecur.MonthlyRecurrence.RecSubType == RecSubType.DayOfMonth)
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatUnit, "MP");
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatAdjust, L_objTempRecur.MonthlyRecurrence.DayOfMonth);
                            }
                            else
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatUnit, "MD");
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatAdjust, L_objTempRecur.MonthlyRecurrence.Week_Day);
                            }
                            if (String.IsNullOrEmpty(L_objTempRecur.MonthlyRecurrence.RepeatforUnit))
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, "M");
                            }
                            else
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, L_objTempRecur.MonthlyRecurrence.RepeatforUnit);
                            }
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatFor, L_objTempRecur.MonthlyRecurrence.Occurrence);
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, L_objTempRecur.MonthlyRecurrence.RepeatforUnit);
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatInterval, L_objTempRecur.MonthlyRecurrence.Interval);
                            if (L_objTempRecur.MonthlyRecurrence.NoEndDate)
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_U);
                            }
                            else
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_F);
                            }
                            break;

                        case RecType.Yearly:
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatFor, L_objTempRecur.YearlyRecurrence.Occurrence);
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, L_objTempRecur.YearlyRecurrence.RepeatforUnit);
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatUnit, "YD");
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatInterval, L_objTempRecur.YearlyRecurrence.Interval);
                            if (L_objTempRecur.YearlyRecurrence.NoEndDate)
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_U);
                            }
                            else
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatHow, CommonCalLiterals.RepeatHow_F);
                            }
                            if (String.IsNullOrEmpty(L_objTempRecur.YearlyRecurrence.RepeatforUnit))
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, "Y");
                            }
                            else
                            {
                                CalDoc.AppendItemValue(CommonCalLiterals.RepeatForUnit, L_objTempRecur.YearlyRecurrence.RepeatforUnit);
                            }
                            break;

                        default:
                            break;

                    }

                    switch (L_objTempRecur.MoveRecurrence)
                    {
                        case MoveRecurrence.NoAdjust:
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatWeekends, "D");
                            break;
                        case MoveRecurrence.NextOccurring:
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatWeekends, "F");
                            break;
                        case MoveRecurrence.Preceding:
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatWeekends, "M");
                            break;
                        case MoveRecurrence.SameDay:
                            CalDoc.AppendItemValue(CommonCalLiterals.RepeatWeekends, "N");
                            break;

                    }
                    CalDoc.AppendItemValue(CommonCalLiterals.RepeatStartDate, L_objTempRecur.RecurrenceStartDate);
                    CalDoc.AppendItemValue(CommonCalLiterals.RepeatEndDates, L_objTempRecur.RecurrenceEndDate);
                    CalDoc.AppendItemValue(CommonCalLiterals.RepeatUntil, L_objTempRecur.RecurrenceEndDate);
                }

            }
            catch (Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "setReccurringEntries", e);
            }
        }

        /// <summary>
        /// Returns, as a string, the highest index among the first seven slots set to 1:
        /// [0,0,1,0,1,0,0] gives "4", and an array with no set slot gives "". A null array is
        /// logged and returns null.
        /// </summary>
        private string CalculateMday(int[] arr)
        {
            string monthday = "";
            try
            {
                for (int i = 0; i < arr.Length; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (arr[i] == 1) monthday = "0";
                            break;
                        case 1:
                            if (arr[i] == 1) monthday = "1";
                            break;
                        case 2:
                            if (arr[i] == 1) monthday = "2";
                            break;
                        case 3:
                            if (arr[i] == 1) monthday = "3";
                            break;
                        case 4:
                            if (arr[i] == 1) monthday = "4";
                            break;
                        case 5:
                            if (arr[i] == 1) monthday = "5";
                            break;
                        case 6:
                            if (arr[i] == 1) monthday = "6";
                            break;
                    }
                }
                return monthday;
            }
            catch (System.Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, " CalculateMday", e);
                return null;
            }

        }

        //Called from determineRecurrence()
        private int[] getWeekDay(int num, out int count)
        {
            // Splits the low seven bits of num into a day-flag array and counts them: bit value 1
            // sets slot 0, 2 sets slot 1, up to 64 for slot 6. num 10 (2 + 8) gives
            // [0,1,0,1,0,0,0] with count 2; higher bits are ignored, so 138 gives the same result.
            count = 0;
            int[] day = new int[7];
            int[] arr = { 1, 2, 4, 8, 16, 32, 64 };
            try
            {
                if ((1 & num) == 1)
                {
                    day[0] = 1;
                    count = count + 1;
                }
                if ((2 & num) == 2)
                {
                    day[1] = 1;
                    count = count + 1;
                }
                if ((4 & num) == 4)
                {
                    day[2] = 1;
                    count = count + 1;
                }
                if ((8 & num) == 8)
                {
                    day[3] = 1;
                    count = count + 1;
                }
                if ((16 & num) == 16)
                {
                    day[4] = 1;
                    count = count + 1;
                }
                if ((32 & num) == 32)
                {
                    day[5] = 1;
                    count = count + 1;
                }
                if ((64 & num) == 64)
                {
                    day[6] = 1;
                    count = count + 1;
                }
            }
            catch (Exception e) { m_objLogFile.LogError(CLASS_NAME, "getWeekDay", e); }
            return day;
        }

        /// <summary>
        /// Chains getWeekDay and CalculateWday so a day bit mask becomes a RepeatAdjust list on the
        /// document: num 10 appends ["1","3"]. The count from getWeekDay always equals the number
        /// of set slots, so CalculateWday's array is filled exactly.
        /// </summary>
        private void determineRecurrence(int num, ref NotesDocument CalDoc)
        {
            int count = 0;
            try
            {
                int[] arr = getWeekDay(num, out count);
                CalculateWday(arr, ref CalDoc, count);
            }
            catch (Exception e)
            {
                m_objLogFile.LogError(CLASS_NAME, "determineRecurrence", e);
            }


        }


        #endregion

        #endregion
    }
}
