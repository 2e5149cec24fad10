/*
 * Builds the migration window from the source view, option checkboxes, Start and Stop buttons, and
 * a status label. Start turns each grid row into an ExportThreadParams on the UI thread, then runs
 * a background thread that migrates the rows one after another, each through its own Manager.
 * Status and button changes go back to the UI thread through BeginInvoke. Stop reaches only the
 * Manager that is current at that moment.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MailMigrationWizard.Classes;
using MailMigrationWizard.Model;
using PelneFen;

namespace MailMigrationWizard
{
    /// <summary>
    /// The wizard's window: the source view, the export options, Start and Stop, and a status line.
    /// Start migrates the listed files one after another on a worker thread.
    /// </summary>
    internal class MainForm : Form
    {
        /// <summary>
        /// Destination folder given to the constructor and copied into every ExportThreadParams.
        /// </summary>
        private string m_strDestinationPath;
        internal View.NSFSourceView m_objSourceView = new View.NSFSourceView { Dock = DockStyle.Fill };
        internal CheckBox chkMaintainFolderHierarchy = new CheckBox { Text = "Maintain folder hierarchy", Checked = true, AutoSize = true };
        internal CheckBox chkExcludeDeletedItems = new CheckBox { Text = "Exclude deleted items", AutoSize = true };
        internal CheckBox chkContactNsf = new CheckBox { Text = "Contacts in their own NSF", AutoSize = true };
        internal CheckBox chkMail = new CheckBox { Text = "Mails", Checked = true, AutoSize = true };
        internal CheckBox chkContacts = new CheckBox { Text = "Contacts", Checked = true, AutoSize = true };
        internal CheckBox chkCalendar = new CheckBox { Text = "Calendars", Checked = true, AutoSize = true };
        internal CheckBox chkTasks = new CheckBox { Text = "Tasks", Checked = true, AutoSize = true };
        internal CheckBox chkJournals = new CheckBox { Text = "Journals", Checked = true, AutoSize = true };
        internal CheckBox chkNotes = new CheckBox { Text = "Notes", Checked = true, AutoSize = true };
        internal Button btnStart = new Button { Text = "Start" };
        internal Button btnStop = new Button { Text = "Stop", Enabled = false };
        internal Label lblStatus = new Label { Dock = DockStyle.Bottom, AutoSize = false, Height = 24 };
        /// <summary>
        /// Only its m_IsDemoVersion is read here, and it is passed to each Manager.
        /// </summary>
        internal SerializeFirstStepUsrCntrl m_objFirstStep = new SerializeFirstStepUsrCntrl();
        internal Thread m_objWorker;
        /// <summary>
        /// Replaced for every file on the worker thread, while the Stop handler reads it on the UI
        /// thread, so Stop acts on whichever file is running when it is clicked.
        /// </summary>
        private Manager m_objManager;

        public MainForm(string p_strDestinationPath, string p_strEmailAddress)
        {
            // Set before the title reads ResourceFile.APP_TITLE, so the string lookups below go
            // through this resource manager.
            ResourceFile.ResourceStrManager = new ClassResourceManager("MailMigrationWizard.Strings", typeof(MainForm).Assembly);
            m_strDestinationPath = p_strDestinationPath;
            Text = ResourceFile.APP_TITLE + " - " + p_strEmailAddress;
            Width = 760;
            Height = 480;

            FlowLayoutPanel objOptions = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            objOptions.Controls.AddRange(new Control[] { chkMaintainFolderHierarchy, chkExcludeDeletedItems, chkContactNsf,
                chkMail, chkContacts, chkCalendar, chkTasks, chkJournals, chkNotes, btnStart, btnStop });
            // Docking is laid out from the last-added control backwards. So lblStatus takes the
            // bottom edge, objOptions sits above it, and the source view fills what remains.
            Controls.Add(m_objSourceView);
            Controls.Add(objOptions);
            Controls.Add(lblStatus);

            btnStart.Click += btnStart_Click;
            // Before the first Start, m_objManager is null and Stop does nothing.
            btnStop.Click += (sender, e) => { if (m_objManager != null) m_objManager.StopReader(); };
        }

        /// <summary>
        /// The export choices of this window for one source file.
        /// </summary>
        internal ExportThreadParams GetExportThreadParams(string p_strSourceFilePath)
        {
            ExportThreadParams objParams = new ExportThreadParams();
            objParams.DestFolderPath = m_strDestinationPath;
            objParams.SourceFilePath = p_strSourceFilePath;
            objParams.ExportType = ExportAS.NSF;
            objParams.m_ISMaintainFolderHierarchy = chkMaintainFolderHierarchy.Checked;
            objParams.m_ExcludeDeletedItems = chkExcludeDeletedItems.Checked;
            objParams.m_ContactNsfCreate = chkContactNsf.Checked;
            // The Domino choice comes from the source view's radio button, not from this form's
            // checkboxes.
            objParams.m_ISDominoMailBoxSelected = m_objSourceView.RdBtnDominoServer.Checked;
            // The exclude-deleted setting goes both into m_ExcludeDeletedItems and into the
            // filter's ExcludeDeltedItems, both from the same checkbox.
            objParams.FilterOptions = new FilterOptions
            {
                MailSelected = chkMail.Checked,
                ContactSelected = chkContacts.Checked,
                CalendarSelected = chkCalendar.Checked,
                TaskSelected = chkTasks.Checked,
                JournalSelected = chkJournals.Checked,
                NoteSelected = chkNotes.Checked,
                ExcludeDeltedItems = chkExcludeDeletedItems.Checked
            };
            return objParams;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Reads every row on the UI thread before the worker starts, because the worker must
            // not touch controls. Cell 0 is the file-path column, so three rows give three params
            // in grid order.
            ExportThreadParams[] arrParams = m_objSourceView.NSFGridView.Rows.Cast<DataGridViewRow>()
                .Select(row => GetExportThreadParams((string)row.Cells[0].Value)).ToArray();
            btnStart.Enabled = false;
            btnStop.Enabled = true;
            m_objWorker = new Thread(() =>
            {
                foreach (ExportThreadParams objParams in arrParams)
                {
                    bool blnExported = false;
                    // A fresh Manager for each file, so handlers from an earlier file never fire
                    // for a later one.
                    m_objManager = new Manager(Source.PST, Target.NSF, m_objFirstStep.m_IsDemoVersion);
                    m_objManager.eUpdateStatus += (p_UserID, p_Status) => ShowStatus(p_UserID + ": " + p_Status);
                    m_objManager.eUpdateCount += (p_Count, p_ItemColName, p_UserID, p_Seconds) => ShowStatus(p_UserID + ": " + p_Count + " " + p_ItemColName);
                    m_objManager.eUpdatePercentage += (p_Percentage, p_UserID, p_Seconds) => ShowStatus(p_UserID + ": " + p_Percentage + "%");
                    // blnExported becomes true only if a file-record event is raised during
                    // StartMigration. If none is raised, the file is reported with the
                    // unable-to-export text.
                    m_objManager.eUpdateFileRecord += (p_strFilePath, p_Seconds, p_SizeInMB) => blnExported = true;
                    m_objManager.StartMigration(objParams);
                    ShowStatus(objParams.SourceFilePath + ": " + (blnExported ? ResourceFile.MIGRATION_COMPLETED_SUCCESSFULLY : ResourceFile.UNABLE_TO_EXPORT_NSF_FILES));
                }
                // Re-enables Start and disables Stop on the UI thread once every file has been
                // processed.
                BeginInvoke((Action)(() => { btnStart.Enabled = true; btnStop.Enabled = false; }));
            });
            // A background thread does not keep the process alive when the window closes
            // mid-migration.
            m_objWorker.IsBackground = true;
            m_objWorker.Start();
        }

        private void ShowStatus(string p_strText)
        {
            // BeginInvoke queues the update on the UI thread and returns at once, so the worker
            // never waits for the label.
            BeginInvoke((Action)(() => lblStatus.Text = p_strText));
        }
    }
}
