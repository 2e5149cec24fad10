using System;
using Logger;

namespace TORTEZA.DalvoNix
{
    public enum DocumentType
    {
        Image
    }

    /// <summary>
    /// The file details that every document item has; ImageItem adds the image's tags.
    /// </summary>
    public class GenericDocumentItem
    {
        protected ExceptionLogger m_objLogFile;

        protected string CLASS_NAME
        {
            get { return GetType().Name; }
        }

        public string Name { get; set; }
        public string FolderPath { get; set; }
        public string LastOpened { get; set; }
        public string Modified { get; set; }
        public string Created { get; set; }
        public long Size { get; set; }
        public long SizeOnDisk { get; set; }
        public DocumentType Type { get; set; }

        /// <summary>
        /// Copies the file details of another document item; false when source is not one.
        /// </summary>
        public virtual bool Clone(object source)
        {
            GenericDocumentItem objSource = source as GenericDocumentItem;
            if (objSource == null)
                return false;
            Name = objSource.Name;
            FolderPath = objSource.FolderPath;
            LastOpened = objSource.LastOpened;
            Modified = objSource.Modified;
            Created = objSource.Created;
            Size = objSource.Size;
            SizeOnDisk = objSource.SizeOnDisk;
            Type = objSource.Type;
            return true;
        }
    }
}
