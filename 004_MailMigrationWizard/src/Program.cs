/*
 * Starts the wizard's main form from command-line arguments and logs, through a log4net logger,
 * any exception that escapes while it runs. A helper counts the processes sharing the current
 * process name to tell whether another copy is running.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using log4net;
using log4net.Config;

namespace MailMigrationWizard
{
    static class Program
    {
         private static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("MailMigrationWizard.Program");

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // Exactly two arguments are required, destination path first and email address
                // second; with any other count Main returns without showing a window.
                if (args .Length  == 2)
                {
                        string strDestinationPath = args[0];
                        string strEmailAddress = args[1];
                        
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);                     

                        // Run blocks on the message loop until the form closes, passing both
                        // arguments to the form's constructor in the same order.
                        Application.Run(new MainForm(strDestinationPath, strEmailAddress));
                }


            }
            catch (Exception objException)
            {
                m_objLogFile.Error("MailMigrationWizard.Program",objException);
            }
        }

        /// <summary>
        /// Check if app is already running
        /// </summary>
        /// <returns></returns>
        private static bool CheckIfAppRunning()
        {
            bool blRet = false;
             try
             {
                 // Get current process
                 string strCurrentProcessName = Process.GetCurrentProcess().ProcessName;

                 // Get all processes running on the local computer
                 Process[] localByNameProcesses = Process.GetProcessesByName(strCurrentProcessName);

                 // The list includes this process itself, so only a count above one means another
                 // process has the same name; for example, 2 found gives true.
                 if (localByNameProcesses.Length > 1)
                     blRet = true;

             }
             catch (Exception objException)
             {
                 // On failure the error is logged and the initial false is returned.
                 m_objLogFile.Error("MailMigrationWizard.Program->CheckIfAppRunning(): ", objException);
             }

            return blRet;
        }

    }
}
