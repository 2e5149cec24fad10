/*
 * Looks up localized strings from embedded .resx resources for a language chosen per call. Each
 * constructor builds one ResourceManager, either for the "MailExaminer.MailExaminer" base name or
 * for a caller-supplied one, in the executing or given assembly. If construction throws, the error
 * is logged and the manager stays null. Later lookups then fail inside GetString, which logs the
 * failure and returns an empty string.
 */
using System;
using System.Resources;
using System.Globalization;
using System.Reflection;
using log4net;


namespace PelneFen
{
    public class ClassResourceManager
    {
        /// <summary>
        /// Constructor failures are logged at Error level, but lookup failures in GetString only at
        /// Info.
        /// </summary>
        public ILog m_objLogFile = LogManager.GetLogger("ClassResourceManager class");

        //this is the resource manager...
        public ResourceManager p_objResourceManager = null;
        public string CLASS_NAME = "ClassResourceManager";

        //Overloaded constructors...
        public ClassResourceManager()
        {
            try
            {
                // ResourceManager loads resource sets lazily, so a wrong base name or missing
                // resource usually surfaces only later, in GetString.
                p_objResourceManager = new ResourceManager("MailExaminer.MailExaminer", Assembly.GetExecutingAssembly());
            }
            catch (Exception p_objException)
            {
                m_objLogFile.Error("ClassResourceManager->ClassResourceManager::Exception Message::" + p_objException.Message);
                m_objLogFile.Error("ClassResourceManager->ClassResourceManager::Stack Trace::" + p_objException.StackTrace);
            }
        }
        public ClassResourceManager(Assembly p_objExecutingAssembly)
        {
            try
            {
                p_objResourceManager = new ResourceManager("MailExaminer.MailExaminer", p_objExecutingAssembly);
            }
            catch (Exception p_objException)
            {
                m_objLogFile.Error("ClassResourceManager->ClassResourceManager::Exception Message::" + p_objException.Message);
                m_objLogFile.Error("ClassResourceManager->ClassResourceManager::Stack Trace::" + p_objException.StackTrace);
            }
        }

        public ClassResourceManager(string p_strFullyQualifiedNameSpace, Assembly p_objExecutingAssembly)
        {
            try
            {
                // The base name is the root resource name without the culture or ".resources"
                // extension.
                p_objResourceManager = new ResourceManager(p_strFullyQualifiedNameSpace, p_objExecutingAssembly);
            }
            catch (Exception p_objException)
            {
                m_objLogFile.Error("ClassResourceManager->ClassResourceManager::Exception Message::" + p_objException.Message);
                m_objLogFile.Error("ClassResourceManager->ClassResourceManager::Stack Trace::" + p_objException.StackTrace);
            }
        }
        //end... constructors...

        /// <summary>
        /// parsing string by removing paranthesis this is because our resource files
        /// are all in given by default macro names for all controls
        /// </summary>
        /// <param name="p_strName">strName</param>
        /// <param name="p_strSelectedLanguage">strSelectedLanguage</param>
        /// <returns>strName</returns>
        public string GetString(string p_strName, string p_strSelectedLanguage)
        {
            string strReturnValue = "";
            try
            {
                // If incoming string contains parantheses will remove them
                if (p_strName.Contains("(") == true || p_strName.Contains(")") == true)
                {
                    // Both parentheses are stripped so a key such as "File(Open)" is looked up as
                    // "FileOpen".
                    p_strName = p_strName.Replace("(", "");
                    p_strName = p_strName.Replace(")", "");
                }

                // Create cultureinfo object with language to get  the string
                CultureInfo objCulture = new CultureInfo(p_strSelectedLanguage);
                // An unknown culture name throws here. A key missing from the culture and all its
                // fallback parents returns null, so callers can receive null as well as "".
                strReturnValue = p_objResourceManager.GetString(p_strName, objCulture);

                return strReturnValue;
            }
            catch (Exception p_objException)
            {
                m_objLogFile.Info("ClassResourceManager->GetString::Exception Message::" + p_objException.Message);
                m_objLogFile.Info("ClassResourceManager->GetString::Stack Trace::" + p_objException.StackTrace);
                // Any failure, including a null name or language, a null manager or missing
                // resources, yields an empty string rather than an exception.
                return "";
            }
        }
    }
}
