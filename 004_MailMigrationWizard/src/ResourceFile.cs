using System;
using System.Text;
using System.IO;

using System.Windows.Forms;

using PelneFen;

namespace MailMigrationWizard
{
    /// <summary>
    /// Resource file class
    /// All the strings are declaired if this class
    /// </summary>

    internal static class ResourceFile
    {
        #region common variables        

        /// <summary>
        /// Must be assigned before any property below is read, because every getter dereferences it
        /// without a null check and would throw NullReferenceException while it is still null.
        /// </summary>
        internal static ClassResourceManager ResourceStrManager = null;

        /// <summary>
        /// Every lookup in this class passes this fixed culture, so the strings returned do not
        /// follow the user's or the thread's UI culture.
        /// </summary>
        private const string AppLanguage = "en-US";

        #endregion

        #region Properties

        // Properties......................................

        /// <summary>
        /// Company Name
        /// </summary>
        internal static string COMPANY_NAME
        {
             get
            {
                // The key string must match the resource entry name exactly. A renamed or
                // misspelled key is only noticed at run time, when this lookup happens.
                return ResourceStrManager.GetString("COMPANY_NAME", AppLanguage);
            }
        }
        /// <summary>
        /// Application Title
        /// </summary>

        internal static string APP_TITLE
        {
             get
            {
                // Each read does a fresh lookup rather than returning a cached value, so a
                // replaced ResourceStrManager is seen on the next access.
                return ResourceStrManager.GetString("APP_TITLE", AppLanguage);
            }
        }

        /// <summary>
        /// Applicatino Version
        /// </summary>
        internal static string APP_VERSION
        {
             get
            {
                // The looked-up value is returned as it is, with no parsing or formatting as a
                // version number.
                string strAPPVer = ResourceStrManager.GetString("APP_VERSION", AppLanguage);              
                return strAPPVer;
            }
        }

        /// <summary>
        /// NSF Filter String
        /// </summary>
        internal static string NSF_FILTER
        {
             get
            {
                // Returned as it comes from the resource manager. Whatever consumes it relies on
                // the resource text already being in the form it expects.
                return ResourceStrManager.GetString("NSF_FILTER", AppLanguage);
            }
        }        

        /// <summary>
        /// Nsf File Already added
        /// </summary>
        internal static string NSF_FILE_ALREADY_ADDED
        {
             get
            {
                // Message text only. Detecting a file that was already added happens in the
                // caller, not here.
                return ResourceStrManager.GetString("NSF_FILE_ALREADY_ADDED", AppLanguage);
            }
        }       

        /// <summary>
        /// Enter Domino server ip
        /// </summary>
        internal static string ENTER_DOMINO_SERVR_IP
        {
             get
            {
                // The key spelling SERVR must stay as it is so that it matches the resource entry
                // name.
                return ResourceStrManager.GetString("ENTER_DOMINO_SERVR_IP", AppLanguage);
            }
        }

        /// <summary>
        /// Enter password
        /// </summary>
        internal static string ENTER_PASSWORD
        {
             get
            {
                // Prompt text only. This class holds no credential values.
                return ResourceStrManager.GetString("ENTER_PASSWORD", AppLanguage);
            }
        }        

        /// <summary>
        /// Enter searching text
        /// </summary>
        internal static string ENTER_SEARCHING_TEXT
        {
             get
            {
                // Key and property name are identical here, which is the pattern most getters in
                // this class follow.
                return ResourceStrManager.GetString("ENTER_SEARCHING_TEXT", AppLanguage);
            }
        }        

        internal static string SELECT_NSF_FILE
        {
             get
            {
                return ResourceStrManager.GetString("SELECT_NSF_FILE", AppLanguage);
            }
        }

        /// <summary>
        /// Select Pst
        /// </summary>
        internal static string SELECT_PST_FILE
        {
             get
            {
                return ResourceStrManager.GetString("SELECT_PST_FILE", AppLanguage);
            }
        }

        /// <summary>
        /// Invalid Credentials
        /// </summary>
        internal static string LOTUS_NOTES_INVALID_CREDENTIALS
        {
             get
            {
                // Key names are case-sensitive literals, so they must be kept in step with the
                // resource entries when renamed.
                return ResourceStrManager.GetString("LOTUS_NOTES_INVALID_CREDENTIALS", AppLanguage);
            }
        }
        
