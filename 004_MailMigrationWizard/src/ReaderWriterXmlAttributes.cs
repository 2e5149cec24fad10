using System;



namespace MailMigrationWizard
{
    /// <summary>
    /// Class stores xml attribute names of readers and writers XML file.
    /// </summary>
    internal static class ReaderWriterXmlAttributes
    {
        /// <summary>
        /// Name String
        /// </summary>
        internal static string Name = "Name";
        /// <summary>
        /// Extensions String
        /// </summary>
        internal static string Extensions = "Extensions";
        /// <summary>
        /// Dll Name
        /// </summary>
        internal static string Dll = "Dll";
        /// <summary>
        /// Class Name
        /// </summary>
        internal static string ClassName = "ClassName";
        /// <summary>
        /// Version
        /// </summary>
        internal static string Version = "Version";
        /// <summary>
        /// Visibility
        /// </summary>
        internal static string Visibility = "Visibility";
        /// <summary>
        /// Description
        /// </summary>
        internal static string Description = "Description";
    }

    /// <summary>
    /// Class contains names of writer declaired in writer xml file.
    /// </summary>
    public static class WriterNames
    {
        /// <summary>
        /// Pst Writer
        /// </summary>
        public static string PSTWriter = "PST";
        /// <summary>
        /// Exchange Writer
        /// </summary>
        public static string EXCHANGEWriter = "EXCHANGE";
        /// <summary>
        /// Office365 Writer
        /// </summary>
        public static string Office365Writer = "Office365";

        /// <summary>
        /// Mbox Writer
        /// </summary>
        public static string MBOXWriter = "MBOX";
		
        /// <summary>
        /// Nsf Writer
        /// </summary>
        public static string NSFWriter = "NSF";
    }

    /// <summary>
    /// Class contains readers name declaired in reader xml file.
    /// </summary>
    public static class ReaderNames
    {
        /// <summary>
        /// Outlook Reader
        /// </summary>
        public static string PSTReader = "Microsoft Outlook";
    }
}
