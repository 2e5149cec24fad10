using System;
using System.IO;
using System.Linq;
using System.Reflection;
using log4net;
using TORTEZA.Reader;

namespace TORTEZA.ReaderManager
{
    /// <summary>
    /// Loads a reader plug-in by path: the factory class of that name derived from IReaderFactory.
    /// </summary>
    public class ReaderManager
    {
        private const string CLASS_NAME = "ReaderManager";

        public ILog m_objLogFile = LogManager.GetLogger(CLASS_NAME);

        /// <summary>
        /// p_objParams holds the CreateParam and the reader's id; null when the file, the factory
        /// or the reader is missing.
        /// </summary>
        public IReader GetReader(string p_strDLLFullPath, string p_strFactoryClassName, object[] p_objParams)
        {
            if (!File.Exists(p_strDLLFullPath))
            {
                m_objLogFile.Info(CLASS_NAME + " -> File does not Exists: " + p_strDLLFullPath);
                return null;
            }
            try
            {
                Type type = Assembly.LoadFile(p_strDLLFullPath).GetTypes().FirstOrDefault(t =>
                    t.Name == p_strFactoryClassName && t.IsClass && !t.IsAbstract && typeof(IReaderFactory).IsAssignableFrom(t));
                if (type == null)
                    return null;
                IReaderFactory objFactory = (IReaderFactory)Activator.CreateInstance(type);
                return objFactory.CreateInstance((CreateParam)p_objParams[0], (string)p_objParams[1]);
            }
            catch (Exception e)
            {
                m_objLogFile.Error(CLASS_NAME + " -> GetReader: " + e.Message + "\n" + e.StackTrace);
                return null;
            }
        }
    }
}
