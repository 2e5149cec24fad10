/*
 * Decrypts mail content protected with OpenPGP or S/MIME, and detects which of the two a mail item
 * uses. DecryptContent dispatches on the requested method. PGP input goes through
 * DecryptString_PGP or DecryptFile_PGP, which validate the inputs, open the key file and pass both
 * streams to DecryptStream. DecryptStream finds a matching secret key, unwraps compression and
 * writes the literal data through WriteDecryptContent. S/MIME input goes through DecryptEml_SMIME,
 * which registers a PFX on a Chilkat Email, loads the .eml and saves the result over the same
 * path. Outcomes are recorded in a DecryptReturnParam through setError and failures are logged to
 * m_objLog, so callers of DecryptContent read the result object instead of catching exceptions.
 */
using System;
using System.Linq;
using System.Text;
using Logger;
using System.IO;
using Org.BouncyCastle.Bcpg.OpenPgp;
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Utilities.IO;
using TORTEZA.MailExaminerCommon;
using Chilkat;

namespace Decryption
{
    public class Decrypt
    {
        #region member_variables
        /// <summary>
        /// One logger is shared by every method here, and Validation receives it as a parameter so
        /// its errors land in the same log.
        /// </summary>
        public ExceptionLogger m_objLog = new ExceptionLogger("");
        #endregion member_variables

        /// <summary>
        /// Function to Decrypt the email content from PGP Inline and SMIME
        /// </summary>
        /// <returns> Result object which holds the success or failure of the decryption </returns>
        public DecryptReturnParam DecryptContent(DecryptParam p_obj)
        {
            DecryptReturnParam object_Return = null;
            try
            {
                // Any method value other than PGP or SMIME, including None, matches no case, so
                // null is returned.
                switch (p_obj.m_enmu_encryptionAlgorithm)
                {
                    case EncryptionMethods.PGP:
                        // In string mode m_input is the armored message text and the plaintext
                        // ends up in m_decryptedData; otherwise m_input is a file path and the
                        // plaintext is written to m_outputFile.
                        if (p_obj.m_inStringFormat)
                            object_Return = DecryptString_PGP(p_obj);
                        else
                            object_Return = DecryptFile_PGP(p_obj);
                        break;
                    case EncryptionMethods.SMIME:
                        object_Return = DecryptEml_SMIME(p_obj);
                        break;
                }
            }
            catch (Exception Ex)
            {
                // Reached for failures that escape the per-method handling, for example a null
                // p_obj, which throws at the switch; a result object is created here because none
                // was assigned yet.
                m_objLog.LogError("Decryption{}", "DecryptFile", Ex);
                if (object_Return == null)
                    object_Return = new DecryptReturnParam();
                object_Return.setError(false, Ex.Message);
            }
            return object_Return;
        }//end of DecryptContent
        #region Decrypt_PGP
        /// <summary>
        /// Function to Decrypt the PGP Inline Encrypted Content
        /// </summary>
        /// <returns> Result object which holds the success or failure of the decryption </returns>
        internal DecryptReturnParam DecryptString_PGP(DecryptParam p_obj)
        {
            DecryptReturnParam object_Return = null;
            Validation object_Valid = null;
            byte[] bodycontent = null;
            MemoryStream Stream_Body = null;
            try
            {
                // A null argument returns null rather than a result object.
                if (p_obj == null)
                    return object_Return;
                object_Return = new DecryptReturnParam();
                object_Valid = new Validation();
                // Each check writes its own error into object_Return when it fails; the output
                // path check applies only when the plaintext goes to a file.
                if (object_Valid.ValidatePGPBody(m_objLog, p_obj.m_input, object_Return))
                    if (object_Valid.ValidatePrivateKey(m_objLog, p_obj.m_privateKeyFile, object_Return))
                        if (!p_obj.m_inStringFormat)
                        {
                            if (!object_Valid.ValidateOutputFilePath(m_objLog, p_obj.m_outputFile, object_Return))
                                return object_Return;
                        }

                // Armor headers and base64 lines are plain ASCII, so this encoding keeps them
                // intact; any non-ASCII character would become a question mark.
                bodycontent = Encoding.ASCII.GetBytes(p_obj.m_input);
                Stream_Body = new MemoryStream(bodycontent);
                using (Stream privateKeyStream = File.OpenRead(p_obj.m_privateKeyFile))
                {
                    // On success m_isDecrypted becomes true and the message field carries a
                    // success text instead of null; on failure DecryptStream has already recorded
                    // the error.
                    if (DecryptStream(Stream_Body, privateKeyStream, p_obj.m_passPhrase, p_obj.m_outputFile, p_obj.m_inStringFormat, object_Return))
                        object_Return.setError(true, "Successfully Decrypted.");
                }
            }
            catch (Exception Ex)
            {
                m_objLog.LogError("Decryption{}", Constants.DecryptFileLogMsg, Ex);
                object_Return.setError(false, Ex.Message);
            }
            return object_Return;
        }
        /// <summary>
        /// File counterpart of DecryptString_PGP: m_input is the path of an encrypted file, armored
        /// or binary, which is streamed rather than read into memory.
        /// </summary>
        internal DecryptReturnParam DecryptFile_PGP(DecryptParam p_obj)
        {
            DecryptReturnParam object_Return = null;
            try
            {
                if (p_obj == null)
                    return object_Return;
                object_Return = new DecryptReturnParam();
                Validation object_Valid = new Validation();
                if (object_Valid.ValidateInputFile(m_objLog, p_obj.m_input, object_Return))
                    if (object_Valid.ValidatePrivateKey(m_objLog, p_obj.m_privateKeyFile, object_Return))
                        if (!p_obj.m_inStringFormat)
                        {
                            if (!object_Valid.ValidateOutputFilePath(m_objLog, p_obj.m_outputFile, object_Return))
                                return object_Return;
                        }
                // The nested using blocks close the key stream and then the input stream once
                // DecryptStream returns.
                using (Stream inputStream = File.OpenRead(p_obj.m_input))
                {
                    using (Stream privateKeyStream = File.OpenRead(p_obj.m_privateKeyFile))
                    {
                        if (DecryptStream(inputStream, privateKeyStream, p_obj.m_passPhrase, p_obj.m_outputFile, p_obj.m_inStringFormat, object_Return))
                            object_Return.setError(true, "Successfully Decrypted.");
                    }
                }
            }
            catch (Exception Ex)
            {
                m_objLog.LogError("Decryption{}", Constants.DecryptFileLogMsg, Ex);
                object_Return.setError(false, Ex.Message);
            }
            return object_Return;
        }

