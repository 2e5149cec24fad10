/*
 * Picks one of five demos by the first command-line argument and returns its exit code: 0 on
 * success, 1 when the work fails and 2 for an unknown or missing command. The image demo prints
 * the string properties of an ImageItem. The pgp and smime demos build a DecryptParam and print
 * the DecryptReturnParam. The nsf demo loads the Notes writer plug-in by file path through
 * WriterManager, writes seven sample items into one folder, releases the writer and lists the .nsf
 * files it finds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Decryption;
using PelneFen;
using TORTEZA.DalvoNix;
using TORTEZA.MailExaminerCommon;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;

namespace Examples
{
    /// <summary>
    /// One short program per library part and a host for the Notes writer plug-in:
    ///   image PATH                         the EXIF fields of an image (part 005)
    ///   string KEY CULTURE                 a string of this example's own .resx (part 002)
    ///   pgp FILE KEYRING PASSPHRASE OUTPUT decrypt a PGP file (part 001)
    ///   smime EML PFX PASSWORD             decrypt an S/MIME .eml in place (part 001)
    ///   nsf FOLDER                         write one item of each type through the plug-in (003, 006)
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            // With no arguments the switch gets "", which only default matches, so the usage line
            // prints and 2 is returned.
            switch (args.Length > 0 ? args[0] : "")
            {
                case "image":
                    ImageItem objImage = new ImageItem().GetImageItem(args[1]);
                    if (objImage == null)
                        return 1;
                    // Only string-typed properties with a non-null value are printed, one "Name:
                    // value" line each; properties of other types are never shown.
                    foreach (var objProperty in typeof(ImageItem).GetProperties())
                        if (objProperty.GetValue(objImage) != null && objProperty.PropertyType == typeof(string))
                            Console.WriteLine(objProperty.Name + ": " + objProperty.GetValue(objImage));
                    return 0;
                case "string":
                    Console.WriteLine(new ClassResourceManager("Examples.Greetings", typeof(Program).Assembly).GetString(args[1], args[2]));
                    return 0;
                case "pgp":
                    return Print(new Decrypt().DecryptContent(new DecryptParam(args[1], args[2], args[3], args[4], false, EncryptionMethods.PGP)));
                case "smime":
                    // Passes null in the slot where the pgp demo passes the output path.
                    return Print(new Decrypt().DecryptContent(new DecryptParam(args[1], args[2], args[3], null, false, EncryptionMethods.SMIME)));
                case "nsf":
                    return WriteNsf(Path.GetFullPath(args[1]));
                default:
                    Console.WriteLine("usage: Examples.exe image|string|pgp|smime|nsf ...");
                    return 2;
            }
        }

        static int Print(DecryptReturnParam p_objResult)
        {
            Console.WriteLine("decrypted: " + p_objResult.m_isDecrypted + "; message: " + p_objResult.m_errorMessage);
            // The exit code follows m_isDecrypted alone; the message is only printed.
            return p_objResult.m_isDecrypted ? 0 : 1;
        }

        /// <summary>
        /// Loads TORTEZA.NSFWriter.dll by path as a host does, and writes one item of each type.
        /// </summary>
        static int WriteNsf(string p_strFolder)
        {
            Directory.CreateDirectory(p_strFolder);
            // The plug-in is looked up beside the running program, not in the working directory.
            string strPlugin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TORTEZA.NSFWriter.dll");
            // Only the path, mode and create_SepareteNsf are set; SizeLimit stays 0 and IsHtml
            // false.
            CreateWriterParams objParams = new CreateWriterParams { p_strPath = Path.Combine(p_strFolder, "example.nsf"), objMode = Mode.EXPORT, create_SepareteNsf = true };
            // A cast of null gives null, so a GetWriter result of null reaches the check below
            // instead of throwing here.
            IWriter objWriter = (IWriter)new TORTEZA.WriterManager.WriterManager().GetWriter(strPlugin, "NSFWriterFactory", new object[] { objParams });
            if (objWriter == null)
            {
                Console.WriteLine("No writer: is the Domino stand-in installed (see the README)?");
                return 1;
            }
            // Subscribed before any AddItem call, so failures raised while writing are printed.
            objWriter.OnExportFailure += p_objInfo => Console.WriteLine("failed: " + p_objInfo.Subject);
            // Seven items, one per IPMClassType value: mail, contact, group, appointment, task,
            // journal and note.
            GenericMessageItem[] arrItems =
            {
                new Mail { Subject = "Hello", To = "ann@example.com", SenderEmailAddress = "bob@example.com", Body = "<p>Hi Ann</p>", m_objMail_ID = new ItemID { m_objFolderID = new FolderID("r", "m", "Inbox") } },
                new ContactItem { FirstName = "Ann", LastName = "Lee", Email1Address = "ann@example.com" },
                new DistListItem { DLName = "Team", Members = new List<DistListEntry> { new DistListEntry { EmailID = "ann@example.com" } } },
                new AppointmentItem { Subject = "Lunch", Start = DateTime.Today.AddHours(12), End = DateTime.Today.AddHours(13) },
                new TaskItem { Subject = "Write report", DueDate = DateTime.Today.AddDays(3) },
                new JournalItem { Subject = "Phone call", Body = "Spoke with Ann", Start = DateTime.Today },
                new NoteItem { Subject = "Remember", Body = "Buy milk" }
            };
            Folder objFolder = new Folder { m_folderPath = "Inbox", FolderItemCount = arrItems.Length, m_objFolderID = new FolderID("r", "m", "Inbox") };
            // AddFolder's result is not checked; the items are added to the folder either way.
            objWriter.AddFolder(objFolder);
            foreach (GenericMessageItem objItem in arrItems)
                Console.WriteLine(objItem.GetType().Name + ": " + (objWriter.AddItem(objFolder, new CreateParams { objGenericMsgItem = objItem }) ? "written" : "not written"));
            objWriter.Release();
            // Lists every .nsf file in the folder, including any left from earlier runs.
            foreach (string strFile in Directory.GetFiles(p_strFolder, "*.nsf"))
                Console.WriteLine(strFile);
            return 0;
        }
    }
}