        /// <summary>
        /// Select Dominouser
        /// </summary>
        internal static string SELECT_DOMINO_MAILBOX
        {
             get
            {
                // Message shown by callers. This getter does no selection logic of its own.
                return ResourceStrManager.GetString("SELECT_DOMINO_MAILBOX", AppLanguage);
            }
        }
        /// <summary>
        /// Select Invalid Email Filter
        /// </summary>
        internal static string INVALID_EMAIL_FILTER
        {
             get
            {
                // The five INVALID_*_FILTER getters each read a separate key, one per item type,
                // so each can be localized on its own.
                return ResourceStrManager.GetString("INVALID_EMAIL_FILTER", AppLanguage);
            }
        }
        /// <summary>
        /// Select Invalid Calendar Filter
        /// </summary>
        internal static string INVALID_CALENDAR_FILTER
        {
             get
            {
                return ResourceStrManager.GetString("INVALID_CALENDAR_FILTER", AppLanguage);
            }
        }
        /// <summary>
        /// Select Invalid Task Filter
        /// </summary>
        internal static string INVALID_TASK_FILTER
        {
             get
            {
                return ResourceStrManager.GetString("INVALID_TASK_FILTER", AppLanguage);
            }
        }
        /// <summary>
        /// Select Invalid Journal Filter
        /// </summary>
        internal static string INVALID_JOURNAL_FILTER
        {
             get
            {
                return ResourceStrManager.GetString("INVALID_JOURNAL_FILTER", AppLanguage);
            }
        }
        /// <summary>
        /// Select Invalid Contact Filter
        /// </summary>
        internal static string INVALID_CONTACT_FILTER
        {
             get
            {
                return ResourceStrManager.GetString("INVALID_CONTACT_FILTER", AppLanguage);
            }
        }
        /// <summary>
        /// Select at least one duplicate contact option
        /// </summary>
        internal static string SELECT_ATLEAST_ONE_DUPLICATE_CONTACT
        {
             get
            {
                // The key spelling ATLEAST must stay as it is so that it matches the resource
                // entry.
                return ResourceStrManager.GetString("SELECT_ATLEAST_ONE_DUPLICATE_CONTACT", AppLanguage);
            }
        }
        /// <summary>
        /// Check Advance Settings
        /// </summary>
        internal static string INVALID_ADVANCE_SETTINGS
        {
             get
            {
                return ResourceStrManager.GetString("INVALID_ADVANCE_SETTINGS", AppLanguage);
            }
        }
        /// <summary>
        /// Invalid admin credentials
        /// </summary>
        internal static string EXCH_ADMIN_CREDENTIAL_NOT_SUBMIT
        {
             get
            {
                // The blank line after the return has no effect. Like the rest, the getter only
                // performs the lookup.
                return ResourceStrManager.GetString("EXCH_ADMIN_CREDENTIAL_NOT_SUBMIT", AppLanguage);

            }
        }

