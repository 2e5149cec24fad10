/*
 * Holds the first wizard step's settings so a session can be saved and restored through custom
 * ISerializable serialization. The default constructor prepares an empty table of NSF names and
 * selection flags. GetObjectData writes only that table and the demo flag, and the deserializing
 * constructor reads only those two back. The Domino server name, password and user-selection flag
 * therefore revert to their defaults after a restore.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace MailMigrationWizard
{
    [Serializable]
    public class SerializeFirstStepUsrCntrl : ISerializable
    {
        #region Variables

        //Export Domion user
        public bool m_IsSelectDominoUsers;
        public bool m_IsDemoVersion;
        
        //Domino export Details
        public string m_strDominoServerName;
        public string m_strDominoClientPassword;

        //SelectedNsfFiles
        public DataTable m_objSelNsfDataTable;


        #endregion

        #region Constructor
       
        /// <summary>
        /// Default Constructor
        /// </summary>
        public SerializeFirstStepUsrCntrl()
        {
            //Export Domino user
            m_IsSelectDominoUsers = false;
            m_IsDemoVersion = false;
            
            //Domino export Details
            m_strDominoServerName = "";
            m_strDominoClientPassword = "";

            //SelectedNsfFiles
            m_objSelNsfDataTable = null;

            // Each row pairs an NSF file name string with a bool selection flag; a restored
            // session replaces this table with the serialized one.
            m_objSelNsfDataTable = new DataTable();
            m_objSelNsfDataTable.Columns.Add("NSF Name", typeof(string));
            m_objSelNsfDataTable.Columns.Add("Selected", typeof(bool));
        }  
             
        
        #endregion
        #region ISerializable Members

        /// <summary>
        /// To save session 
        /// </summary>
        /// <param name="info">SerializationInfo Info</param>
        /// <param name="context">Streaming Context</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Any failure while adding values is swallowed, so a save can end with one or both
            // entries missing.
            try
            {
                info.AddValue("SelectedNsfFiles", m_objSelNsfDataTable); 

                info.AddValue ("IsDemoVersion", m_IsDemoVersion);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Construct the structures to remaining values
        /// </summary>
        /// <param name="info">SerializationInfo Info</param>
        /// <param name="cntxt">StreamingContext</param>
        public SerializeFirstStepUsrCntrl (SerializationInfo info, StreamingContext cntxt)
        {
            //Export Domino user
            m_IsSelectDominoUsers = false;
            m_IsDemoVersion = false;

            //Domino export Details
            m_strDominoServerName = "";
            m_strDominoClientPassword = "";

            //SelectedNsfFiles
            m_objSelNsfDataTable = null;

            // If a key is missing or a cast fails, the exception is swallowed. When the table read
            // fails, the table stays null, unlike after the default constructor. When only the
            // flag read fails, the table is kept and the flag stays false.
            try
            {
                m_objSelNsfDataTable = (DataTable)info.GetValue("SelectedNsfFiles", typeof(DataTable));
                m_IsDemoVersion = (bool)info.GetValue("IsDemoVersion", typeof(bool));
 
            }
            catch (System.Exception)
            {                
            }
        }

       

        #endregion
    }
}
