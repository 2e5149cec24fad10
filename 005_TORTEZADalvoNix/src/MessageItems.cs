/*
 * Plain data classes for message items and the folders they come from. GenericMessageItem holds
 * the fields every kind shares. Each subclass adds its own fields and sets m_objIPMClassType in
 * its constructor, so the kind can be told from that tag alone. Appointments and tasks carry a
 * RecurrenceInfo whose RecurrencePattern picks one of four rule objects. Importance, sensitivity,
 * flag and task status are kept as ints holding the numbers of the Ol enums.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TORTEZA.DalvoNix
{
    /// <summary>
    /// Each item class below sets one of these in its constructor: CONTACTGROUP tags DistListItem
    /// and NOTES tags NoteItem, so every member belongs to exactly one class.
    /// </summary>
    public enum IPMClassType
    {
        MAIL,
        CALENDER,
        TASK,
        CONTACT,
        CONTACTGROUP,
        JOURNAL,
        NOTES
    }

    // Outlook's own numbers.
    public enum OlImportance
    {
        olImportanceLow = 0,
        olImportanceNormal = 1,
        olImportanceHigh = 2
    }

    /// <summary>
    /// Starts at 1, so the 0 that a new item's Sensitivity holds matches none of these members.
    /// </summary>
    public enum OlSensitivity
    {
        olPersonal = 1,
        olPrivate = 2,
        olConfidential = 3
    }

    /// <summary>
    /// olNoFlag is 0, the value a new item's FlagStatus starts with.
    /// </summary>
    public enum OlFlagStatus
    {
        olNoFlag = 0,
        olFlagComplete = 1,
        olFlagMarked = 2
    }

    /// <summary>
    /// Only 0 and 2 are named here; TaskItem.Status is a plain int, so 1 or any other number is
    /// kept but matches no member.
    /// </summary>
    public enum OlTaskStatus
    {
        olTaskNotStarted = 0,
        olTaskComplete = 2
    }

    /// <summary>
    /// Identifies an item by the folder it was read from.
    /// </summary>
    [Serializable]
    public class ItemID
    {
        public FolderID m_objFolderID;
    }

    /// <summary>
    /// A folder as a reader finds it, with its path and its number of items.
    /// </summary>
    public class Folder
    {
        public FolderID m_objFolderID;
        public string m_folderPath;
        /// <summary>
        /// Set by whoever builds the Folder and tied to no collection here, so nothing keeps it in
        /// step with the items added to the folder.
        /// </summary>
        public int FolderItemCount;
    }

    public class Attachment
    {
        public string FileName { get; set; }
        public string DisplayName { get; set; }
        public byte[] AsArray { get; set; }
    }

    /// <summary>
    /// What every message item has; m_objIPMClassType tells its kind.
    /// </summary>
    public class GenericMessageItem
    {
        /// <summary>
        /// A GenericMessageItem made directly keeps the enum's 0, which is MAIL; every subclass
        /// overwrites it in its constructor.
        /// </summary>
        public IPMClassType m_objIPMClassType;
        public long Size { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string HTMLBody { get; set; }
        public string To { get; set; }
        public string CC { get; set; }
        public string BCC { get; set; }
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public string Categories { get; set; }
        /// <summary>
        /// CreationTime and SentOn are structs, so an unset one reads as DateTime.MinValue, not
        /// null.
        /// </summary>
        public DateTime CreationTime { get; set; }
        public DateTime SentOn { get; set; }
        /// <summary>
        /// Importance, Sensitivity and FlagStatus hold the numbers of OlImportance, OlSensitivity
        /// and OlFlagStatus as ints. A new item has 0 in each, which is olImportanceLow and
        /// olNoFlag but no named sensitivity.
        /// </summary>
        public int Importance { get; set; }
        public int Sensitivity { get; set; }
        public int FlagStatus { get; set; }
        public bool UnRead { get; set; }
        /// <summary>
        /// Null until assigned; AttachmentCount is the only member here that treats null as an
        /// empty list.
        /// </summary>
        public List<Attachment> Attachments { get; set; }

        /// <summary>
        /// Read-only and computed on each read: null gives 0, and a list of three attachments gives
        /// 3.
        /// </summary>
        public int AttachmentCount
        {
            get { return Attachments == null ? 0 : Attachments.Count; }
        }
    }

    public class Mail : GenericMessageItem
    {
        /// <summary>
        /// Mail keeps its ItemID in a public field, while every other kind exposes its own as a
        /// property named Note_ID, Contact_ID and so on.
        /// </summary>
        public ItemID m_objMail_ID;
        public string m_strEMLFilePath;
        public string m_strFolderPath;
        public string BodyPrefix { get; set; }
        public string RTFBody { get; set; }
        public int BodyFormat { get; set; }
        public int Flags { get; set; }
        public int FlagIcon { get; set; }
        public string FlagRequest { get; set; }
        public DateTime FlagStartBy { get; set; }
        public DateTime FlagDueBy { get; set; }
        public DateTime ReceivedDateTime { get; set; }

        public Mail()
        {
            // The constructor runs before any object initializer, so new Mail { ... } already has
            // the MAIL tag, and an initializer could still overwrite m_objIPMClassType.
            m_objIPMClassType = IPMClassType.MAIL;
        }
    }

    public class NoteItem : GenericMessageItem
    {
        public ItemID Note_ID { get; set; }

        public NoteItem()
        {
            m_objIPMClassType = IPMClassType.NOTES;
        }
    }

    public class ContactItem : GenericMessageItem
    {
        public ItemID Contact_ID { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string NickName { get; set; }
        public string Department { get; set; }
        public string CompanyName { get; set; }
        public string JobTitle { get; set; }
        public string PrimaryTelephoneNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string BusinessFaxNumber { get; set; }
        public string BusinessAddressCity { get; set; }
        public string BusinessAddressPostalCode { get; set; }
        public string BusinessAddressState { get; set; }
        public string BusinessAddressStreet { get; set; }
        public string BusinessAddressCountry { get; set; }
        public string Home2TelephoneNumber { get; set; }
        public string HomeFaxNumber { get; set; }
        public string HomeAddressCity { get; set; }
        public string HomeAddressCountry { get; set; }
        public string HomeAddressPostalCode { get; set; }
        public string HomeAddressState { get; set; }
        public string HomeAddressStreet { get; set; }
        public string OtherAddressCity { get; set; }
        public string OtherAddressCountry { get; set; }
        public string OtherAddressPostalCode { get; set; }
        public string OtherAddressState { get; set; }
        public string OtherAddressStreet { get; set; }
        public string Email1Address { get; set; }
        public string Email2Address { get; set; }
        public string Email3Address { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string Spouse { get; set; }
        public string ManagerName { get; set; }
        public string AssistantName { get; set; }
        /// <summary>
        /// ContactItem and AppointmentItem call this IsPrivate, while TaskItem and JournalItem call
        /// it Private.
        /// </summary>
        public bool IsPrivate { get; set; }
        public DateTime Birthday { get; set; }
        public DateTime Anniversary { get; set; }

        public ContactItem()
        {
            m_objIPMClassType = IPMClassType.CONTACT;
        }
    }

    public class DistListEntry
    {
        public string Name { get; set; }
        public string EmailID { get; set; }
    }

    public class DistListItem : GenericMessageItem
    {
        public ItemID DistList_ID { get; set; }
        public string DLName { get; set; }
        public List<DistListEntry> Members { get; set; }
        /// <summary>
        /// A non-generic Hashtable, null until assigned, so its keys and values come back as object
        /// and need casts.
        /// </summary>
        public Hashtable m_objCustomPropertiesHash;

        public DistListItem()
        {
            m_objIPMClassType = IPMClassType.CONTACTGROUP;
        }
    }

    /// <summary>
    /// Daily is 0 and so is the pattern of a new RecurrenceInfo until it is set.
    /// </summary>
    public enum RecType
    {
        Daily,
        Weekly,
        Monthly,
        Yearly
    }

    public enum RecSubType
    {
        DayOfMonth,
        DayOfWeek
    }

    /// <summary>
    /// Where an occurrence that falls on a weekend moves to.
    /// </summary>
    public enum MoveRecurrence
    {
        NoAdjust,
        NextOccurring,
        Preceding,
        SameDay
    }

    /// <summary>
    /// One recurrence pattern: every Interval units, Occurrence times or with no end date.
    /// </summary>
    public class RecurrenceRule
    {
        /// <summary>
        /// Interval and Occurrence default to 0. Nothing here ties NoEndDate to Occurrence, so a
        /// rule can hold a count and NoEndDate true together.
        /// </summary>
        public int Interval { get; set; }
        public int Occurrence { get; set; }
        public string RepeatforUnit { get; set; }
        public bool NoEndDate { get; set; }
    }

    public class WeeklyRule : RecurrenceRule
    {
        /// <summary>Days of the week, "0" for Sunday to "6" for Saturday.</summary>
        public string[] WeekDays { get; set; }
    }

    public class MonthlyRule : RecurrenceRule
    {
        public RecSubType RecSubType { get; set; }
        public int DayOfMonth { get; set; }
        public string Week_Day { get; set; }
    }

    /// <summary>
    /// The recurrence of an appointment or task; RecurrencePattern tells which rule applies.
    /// </summary>
    public class RecurrenceInfo
    {
        /// <summary>
        /// Each of the four rule properties below is null until set, including the one
        /// RecurrencePattern picks. WeeklyRecurrence and MonthlyRecurrence use the derived rule
        /// types, while Daily and Yearly use the base one.
        /// </summary>
        public RecType RecurrencePattern { get; set; }
        public RecurrenceRule DailyRecurrence { get; set; }
        public WeeklyRule WeeklyRecurrence { get; set; }
        public MonthlyRule MonthlyRecurrence { get; set; }
        public RecurrenceRule YearlyRecurrence { get; set; }
        public MoveRecurrence MoveRecurrence { get; set; }
        public DateTime RecurrenceStartDate { get; set; }
        public DateTime RecurrenceEndDate { get; set; }
    }

    public class AppointmentItem : GenericMessageItem
    {
        public ItemID Appointment_ID { get; set; }
        public string ICSPath { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Location { get; set; }
        public string RequiredAttendees { get; set; }
        public string OptionalAttendees { get; set; }
        public string Resources { get; set; }
        public bool ReminderSet { get; set; }
        public int ReminderMinutesBeforeStart { get; set; }
        public bool IsPrivate { get; set; }
        /// <summary>
        /// RecurrenceObject and RecurrenceString are set separately; nothing here keeps the two
        /// forms in step.
        /// </summary>
        public RecurrenceInfo RecurrenceObject { get; set; }
        public string RecurrenceString { get; set; }

        public AppointmentItem()
        {
            m_objIPMClassType = IPMClassType.CALENDER;
        }
    }

    public class TaskItem : GenericMessageItem
    {
        public ItemID Task_ID { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime DueDate { get; set; }
        public string Owner { get; set; }
        /// <summary>
        /// Holds an OlTaskStatus number as an int; 0 is olTaskNotStarted, the default of a new
        /// task.
        /// </summary>
        public int Status { get; set; }
        public bool Private { get; set; }
        public bool ReminderSet { get; set; }
        public int ReminderMinutesBeforeStart { get; set; }
        /// <summary>
        /// Named ObjectRecurrence here but RecurrenceObject on AppointmentItem, though both hold a
        /// RecurrenceInfo.
        /// </summary>
        public RecurrenceInfo ObjectRecurrence { get; set; }

        public TaskItem()
        {
            m_objIPMClassType = IPMClassType.TASK;
        }
    }

    public class JournalItem : GenericMessageItem
    {
        public ItemID Journal_ID { get; set; }
        public DateTime Start { get; set; }
        public bool Private { get; set; }

        public JournalItem()
        {
            m_objIPMClassType = IPMClassType.JOURNAL;
        }
    }
}
