/*
 * Looks up the PST reader's factory class and module in the readers list under XML\, loads it
 * through ReaderManager, and re-raises its four events as its own. InitializeReader must succeed
 * first. Until then, and after ReleaseReader, StartScan, StopReader and ResumeReader do nothing,
 * and GetLastErrorCode returns "" and 0. Every exception is logged through the shared static
 * logger instead of being thrown.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using log4net;
using TORTEZA.Reader;

namespace MailMigrationWizard.Model
{
    /// <summary>
    /// Loads the reader named in the protected readers list and relays its events to the wizard.
    /// </summary>
    class MMReaderManager
    {
        private string CLASS_NAME = "MMReaderManager";
        /// <summary>
        /// Static, so every instance logs through the same logger.
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("MMReaderManager");
        /// <summary>
        /// Null until InitializeReader succeeds, and null again after ReleaseReader.
        /// </summary>
        private IReader m_ReaderObj;

        public delegate void ItemFound(object p_obj);
        public delegate void UpdatePercentage(int p_iPercentage);
        public delegate void FolderFound(object p_obj);
        public delegate void FolderCompletion(object p_obj);
        public event ItemFound eveItemFound;
        public event UpdatePercentage eveUpdatePercentage;
        public event FolderFound eveFolderFound;
        public event FolderCompletion eveFolderCompletion;

        /// <summary>
        /// p_objParams holds the CreateParam and the reader's id. True only when a reader was
        /// created; every failure is logged.
        /// </summary>
        public bool InitializeReader(object[] p_objParams)
        {
            try
            {
                string strFactoryClassName, strDllName;
                // Both outputs come back empty when the list cannot be read or has no entry with
                // this name.
                GetClassNameFromReaderXMLFile(ReaderNames.PSTReader, out strFactoryClassName, out strDllName);
                // With an empty module name the path ends in "\", which is a folder. File.Exists
                // then fails in GetReader, which returns null and the failure is logged below.
                string strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + strDllName;
                // GetReader casts p_objParams[0] to CreateParam and p_objParams[1] to string. A
                // shorter array or wrong types throw inside GetReader, which logs the error there
                // and returns null.
                m_ReaderObj = new TORTEZA.ReaderManager.ReaderManager().GetReader(strPath, strFactoryClassName, p_objParams);
                if (m_ReaderObj == null)
                {
                    m_objLogFile.Error(CLASS_NAME + "->InitializeReader: no reader found for " + ReaderNames.PSTReader);
                    return false;
                }
                // Each lambda checks the subscriber list when the event fires, so handlers added
                // after InitializeReader still receive events.
                m_ReaderObj.OnItemFound += p_obj => { if (eveItemFound != null) eveItemFound(p_obj); };
                m_ReaderObj.OnFolderFound += p_obj => { if (eveFolderFound != null) eveFolderFound(p_obj); };
                m_ReaderObj.OnFolderCompletion += p_obj => { if (eveFolderCompletion != null) eveFolderCompletion(p_obj); };
                m_ReaderObj.OnUpdatePercentage += p_iPercentage => { if (eveUpdatePercentage != null) eveUpdatePercentage(p_iPercentage); };
                return true;
            }
            catch (Exception objExp)
            {
                m_objLogFile.Error(CLASS_NAME + "->InitializeReader: ", objExp);
                return false;
            }
        }

        public void StartScan(ScanParams p_objScanParams)
        {
            if (m_ReaderObj != null)
                m_ReaderObj.StartScan(p_objScanParams);
        }

        public void StopReader()
        {
            if (m_ReaderObj != null)
                m_ReaderObj.Stop();
        }

        public void ResumeReader()
        {
            if (m_ReaderObj != null)
                m_ReaderObj.Resume();
        }

        public void GetLastErrorCode(out string p_strErrorMsg, out int p_iErrorCode)
        {
            // Defaults that callers get when there is no reader.
            p_strErrorMsg = "";
            p_iErrorCode = 0;
            if (m_ReaderObj != null)
                m_ReaderObj.GetLastErrorCode(out p_strErrorMsg, out p_iErrorCode);
        }

        /// <summary>
        /// Called from StartMigration's finally block, so a failure is logged, not thrown.
        /// </summary>
        public void ReleaseReader()
        {
            try
            {
                if (m_ReaderObj != null)
                {
                    m_ReaderObj.Release();
                    // Cleared so a second ReleaseReader, and any later Start/Stop/Resume call,
                    // does nothing.
                    m_ReaderObj = null;
                }
            }
            catch (Exception objExp)
            {
                m_objLogFile.Error(CLASS_NAME + "->ReleaseReader: ", objExp);
            }
        }

        /// <summary>
        /// The factory class and module of the first reader of that name in the readers list; both
        /// empty when the list is absent or names no such reader.
        /// </summary>
        private void GetClassNameFromReaderXMLFile(string p_ReaderName, out string p_FactoryClassName, out string p_DllName)
        {
            // Set before the try block, so both out values are assigned even when an exception is
            // caught.
            p_FactoryClassName = string.Empty;
            p_DllName = string.Empty;
            try
            {
                string strXMLPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\XML\\" + MessageClass.ReaderXmlFilePath;
                string strXMLData = File.Exists(strXMLPath) ? new FileProtection().DecryptXMLFile(strXMLPath) : null;
                if (string.IsNullOrEmpty(strXMLData))
                    return;
                XmlDocument objReaderXmlDoc = new XmlDocument();
                // A null resolver stops LoadXml from fetching any external DTD or entity.
                objReaderXmlDoc.XmlResolver = null;
                objReaderXmlDoc.LoadXml(strXMLData);
                foreach (XmlElement objNode in objReaderXmlDoc.GetElementsByTagName(MessageClass.ReaderXMLTagName))
                {
                    // Names match case-insensitively, for example "pstreader" matches "PSTReader".
                    // The break keeps the first matching entry.
                    if (objNode.GetAttribute(ReaderWriterXmlAttributes.Name).Equals(p_ReaderName, StringComparison.OrdinalIgnoreCase))
                    {
                        p_FactoryClassName = objNode.GetAttribute(ReaderWriterXmlAttributes.ClassName);
                        p_DllName = objNode.GetAttribute(ReaderWriterXmlAttributes.Dll);
                        break;
                    }
                }
            }
            catch (Exception objExp)
            {
                m_objLogFile.Error(CLASS_NAME + "->GetClassNameFromReaderXMLFile: ", objExp);
            }
        }
    }
}