        /// <summary>
        /// Returns true only after literal data has been written, and every false return has
        /// already set the error on object_Return. Only PgpException is caught here; other
        /// exceptions, such as an InvalidCastException from an unexpected packet, pass to the
        /// calling method's catch.
        /// </summary>
        internal bool DecryptStream(Stream p_inputStream, Stream p_privateKeyStream, string p_passPhrase, string p_outputFile,
            bool p_inString, DecryptReturnParam object_Return)
        {
            PgpObjectFactory pgpFac = null;
            PgpEncryptedDataList enc = null;
            PgpObject obj = null;
            PgpPrivateKey sKey = null;
            PgpPublicKeyEncryptedData pbe = null;
            PgpSecretKeyRingBundle pgpSec = null;
            try
            {
                // GetDecoderStream looks at the leading bytes and strips ASCII armor when it is
                // present, so armored and binary input both work.
                pgpFac = new PgpObjectFactory(PgpUtilities.GetDecoderStream(p_inputStream));
                try
                {
                    // The whole key file is parsed into one bundle so any key in it can match a
                    // recipient key ID in the message.
                    pgpSec = new PgpSecretKeyRingBundle(PgpUtilities.GetDecoderStream(p_privateKeyStream));
                }
                catch (Exception secEX)
                {
                    m_objLog.LogError("Decryption{}", "DecryptStream", "Invalid Private key - " + secEX);
                    object_Return.setError(false, "Invalid Private key");
                    return false;
                }
                try
                {
                    if (pgpFac != null)
                        obj = pgpFac.NextPgpObject();
                    // the first object might be a PGP marker packet.
                }
                catch (Exception BodyEX)
                {
                    m_objLog.LogError("Decryption{}", "DecryptStream", "Invalid Body Content - " + BodyEX);
                    object_Return.setError(false, "Invalid Body Content");
                    return false;
                }
                // If the first object is not the encrypted data list, the next one is taken;
                // anything other than a list there makes the cast throw.
                if (obj is PgpEncryptedDataList)
                    enc = (PgpEncryptedDataList)obj;
                else
                    enc = (PgpEncryptedDataList)pgpFac.NextPgpObject();

                // Recipients are tried in message order, and the loop stops at the first one whose
                // key ID is in the bundle. A wrong passphrase for that key throws from
                // ExtractPrivateKey and ends up in the PgpException catch; the loop does not move
                // on to the next recipient.
                foreach (PgpPublicKeyEncryptedData pked in enc.GetEncryptedDataObjects())
                {
                    sKey = FindSecretKey(pgpSec, pked.KeyId, p_passPhrase.ToCharArray());
                    if (sKey != null)
                    {
                        pbe = pked;
                        break;
                    }
                }
                // Reached when no recipient key ID appears in the key file, or when the list holds
                // no entries.
                if (sKey == null)
                {
                    ArgumentException object_Excep = new ArgumentException("Secret key for message not found.");
                    m_objLog.LogError("Decryption{}", "DecryptStream", object_Excep);
                    object_Return.setError(false, object_Excep.Message);
                    return false;
                }

                // The clear stream stays open while plainFact reads from it below; the input stream
                // under it is closed by the caller.
                PgpObjectFactory plainFact = new PgpObjectFactory(pbe.GetDataStream(sKey));

                // The decrypted payload is either compressed data wrapping the message or the
                // literal data itself; both branches end in WriteDecryptContent.
                PgpObject message = plainFact.NextPgpObject();
                if (message is PgpCompressedData)
                {
                    PgpCompressedData cData = (PgpCompressedData)message;
                    PgpObjectFactory compressedFact = new PgpObjectFactory(cData.GetDataStream());
                    message = compressedFact.NextPgpObject();
                    // For signed then compressed content, the one-pass signature list is skipped
                    // and the next packet is taken as the literal data.
                    if (message is PgpOnePassSignatureList)
                    {
                        message = compressedFact.NextPgpObject();
                        PgpLiteralData Lidata = null;
                        Lidata = (PgpLiteralData)message;
                        if (!WriteDecryptContent(Lidata, p_inString, p_outputFile, object_Return))
                            return false;
                    }
                    else
                    {
                        // Unsigned compressed content: the first inner packet must be literal data
                        // or the cast throws.
                        PgpLiteralData Lidata = null;
                        Lidata = (PgpLiteralData)message;
                        if (!WriteDecryptContent(Lidata, p_inString, p_outputFile, object_Return))
                            return false;
                    }
                }
                else if (message is PgpLiteralData)
                {
                    PgpLiteralData Lidata = null;
                    Lidata = (PgpLiteralData)message;
                    if (!WriteDecryptContent(Lidata, p_inString, p_outputFile, object_Return))
                        return false;
                }
                else if (message is PgpOnePassSignatureList)
                {
                    // A signature list outside compression is rejected here, whereas the
                    // compressed branch skips it.
                    PgpException Obj_Excep = new PgpException("Encrypted message contains a signed message - not literal data.");
                    m_objLog.LogError("Decryption{}", "DecryptStream", Obj_Excep);
                    object_Return.setError(false, Obj_Excep.Message);
                    return false;
                }
                else
                {
                    PgpException Obj_Excep = new PgpException("Message is not a simple encrypted file - type unknown.");
                    m_objLog.LogError("Decryption{}", "DecryptStream", Obj_Excep);
                    object_Return.setError(false, Obj_Excep.Message);
                    return false;
                }
                return true;
            }
            catch (PgpException pEx)
            {
                m_objLog.LogError("Decryption{}", "DecryptStream", pEx);
                object_Return.setError(false, pEx.Message);
                return false;
            }
        }
        #endregion Decrypt_PGP
        #region Decrypt_SMIME
        /// <summary>
        /// Decrypts an S/MIME .eml in place, so the input path is both read and rewritten. The .eml
        /// and .pfx paths are checked first, then the PFX and its password are registered on a
        /// Chilkat Email before the message is loaded.
        /// </summary>
        internal DecryptReturnParam DecryptEml_SMIME(DecryptParam p_obj)
        {
            DecryptReturnParam object_Return = null;

            try
            {
                if (p_obj == null)
                    return object_Return;
                object_Return = new DecryptReturnParam();
                Validation object_Valid = new Validation();

                // A failed check has recorded its error, and the result is returned as it is.
                if (object_Valid.bool_IsEml(m_objLog, p_obj.m_input, object_Return))
                    if (object_Valid.bool_IsPfx(m_objLog, p_obj.m_privateKeyFile, object_Return))
                    {
                        string pfxFile = p_obj.m_privateKeyFile;
                        string pfxPassword = p_obj.m_passPhrase;
                        Email email = new Email();
                        #region New
                        // The PFX is registered before LoadEml so its key is available while the
                        // message is loaded.
                        bool success = email.AddPfxSourceFile(pfxFile, pfxPassword);
                        if (success != true)
                        {
                            // The message text does not distinguish a bad certificate file from a
                            // wrong password, and the log entry reuses the validation method name.
                            ArgumentNullException exCert = new ArgumentNullException("Invalid Certificate or Password");
                            m_objLog.LogError("Validation{}", "bool_validate_path", exCert);
                            object_Return.setError(false, exCert.Message);
                        }
                        else if (!email.LoadEml(p_obj.m_input))
                        {
                            ArgumentNullException exEmail = new ArgumentNullException("Unalbe to load " + p_obj.m_input + " Eml");
                            m_objLog.LogError("Validation{}", "bool_validate_path", exEmail);
                            object_Return.setError(false, exEmail.Message);
                        }
                        else
                        {
                            // A failed save throws out of SaveDecryptedEml, so the catch below
                            // reports it instead of this success.
                            SaveDecryptedEml(email, p_obj.m_input);
                            // Success is recorded with a null message, unlike the PGP path, which
                            // stores a success text.
                            object_Return.setError(true, null);
                        }
                        #endregion New
                    }
            }
            catch (Exception Ex)
            {
                m_objLog.LogError("Decryption{}", "DecryptEml", Ex);
                object_Return.setError(false, Ex.Message);
            }
            return object_Return;
        }
        #endregion Decrypt_SMIME
        #region util_functions
        /// <summary>
        /// Returns null when the bundle has no secret key with this ID; ExtractPrivateKey decrypts
        /// the stored key with the passphrase and throws a PgpException when the passphrase is
        /// wrong.
        /// </summary>
        private PgpPrivateKey FindSecretKey(PgpSecretKeyRingBundle pgpSec, long keyId, char[] pass)
        {
            PgpSecretKey pgpSecKey = pgpSec.GetSecretKey(keyId);

            if (pgpSecKey == null)
                return null;
            return pgpSecKey.ExtractPrivateKey(pass);
        }

