/*
 * Loads an export writer component by name and relays its events to callers. A lookup in an
 * encrypted XML file beside the running assembly yields a factory class name and a DLL file name.
 * The DLL path is built from that lookup, TORTEZA.WriterManager is asked to instantiate the
 * writer, and handlers are attached that re-raise the writer's drive-full, failure and
 * file-name-changed notifications through this class's own events. Callers run GetWriter first,
 * use m_WriterObj, then call Release. Apart from the constructor, each method catches exceptions
 * and logs them with the class and method name instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TORTEZA.Writer;
using System.IO;
using System.Xml;
using TORTEZA.MailExaminerCommon;
using log4net;

namespace MailMigrationWizard.Model
{
    class MMWriterManager
    {
       
        /// <summary>
        /// Class name used as the prefix of every log message written here.
        /// </summary>
        private string CLASS_NAME;
        /// <summary>
        /// Static, so one logger is shared by all instances.
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("MMWriterManager");
        /// <summary>
        /// Null until GetWriter succeeds and again after Release; public so callers drive the
        /// writer directly.
        /// </summary>
        public IWriter m_WriterObj;

        /// <summary>
        /// This nested delegate types eveExportDriveFull, while the writer raises
        /// TORTEZA.Writer.ExportDriveFull, so f_objWriter_OnExportDriveFull bridges the two.
        /// </summary>
        public delegate void ExportDriveFull();
        public event ExportFailure eveExportFailure;
        public event ExportDriveFull eveExportDriveFull;
        public event ExportFileNameChanged eveExportFileNameChanged;
        public delegate void Failure(TORTEZA.Writer.ItemInfo p_objItemInfo);
        public delegate void FileNameChange(TORTEZA.Writer.ExportFileInfo exportFileInfo);

        public MMWriterManager()
        {
            
            CLASS_NAME = "MMWriterManager";
            m_WriterObj = null;
        }
        /// <summary>
        /// The version string goes to the four-argument lookup, so a non-empty value restricts the
        /// match to entries carrying that version. If no entry matches, both names stay empty and
        /// CreateWriter is still called with them. The result is true only when a writer object
        /// comes back, and the new writer replaces whatever m_WriterObj held.
        /// </summary>
        public bool GetWriter(object[] p_objParams, string p_TargetType, string p_Version)
        {
            string FUNCTION_NAME = "GetWriter";
            string strFactoryClassName = null;
            string strDllName = null;
            bool blnRetVal = false;
            string strPath = null;
            try
            {
                GetClassNameFromWriterXMLFile(p_TargetType, out strFactoryClassName, out strDllName, p_Version);
                // Joins the assembly folder and the DLL name with a backslash, e.g. folder App and
                // Dll value W.dll give App\W.dll.
                strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + strDllName;
                m_WriterObj = CreateWriter(strFactoryClassName, strPath, p_objParams);

                if (m_WriterObj!=null)
                {
                    blnRetVal = true;
                }
            }
            catch (Exception objExp)
            {
                // On an exception here, blnRetVal stays false and m_WriterObj keeps its earlier
                // value.
                m_objLogFile.Error(CLASS_NAME + "->" + FUNCTION_NAME + ": " + objExp.Message);
                m_objLogFile.Error("Stack Trace : " + objExp.StackTrace);
            }
            return blnRetVal;
        }
        /// <summary>
        /// Returns null when the factory returns null or when anything throws, including an
        /// InvalidCastException if the returned object does not implement IWriter. A new
        /// WriterManager is created on each call.
        /// </summary>
        private IWriter CreateWriter(string p_FactoryClass, string p_DllPath, object[] p_WriterParams)
        {
            string FUNCTION_NAME = "CreateWriter";
            IWriter objWriter = null;
            TORTEZA.WriterManager.WriterManager objWriterManager = null;
            try
            { 
                objWriterManager = new TORTEZA.WriterManager.WriterManager();
                objWriter = (IWriter)objWriterManager.GetWriter(p_DllPath, p_FactoryClass,p_WriterParams);
               if (objWriter != null)
                {
                    // Removing each handler before adding it keeps it from being attached twice. A
                    // newly built delegate with the same target and method compares equal, so the
                    // removal finds an attached one.
                    objWriter.OnExportDriveFull -= new TORTEZA.Writer.ExportDriveFull(f_objWriter_OnExportDriveFull);
                    objWriter.OnExportDriveFull += new TORTEZA.Writer.ExportDriveFull(f_objWriter_OnExportDriveFull);

                    objWriter.OnExportFailure -= new ExportFailure(f_objWriter_OnExportFailure);
                    objWriter.OnExportFailure += new ExportFailure(f_objWriter_OnExportFailure);

                    objWriter.onExportFileNameChanged -= new ExportFileNameChanged(f_objWriter_OnExportFileNameChanged);
                    objWriter.onExportFileNameChanged += new ExportFileNameChanged(f_objWriter_OnExportFileNameChanged);
                }
            }
            catch (Exception objExp)
            {
                m_objLogFile.Error(CLASS_NAME + "->" + FUNCTION_NAME + ": " + objExp.Message);
                m_objLogFile.Error("Stack Trace : " + objExp.StackTrace);
            }
            return objWriter;
        }

        /// <summary>
        /// Forwards the writer's file-name change to this class's subscribers. The null check
        /// covers the case of no subscribers, and exceptions from subscribers are logged here
        /// instead of reaching the writer.
        /// </summary>
        private void f_objWriter_OnExportFileNameChanged(ExportFileInfo p_objEptFileInfo)
        {
            string FUNCTION_NAME = "f_objWriter_OnExportFileNameChanged";
            try
            {
                if (eveExportFileNameChanged!=null)
                 eveExportFileNameChanged(p_objEptFileInfo);
            }
            catch (Exception objExp)
            {
                m_objLogFile.Error(CLASS_NAME + "->" + FUNCTION_NAME + ": " + objExp.Message);
                m_objLogFile.Error("Stack Trace : " + objExp.StackTrace);
            }
        }

        public void Resume()
        {
            string FUNCTION_NAME = "Resume";
            try
            {
                if (m_WriterObj!=null)
                {
                }
            }
            catch (Exception objExp)
            {
                m_objLogFile.Error(CLASS_NAME + "->" + FUNCTION_NAME + ": " + objExp.Message);
                m_objLogFile.Error("Stack Trace : " + objExp.StackTrace);
            }
        }
        /// <summary>
        /// Nulls the field after releasing, so a second call does nothing and GetWriter can load a
        /// fresh writer. If the writer's Release throws, the field keeps its reference.
        /// </summary>
        public void Release()
        {
            string FUNCTION_NAME = "Release";
            try
            {
                if (m_WriterObj!=null)
                {
                    m_WriterObj.Release();
                    m_WriterObj = null;
                }
            }
            catch (Exception objExp)
            {
                m_objLogFile.Error(CLASS_NAME + "->" + FUNCTION_NAME + ": " + objExp.Message);
                m_objLogFile.Error("Stack Trace : " + objExp.StackTrace);
            }
        }

        /// <summary>
        /// Relays a per-item failure from the writer; it follows the same null check and logging as
        /// the file-name handler.
        /// </summary>
        private void f_objWriter_OnExportFailure(ItemInfo p_objItemInfo)
        {
            string FUNCTION_NAME = "f_objWriter_OnExportFailure";
            try
            {
                if (eveExportFailure!=null)
                    eveExportFailure(p_objItemInfo);
            }
            catch (Exception objExp)
            {
                m_objLogFile.Error(CLASS_NAME + "->" + FUNCTION_NAME + ": " + objExp.Message);
                m_objLogFile.Error("Stack Trace : " + objExp.StackTrace);
            }
        }
        /// <summary>
        /// Relays the writer's drive-full notification to eveExportDriveFull, if anyone subscribed.
        /// </summary>
        void f_objWriter_OnExportDriveFull()
        {
            string FUNCTION_NAME = "f_objWriter_OnExportDriveFull";
            try
            {
                if (eveExportDriveFull!=null)
                    eveExportDriveFull();
            }
            catch (Exception objExp)
            {
                m_objLogFile.Error(CLASS_NAME + "->" + FUNCTION_NAME + ": " + objExp.Message);
                m_objLogFile.Error("Stack Trace : " + objExp.StackTrace);
            }
        }

        /// <summary>
        /// Finds the factory class and DLL for a writer name, ignoring any version attribute. The
        /// XML path is the assembly folder plus XML\ plus MessageClass.WriterXmlFilePath, and
        /// FileProtection decrypts it to text. A missing file, empty text or a parse error leaves
        /// both outputs empty.
        /// </summary>
        public void GetClassNameFromWriterXMLFile(string p_WriterName, out string p_FactoryClassName, out string p_DllName)
        {
            // Outputs are set before the try so they hold a value on every exit, including after a
            // caught exception.
            p_FactoryClassName = string.Empty;
            p_DllName = string.Empty;
            FileProtection objProtection = null;
            XmlDocument objReaderWriterXmlDoc = null;
            XmlNodeList objNodeList = null;
            try
            {
                string strXMLPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\XML\\" + MessageClass.WriterXmlFilePath;
                if (File.Exists(strXMLPath))
                {
                    objProtection = new FileProtection();
                    string strXMLData = objProtection.DecryptXMLFile(strXMLPath);
                    if (!string.IsNullOrEmpty(strXMLData))
                    {
                        objReaderWriterXmlDoc = new XmlDocument();
                        // With no resolver, LoadXml fetches no external DTDs or entities.
                        objReaderWriterXmlDoc.XmlResolver = null;
                        objReaderWriterXmlDoc.LoadXml(strXMLData);
                        objNodeList = objReaderWriterXmlDoc.GetElementsByTagName(MessageClass.WriterXMLTagName);
                        foreach (XmlNode objNode in objNodeList)
                        {
                            // Entries lacking any of the name, DLL or class attributes are
                            // skipped, so the reads below never hit a null attribute.
                            if (objNode != null && objNode.Name.ToLower() == MessageClass.WriterXMLTagName.ToLower() &&
                                objNode.Attributes[ReaderWriterXmlAttributes.Name] != null &&
                                objNode.Attributes[ReaderWriterXmlAttributes.Dll] != null &&
                                objNode.Attributes[ReaderWriterXmlAttributes.ClassName] != null)
                            {
                                // Comparison is case-insensitive through ToLower, so an entry
                                // named pst matches PST. The break makes the first match win, and
                                // later duplicates are ignored.
                                if (objNode.Attributes[ReaderWriterXmlAttributes.Name].Value.ToLower() == p_WriterName.ToLower())
                                {
                                    p_FactoryClassName = objNode.Attributes[ReaderWriterXmlAttributes.ClassName].Value;
                                    p_DllName = objNode.Attributes[ReaderWriterXmlAttributes.Dll].Value;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception objExp)
            {
                m_objLogFile.Error(CLASS_NAME + "->GetClassNameFromWriterXMLFile: ", objExp);
            }
        }
        /// <summary>
        /// Works like the three-argument overload but can also filter by version. When p_Version is
        /// null or empty it matches on name alone. For example, with name PST and version 2013, an
        /// entry named pst with version 2013 matches, while one with the same name but no version
        /// attribute is skipped.
        /// </summary>
        public void GetClassNameFromWriterXMLFile(string p_WriterName, out string p_FactoryClassName, out string p_DllName,string p_Version)
        {
            p_FactoryClassName = string.Empty;
            p_DllName = string.Empty;
            FileProtection objProtection = null;
            XmlDocument objReaderWriterXmlDoc = null;
            XmlNodeList objNodeList = null;
            try
            {
                string strXMLPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\XML\\" + MessageClass.WriterXmlFilePath;
                if (File.Exists(strXMLPath))
                {
                    objProtection = new FileProtection();
                    string strXMLData = objProtection.DecryptXMLFile(strXMLPath);
                    if (!string.IsNullOrEmpty(strXMLData))
                    {
                        objReaderWriterXmlDoc = new XmlDocument();
                        objReaderWriterXmlDoc.XmlResolver = null;
                        objReaderWriterXmlDoc.LoadXml(strXMLData);
                        objNodeList = objReaderWriterXmlDoc.GetElementsByTagName(MessageClass.WriterXMLTagName);
                        foreach (XmlNode objNode in objNodeList)
                        {
                            if (objNode != null && objNode.Name.ToLower() == MessageClass.WriterXMLTagName.ToLower() &&
                                objNode.Attributes[ReaderWriterXmlAttributes.Name] != null &&
                                objNode.Attributes[ReaderWriterXmlAttributes.Dll] != null &&
                                objNode.Attributes[ReaderWriterXmlAttributes.ClassName] != null)
                            {
                                if (!string.IsNullOrEmpty(p_Version))
                                {
                                    // An entry that has no version attribute does not match.
                                    if (objNode.Attributes[ReaderWriterXmlAttributes.Name].Value.ToLower() == p_WriterName.ToLower() 
                                        && objNode.Attributes[ReaderWriterXmlAttributes.Version] != null
                                        && objNode.Attributes[ReaderWriterXmlAttributes.Version].Value.ToLower() == p_Version.ToLower())
                                    {
                                        p_FactoryClassName = objNode.Attributes[ReaderWriterXmlAttributes.ClassName].Value;
                                        p_DllName = objNode.Attributes[ReaderWriterXmlAttributes.Dll].Value;
                                        break;
                                    }
                                }
                                else
                                {
                                    // Without a version, the first name match wins whatever
                                    // version attribute it carries.
                                    if (objNode.Attributes[ReaderWriterXmlAttributes.Name].Value.ToLower() == p_WriterName.ToLower())
                                    {
                                        p_FactoryClassName = objNode.Attributes[ReaderWriterXmlAttributes.ClassName].Value;
                                        p_DllName = objNode.Attributes[ReaderWriterXmlAttributes.Dll].Value;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception objExp)
            {
                // Both outputs are assigned together just before the break, so after a caught
                // failure they are either both set from one entry or both empty.
                m_objLogFile.Error(CLASS_NAME + "->GetClassNameFromWriterXMLFile: ", objExp);
            }
        }
            
        
    }
}