        /// <summary>
        /// Enter exchange mailbox id to export to nsf.
        /// </summary>
        internal static string ENTER_EXCHMAILBOX_TO_NSF
        {
             get
            {
                return ResourceStrManager.GetString("ENTER_EXCHMAILBOX_TO_NSF", AppLanguage);

            }
        }
        /// <summary>
        /// Enter Office365 credentials to export to nsf.
        /// </summary>
        internal static string ENTER_OFFICE365_CRED_TO_NSF
        {
             get
            {
                return ResourceStrManager.GetString("ENTER_OFFICE365_CRED_TO_NSF", AppLanguage);

            }
        }
        /// <summary>
        /// Enter Office365 mailbox id to export to nsf.
        /// </summary>
        internal static string ENTER_OFFICE365_USERID_TO_NSF
        {
             get
            {
                return ResourceStrManager.GetString("ENTER_OFFICE365_USERID_TO_NSF", AppLanguage);

            }
        }
        /// <summary>
        /// Validate destination file name
        /// </summary>
        internal static string SELECT_VALID_DESTINATION_PATH
        {
             get
            {
                // Validating the path is the caller's job. This getter only supplies the text of
                // the message.
                return ResourceStrManager.GetString("SELECT_VALID_DESTINATION_PATH", AppLanguage);
            }
        }
        /// <summary>
        /// Invalid split value.
        /// </summary>
        internal static string ENTER_SPLIT_VALUE
        {
             get
            {
                // Text only. The split value's range is checked by the caller, not here.
                return ResourceStrManager.GetString("ENTER_SPLIT_VALUE", AppLanguage);
            }
        }       
        /// <summary>
        /// Option not selected
        /// </summary>
        internal static string SELECT_ATLEAST_ONE_OPTION
        {
             get
            {
                return ResourceStrManager.GetString("SELECT_ATLEAST_ONE_OPTION", AppLanguage);
            }
        }
        /// <summary>
        /// Email category
        /// </summary>
        internal static string SELECT_EMAIL_CATEGORY
        {
             get
            {
                return ResourceStrManager.GetString("SELECT_EMAIL_CATEGORY", AppLanguage);
            }
        }
        /// <summary>
        /// Contact category
        /// </summary>
        internal static string SELECT_CONTACT_CATEGORY
        {
             get
            {
                return ResourceStrManager.GetString("SELECT_CONTACT_CATEGORY", AppLanguage);
            }
        }
        /// <summary>
        /// Calendar category
        /// </summary>
        internal static string SELECT_CALENDAR_CATEGORY
        {
             get
            {
                return ResourceStrManager.GetString("SELECT_CALENDAR_CATEGORY", AppLanguage);
            }
        }
        /// <summary>
        /// Journal category
        /// </summary>
        internal static string SELECT_JOURNAL_CATEGORY
        {
             get
            {
                return ResourceStrManager.GetString("SELECT_JOURNAL_CATEGORY", AppLanguage);
            }
        }
        /// <summary>
        /// Task category
        /// </summary>
        internal static string SELECT_TASK_CATEGORY
        {
             get
            {
                return ResourceStrManager.GetString("SELECT_TASK_CATEGORY", AppLanguage);
            }
        }
        /// <summary>
        /// Less Disk Space
        /// </summary>
        internal static string DESTINATION_HAVING_LOW_DISK_SPACE
        {
             get
            {
                // The message is fixed text. Any disk-space check and its threshold are decided by
                // the caller.
                return ResourceStrManager.GetString("DESTINATION_HAVING_LOW_DISK_SPACE", AppLanguage);
            }
        }        
        /// <summary>
        /// Limitation of demo version
        /// </summary>
        internal static string DEMO_VERSION_LIMITATION
        {
             get
            {
                // Resource text only. Nothing in this class applies the demo limit itself.
                return ResourceStrManager.GetString("DEMO_VERSION_LIMITATION", AppLanguage);
            }
        }       

		/// <summary>
        /// Application Name
        /// </summary>
        internal static string APP_NAME
        {
             get
            {
                return ResourceStrManager.GetString("APP_NAME", AppLanguage);
            }
        }

        /// <summary>
        /// Migration completed successfully
        /// </summary>
        internal static string MIGRATION_COMPLETED_SUCCESSFULLY
        {
             get
            {
                return ResourceStrManager.GetString("MIGRATION_COMPLETED_SUCCESSFULLY", AppLanguage);
            }
        }        

        /// <summary>
        /// Partial export completed...Add more nsf
        /// </summary>
        internal static string EXPORT_MORE_NSF_FILES
        {
            // The get accessor sits at a different indent from the others, which makes no
            // difference to how it compiles or runs.
            get
            {
                return ResourceStrManager.GetString("EXPORT_MORE_NSF_FILES", AppLanguage);
            }
        }

        /// <summary>
        /// Unable to export nsf
        /// </summary>
        internal static string UNABLE_TO_EXPORT_NSF_FILES
        {
             get
            {
                return ResourceStrManager.GetString("UNABLE_TO_EXPORT_NSF_FILES", AppLanguage);
            }
        }

        /// <summary>
        /// No selection in Email format, Display Name or EMail Address 
        /// </summary>
        internal static string SELECT_SMTP_FORMAT
        {
             get
            {
                return ResourceStrManager.GetString("SELECT_SMTP_FORMAT", AppLanguage);
            }
        }

