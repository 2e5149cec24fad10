/*
 * Tests the mail migration wizard in two ways. One test starts the built executable under mono
 * with different argument counts. The others drive a shown MainForm directly, through its source
 * grid, its buttons, its worker thread and the export parameters and reader filter it builds. Each
 * test gets its own fresh destination folder, created before the test and deleted after it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MailMigrationWizard;
using MailMigrationWizard.Classes;
using MailMigrationWizard.Model;
using TORTEZA.Reader;
using Xunit;

namespace MailMigration.Tests
{
    /// <summary>
    /// The wizard: its start, its source step and a migration, run from its main window.
    /// </summary>
    public class WizardTests : IDisposable
    {
        /// <summary>
        /// The wizard executable is expected to sit beside the test assembly.
        /// </summary>
        private static readonly string s_strExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MailMigrationWizard.exe");
        /// <summary>
        /// A GUID suffix gives each test instance its own folder, since xUnit builds a new instance
        /// for every test.
        /// </summary>
        private readonly string m_strDest = Path.Combine(Path.GetTempPath(), "dest" + Guid.NewGuid().ToString("N"));
        private readonly MainForm m_objForm;

        /// <summary>
        /// Creates the destination folder before the form is constructed with it, then shows the
        /// form so its controls can be clicked.
        /// </summary>
        public WizardTests()
        {
            Directory.CreateDirectory(m_strDest);
            m_objForm = new MainForm(m_strDest, "ann@example.com");
            m_objForm.Show();
        }

        /// <summary>
        /// xUnit calls this after each test; the folder is deleted recursively, including any files
        /// a test wrote into it.
        /// </summary>
        public void Dispose()
        {
            m_objForm.Close();
            Directory.Delete(m_strDest, true);
        }

        private static Process StartWizard(string p_strArguments)
        {
            // The executable path is quoted so that spaces in it don't split the argument list
            // passed to mono.
            ProcessStartInfo objStart = new ProcessStartInfo("mono", "\"" + s_strExe + "\" " + p_strArguments) { UseShellExecute = false };
            return Process.Start(objStart);
        }

        [Fact]
        public void WizardOpensWithTwoArgumentsAndEndsAtOnceOtherwise()
        {
            // With a single argument, the process must exit on its own within 15 seconds.
            using (Process objOne = StartWizard("only-one"))
                Assert.True(objOne.WaitForExit(15000));
            using (Process objTwo = StartWizard("\"" + m_strDest + "\" ann@example.com"))
            {
                // With a destination and an address, the window should stay open, so still running
                // after 8 seconds counts as success. The process is killed either way so that it
                // doesn't outlive the test.
                bool blnExited = objTwo.WaitForExit(8000);
                if (!blnExited)
                    objTwo.Kill();
                Assert.False(blnExited);
            }
        }

        [Fact]
        public void RemovingTheLastRowDisablesRemoveAndClearsTheDominoOption()
        {
            DataGridView objGrid = m_objForm.m_objSourceView.NSFGridView;
            objGrid.Rows.Add("/tmp/a.pst", "1");
            objGrid.Rows.Add("/tmp/b.pst", "2");
            // The test sets the starting state directly, so removal is checked without first
            // selecting a row through the UI.
            m_objForm.m_objSourceView.btnRemove.Enabled = true;
            m_objForm.m_objSourceView.RdBtnDominoServer.Checked = true;

            objGrid.ClearSelection();
            objGrid.Rows[0].Selected = true;
            m_objForm.m_objSourceView.btnRemove.PerformClick();
            Assert.Equal("/tmp/b.pst", Assert.Single(objGrid.Rows.Cast<DataGridViewRow>()).Cells[0].Value);
            Assert.True(m_objForm.m_objSourceView.btnRemove.Enabled);
            Assert.True(m_objForm.m_objSourceView.RdBtnDominoServer.Checked);

            // After the first removal the remaining row must be selected again before the second
            // click.
            objGrid.Rows[0].Selected = true;
            m_objForm.m_objSourceView.btnRemove.PerformClick();
            Assert.Empty(objGrid.Rows);
            Assert.False(m_objForm.m_objSourceView.btnRemove.Enabled);
            Assert.False(m_objForm.m_objSourceView.RdBtnDominoServer.Checked);
        }

        [Fact]
        public void StartRunsTheMigrationWhichStopsAtTheReaderLookUp()
        {
            string strSource = Path.Combine(m_strDest, "box.pst");
            // Writes a 2048-byte file of zeros as the source.
            File.WriteAllBytes(strSource, new byte[2048]);
            m_objForm.m_objSourceView.NSFGridView.Rows.Add(strSource, "0.002");
            m_objForm.btnStart.PerformClick();
            // The migration runs on the form's worker thread, so the test waits up to 30 seconds
            // for it to finish.
            Assert.True(m_objForm.m_objWorker.Join(30000));
            // Processes queued window messages so that status and button updates are applied
            // before they are read.
            Application.DoEvents();

            Assert.Equal(strSource + ": Unable to export the file.", m_objForm.lblStatus.Text);
            Assert.True(m_objForm.btnStart.Enabled);
            // A failed export must leave no subfolders in the destination.
            Assert.Empty(Directory.GetDirectories(m_strDest));
        }

        [Fact]
        public void WindowOptionsGiveTheThreadParamsAndTheReaderFilter()
        {
            m_objForm.chkContactNsf.Checked = true;
            m_objForm.chkMaintainFolderHierarchy.Checked = false;
            m_objForm.chkExcludeDeletedItems.Checked = true;
            m_objForm.chkMail.Checked = false;
            m_objForm.m_objSourceView.RdBtnDominoServer.Checked = true;
            ExportThreadParams objParams = m_objForm.GetExportThreadParams("/tmp/a.pst");
            Assert.Equal(m_strDest, objParams.DestFolderPath);
            Assert.Equal("/tmp/a.pst", objParams.SourceFilePath);
            Assert.True(objParams.m_ContactNsfCreate);
            Assert.False(objParams.m_ISMaintainFolderHierarchy);
            Assert.True(objParams.m_ExcludeDeletedItems);
            Assert.True(objParams.m_ISDominoMailBoxSelected);

            // Sets a date filter on the parameters before they are turned into a reader filter.
            objParams.FilterOptions.EmailDateFilter = true;
            objParams.FilterOptions.EmailFrom = new DateTime(2026, 1, 1);
            FilterOption objFilter = new Manager(Source.PST, Target.NSF, false).GetFilterOption(objParams.FilterOptions);
            Assert.False(objFilter.ObjChkItemType.bCkhMail);
            Assert.True(objFilter.ObjChkItemType.bCkhContact);
            Assert.True(objFilter.bExcludeDelItem);
            Assert.True(objFilter.bIsEmailFilter);
            Assert.Equal(new DateTime(2026, 1, 1), objFilter.ObjDateMailFrom);
            // A null filter option yields a filter with no item-type selection.
            Assert.Null(new Manager().GetFilterOption(null).ObjChkItemType);
        }
    }
}
