// Stand-in for the Lotus Notes client's Domino interop (Interop.Domino.dll), which can't be had here:
// only what LN8_5Writer calls. A database is one readable XML file at its path: its title, folders
// and documents, each with its items, MIME body text, rich text and embedded attachments. A name
// ending in .ntf is a template that CreateCopy copies into a new database file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Domino
{
    public enum EOL_TYPE
    {
        EOL_NONE = 5
    }

    public enum MIME_ENCODING
    {
        ENC_NONE = 1730
    }

    public enum EMBED_TYPE
    {
        EMBED_ATTACHMENT = 1454
    }

    public interface NotesSession
    {
        void Initialize(string Password);
        string GetEnvironmentString(string Variable, bool isSystemVar);
        NotesDatabase GetDatabase(string Server, string DbFile, bool CreateOnFail);
        NotesStream CreateStream();
    }

    public class NotesSessionClass : NotesSession
    {
        /// <summary>
        /// Ignores Password and does nothing in this stub, unlike Domino, where Initialize starts
        /// the session with the user ID that the password unlocks.
        /// </summary>
        public void Initialize(string Password)
        {
        }

        /// <summary>
        /// A setting of the notes.ini beside this assembly; "" when it has none.
        /// </summary>
        public string GetEnvironmentString(string Variable, bool isSystemVar)
        {
            string ini = Path.Combine(Path.GetDirectoryName(typeof(NotesSessionClass).Assembly.Location), "notes.ini");
            if (!File.Exists(ini))
                return "";
            string line = File.ReadAllLines(ini).FirstOrDefault(l => l.StartsWith(Variable + "=", StringComparison.OrdinalIgnoreCase));
            return line == null ? "" : line.Substring(Variable.Length + 1);
        }

        public NotesDatabase GetDatabase(string Server, string DbFile, bool CreateOnFail)
        {
            // Ignores Server and CreateOnFail in this stub, unlike Domino, where CreateOnFail true
            // creates a database that does not exist; here a missing file leaves the database
            // unopened.
            return new NotesDatabase(DbFile);
        }

        public NotesStream CreateStream()
        {
            return new NotesStream();
        }
    }

    public class NotesDatabase
    {
        // Databases open at the same path share one document, as handles to one file do.
        private static readonly Dictionary<string, XDocument> s_objOpen = new Dictionary<string, XDocument>();
        private readonly string m_strPath;
        private readonly XDocument m_objXml;

        internal NotesDatabase(string p_strDbFile)
        {
            if (string.IsNullOrEmpty(p_strDbFile))
                return;
            if (p_strDbFile.EndsWith(".ntf", StringComparison.OrdinalIgnoreCase))
            {
                m_objXml = new XDocument(new XElement("database", new XAttribute("title", p_strDbFile)));
                return;
            }
            m_strPath = Path.GetFullPath(p_strDbFile.Replace('\\', Path.DirectorySeparatorChar));
            lock (s_objOpen)
            {
                if (!File.Exists(m_strPath))
                    s_objOpen.Remove(m_strPath);
                else if (!s_objOpen.TryGetValue(m_strPath, out m_objXml))
                    s_objOpen[m_strPath] = m_objXml = XDocument.Load(m_strPath);
            }
        }

        private XElement Root
        {
            get
            {
                if (m_objXml == null)
                    throw new InvalidOperationException("Database " + m_strPath + " has not been opened yet");
                return m_objXml.Root;
            }
        }

        public string Title
        {
            get { return (string)Root.Attribute("title"); }
            set { Root.SetAttributeValue("title", value); Write(); }
        }

        /// <summary>
        /// Writes a new database file at DbFile with this one's folders and no documents.
        /// </summary>
        public NotesDatabase CreateCopy(string Server, string DbFile, int maxsize)
        {
            XDocument copy = new XDocument(new XElement("database", Root.Attribute("title"), Root.Elements("folder")));
            string path = Path.GetFullPath(DbFile.Replace('\\', Path.DirectorySeparatorChar));
            copy.Save(path);
            lock (s_objOpen)
                s_objOpen[path] = copy;
            return new NotesDatabase(path);
        }

        public void EnableFolder(string Folder)
        {
            if (AddFolder(Folder))
                Write();
        }

        /// <summary>
        /// Adds the folder unless it is there; true when it was added.
        /// </summary>
        internal bool AddFolder(string p_strFolder)
        {
            if (Root.Elements("folder").Any(f => (string)f.Attribute("name") == p_strFolder))
                return false;
            Root.Add(new XElement("folder", new XAttribute("name", p_strFolder)));
            return true;
        }

        /// <summary>
        /// Null: the stand-in's databases hold no views.
        /// </summary>
        public NotesView GetView(string Name)
        {
            return null;
        }

        public NotesDocument CreateDocument()
        {
            return new NotesDocument(this, new XElement("document"));
        }

        internal void Add(XElement p_objDocument)
        {
            if (p_objDocument.Parent == null)
                Root.Add(p_objDocument);
            Write();
        }

        internal void Write()
        {
            if (m_strPath != null)
                lock (s_objOpen)
                    m_objXml.Save(m_strPath);
        }
    }

    public class NotesView
    {
        /// <summary>
        /// Does nothing in this stub, unlike Domino, where Remove deletes the view from its
        /// database.
        /// </summary>
        public void Remove()
        {
        }
    }

    public class NotesDocument
    {
        private readonly NotesDatabase m_objDatabase;
        private readonly XElement m_objXml;

        internal NotesDocument(NotesDatabase p_objDatabase, XElement p_objXml)
        {
            m_objDatabase = p_objDatabase;
            m_objXml = p_objXml;
        }

        /// <summary>
        /// Adds an item; an array gives one value each, a date its round-trip text.
        /// </summary>
        public object AppendItemValue(string ItemName, object Value)
        {
            IEnumerable<object> values = Value is Array && !(Value is byte[]) ? ((Array)Value).Cast<object>() : new[] { Value };
            XElement item = new XElement("item", new XAttribute("name", ItemName),
                values.Select(v => new XElement("value", v is DateTime ? ((DateTime)v).ToString("o") : Convert.ToString(v))));
            m_objXml.Add(item);
            return item;
        }

        public NotesRichTextItem CreateRichTextItem(string Name)
        {
            XElement item = new XElement("richtext", new XAttribute("name", Name));
            m_objXml.Add(item);
            return new NotesRichTextItem(item);
        }

        public NotesMIMEEntity CreateMIMEEntity(string ItemName)
        {
            XElement item = new XElement("mime", new XAttribute("name", ItemName));
            m_objXml.Add(item);
            return new NotesMIMEEntity(item);
        }

        public bool ComputeWithForm(bool DoDataTypes, bool RaiseError)
        {
            // Always true in this stub, unlike Domino, which runs the form's default, translation
            // and validation formulas and can return false.
            return true;
        }

        public bool Save(bool Force, bool CreateResponse, bool MarkRead)
        {
            m_objXml.SetAttributeValue("read", MarkRead);
            m_objDatabase.Add(m_objXml);
            return true;
        }

        public void PutInFolder(string Folder, bool CreateOnFail)
        {
            m_objXml.Add(new XElement("infolder", Folder));
            if (CreateOnFail)
                m_objDatabase.AddFolder(Folder);
            m_objDatabase.Write();
        }
    }

    public class NotesRichTextItem
    {
        private readonly XElement m_objXml;

        internal NotesRichTextItem(XElement p_objXml)
        {
            m_objXml = p_objXml;
        }

        public void AppendText(string Text)
        {
            m_objXml.Add(new XText(Text));
        }

        /// <summary>
        /// Embeds the file at Source, read now, under its file name.
        /// </summary>
        public NotesEmbeddedObject EmbedObject(EMBED_TYPE Type, string Class, string Source, string Name)
        {
            string path = Source.Replace('\\', Path.DirectorySeparatorChar);
            NotesEmbeddedObject embedded = new NotesEmbeddedObject(Path.GetFileName(path));
            m_objXml.Add(new XElement("attachment", new XAttribute("name", embedded.Name), Convert.ToBase64String(File.ReadAllBytes(path))));
            return embedded;
        }
    }

    public class NotesEmbeddedObject
    {
        internal NotesEmbeddedObject(string p_strName)
        {
            Name = p_strName;
        }

        public string Name { get; private set; }
    }

    public class NotesStream
    {
        internal string m_strText = "";

        public void WriteText(string Text, EOL_TYPE EOLOpt)
        {
            m_strText += Text;
        }
    }

    public class NotesMIMEEntity
    {
        private readonly XElement m_objXml;

        internal NotesMIMEEntity(XElement p_objXml)
        {
            m_objXml = p_objXml;
        }

        public void SetContentFromText(NotesStream Stream, string ContentType, MIME_ENCODING Encoding)
        {
            m_objXml.SetAttributeValue("contentType", ContentType);
            m_objXml.Value = Stream.m_strText;
        }
    }
}
