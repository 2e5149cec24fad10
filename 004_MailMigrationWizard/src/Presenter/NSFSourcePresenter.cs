using log4net;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
using SysFramework.Tools;

namespace MailMigrationWizard.Presenter
{
    /// <summary>
    /// Conatins logic to manipulate NSF files logic.
    /// </summary>
    internal class NSFSourcePresenter
    {
        /// <summary>
        /// string variable to contain Class Name
        /// </summary>
        private string CLASS_NAME = "NSFSourcePresenter";

        /// <summary>
        /// logger
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("NSFSourcePresenter");
        
        /// <summary>
        /// Instance variable to reference the NSFSourceview.
        /// </summary>
        private View.NSFSourceView m_objSourceView = null;

        /// <summary>
        ///  instance variable to hold the details of the files selected by user.
        /// </summary>
        private ListDictionary selectedNSF = new ListDictionary();

        /// <summary>
        /// Constructor : initializes a new instance of type NSFSourcePresenter
        /// </summary>
        /// <param name="p_objView"></param>
        public NSFSourcePresenter(View.NSFSourceView p_objView)
        {
            //assigning the view reference
            m_objSourceView = p_objView;
        }

        /// <summary>
        /// method to add files for NSF
        /// </summary>
        internal void AddFiles()
        {

            // A single flag means one notice is shown however many duplicates were picked.
            bool isFileDuplicate = false;
            try
            {
                OpenFileDialog FileDialog = new OpenFileDialog();
                FileDialog.Multiselect = true;
                FileDialog.DefaultExt = ".pst";
                //added for filtering mail files
                FileDialog.Filter = ResourceFile.NSF_FILTER;   
                FileDialog.Filter = "PST files (*.PST)|*.PST|All files (*.*)|*.*";

                if (FileDialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (string FilePath in FileDialog.FileNames)
                    {
                        //check if file already added show duplicate message
                        if (selectedNSF.Contains(FilePath))
                        {
                            isFileDuplicate = true;                               
                        }
                        else
                        {
                            // The key is the full path, and ListDictionary compares keys with
                            // Equals, so the same path in different letter case counts as a new
                            // file.
                            selectedNSF.Add(FilePath, Path.GetFileNameWithoutExtension(FilePath));
                            float fileSize = GetFileSize(FilePath);
                            m_objSourceView.NSFGridView.Rows.Add(FilePath, fileSize.ToString());                           
                        }
                    }
                    // If any of the selected files was already added 
                    if (isFileDuplicate)
                    {
                        SysUtil.ShowAlert(MessageClass.strAppName, ResourceFile.NSF_FILE_ALREADY_ADDED, Choice.OK, IconType.Information);
                    }
                }
                else
                {
                    // On cancel, the method returns before the Remove button is touched.
                    return;
                }
                // The Remove button is enabled even when every picked file was a duplicate.
                m_objSourceView.btnRemove.Enabled = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "-> AddFiles : ", ex);
                m_objLogFile.Error("Stack trace :" + ex.StackTrace);
            }
        }

        /// <summary>
        /// method to get filesize
        /// </summary>
        /// <param name="p_strFilePath">file path for which details are required.</param>
        /// <returns>file size</returns>
        private float GetFileSize(string p_strFilePath)
        {
            long INT_MEGA_BYTES = 1048576;
            long MBSize = 0;
            float KBSize = 0;
            float totalMBSize = 0;

            try
            {
                if (File.Exists(p_strFilePath))
                {
                    FileInfo info = new FileInfo(p_strFilePath);
                    // Whole megabytes come from integer division; the leftover bytes are turned
                    // into whole kilobytes, so any part below 1 KB is dropped. For example,
                    // 1,572,864 bytes gives 1 MB and 512 KB.
                    MBSize = info.Length / INT_MEGA_BYTES;
                    // The division happens on longs before the value is stored as a float, so the
                    // kilobyte count is always a whole number.
                    KBSize = (info.Length % INT_MEGA_BYTES) / 1024;
                }

                // Sizes of 1 MB or more are rounded to 2 decimals, and smaller ones to 4 so they
                // do not show as zero. For example, 5,120 bytes gives 5 KB, which is 0.0049 MB,
                // and 1,572,864 bytes gives 1.5 MB.
                if (MBSize != 0)
                    totalMBSize = (float)Math.Round(MBSize + KBSize / 1024f, 2);
                else
                   totalMBSize = (float)Math.Round(MBSize + (KBSize / 1024f), 4);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->GetFileSize(): ", ex);
            }
            // A missing file, a file under 1 KB, or a failed read all give 0.
            return totalMBSize;

                  
        }