        /// <summary>
        /// Enter domain name
        /// </summary>
        internal static string ENTER_DOMAIN_NAME
        {
             get
            {
                return ResourceStrManager.GetString("ENTER_DOMAIN_NAME", AppLanguage);
            }
        }

        /// <summary>
        /// Enter valid domain name
        /// </summary>
        internal static string ENTER_VALID_DOMAIN_NAME
        {
             get
            {
                return ResourceStrManager.GetString("ENTER_VALID_DOMAIN_NAME", AppLanguage);
            }
        }

        /// <summary>
        /// Select valid csv file
        /// </summary>
        internal static string SELECT_VALID_CSV_FILE
        {
             get
            {
                return ResourceStrManager.GetString("SELECT_VALID_CSV_FILE", AppLanguage);
            }
        }

        /// <summary>
        /// Enter folder name for mapping
        /// </summary>
        internal static string SELECT_FOLDER_FOR_MAPPING
        {
             get
            {
                return ResourceStrManager.GetString("SELECT_FOLDER_FOR_MAPPING", AppLanguage);
            }
        }

        /// <summary>
        /// Enter already mapped folder name
        /// </summary>
        internal static string ENTER_MAPPED_FOLDER
        {
             get
            {
                return ResourceStrManager.GetString("ENTER_MAPPED_FOLDER", AppLanguage);
            }
        }

        /// <summary>
        /// TEMP FOLDER TO ADD PST OR NSF FILES READ FROM EXPORTED FILE
        /// </summary>
        internal static string TEMP_FOLDER_NAME
        {
             get
            {
                // The folder name comes from the resource file, so changing that entry changes
                // where callers build their temporary folder.
                return ResourceStrManager.GetString("TEMP_FOLDER_NAME", AppLanguage);
            }
        }

        /// <summary>
        /// Requried names file to get all the users from domain
        /// </summary>
        internal static string NAMES_FILE_NOT_ADDED
        {
             get
            {
                // Key names here must stay the same as in the resource entries, just as for all
                // the others in this class.
                return ResourceStrManager.GetString("NAMES_FILE_NOT_ADDED", AppLanguage);
            }
        }

        /// <summary>
        /// Enter atleast one folder required to get selected folder details from pst
        /// </summary>
        internal static string ENTER_INCLUDE_FOLDER_LIST
        {
             get
            {
                return ResourceStrManager.GetString("ENTER_INCLUDE_FOLDER_LIST", AppLanguage);
            }
        }

        /// <summary>
        /// Check admin credentials and ip address
        /// </summary>
        internal static string CHECK_ADMIN_CREDENTIALS_AND_IP_ADD
        {
             get
            {
                return ResourceStrManager.GetString("CHECK_ADMIN_CREDENTIALS_AND_IP_ADD", AppLanguage);
            }
        }

        /// <summary>
        /// Select exchange version
        /// </summary>
        internal static string SELECT_EXCHANGE_VERSION
        {
             get
            {
                return ResourceStrManager.GetString("SELECT_EXCHANGE_VERSION", AppLanguage);
            }
        }

        /// <summary>
        /// Enter Office365 admin id and password
        /// </summary>
        internal static string ENTER_OFFICE365_ADMINID_PASS
        {
             get
            {
                return ResourceStrManager.GetString("ENTER_OFFICE365_ADMINID_PASS", AppLanguage);
            }
        }

        /// <summary>
        /// Report saved
        /// </summary>
        internal static string REPORT_SAVED_SUCCESSFULLY
        {
             get
            {
                return ResourceStrManager.GetString("REPORT_SAVED_SUCCESSFULLY", AppLanguage);
            }
        }

        /// <summary>
        /// stop exporting process
        /// </summary>
        internal static string STOP_EXPORTING_PROCESS
        {
             get
            {
                // This is the last getter in the class. New messages follow the same pattern of
                // the key equal to the property name, with AppLanguage as the culture.
                return ResourceStrManager.GetString("STOP_EXPORTING_PROCESS", AppLanguage);
            }
        }

        #endregion
    }
}
