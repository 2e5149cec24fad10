/*
 * Checks small model pieces without touching any mail store. It covers the parsing of
 * underscore-joined folder ids into FolderID, the MessageId copy constructor, and
 * ClassResourceManager.GetString against the wizard assembly's Strings resources. It also covers a
 * BinaryFormatter round trip of the first step's saved state.
 */
using System.Data;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using MailMigrationWizard;
using PelneFen;
using TORTEZA.DalvoNix;
using Xunit;

namespace MailMigration.Tests
{
    /// <summary>
    /// Folder ids, the resource strings and the first step's saved state.
    /// </summary>
    public class ModelTests
    {
        [Fact]
        public void FolderObjectIsParsedFromItsFourParts()
        {
            // The id is split on underscores into reader, mailbox, folder and type; type number 1
            // maps to Inbox.
            FolderID objFolder = MessageId.GetFolderObject("r_m_f_1");
            Assert.Equal((int)FolderType.Inbox, objFolder.m_FolderType);
            Assert.Equal("r", objFolder.m_objMailboxId.m_strReaderID);
            Assert.Equal("m", objFolder.m_objMailboxId.m_strMailboxID);
            Assert.Equal("f", objFolder.m_strFolderID);
            // An unknown type number does not fail the parse; it becomes 0.
            Assert.Equal(0, MessageId.GetFolderObject("r_m_f_99").m_FolderType);
            // Exactly four parts are required: three parts, five parts or an empty string all give
            // null.
            Assert.Null(MessageId.GetFolderObject("r_m_f"));
            Assert.Null(MessageId.GetFolderObject("r_m_f_1_x"));
            Assert.Null(MessageId.GetFolderObject(""));
        }

        [Fact]
        public void CopyConstructorCopiesIdsIntoANewMailbox()
        {
            MessageId objSource = new MessageId("r", "m", "f", "\\Inbox", FolderType.Draft);
            MessageId objCopy = new MessageId(objSource);
            Assert.Equal("f", objCopy.m_strFolderID);
            Assert.Equal("\\Inbox", objCopy.m_strFolderPath);
            Assert.Equal("m", objCopy.m_objMailboxId.m_strMailboxID);
            // The mailbox id is a new object, so changing the copy's mailbox id leaves the
            // source's alone.
            Assert.NotSame(objSource.m_objMailboxId, objCopy.m_objMailboxId);
            Assert.Equal((int)FolderType.Draft, objCopy.m_FolderType);
            // A null source gives a MessageId with no mailbox id rather than an exception.
            Assert.Null(new MessageId(null).m_objMailboxId);
        }

        [Fact]
        public void GetStringStripsParenthesesAndGivesEmptyOnFailure()
        {
            // Reads the Strings resources embedded in the assembly that holds MainForm.
            ClassResourceManager objStrings = new ClassResourceManager("MailMigrationWizard.Strings", typeof(MainForm).Assembly);
            // Parentheses are removed from the key, so "(APP_NAME)" looks up APP_NAME and
            // "TEMP_FOLDER(_)NAME" looks up TEMP_FOLDER_NAME.
            Assert.Equal("Mail Migration Wizard", objStrings.GetString("(APP_NAME)", "en-US"));
            Assert.Equal("Temp", objStrings.GetString("TEMP_FOLDER(_)NAME", "fr-FR"));
            // An unknown key gives null, but a bad culture name, or a manager with no resources
            // behind it, gives an empty string.
            Assert.Null(objStrings.GetString("NO_SUCH_KEY", "en-US"));
            Assert.Equal("", objStrings.GetString("APP_NAME", "not a culture"));
            Assert.Equal("", new ClassResourceManager().GetString("APP_NAME", "en-US"));
        }

        [Fact]
        public void FirstStepKeepsItsTableAndDemoFlagThroughSerialization()
        {
            SerializeFirstStepUsrCntrl objStep = new SerializeFirstStepUsrCntrl { m_IsDemoVersion = true, m_strDominoServerName = "server" };
            // The row values follow column order: name first, then the selected flag.
            objStep.m_objSelNsfDataTable.Rows.Add("box.nsf", true);
            MemoryStream objStream = new MemoryStream();
            new BinaryFormatter().Serialize(objStream, objStep);
            objStream.Position = 0;

            SerializeFirstStepUsrCntrl objRead = (SerializeFirstStepUsrCntrl)new BinaryFormatter().Deserialize(objStream);
            Assert.True(objRead.m_IsDemoVersion);
            DataRow objRow = Assert.Single(objRead.m_objSelNsfDataTable.Rows.Cast<DataRow>());
            Assert.Equal("box.nsf", objRow["NSF Name"]);
            Assert.Equal(true, objRow["Selected"]);
            // The server name is not carried through serialization and reads back empty.
            Assert.Equal("", objRead.m_strDominoServerName);
        }
    }
}
