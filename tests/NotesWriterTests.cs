/*
 * Loads the Notes writer plug-in by file path through WriterManager, feeds it each kind of item,
 * and reads the resulting .nsf files back as XML to check what was written. A static constructor
 * registers the Notes version and puts the Domino interop where the plug-in looks for it. Each
 * instance works in its own temp folder, which Dispose removes. Every writer made through
 * CreateWriter reports failed items and renamed files into two lists on the instance. The last
 * test removes the registry entry, asks a fresh AppDomain through WriterProbe for a writer, and
 * then reinstalls the entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32;
using TORTEZA.DalvoNix;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;
using Xunit;

namespace MailMigration.Tests
{
    /// <summary>
    /// The Notes writer plug-in, loaded by path through WriterManager as a host loads it, writing
    /// into the Domino stand-in's database files.
    /// </summary>
    public class NotesWriterTests : IDisposable
    {
        /// <summary>
        /// The test output folder, where the plug-in and the interop sit next to the test assembly.
        /// </summary>
        private static readonly string s_strBase = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string s_strPlugin = Path.Combine(s_strBase, "TORTEZA.NSFWriter.dll");
        private readonly string m_strDir = Path.Combine(Path.GetTempPath(), "nsf" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Collects what each writer's OnExportFailure and onExportFileNameChanged events report,
        /// across every writer a test creates.
        /// </summary>
        private readonly List<ItemInfo> m_lstFailures = new List<ItemInfo>();
        private readonly List<ExportFileInfo> m_lstRenames = new List<ExportFileInfo>();

        /// <summary>
        /// Runs once, before the class is first used, so every test starts with the registry value
        /// and the interop in place.
        /// </summary>
        static NotesWriterTests()
        {
            InstallDomino();
        }

        /// <summary>
        /// Installs the Domino stand-in as the Notes client is installed: the CurVer registry value
        /// and the interop at Assembly\Default under the program's folder.
        /// </summary>
        internal static void InstallDomino()
        {
            // The default value of the CurVer key names version 8 of the session class;
            // CreateSubKey opens the key if it already exists.
            Registry.ClassesRoot.CreateSubKey(@"Lotus.NotesSession\CurVer").SetValue("", "Lotus.NotesSession.8");
            string strTarget = Path.Combine(s_strBase, "Assembly", "Default");
            Directory.CreateDirectory(strTarget);
            // Overwrite is on, so the copy also succeeds when the file is already there.
            File.Copy(Path.Combine(s_strBase, "Interop.Domino.dll"), Path.Combine(strTarget, "Interop.Domino.dll"), true);
        }

        public NotesWriterTests()
        {
            Directory.CreateDirectory(m_strDir);
        }

        public void Dispose()
        {
            Directory.Delete(m_strDir, true);
        }

        private IWriter CreateWriter(CreateWriterParams p_objParams)
        {
            // The factory class is named by a string and receives the params array; the writer
            // comes back as an untyped object, hence the cast.
            IWriter objWriter = (IWriter)new TORTEZA.WriterManager.WriterManager().GetWriter(s_strPlugin, "NSFWriterFactory", new object[] { p_objParams });
            Assert.NotNull(objWriter);
            // The lists' Add methods are subscribed directly, so each event argument is appended
            // in order.
            objWriter.OnExportFailure += m_lstFailures.Add;
            objWriter.onExportFileNameChanged += m_lstRenames.Add;
            return objWriter;
        }

        private IWriter CreateWriter(bool p_blnSeparateNsf = false, long p_lngSizeLimit = 0)
        {
            // Defaults to one box.nsf in the test folder, export mode, no separate names database,
            // and a size limit of 0, which the size test raises to 500.
            return CreateWriter(new CreateWriterParams
            {
                p_strPath = Path.Combine(m_strDir, "box.nsf"),
                objMode = Mode.EXPORT,
                create_SepareteNsf = p_blnSeparateNsf,
                SizeLimit = p_lngSizeLimit
            });
        }

        internal static Folder NewFolder(string p_strPath, int p_iItemCount = 1)
        {
            // Builds the FolderID from the folder path itself, so each folder gets a distinct id.
            return new Folder
            {
                m_folderPath = p_strPath,
                FolderItemCount = p_iItemCount,
                m_objFolderID = new FolderID("reader", "mailbox", p_strPath)
            };
        }

        private static XElement Database(string p_strPath)
        {
            // The databases written here are XML documents whose root carries a title and holds
            // folder and document elements.
            return XDocument.Load(p_strPath).Root;
        }

        private static string Item(XElement p_objDocument, string p_strName)
        {
            // Joins the value elements of every item with that name using ";", so two SendTo
            // values become "first;second", and a missing item gives an empty string.
            return string.Join(";", p_objDocument.Elements("item").Where(i => (string)i.Attribute("name") == p_strName).SelectMany(i => i.Elements("value")).Select(v => v.Value));
        }

        private static XElement OnlyDocument(string p_strPath)
        {
            // Fails the test unless the database holds exactly one document, and returns that
            // document.
            return Assert.Single(Database(p_strPath).Elements("document"));
        }

        private string Nsf(string p_strName)
        {
            return Path.Combine(m_strDir, p_strName);
        }

        private static Mail NewMail()
        {
            // Sets high importance, distinct sent and received times, a folder id and one
            // three-byte attachment, so each mapped field can be told apart.
            return new Mail
            {
                Subject = "Quarterly report",
                To = "ann@example.com;bob@example.com",
                CC = "carl@example.com",
                BCC = "dora@example.com",
                SenderEmailAddress = "eve@example.com",
                Body = "<p>Numbers attached</p>",
                Importance = (int)OlImportance.olImportanceHigh,
                SentOn = new DateTime(2026, 3, 1, 9, 30, 0),
                ReceivedDateTime = new DateTime(2026, 3, 1, 9, 31, 0),
                m_objMail_ID = new ItemID { m_objFolderID = new FolderID("reader", "mailbox", "Inbox") },
                Attachments = new List<Attachment> { new Attachment { FileName = "numbers.csv", AsArray = new byte[] { 49, 44, 50 } } }
            };
        }

        [Fact]
        public void MailIsWrittenAsMemoInItsFolderWithAttachment()
        {
            IWriter objWriter = CreateWriter();
            // AddItem returns true only when the item was written; failures are also sent to
            // m_lstFailures.
            Assert.True(objWriter.AddItem(NewFolder("Inbox"), new CreateParams { objGenericMsgItem = NewMail() }));
            objWriter.Release();

            XElement objDb = Database(Nsf("box.nsf"));
            XElement objDoc = Assert.Single(objDb.Elements("document"));
            Assert.Equal("Converted NSF", (string)objDb.Attribute("title"));
            Assert.Equal("Memo", Item(objDoc, "Form"));
            Assert.Equal("Quarterly report", Item(objDoc, "Subject"));
            Assert.Equal("ann@example.com;bob@example.com", Item(objDoc, "SendTo"));
            Assert.Equal("carl@example.com", Item(objDoc, "CopyTo"));
            Assert.Equal("dora@example.com", Item(objDoc, "BlindCopyTo"));
            Assert.Equal("eve@example.com", Item(objDoc, "From"));
            // High importance is written as DeliveryPriority "H".
            Assert.Equal("H", Item(objDoc, "DeliveryPriority"));
            // DeliveredDate comes from ReceivedDateTime, not SentOn, in round-trip format with
            // seven fractional digits.
            Assert.Equal("2026-03-01T09:31:00.0000000", Item(objDoc, "DeliveredDate"));
            // The body goes into the mime element, and the attachment goes into richtext as
            // base64.
            Assert.Equal("<p>Numbers attached</p>", objDoc.Element("mime").Value);
            Assert.Equal("Inbox", objDoc.Element("infolder").Value);
            XElement objAttachment = objDoc.Element("richtext").Element("attachment");
            Assert.Equal("numbers.csv", (string)objAttachment.Attribute("name"));
            Assert.Equal(new byte[] { 49, 44, 50 }, Convert.FromBase64String(objAttachment.Value));
            Assert.Empty(m_lstFailures);
        }

        [Fact]
        public void EmlMailIsMappedThroughMailManipulator()
        {
            MimeKit.MimeMessage objMessage = new MimeKit.MimeMessage();
            objMessage.From.Add(new MimeKit.MailboxAddress("Eve", "eve@example.com"));
            objMessage.To.Add(new MimeKit.MailboxAddress("Ann", "ann@example.com"));
            objMessage.To.Add(new MimeKit.MailboxAddress("Bob", "bob@example.com"));
            objMessage.Subject = "From an eml";
            MimeKit.BodyBuilder objBody = new MimeKit.BodyBuilder { TextBody = "Plain words" };
            objBody.Attachments.Add("notes.txt", new byte[] { 65, 66 });
            objMessage.Body = objBody.ToMessageBody();
            string strEml = Nsf("mail.eml");
            objMessage.WriteTo(strEml);
            // This mail carries only an .eml path and a folder id, so the subject, recipients,
            // body and attachment must all come from the file.
            Mail objMail = new Mail { m_strEMLFilePath = strEml, m_objMail_ID = new ItemID { m_objFolderID = new FolderID("r", "m", "Inbox") } };

            IWriter objWriter = CreateWriter();
            Assert.True(objWriter.AddItem(NewFolder("Inbox"), new CreateParams { objGenericMsgItem = objMail }));

            XElement objDoc = OnlyDocument(Nsf("box.nsf"));
            Assert.Equal("From an eml", Item(objDoc, "Subject"));
            // The two To addresses in the .eml come out as two SendTo values.
            Assert.Equal("ann@example.com;bob@example.com", Item(objDoc, "SendTo"));
            Assert.Equal("eve@example.com", Item(objDoc, "From"));
            // The body is compared trimmed, so white space around the text does not count.
            Assert.Equal("Plain words", objDoc.Element("mime").Value.Trim());
            Assert.Equal("Inbox", objDoc.Element("infolder").Value);
            Assert.Equal("notes.txt", (string)objDoc.Element("richtext").Element("attachment").Attribute("name"));

            // In HTML mode nothing of an .eml is written, and the item is reported failed.
            objWriter = CreateWriter(new CreateWriterParams { p_strPath = Nsf("html.nsf"), IsHtml = true });
            Assert.False(objWriter.AddItem(NewFolder("Inbox"), new CreateParams { objGenericMsgItem = objMail }));
            Assert.Empty(Database(Nsf("html.nsf")).Elements("document"));
            // After both writers, the list holds exactly one failure, for the mail.
            Assert.Equal(ItemType.MAIL, m_lstFailures.Single().Type);
        }

        [Fact]
        public void ContactGoesToTheMailNsfOrToTheNamesNsf()
        {
            ContactItem objContact = new ContactItem { FirstName = "Ann", LastName = "Lee", Email1Address = "ann@example.com", CompanyName = "Acme" };
            IWriter objWriter = CreateWriter();
            Assert.True(objWriter.AddItem(NewFolder("Contacts"), new CreateParams { objGenericMsgItem = objContact }));
            XElement objDoc = OnlyDocument(Nsf("box.nsf"));
            Assert.Equal("Person", Item(objDoc, "Form"));
            Assert.Equal("Ann", Item(objDoc, "FirstName"));
            Assert.Equal("Lee", Item(objDoc, "LastName"));
            // Email1Address is written as dspEmail1.
            Assert.Equal("ann@example.com", Item(objDoc, "dspEmail1"));
            // Contacts land in the ($Contacts) view, not in a folder named after the source
            // folder.
            Assert.Equal("($Contacts)", objDoc.Element("infolder").Value);
            Assert.False(File.Exists(Nsf("box_Names.nsf")));

            // A fresh folder, so the second writer starts without the first writer's box.nsf.
            Directory.Delete(m_strDir, true);
            Directory.CreateDirectory(m_strDir);
            // With the separate NSF flag on, contacts go to box_Names.nsf, while box.nsf is still
            // created but holds no documents.
            objWriter = CreateWriter(p_blnSeparateNsf: true);
            Assert.True(objWriter.AddItem(NewFolder("Contacts"), new CreateParams { objGenericMsgItem = new ContactItem { FirstName = "Bo" } }));
            XElement objNames = Database(Nsf("box_Names.nsf"));
            Assert.Equal("Converted Names NSF", (string)objNames.Attribute("title"));
            Assert.Equal("Bo", Item(Assert.Single(objNames.Elements("document")), "FirstName"));
            Assert.Empty(Database(Nsf("box.nsf")).Elements("document"));
        }

        [Fact]
        public void DistListIsWrittenAsGroup()
        {
            // The first member has only an email and the second only a name.
            DistListItem objList = new DistListItem
            {
                DLName = "Team",
                Members = new List<DistListEntry> { new DistListEntry { EmailID = "ann@example.com" }, new DistListEntry { Name = "Bob" } }
            };
            IWriter objWriter = CreateWriter();
            Assert.True(objWriter.AddItem(NewFolder("Contacts"), new CreateParams { objGenericMsgItem = objList }));
            XElement objDoc = OnlyDocument(Nsf("box.nsf"));
            Assert.Equal("Group", Item(objDoc, "Form"));
            Assert.Equal("Team", Item(objDoc, "ListName"));
            // Each member contributes whichever of email or name it has, and Members joins them
            // with a comma.
            Assert.Equal("ann@example.com,Bob", Item(objDoc, "Members"));
        }

        [Fact]
        public void WeeklyAppointmentIsWrittenWithItsRepeatFields()
        {
            // Repeats weekly on weekdays 1 and 3, every week, for 10 occurrences, with no
            // adjustment.
            AppointmentItem objAppointment = new AppointmentItem
            {
                Subject = "Stand-up",
                Body = "Daily sync",
                Start = new DateTime(2026, 4, 6, 9, 0, 0),
                End = new DateTime(2026, 4, 6, 9, 15, 0),
                Location = "Room 1",
                RequiredAttendees = "ann@example.com;bob@example.com",
                RecurrenceObject = new RecurrenceInfo
                {
                    RecurrencePattern = RecType.Weekly,
                    WeeklyRecurrence = new WeeklyRule { Interval = 1, Occurrence = 10, WeekDays = new[] { "1", "3" } },
                    MoveRecurrence = MoveRecurrence.NoAdjust,
                    RecurrenceStartDate = new DateTime(2026, 4, 6),
                    RecurrenceEndDate = new DateTime(2026, 6, 8)
                }
            };
            IWriter objWriter = CreateWriter();
            Assert.True(objWriter.AddItem(NewFolder("Calendar"), new CreateParams { objGenericMsgItem = objAppointment }));
            XElement objDoc = OnlyDocument(Nsf("box.nsf"));
            Assert.Equal("Appointment", Item(objDoc, "Form"));
            Assert.Equal("3", Item(objDoc, "AppointmentType"));
            Assert.Equal("ann@example.com;bob@example.com", Item(objDoc, "RequiredAttendees"));
            Assert.Equal("2026-04-06T09:00:00.0000000", Item(objDoc, "STARTDATETIME"));
            // Repeats is 1 for a recurring entry, RepeatUnit is W for weekly, RepeatFor is the
            // occurrence count, and RepeatAdjust lists the weekdays joined with ";".
            Assert.Equal("1", Item(objDoc, "Repeats"));
            Assert.Equal("W", Item(objDoc, "RepeatUnit"));
            Assert.Equal("10", Item(objDoc, "RepeatFor"));
            Assert.Equal("1;3", Item(objDoc, "RepeatAdjust"));
            Assert.Equal("F", Item(objDoc, "RepeatHow"));
            Assert.Equal("D", Item(objDoc, "RepeatWeekends"));
            Assert.Equal("($Calendar)", objDoc.Element("infolder").Value);
            // Exactly one rename event is raised, and its original name joins the folder and the
            // subject with three underscores.
            Assert.Equal("Calendar___Stand-up", m_lstRenames.Single().OriginalFileName);
            Assert.Empty(m_lstFailures);
        }

        [Fact]
        public void TaskJournalAndNoteAreWritten()
        {
            IWriter objWriter = CreateWriter();
            TaskItem objTask = new TaskItem { Subject = "File taxes", Owner = "ann", Status = (int)OlTaskStatus.olTaskComplete, DueDate = new DateTime(2026, 4, 15) };
            Assert.True(objWriter.AddItem(NewFolder("Tasks"), new CreateParams { objGenericMsgItem = objTask }));
            Assert.True(objWriter.AddItem(NewFolder("Notes"), new CreateParams { objGenericMsgItem = new NoteItem { Subject = "Remember", Body = "milk" } }));
            Assert.True(objWriter.AddItem(NewFolder("Journal"), new CreateParams { objGenericMsgItem = new JournalItem { Subject = "Call", Body = "Talked", Start = new DateTime(2026, 2, 2) } }));

            XElement[] arrDocs = Database(Nsf("box.nsf")).Elements("document").ToArray();
            // Three items give only two documents, the task and the note; the journal entry goes
            // to its own database.
            Assert.Equal(2, arrDocs.Length);
            Assert.Equal("Task", Item(arrDocs[0], "Form"));
            Assert.Equal("2026-04-15T00:00:00.0000000", Item(arrDocs[0], "DueDate"));
            // A task with no start date or recurrence gets no STARTDATE or Repeats item.
            Assert.Equal("", Item(arrDocs[0], "STARTDATE"));
            Assert.Equal("", Item(arrDocs[0], "Repeats"));
            // Tasks and notes keep the folder name as given, whereas contacts and calendar entries
            // go to bracketed views.
            Assert.Equal("Tasks", arrDocs[0].Element("infolder").Value);
            Assert.Equal("Remember", Item(arrDocs[1], "Subject"));
            // A note's body goes into richtext, while a journal entry's goes into mime.
            Assert.Equal("milk", arrDocs[1].Element("richtext").Value);
            Assert.Equal("Notes", arrDocs[1].Element("infolder").Value);

            // Journal entries go to box_Journal.nsf, which has a title of its own.
            XElement objJournal = Database(Nsf("box_Journal.nsf"));
            Assert.Equal("Converted Journal NSF", (string)objJournal.Attribute("title"));
            XElement objEntry = Assert.Single(objJournal.Elements("document"));
            Assert.Equal("JournalEntry", Item(objEntry, "Form"));
            Assert.Equal("Talked", objEntry.Element("mime").Value);
        }

        [Fact]
        public void FoldersEmptyLongAndFailingItems()
        {
            IWriter objWriter = CreateWriter();
            // A folder with no items is still created.
            Assert.True(objWriter.AddFolder(NewFolder("Archive", 0)));
            // Eight 20-character segments joined by backslashes make a path of 167 characters.
            string strLong = string.Join("\\", Enumerable.Repeat("Projects of the year", 8));
            Assert.True(objWriter.AddFolder(NewFolder(strLong)));
            XElement objDb = Database(Nsf("box.nsf"));
            // The long path is replaced by its last segment under UpdatedFolder, and the rename
            // event reports the new path with a leading backslash.
            Assert.Contains(objDb.Elements("folder"), f => (string)f.Attribute("name") == "UpdatedFolder\\Projects of the year");
            Assert.Equal("\\UpdatedFolder\\Projects of the year", m_lstRenames.Single().ChangedFileName);

            // A folder path of a lone backslash makes the contact fail; the failure event carries
            // the item type and a generic message.
            Assert.False(objWriter.AddItem(NewFolder("\\"), new CreateParams { objGenericMsgItem = new ContactItem { FirstName = "Nobody" } }));
            Assert.Equal(ItemType.CONTACT, m_lstFailures.Single().Type);
            Assert.Equal("Failed to export", m_lstFailures.Single().ErrorMsg);

            // A mail without its item id fails in Add itself.
            Assert.False(objWriter.AddItem(NewFolder("Inbox"), new CreateParams { objGenericMsgItem = new Mail { Subject = "No id" } }));
            // Failures from both items accumulate in the list, giving two.
            Assert.Equal(2, m_lstFailures.Count);
        }

        [Fact]
        public void NextItemGoesToANewNsfPastTheSizeLimit()
        {
            // With a 500-byte limit, the first mail takes box.nsf past the limit, so the second
            // mail opens box(1).nsf.
            IWriter objWriter = CreateWriter(p_lngSizeLimit: 500);
            Assert.True(objWriter.AddItem(NewFolder("Inbox"), new CreateParams { objGenericMsgItem = NewMail() }));
            Assert.True(objWriter.AddItem(NewFolder("Inbox"), new CreateParams { objGenericMsgItem = NewMail() }));
            Assert.Single(Database(Nsf("box.nsf")).Elements("document"));
            Assert.Single(Database(Nsf("box(1).nsf")).Elements("document"));
        }

        [Fact]
        public void JournalWhoseNsfCannotBeMadeIsAFailure()
        {
            // A directory with the journal database's name stops that file from being created.
            Directory.CreateDirectory(Nsf("box_Journal.nsf"));
            IWriter objWriter = CreateWriter();
            // The failure comes back as false from AddItem, not as an exception.
            Assert.False(objWriter.AddItem(NewFolder("Journal"), new CreateParams { objGenericMsgItem = new JournalItem { Subject = "Lost" } }));
        }

        [Fact]
        public void DominoServerWriterAppendsToTheDatabaseThere()
        {
            // An export writer is created and released first, which leaves an existing box.nsf
            // behind.
            CreateWriter().Release();
            // NSFWriterParams is passed where CreateWriterParams is expected; write mode with the
            // server flag set opens the existing database instead of starting a new one.
            IWriter objWriter = CreateWriter(new NSFWriterParams { p_strPath = Nsf("box.nsf"), objMode = Mode.write, IsDominoServer = true, DominoServerName = "mail01" });
            Assert.True(objWriter.AddItem(NewFolder("Inbox"), new CreateParams { objGenericMsgItem = NewMail() }));
            Assert.Single(Database(Nsf("box.nsf")).Elements("document"));
            // Appending to the existing database creates no numbered copy.
            Assert.False(File.Exists(Nsf("box(1).nsf")));
        }

        [Fact]
        public void GetWriterGivesNullForAMissingFileOrAnUnknownClass()
        {
            TORTEZA.WriterManager.WriterManager objManager = new TORTEZA.WriterManager.WriterManager();
            object[] arrParams = { new CreateWriterParams { p_strPath = Nsf("box.nsf") } };
            // A missing plug-in file and a class name the plug-in lacks both give null, not an
            // exception.
            Assert.Null(objManager.GetWriter(Nsf("none.dll"), "NSFWriterFactory", arrParams));
            Assert.Null(objManager.GetWriter(s_strPlugin, "LN8_5Writer", arrParams));
        }

        [Fact]
        public void NoWriterIsCreatedWithoutTheNotesVersionAndTheErrorIsLogged()
        {
            // Removes the key tree that InstallDomino set up, so no Notes version can be read.
            Registry.ClassesRoot.DeleteSubKeyTree("Lotus.NotesSession");
            // A new domain with the same setup loads the plug-in anew, without state from the
            // writers made in this domain.
            AppDomain objDomain = AppDomain.CreateDomain("fresh", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // Creates the probe by assembly and type name in the other domain; the call
                // returns a proxy because WriterProbe derives from MarshalByRefObject.
                WriterProbe objProbe = (WriterProbe)objDomain.CreateInstanceAndUnwrap(typeof(WriterProbe).Assembly.FullName, typeof(WriterProbe).FullName);
                Assert.Contains("Lotus Notes Version Null", objProbe.GetWriterLog(s_strPlugin, Nsf("box.nsf")));
            }
            finally
            {
                // Unloads the domain and then reinstalls, so later tests find the registry value
                // and the interop again.
                AppDomain.Unload(objDomain);
                InstallDomino();
            }
            // The failed creation left no database file behind.
            Assert.False(File.Exists(Nsf("box.nsf")));
        }
    }

    /// <summary>
    /// Asks for a writer in a domain of its own, where no Notes session was started yet, and
    /// returns what was logged; "created" when a writer came back.
    /// </summary>
    public class WriterProbe : MarshalByRefObject
    {
        public string GetWriterLog(string p_strPlugin, string p_strNsf)
        {
            TORTEZA.WriterManager.WriterManager objManager = new TORTEZA.WriterManager.WriterManager();
            log4net.Appender.MemoryAppender objLog = new log4net.Appender.MemoryAppender();
            // Sends the log4net output of this assembly's repository to an in-memory appender, so
            // the messages can be read back.
            log4net.Config.BasicConfigurator.Configure(log4net.LogManager.GetRepository(typeof(WriterProbe).Assembly), objLog);
            object objWriter = objManager.GetWriter(p_strPlugin, "NSFWriterFactory", new object[] { new CreateWriterParams { p_strPath = p_strNsf } });
            // Only a string crosses back to the calling domain: either "created" or every logged
            // message, one per line.
            return objWriter != null ? "created" : string.Join("\n", objLog.GetEvents().Select(e => e.RenderedMessage));
        }
    }
}
