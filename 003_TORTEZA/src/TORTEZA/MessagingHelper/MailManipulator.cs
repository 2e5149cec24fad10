/*
 * Loads an .eml file with MimeKit and copies its recipients, sender, date, bodies, importance,
 * file size and decoded attachments into the public m_objMail. Callers read m_objMail after
 * MailHeaderPropertiesMapping returns true. Any exception while loading or mapping is caught and
 * reported only as false, and m_objMail may then be partly filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MimeKit;
using TORTEZA.DalvoNix;
using TORTEZA.MailExaminerCommon;

namespace TORTEZA.MessagingHelper
{
    /// <summary>
    /// Maps an .eml file to the Mail that the writer writes.
    /// </summary>
    class MailManipulator
    {
        /// <summary>
        /// One Mail per manipulator, so a second mapping call overwrites its fields and replaces
        /// its Attachments list.
        /// </summary>
        public Mail m_objMail = new Mail();

        /// <summary>
        /// Fills m_objMail from the .eml at p_strEmlPath; false when it cannot be read. Attachments
        /// are left out when p_objFilter.ExcludeAll is set.
        /// </summary>
        public bool MailHeaderPropertiesMapping(string p_strEmlPath, string p_strFolder, string p_strAppPath, AttachFilterOptions p_objFilter)
        {
            try
            {
                MimeMessage message = MimeMessage.Load(p_strEmlPath);
                // The Sender header wins, then the first From mailbox. When neither exists, sender
                // is null and the sender fields keep whatever they held before.
                MailboxAddress sender = (message.Sender ?? message.From.Mailboxes.FirstOrDefault());
                m_objMail.Subject = message.Subject;
                m_objMail.To = JoinAddresses(message.To);
                m_objMail.CC = JoinAddresses(message.Cc);
                m_objMail.BCC = JoinAddresses(message.Bcc);
                if (sender != null)
                {
                    m_objMail.SenderName = sender.Name;
                    m_objMail.SenderEmailAddress = sender.Address;
                }
                // DateTimeOffset.DateTime drops the offset, so this is the clock time as written
                // in the Date header. Sent, received and creation times all get this same value.
                m_objMail.SentOn = message.Date.DateTime;
                m_objMail.ReceivedDateTime = message.Date.DateTime;
                m_objMail.CreationTime = message.Date.DateTime;
                m_objMail.Body = message.TextBody;
                m_objMail.HTMLBody = message.HtmlBody;
                // Stores the numeric value of MimeKit's MessageImportance enum.
                m_objMail.Importance = (int)message.Importance;
                m_objMail.m_strFolderPath = p_strFolder;
                // The byte length of the .eml file on disk, not the size of the decoded content.
                m_objMail.Size = new FileInfo(p_strEmlPath).Length;
                m_objMail.Attachments = new List<Attachment>();
                // A null filter keeps attachments.
                if (p_objFilter == null || !p_objFilter.ExcludeAll)
                {
                    // OfType<MimePart> passes over attached messages, which MimeKit models as
                    // MessagePart rather than MimePart, so they are not copied as attachments.
                    foreach (MimePart part in message.Attachments.OfType<MimePart>())
                    {
                        using (MemoryStream content = new MemoryStream())
                        {
                            // DecodeTo undoes the transfer encoding (for example base64), so
                            // AsArray holds the attachment's raw bytes.
                            part.Content.DecodeTo(content);
                            m_objMail.Attachments.Add(new Attachment { FileName = part.FileName, DisplayName = part.FileName, AsArray = content.ToArray() });
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string JoinAddresses(InternetAddressList p_objList)
        {
            return string.Join(";", p_objList.Mailboxes.Select(m => m.Address));
        }
    }
}
