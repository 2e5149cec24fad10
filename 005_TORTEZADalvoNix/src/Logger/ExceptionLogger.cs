/*
 * Wraps one log4net logger, fetched once by name, so callers can log errors as "Class->Method:
 * text", with or without an exception attached, and plain information lines.
 */
using System;
using log4net;

namespace Logger
{
    /// <summary>
    /// Writes the errors and notes of the parts through log4net, under the name given.
    /// </summary>
    public class ExceptionLogger
    {
        private ILog m_objLog;

        public ExceptionLogger(string p_strLoggerName)
        {
            // A null or empty name falls back to the logger named "ExceptionLogger", so GetLogger
            // never gets an empty name.
            m_objLog = LogManager.GetLogger(string.IsNullOrEmpty(p_strLoggerName) ? "ExceptionLogger" : p_strLoggerName);
        }

        public void LogError(string p_strClassName, string p_strMethodName, Exception p_objException)
        {
            // A null exception leaves the text after the colon empty, e.g. "Reader->Open: ", and
            // that null goes on to log4net as the exception.
            m_objLog.Error(p_strClassName + "->" + p_strMethodName + ": " + (p_objException == null ? "" : p_objException.Message), p_objException);
        }

        public void LogError(string p_strClassName, string p_strMethodName, string p_strMessage)
        {
            m_objLog.Error(p_strClassName + "->" + p_strMethodName + ": " + p_strMessage);
        }

        public void LogError(string p_strClassName, string p_strMethodName, string p_strMessage, Exception p_objException)
        {
            m_objLog.Error(p_strClassName + "->" + p_strMethodName + ": " + p_strMessage, p_objException);
        }

        public void LogInformation(string p_strMessage)
        {
            m_objLog.Info(p_strMessage);
        }
    }
}
