// Stand-in for Chilkat's Email class, which no package registry serves: only the members that the
// parts call, with the work handed on to MimeKit. A PFX added with AddPfxSourceFile decrypts an
// S/MIME enveloped message when LoadEml loads it.
using System;
using System.IO;
using System.Linq;
using MimeKit;
using MimeKit.Cryptography;

namespace Chilkat
{
    public class Email : IDisposable
    {
        private TemporarySecureMimeContext m_objContext = new TemporarySecureMimeContext();
        private MimeMessage m_objMessage;

        /// <summary>
        /// Adds the certificate and private key of a PFX file; false for a wrong file or password.
        /// </summary>
        public bool AddPfxSourceFile(string path, string password)
        {
            try
            {
                using (Stream stream = File.OpenRead(path))
                    m_objContext.Import(stream, password);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Loads an .eml file; an S/MIME enveloped body is replaced by its decrypted content.
        /// </summary>
        public bool LoadEml(string path)
        {
            try
            {
                m_objMessage = MimeMessage.Load(path);
                ApplicationPkcs7Mime pkcs7 = m_objMessage.Body as ApplicationPkcs7Mime;
                if (pkcs7 != null && pkcs7.SecureMimeType == SecureMimeType.EnvelopedData)
                    m_objMessage.Body = pkcs7.Decrypt(m_objContext);
                return true;
            }
            catch (Exception)
            {
                m_objMessage = null;
                return false;
            }
        }

        public bool SaveEml(string path)
        {
            if (m_objMessage == null)
                return false;
            try
            {
                m_objMessage.WriteTo(path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The charset of the message's text; setting it re-encodes every text part in it.
        /// </summary>
        public string Charset
        {
            get
            {
                TextPart text = m_objMessage == null ? null : m_objMessage.BodyParts.OfType<TextPart>().FirstOrDefault();
                return text == null ? null : text.ContentType.Charset;
            }
            set
            {
                if (m_objMessage == null)
                    return;
                foreach (TextPart text in m_objMessage.BodyParts.OfType<TextPart>())
                    text.SetText(value, text.Text);
            }
        }

        public string GetMime()
        {
            return m_objMessage == null ? null : m_objMessage.ToString();
        }

        public void Dispose()
        {
            m_objContext.Dispose();
        }
    }
}