        /// <summary>
        /// method to add the folder and subfolders.
        /// </summary>
        internal void AddFolder()
        {
            try
            {
                FolderBrowserDialog objFolderBrowser = new FolderBrowserDialog();
                objFolderBrowser.ShowNewFolderButton = false;

                // Get the selected option
                if (objFolderBrowser.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                if (string.IsNullOrEmpty(objFolderBrowser.SelectedPath))
                {
                    return;
                }

                // call the method to get the selected files from folder & sub folders
                string SelectedFolderPath = objFolderBrowser.SelectedPath;
                string drivePath = Path.GetPathRoot(SelectedFolderPath);
                string[] selectedFiles = null;

                // If only root directory then search the top level only
                if ( SelectedFolderPath == drivePath)
                {
                    selectedFiles = Directory.GetFiles(SelectedFolderPath, "*.pst", SearchOption.TopDirectoryOnly);
                }
                else
                {
                    // If GetFiles throws, for example on a subfolder that cannot be read, nothing
                    // from this folder is added and the error is only logged.
                    selectedFiles = Directory.GetFiles(SelectedFolderPath, "*.pst", SearchOption.AllDirectories);
                }

                foreach (string file in selectedFiles)
                {
                    //duplicate file check
                    if (!selectedNSF.Contains(file))
                    {
                        float filesize = GetFileSize(file);
                        m_objSourceView.NSFGridView.Rows.Add(file, filesize.ToString());                   
                        selectedNSF.Add(file, Path.GetFileNameWithoutExtension(file));
                    }
                }
                m_objSourceView.btnRemove.Enabled = true;
              
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->btnAddFolder()", ex);
            }
        }
        /// <summary>
        /// this method is to remove file from grid
        /// </summary>
        internal void RemoveFile()
        {
            try
            {
                ArrayList indexArray = new ArrayList();
                DataGridViewSelectedRowCollection rowCollection = m_objSourceView.NSFGridView.SelectedRows;
                //adding indexes of row selected to index array
                for (int i = 0; i < rowCollection.Count; i++)
                {
                    indexArray.Add(rowCollection[i].Index);
                }
                //reverse loop to remove selected rows
                for (int index = m_objSourceView.NSFGridView.Rows.Count - 1; index >= 0; index--)
                {
                    DataGridViewRow row = m_objSourceView.NSFGridView.Rows[index];
                    if (indexArray.Contains(index))
                    {
                       
                        string filePath = row.Cells[0].Value as string;
                        // The dictionary entry is removed along with the row, so the same path can
                        // be added again later.
                        selectedNSF.Remove(filePath);
                        m_objSourceView.NSFGridView.Rows.RemoveAt(index);
                        m_objSourceView.NSFGridView.Refresh();
                    }
                }
                m_objSourceView.NSFGridView.Refresh();

                //disable remove button if no files selected
                if (m_objSourceView.NSFGridView.Rows.Count == 0)
                {
                    m_objSourceView.btnRemove.Enabled = false;
                    // When no files are left, the Domino server option is unchecked as well as the
                    // Remove button being disabled.
                    m_objSourceView.RdBtnDominoServer.Checked = false;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "-> RemoveFile()", ex);
            }
        }

    
    }
}
