/*
 * Loads a DLL from a path, finds a factory class in it by simple name, and calls that class's
 * CreateInstance method by reflection, returning the result as a plain object. GetWriter checks
 * that the file exists, loads the assembly and filters its types; CheckBaseType confirms the
 * factory ancestry; Process builds and invokes the call. Every failure is logged through the
 * shared log4net logger and gives null instead of an exception.
 */
using System;
using System.IO;
using System.Reflection;
using log4net;
using log4net.Config;

namespace TORTEZA.WriterManager
{
    public class WriterManager
    {
        private const string CLASS_NAME = "WriterManager";

        public ILog m_objLogFile = LogManager.GetLogger(CLASS_NAME);

        public WriterManager()
        {
            m_objLogFile.Info("WriterManager() -> ");
            // Loads the log4net settings from the application's configuration file.
            XmlConfigurator.Configure();
        }

        /// <summary>
        /// p_type.BaseType.Name varies with Factory type
        /// </summary>
        private bool CheckBaseType(Type p_type)
        {
            if (p_type != null)
            {
                if (p_type.BaseType != null)
                {
                    if (p_type.BaseType.Name.ToLower().CompareTo("object") != 0)
                    {
                        if (p_type.BaseType.Name.CompareTo("IWriterFactory") == 0 || p_type.BaseType.Name.CompareTo("IMailboxWriterFactory") == 0)
                            return true;
                        else
                            return CheckBaseType(p_type.BaseType);

                    }
                    else
                        return false;
                }
            }
            return false;

        } // function CheckBaseType


        public object GetWriter(String p_strDLLFullPath, string FactoryClassName, object[] p_objParams)
        {
            m_objLogFile.Info("WriterManager -> GetWriter()");

            if (!File.Exists(p_strDLLFullPath))
            {
                m_objLogFile.Info("WriterManager() -> File does not Exists.");
                return null;
            }
            Assembly assembly = null;
            try
            {
                assembly = Assembly.LoadFile(p_strDLLFullPath);
            }
            catch (Exception e)
            {
                m_objLogFile.Error(e.Message + "\n" + e.StackTrace);
            }
            Type[] types = null;
            try
            {
                // If loading failed, assembly is still null here, so this throws; the catch logs
                // it and leaves types null, and the method returns null.
                types = assembly.GetTypes();
            }
            catch (Exception e)
            {
                m_objLogFile.Error(e.Message + "\n" + e.StackTrace);
            }
            if (types == null)
                return null;
            foreach (Type type in types)
            {
                try
                {
                    // Compares the case-sensitive simple name without the namespace. The first
                    // type that passes every check is used. An exception from one type is logged,
                    // and the loop moves on to the next type.
                    if (type.Name.Equals(FactoryClassName))
                    {
                        if (!type.IsInterface && type.IsClass)
                        {
                            if (CheckBaseType(type))
                            {
                                // Beyond the ancestry check, the direct base class must be
                                // abstract.
                                if (type.BaseType != null && type.BaseType.IsAbstract)
                                {
                                    return Process(type, type.Name, "CreateInstance", p_objParams);

                                } //if 

                            } // if 

                        } // if 

                    } // if 

                } // try 
                catch (Exception e)
                {
                    m_objLogFile.Error(e.Message);
                }

            } // foreach 

            return null;
        } //function GetWriter

        #region HelperFunctions

        private object Process(Type p_type, string className, string methodName, object[] parameterForTheMethod)
        {
            m_objLogFile.Info("WriterManager -> Process()");

            object returnValue = null;
            MethodInfo methodInfo = null;
            ConstructorInfo ci = null;
            object factory = null;

            Type[] types;

            int iCount = 0;
            try
            {
                #region Retrieve Types from Parameters

                // GetUpperBound(0) + 1 is the array length. A null parameterForTheMethod throws
                // here, the catch handles it, and the method returns null.
                types = new Type[parameterForTheMethod.GetUpperBound(0) + 1];


                foreach (object objParam in parameterForTheMethod)
                {
                    // A null argument leaves its slot null, and GetMethod throws
                    // ArgumentNullException for a null element in the types array.
                    if (objParam != null) types[iCount] = objParam.GetType();

                    iCount++;

                } // foreach 

                #endregion


                // Matches on exact runtime types: arguments { "a", 5 } look for
                // CreateInstance(String, Int32). When there is no match, methodInfo is null and
                // Invoke throws, which the catch logs.
                methodInfo = p_type.GetMethod(methodName, types);
                // Needs a public parameterless constructor, and a new factory is created on each
                // call.
                ci = p_type.GetConstructor(Type.EmptyTypes);
                factory = ci.Invoke(null);

                returnValue = methodInfo.Invoke(factory, parameterForTheMethod);

            }
            catch (Exception e)
            {
                m_objLogFile.Error(e.Message + "\n" + e.StackTrace);
            }
            finally
            {
                methodInfo = null;
                ci = null;
                factory = null;
                types = null;
            }

            // Null whenever any step failed, or when CreateInstance itself returned null.
            return returnValue;

        } // function Process
        #endregion



    } // class WriterManager

} // namespace TORTEZA.WriterManager
