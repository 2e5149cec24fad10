/*
 * Drives Decrypt.DecryptContent and DetectEncrypt against key material built during the test. A
 * fresh RSA pair becomes either a PGP secret key ring or a self-signed certificate in a PKCS#12
 * file, and BouncyCastle or MimeKit encrypts a short text to it. Each test instance owns a new
 * temp folder, which the constructor creates and Dispose removes with all its files. Every key,
 * message and output file lives in that folder. The PGP tests pass the armored message either
 * directly or as a file. The S/MIME test rewrites an .eml in place, so its failing calls come
 * before the one that succeeds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Decryption;
using MimeKit;
using MimeKit.Cryptography;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using TORTEZA.DalvoNix;
using TORTEZA.MailExaminerCommon;
using Xunit;

namespace MailMigration.Tests
{
    /// <summary>
    /// Decrypt.DecryptContent and DetectEncrypt, on keys, certificates and messages made here.
    /// </summary>
    public class DecryptionTests : IDisposable
    {
        /// <summary>
        /// Serves as both the passphrase of the PGP secret key and the password of the PKCS#12
        /// file; the failure cases pass "wrong" in its place.
        /// </summary>
        private const string PASS = "secret words";
        /// <summary>
        /// A GUID without dashes makes the folder unique per instance, and xUnit builds a new
        /// instance for each test, so tests never share files.
        /// </summary>
        private readonly string m_strDir = Path.Combine(Path.GetTempPath(), "dec" + Guid.NewGuid().ToString("N"));
        private readonly Decrypt m_objDecrypt = new Decrypt();

        public DecryptionTests()
        {
            Directory.CreateDirectory(m_strDir);
        }

        public void Dispose()
        {
            // The delete is recursive, so the key rings, messages and outputs a test wrote go away
            // with the folder.
            Directory.Delete(m_strDir, true);
        }

        private string PathOf(string p_strName)
        {
            return Path.Combine(m_strDir, p_strName);
        }

        private static AsymmetricCipherKeyPair NewRsaKey()
        {
            // Makes a 2048-bit RSA pair; the same helper feeds both the PGP key and the X.509
            // certificate.
            RsaKeyPairGenerator objGenerator = new RsaKeyPairGenerator();
            objGenerator.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            return objGenerator.GenerateKeyPair();
        }

        /// <summary>
        /// Writes a secret key ring to a file and returns the public key to encrypt to.
        /// </summary>
        private PgpPublicKey WriteKeyRing(string p_strPath)
        {
            // Wraps the pair as a general-purpose RSA PGP key stamped with the current time.
            PgpKeyPair objPair = new PgpKeyPair(PublicKeyAlgorithmTag.RsaGeneral, NewRsaKey(), DateTime.UtcNow);
            // The secret key is stored encrypted with AES-256 under PASS, so decryption only works
            // when the caller supplies that passphrase.
            PgpKeyRingGenerator objRing = new PgpKeyRingGenerator(PgpSignature.PositiveCertification, objPair, "ann@example.com",
                SymmetricKeyAlgorithmTag.Aes256, PASS.ToCharArray(), true, null, null, new SecureRandom());
            // Only the secret ring goes to disk; the public key is returned directly to the
            // encrypting side.
            File.WriteAllBytes(p_strPath, objRing.GenerateSecretKeyRing().GetEncoded());
            return objPair.PublicKey;
        }

        /// <summary>
        /// An armored PGP message with the add-in's header line and CRLF line ends, as the add-in
        /// writes them.
        /// </summary>
        private static string EncryptArmored(string p_strText, PgpPublicKey p_objKey)
        {
            // ToArray is read only after the armor's using block has closed, because the armor
            // footer is written on close; a MemoryStream's ToArray still works after the stream is
            // closed.
            MemoryStream objOut = new MemoryStream();
            using (ArmoredOutputStream objArmor = new ArmoredOutputStream(objOut))
            {
                // Adds a Version header line of the form the add-in writes, so the decryptor sees
                // a header between the BEGIN line and the data.
                objArmor.SetHeader("Version", "Encryptomatic OpenPGP Add-in for MS Outlook");
                // Uses an AES-256 session key with an integrity packet, encrypted to the one
                // public key added on the next line.
                PgpEncryptedDataGenerator objEncrypt = new PgpEncryptedDataGenerator(SymmetricKeyAlgorithmTag.Aes256, true, new SecureRandom());
                objEncrypt.AddMethod(p_objKey);
                byte[] arrPlain = Encoding.UTF8.GetBytes(p_strText);
                // The usings close innermost first: the literal packet, then the encrypted packet,
                // then the armor, so each layer is finished before the one around it.
                using (Stream objEncrypted = objEncrypt.Open(objArmor, new byte[4096]))
                using (Stream objLiteral = new PgpLiteralDataGenerator().Open(objEncrypted, PgpLiteralData.Binary, "msg.txt", arrPlain.Length, DateTime.UtcNow))
                    objLiteral.Write(arrPlain, 0, arrPlain.Length);
            }
            // Normalises line ends to CRLF in two steps: first every CRLF becomes LF, then every
            // LF becomes CRLF. For example, a CRLF b LF c ends up as a CRLF b CRLF c, with no
            // doubled CR.
            return Encoding.ASCII.GetString(objOut.ToArray()).Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        [Fact]
        public void PgpTextIsDecryptedIntoTheResult()
        {
            PgpPublicKey objKey = WriteKeyRing(PathOf("secring.gpg"));
            string strBody = EncryptArmored("Meet at noon", objKey);

            // In text mode the true flag makes the first argument the armored message itself, and
            // the plain text comes back in m_decryptedData.
            DecryptReturnParam objResult = m_objDecrypt.DecryptContent(new DecryptParam(strBody, PathOf("secring.gpg"), PASS, null, true, EncryptionMethods.PGP));
            Assert.True(objResult.m_isDecrypted);
            Assert.Equal("Meet at noon", objResult.m_decryptedData);

            // The same ring and message with a wrong passphrase: failure is reported through the
            // result, with null data and a non-empty error, rather than as an exception.
            objResult = m_objDecrypt.DecryptContent(new DecryptParam(strBody, PathOf("secring.gpg"), "wrong", null, true, EncryptionMethods.PGP));
            Assert.False(objResult.m_isDecrypted);
            Assert.Null(objResult.m_decryptedData);
            Assert.False(string.IsNullOrEmpty(objResult.m_errorMessage));

            // A key ring path that does not exist also ends in a failed result.
            objResult = m_objDecrypt.DecryptContent(new DecryptParam(strBody, PathOf("none.gpg"), PASS, null, true, EncryptionMethods.PGP));
            Assert.False(objResult.m_isDecrypted);
        }

        [Fact]
        public void PgpFileIsDecryptedIntoTheOutputFile()
        {
            PgpPublicKey objKey = WriteKeyRing(PathOf("secring.gpg"));
            File.WriteAllText(PathOf("msg.asc"), EncryptArmored("File contents", objKey));

            // In file mode the first argument is the path of the armored file, and the plain text
            // is written to the output path given fourth.
            DecryptReturnParam objResult = m_objDecrypt.DecryptContent(new DecryptParam(PathOf("msg.asc"), PathOf("secring.gpg"), PASS, PathOf("out.txt"), false, EncryptionMethods.PGP));
            Assert.True(objResult.m_isDecrypted);
            Assert.Equal("File contents", File.ReadAllText(PathOf("out.txt")));

            // An empty output path is refused with an Invalid Output File message, even though the
            // input and the key are valid.
            objResult = m_objDecrypt.DecryptContent(new DecryptParam(PathOf("msg.asc"), PathOf("secring.gpg"), PASS, "", false, EncryptionMethods.PGP));
            Assert.False(objResult.m_isDecrypted);
            Assert.Contains("Invalid Output File", objResult.m_errorMessage);
        }

        [Fact]
        public void SmimeEmlIsRewrittenDecrypted()
        {
            AsymmetricCipherKeyPair objPair = NewRsaKey();
            // Builds a self-signed certificate: issuer and subject share one name, the serial is
            // one, and validity starts a day back so the certificate is already valid when used.
            X509V3CertificateGenerator objCert = new X509V3CertificateGenerator();
            X509Name objName = new X509Name("CN=Ann, E=ann@example.com");
            objCert.SetSerialNumber(BigInteger.One);
            objCert.SetIssuerDN(objName);
            objCert.SetSubjectDN(objName);
            objCert.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            objCert.SetNotAfter(DateTime.UtcNow.AddYears(1));
            objCert.SetPublicKey(objPair.Public);
            // The certificate is signed with its own private key using SHA-256 with RSA.
            X509Certificate objCertificate = objCert.Generate(new Asn1SignatureFactory("SHA256WithRSA", objPair.Private));
            Pkcs12Store objStore = new Pkcs12StoreBuilder().Build();
            // Stores the private key under one alias, with the certificate as its chain; this
            // entry is what the decryptor opens with the password.
            objStore.SetKeyEntry("ann", new AsymmetricKeyEntry(objPair.Private), new[] { new X509CertificateEntry(objCertificate) });
            using (FileStream objPfx = File.Create(PathOf("ann.pfx")))
                objStore.Save(objPfx, PASS.ToCharArray(), new SecureRandom());

            MimeMessage objMessage = new MimeMessage();
            objMessage.From.Add(new MailboxAddress("Bob", "bob@example.com"));
            objMessage.To.Add(new MailboxAddress("Ann", "ann@example.com"));
            objMessage.Subject = "Sealed";
            using (TemporarySecureMimeContext objContext = new TemporarySecureMimeContext())
                objMessage.Body = ApplicationPkcs7Mime.Encrypt(objContext, new CmsRecipientCollection { new CmsRecipient(objCertificate) }, new TextPart("plain") { Text = "The plain words" });
            objMessage.WriteTo(PathOf("sealed.eml"));
            // Guards the test itself: the written .eml must not carry the plain text before
            // decryption.
            Assert.DoesNotContain("The plain words", File.ReadAllText(PathOf("sealed.eml")));

            // A wrong PFX password fails with an Invalid Certificate or Password message.
            DecryptReturnParam objResult = m_objDecrypt.DecryptContent(new DecryptParam(PathOf("sealed.eml"), PathOf("ann.pfx"), "wrong", null, false, EncryptionMethods.SMIME));
            Assert.False(objResult.m_isDecrypted);
            Assert.Contains("Invalid Certificate or Password", objResult.m_errorMessage);

            // Only an existing .eml and a .pfx pass the checks.
            Func<string, string, DecryptReturnParam> smime = (p_strEml, p_strPfx) => m_objDecrypt.DecryptContent(new DecryptParam(PathOf(p_strEml), PathOf(p_strPfx), PASS, null, false, EncryptionMethods.SMIME));
            // The copies under other extensions are made before the successful call, so they still
            // hold the encrypted content.
            File.Copy(PathOf("sealed.eml"), PathOf("sealed.txt"));
            File.Copy(PathOf("ann.pfx"), PathOf("ann.p12"));
            // An input not ending in .eml, or a key file not ending in .pfx, is rejected; the .txt
            // copy is not rewritten.
            Assert.False(smime("sealed.txt", "ann.pfx").m_isDecrypted);
            Assert.False(smime("sealed.eml", "ann.p12").m_isDecrypted);
            Assert.DoesNotContain("The plain words", File.ReadAllText(PathOf("sealed.txt")));
            // A missing .eml is reported as an invalid output file, with its own path in brackets,
            // because the input message is also the file that gets rewritten.
            Assert.Contains("Invalid Output File[" + PathOf("none.eml"), smime("none.eml", "ann.pfx").m_errorMessage);

            // Runs last because success replaces the contents of sealed.eml with the decrypted
            // message, and the calls above need it still sealed.
            objResult = m_objDecrypt.DecryptContent(new DecryptParam(PathOf("sealed.eml"), PathOf("ann.pfx"), PASS, null, false, EncryptionMethods.SMIME));
            Assert.True(objResult.m_isDecrypted);
            Assert.Contains("The plain words", File.ReadAllText(PathOf("sealed.eml")));
        }

        [Fact]
        public void DetectEncryptTellsPgpSmimeAndNone()
        {
            // DetectEncrypt receives the mail through the object_item field of its parameter
            // object.
            Func<Mail, EncryptionMethods> detect = objMail => m_objDecrypt.DetectEncrypt(new detectAlogrithmParams { object_item = objMail });
            // A body that starts with the PGP MESSAGE armor line is detected as PGP.
            Assert.Equal(EncryptionMethods.PGP, detect(new Mail { Body = "-----BEGIN PGP MESSAGE-----\r\nVersion: Encryptomatic OpenPGP Add-in for MS Outlook\r\n\r\nhQEMA" }));
            // A mail with no body whose only attachment is named smime.p7m is detected as S/MIME.
            Assert.Equal(EncryptionMethods.SMIME, detect(new Mail { Attachments = new List<Attachment> { new Attachment { DisplayName = "smime.p7m" } } }));
            // A plain body with an empty attachment list gives None.
            Assert.Equal(EncryptionMethods.None, detect(new Mail { Body = "Hello", Attachments = new List<Attachment>() }));
        }
    }
}
