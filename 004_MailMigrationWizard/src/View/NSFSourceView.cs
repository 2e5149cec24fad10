/*
 * Builds the source step's control: a read-only two-column grid of files, plus a row of buttons
 * and radio choices. The three buttons forward their clicks to NSFSourcePresenter, which receives
 * this view. MainForm reads file paths from column 0 of the grid and checks RdBtnDominoServer to
 * decide the source kind.
 */
using System.Windows.Forms;
using MailMigrationWizard.Presenter;

namespace MailMigrationWizard.View
{
    /// <summary>
    /// The source step: the grid of PST files with their sizes, and the buttons that
    /// NSFSourcePresenter serves.
    /// </summary>
    internal class NSFSourceView : UserControl
    {
        internal DataGridView NSFGridView = new DataGridView();
        internal Button btnAddFiles = new Button { Text = "Add Files" };
        internal Button btnAddFolder = new Button { Text = "Add Folder" };
        internal Button btnRemove = new Button { Text = "Remove", Enabled = false };
        /// <summary>
        /// Both radio buttons share one panel, so checking one unchecks the other.
        /// </summary>
        internal RadioButton RdBtnLocalFiles = new RadioButton { Text = "PST files", Checked = true };
        internal RadioButton RdBtnDominoServer = new RadioButton { Text = "Domino server mailbox", AutoSize = true };
        private NSFSourcePresenter m_objPresenter;

        public NSFSourceView()
        {
            // Created before the grid is configured, and the presenter receives this view.
            m_objPresenter = new NSFSourcePresenter(this);
            // Column 0 holds the file path, which MainForm casts to string for each row.
            NSFGridView.Columns.Add("FilePath", "File path");
            NSFGridView.Columns.Add("Size", "Size (MB)");
            NSFGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // No blank new-row line, so every grid row is a real file.
            NSFGridView.AllowUserToAddRows = false;
            NSFGridView.ReadOnly = true;
            NSFGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            NSFGridView.Dock = DockStyle.Fill;

            btnAddFiles.Click += (sender, e) => m_objPresenter.AddFiles();
            btnAddFolder.Click += (sender, e) => m_objPresenter.AddFolder();
            btnRemove.Click += (sender, e) => m_objPresenter.RemoveFile();

            FlowLayoutPanel objButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            objButtons.Controls.AddRange(new Control[] { btnAddFiles, btnAddFolder, btnRemove, RdBtnLocalFiles, RdBtnDominoServer });
            // The buttons panel docks to the bottom and the grid fills the rest.
            Controls.Add(NSFGridView);
            Controls.Add(objButtons);
        }
    }
}
