/*
 * Checks decryption inputs before Decrypt uses them. Each method returns true when its check
 * passes. On failure it builds an exception only to get a message, logs it through the caller's
 * logger, writes it into the shared DecryptReturnParam as not decrypted, and returns false without
 * throwing. bool_IsEml and bool_IsPfx combine an extension test with bool_ISvalid_path, so the
 * outer check overwrites the message the inner one set.
 */
using System;
using Logger;
using System.IO;

namespace Decryption
{
    internal class Validation
    {
        #region PGP_body
        /// <summary>
        /// Requires the text to begin with the armor header, a CRLF and a fixed version line, the
        /// same string DetectEncrypt's plain-body test uses; null or empty text fails. Example:
        /// armor with a different version line, or with LF-only line endings, is refused.
        /// </summary>
        internal bool ValidatePGPBody(ExceptionLogger p_objLog, string p_body, DecryptReturnParam object_Return)
        {
            string strBodyPrefix = "-----BEGIN PGP MESSAGE-----\r\nVersion: Encryptomatic OpenPGP Add-in for MS Outlook";
            if (!string.IsNullOrEmpty(p_body))
                if (p_body.StartsWith(strBodyPrefix))
                    return true;
            ArgumentNullException object_exce = new ArgumentNullException("Invalid Body");
            p_objLog.LogError("Validation{}", "ValidatePGPBody", object_exce);
            object_Return.setError(false, object_exce.Message);
            return false;
        }
        #endregion PGP_body
        #region PGP_privatkey
        /// <summary>
        /// File.Exists returns false for null, empty or inaccessible paths and for directories, so
        /// each of these is reported as a missing key file. Only existence is checked here; the key
        /// content is parsed later in DecryptStream.
        /// </summary>
        internal bool ValidatePrivateKey(ExceptionLogger p_objLog, string p_privateKeyFile, DecryptReturnParam object_Return)
        {
            if (!File.Exists(p_privateKeyFile))
            {
                FileNotFoundException object_exce = new FileNotFoundException
                ("Private Key File[" + p_privateKeyFile + "] not found.");
                p_objLog.LogError("Validation{}", "ValidatePrivateKey", object_exce);
                object_Return.setError(false, object_exce.Message);
                return false;
            }
            return true;
        }
        #endregion PGP_privatkey
        #region PGP_InputPath
        /// <summary>
        /// Applies the same existence test to the encrypted input file for the file-based PGP path.
        /// </summary>
        internal bool ValidateInputFile(ExceptionLogger p_objLog, string p_inputFile, DecryptReturnParam object_Return)
        {
            if (!File.Exists(p_inputFile))
            {
                FileNotFoundException object_exce = new FileNotFoundException
                ("Private Key File[" + p_inputFile + "] not found.");
                p_objLog.LogError("Validation{}", "ValidateInputFile", object_exce);
                object_Return.setError(false, object_exce.Message);
                return false;
            }
            return true;
        }
        #endregion PGP_InputPath
        #region PGP_OutputPath
        /// <summary>
        /// Rejects only null or empty values; a path into a missing directory passes here and fails
        /// later when File.Create runs.
        /// </summary>
        internal bool ValidateOutputFilePath(ExceptionLogger p_objLog, string p_outputFile, DecryptReturnParam object_Return)
        {
            if (string.IsNullOrEmpty(p_outputFile))
            {
                ArgumentNullException object_exce = new ArgumentNullException
                ("Invalid Output File[" + p_outputFile + "] path.");
                p_objLog.LogError("Validation{}", "ValidateOutputFilePath", object_exce);
                object_Return.setError(false, object_exce.Message);
                return false;
            }
            return true;
        }
        #endregion PGP_OutputPath
        #region SMIME_Validation
        /// <summary>
        /// False, with the error recorded, when the extension is not .eml or the file is missing.
        /// </summary>
        internal bool bool_IsEml(ExceptionLogger p_objLog, string p_sFilePath, DecryptReturnParam object_Return)
        {
            // The extension is tested first, so a wrong extension fails without touching the disk,
            // and the comparison ignores case, so MAIL.EML passes. A null path makes GetExtension
            // return null and the Equals call throw, which DecryptEml_SMIME's catch reports.
            if (!(Path.GetExtension(p_sFilePath).Equals(".eml", StringComparison.InvariantCultureIgnoreCase))
                || !bool_ISvalid_path(p_objLog, p_sFilePath, object_Return))
            {
                ArgumentNullException object_exce = new ArgumentNullException
                    ("Invalid Output File[" + p_sFilePath + "] path.");
                p_objLog.LogError("Validation{}", "bool_validate_path", object_exce);
                object_Return.setError(false, object_exce.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The extension comparison ignores case, so ".Pfx" also matches ".pfx". False, with the
        /// error recorded, when the extension is wrong or the file is missing.
        /// </summary>
        internal bool bool_IsPfx(ExceptionLogger p_objLog, string p_sFilePath, DecryptReturnParam object_Return)
        {
            // Same two-step test as bool_IsEml, applied to the certificate file.
            if (!(Path.GetExtension(p_sFilePath).Equals(".Pfx", StringComparison.InvariantCultureIgnoreCase))
                 || !bool_ISvalid_path(p_objLog, p_sFilePath, object_Return))
            {
                ArgumentNullException object_exce = new ArgumentNullException
                    ("Invalid Output File[" + p_sFilePath + "] path.");
                p_objLog.LogError("Validation{}", "bool_validate_path", object_exce);
                object_Return.setError(false, object_exce.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Records an error and returns false for a missing file.
        /// </summary>
        internal bool bool_ISvalid_path(ExceptionLogger p_objLog, string p_sFilePath, DecryptReturnParam object_Return)
        {
            // Called by both extension checks once their extension test has passed.
            if (!File.Exists(p_sFilePath))
            {
                ArgumentNullException object_exce = new ArgumentNullException
                    ("Invalid Output File[" + p_sFilePath + "] path.");
                p_objLog.LogError("Validation{}", "bool_validate_path", object_exce);
                object_Return.setError(false, object_exce.Message);
                return false;
            }
            return true;
        }
        #endregion SMIME_Validation
    }
}