        /// <summary>
        /// The original file is deleted first, so if SaveEml fails the input file is gone; the
        /// error is logged and thrown on to the caller.
        /// </summary>
        private void SaveDecryptedEml(Email p_email, string f_strEmlFilePath)
        {
            try
            {
                if (File.Exists(f_strEmlFilePath))
                    File.Delete(f_strEmlFilePath);
                if (!p_email.SaveEml(f_strEmlFilePath))
                {
                    throw new Exception("Error while Saving Decrypted Eml");
                }
            }
            catch (Exception Ex)
            {
                // Only the message text is logged here; the caller logs the full exception again
                // after the rethrow.
                m_objLog.LogError("Decryption{}", "SaveDecryptedEml", Ex.Message);
                throw;
            }
        }
        /// <summary>
        /// Copies the literal packet's content into m_decryptedData in string mode or into
        /// p_outputFile otherwise. Returns false with the error recorded on any exception, so
        /// DecryptStream can simply propagate the result.
        /// </summary>
        internal bool WriteDecryptContent(PgpLiteralData p_literalData, bool p_inString, string p_outputFile, DecryptReturnParam object_Return)
        {
            try
            {
                Stream unc = p_literalData.GetInputStream();
                if (p_inString)
                {
                    // StreamReader decodes as UTF-8 unless a byte order mark says otherwise,
                    // whatever format flag the literal packet carries.
                    StreamReader objstrm = new StreamReader(unc);
                    object_Return.m_decryptedData = objstrm.ReadToEnd();
                }
                else
                {
                    // File.Create replaces an existing output file or creates a new one; its
                    // directory must already exist.
                    using (Stream fOut = File.Create(p_outputFile))
                        Streams.PipeAll(unc, fOut);
                }
                return true;
            }
            catch (PgpException p_e)
            {
                m_objLog.LogError("Decryption{}", "WriteDecryptContent", p_e);
                object_Return.setError(false, p_e.Message);
                return false;
            }
            catch (Exception Ex)
            {
                m_objLog.LogError("Decryption{}", "WriteDecryptContent", Ex);
                object_Return.setError(false, Ex.Message);
                return false;
            }
        }
        #endregion util_functions
        #region DetectEncryption
        /// <summary>
        /// PGP is tested before S/MIME, so a mail that matches both tests is reported as PGP. The
        /// item must be the mail type cast to below, or the cast throws.
        /// </summary>
        public EncryptionMethods DetectEncrypt(detectAlogrithmParams pObject_Params)
        {

            if (isOpenPGPEncrypted((TORTEZA.DalvoNix.Mail)pObject_Params.object_item))
            {
                return EncryptionMethods.PGP;
            }
            else if (isSMIMEEncrypted((TORTEZA.DalvoNix.Mail)pObject_Params.object_item))
            {
                return EncryptionMethods.SMIME;
            }
            else
            {
                return EncryptionMethods.None;
            }
        }
        /// <summary>
        /// Only the first non-empty field is examined, in the order body prefix, plain body, RTF
        /// body, HTML body, then attachments. Text fields must start with a fixed armor header and
        /// version line, matched exactly. A non-empty HTML body gives false at once. Example: a
        /// mail with an empty prefix and a plain body that starts differently returns false even
        /// when it has a .pgp attachment.
        /// </summary>
        private bool isOpenPGPEncrypted(TORTEZA.DalvoNix.Mail p_objMail)
        {
            if (!string.IsNullOrEmpty(p_objMail.BodyPrefix))
            {
                string strPGP = "-----BEGIN PGP MESSAGE-----\r\n" + "Version: Encryptomatic OpenPGP Add-in for MS Outlook";

                if (!string.IsNullOrEmpty(p_objMail.BodyPrefix) && p_objMail.BodyPrefix.StartsWith(strPGP))
                    return true;
            }
            else if (!string.IsNullOrEmpty(p_objMail.Body))
            {
                string strPGP = "-----BEGIN PGP MESSAGE-----\r\n" + "Version: Encryptomatic OpenPGP Add-in for MS Outlook";
                if (!string.IsNullOrEmpty(p_objMail.Body))
                {
                    if (p_objMail.Body.StartsWith(strPGP))
                        return true;
                }
            }
            else if (!string.IsNullOrEmpty(p_objMail.RTFBody))
            {
                // The RTF form expects the same header inside a fixed RTF preamble, with each
                // break written as a newline followed by a carriage return.
                string strPGP = "{\\rtf1\\ansi\\ansicpg1252\\fromtext \\fbidis \\deff0{\\fonttbl\n\r" +
                    "{\\f0\\fswiss Arial;}\n\r" +
                    "{\\f1\\fmodern Courier New;}\n\r" +
                    "{\\f2\\fnil\\fcharset2 Symbol;}\n\r" +
                    "{\\f3\\fmodern\\fcharset0 Courier New;}}\n\r" +
                    "{\\colortbl\\red0\\green0\\blue0;\\red0\\green0\\blue255;}\n\r" +
                    "\\uc1\\pard\\plain\\deftab360 \\f0\\fs20 -----BEGIN PGP MESSAGE-----\\par\n\r" +
                    "Version: Encryptomatic OpenPGP Add-in for MS Outlook 2.5.1.0";
                if (p_objMail.RTFBody.StartsWith(strPGP))
                    return true;
            }
            else if (!string.IsNullOrEmpty(p_objMail.HTMLBody))
            {
            }
            else if (p_objMail.AttachmentCount > 0)
            {
                // Only the first attachment is checked, by a case-sensitive .pgp suffix on its
                // display name.
                TORTEZA.DalvoNix.Attachment attachObj = p_objMail.Attachments[0];
                return attachObj.DisplayName.EndsWith(".pgp");
            }
            return false;
        }
        /// <summary>
        /// True only for exactly one attachment whose display name is smime.p7m in that exact case;
        /// the body is not inspected.
        /// </summary>
        private bool isSMIMEEncrypted(TORTEZA.DalvoNix.Mail p_objMail)
        {
            if (p_objMail.Attachments != null)
                if (p_objMail.Attachments.Count == 1)
                {
                    // this is a case for SMIME encryption 
                    TORTEZA.DalvoNix.Attachment objAttach = p_objMail.Attachments[0];
                    if (objAttach.DisplayName != null)
                        if (objAttach.DisplayName.Equals("smime.p7m"))
                            return true;
                }
            return false;
        }
        #endregion DetectEncryption
    }
}
