/*
 * Carries the inputs and results of a decryption call between the caller and Decrypt. DecryptParam
 * is filled once through its constructor, while DecryptReturnParam is created inside the library
 * and updated through setError as each step finishes.
 */
using TORTEZA.DalvoNix;
using TORTEZA.MailExaminerCommon;

namespace Decryption
{
    public class DecryptParam
    {
        #region MemberVariables
        /// <summary>
        /// A file path, or the armored message text when m_inStringFormat is true; for S/MIME it is
        /// the .eml path that gets overwritten.
        /// </summary>
        internal string m_input;
        internal string m_privateKeyFile;
        internal string m_passPhrase;
        internal string m_outputFile;
        internal bool m_inStringFormat;
        internal EncryptionMethods m_enmu_encryptionAlgorithm = EncryptionMethods.None;
        #endregion MemberVariables
        #region Constructors
        public DecryptParam(string p_input, string p_privateKeyFile, string p_passPhrase, string p_outputFile,
            bool p_inStringFormat, EncryptionMethods p_enmu_encryptionAlgorithm)
        {
            m_input = p_input;
            m_privateKeyFile = p_privateKeyFile;
            m_passPhrase = p_passPhrase;
            m_outputFile = p_outputFile;
            m_inStringFormat = p_inStringFormat;
            m_enmu_encryptionAlgorithm = p_enmu_encryptionAlgorithm;
        }
        #endregion Constructors
    }//end of class DecryptParm
    public class DecryptReturnParam
    {
        public string m_errorMessage;
        public string m_decryptedData;
        public bool m_isDecrypted;

        /// <summary>
        /// The flag is the success state, not an error flag: setError(true, text) records a
        /// success.
        /// </summary>
        internal void setError(bool p_isDecrypted, string p_message)
        {
            m_isDecrypted = p_isDecrypted;
            m_errorMessage = p_message;
        }
        internal DecryptReturnParam()
        {
            m_isDecrypted = false;
            m_errorMessage = null;
            m_decryptedData = null;
        }
    }
    public class detectAlogrithmParams
    {
        #region Member_Variables
        public GenericMessageItem object_item = null;
        #endregion Member_Variables
    }
}
