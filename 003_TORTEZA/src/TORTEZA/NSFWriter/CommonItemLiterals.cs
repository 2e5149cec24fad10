/*
 * Holds string literals as static fields on a base class, CommonItemLiterals, and five subclasses:
 * CommonCalLiterals, CommonContactsLiterals, CommonMailLiterals, CommonTaskLiterals and
 * CommonJournalLiterals. Static members are found through a derived type's name, so
 * CommonMailLiterals.Subject and CommonCalLiterals.Form both reach the single field declared in
 * CommonItemLiterals. A subclass field that reuses a base name, such as PublicAccess, hides the
 * base field instead, so each copy has to be kept in step by hand. No field is const or readonly,
 * so any code in the assembly can reassign one, and every later reader sees the new value.
 */
using System;
using System.Threading.Tasks;

namespace TORTEZA.NSFWriter
{
    /// <summary>
    /// Base for the five literal classes below. Its fields are shared with them rather than copied,
    /// so changing a value here changes what every subclass name resolves to, except where a
    /// subclass declares its own field with the same name.
    /// </summary>
    class CommonItemLiterals
    {
        //General Lotus Items Defined on the general part of the form
        internal static string Subject = "Subject";
        internal static string Body = "Body";
        internal static string From = "From";
        internal static string DueState = "DueState";
        internal static string Form = "Form";
        internal static string Type = "Type";

        //Calendar Times
        internal static string AppointmentType = "AppointmentType";
        internal static string Categories = "Categories";
        internal static string CalendarDateTime = "CalendarDateTime";
        /// <summary>
        /// Casing is part of the value, so STARTDATETIME and STARTDATE stay upper case beside
        /// EndDateTime and EndDate.
        /// </summary>
        internal static string STARTDATETIME = "STARTDATETIME";
        internal static string EndDateTime = "EndDateTime";
        internal static string STARTDATE = "STARTDATE";
        internal static string EndDate = "EndDate";
        internal static string StartTime = "StartTime";
        internal static string EndTime = "EndTime";
        //Generic Lotus Types
        internal static string Attachment = "Attachment";
        internal static string Confidential = "Confidential";
        /// <summary>
        /// The stored text keeps a leading dollar sign that the field name omits. CommonCalLiterals
        /// and CommonTaskLiterals each declare their own PublicAccess with the same text, and that
        /// field hides this one when it is read through those classes.
        /// </summary>
        internal static string PublicAccess = "$PublicAccess";
    }
    /// <summary>
    /// Its PublicAccess and AppointmentType reuse base names. CommonCalLiterals.AppointmentType
    /// therefore reads this class's field, while CommonItemLiterals.AppointmentType reads the base
    /// one. Both hold the same text, and editing one leaves the other unchanged.
    /// </summary>
    class CommonCalLiterals : CommonItemLiterals
    {
        //General  Calendar Literals
        internal static string AltChair = "AltChair";
        internal static string Chair = "Chair";
        internal static string Owner = "Owner";
        internal static string CopyTo = "CopyTo";
        internal static string BlindCopyTo = "BlindCopyTo";
        internal static string OrgConfidential = "OrgConfidential";
        
        //Busy Priority
        internal static string PublicAccess = "$PublicAccess";
        /// <summary>
        /// Like Alarm, AlarmOffset and AlarmUnit below, this value starts with a dollar sign that
        /// the field name drops.
        /// </summary>
        internal static string BusyPriority = "$BusyPriority";

        //FYIAttendees
        internal static string AltFYINames = "AltFYINames";
        /// <summary>
        /// Each of the three attendee groups has Alt, INet and tmp fields. Only the FYI and
        /// required groups also carry a plain ...Attendees field.
        /// </summary>
        internal static string FYIAttendees = "FYIAttendees";
        internal static string INetFYINames = "INetFYINames";
        internal static string tmpFYIAttendees = "tmpFYIAttendees";

        //Required Attendess
        internal static string RequiredAttendees = "RequiredAttendees";
        internal static string AltRequiredNames = "AltRequiredNames";
        internal static string INetRequiredNames = "INetRequiredNames";
        internal static string tmpRequiredAttendees = "tmpRequiredAttendees";

        //Optional Attendess
        internal static string AltOptionalNames = "AltOptionalNames";
        internal static string INetOptionalNames = "INetOptionalNames";
        internal static string tmpOptionalAttendees = "tmpOptionalAttendees";
        internal static string Location = "Location";

        //Alarm
        internal static string Alarm = "$Alarm";
        internal static string AlarmOffset = "$AlarmOffset";
        internal static string AlarmUnit = "$AlarmUnit";

        //Repeats hour old job parameters
        internal static string Repeats = "Repeats";
        internal static string OrgRepeats = "OrgRepeats";
        internal static string RepeatForUnit = "RepeatForUnit";
        internal static string RepeatUnit = "RepeatUnit";
        internal static string RepeatInterval = "RepeatInterval";
        internal static string RepeatHow = "RepeatHow";
        /// <summary>
        /// RepeatHow_U, RepeatHow_F and RepeatsType_W hold one-letter codes instead of repeating
        /// their own names as the fields around them do, so keep each code exactly as written.
        /// </summary>
        internal static string RepeatHow_U = "U";
        internal static string RepeatHow_F = "F";
        internal static string RepeatsType_W = "W";
        internal static string RepeatStartDate = "RepeatStartDate";
        internal static string RepeatEndDates = "RepeatEndDates";
        internal static string RepeatUntil = "RepeatUntil";
        internal static string RepeatFor = "RepeatFor";
        internal static string RepeatAdjust = "RepeatAdjust";
        internal static string RepeatWeekends = "RepeatWeekends";

        //AppointmentType
        internal static string AppointmentType = "AppointmentType";
    }

    /// <summary>
    /// None of these fields reuses a base name, so Subject, Body and the other base members come
    /// straight from CommonItemLiterals when read through this class.
    /// </summary>
    class CommonContactsLiterals : CommonItemLiterals
    {
        internal static string FirstName = "FirstName";
        internal static string MiddleInitial = "MiddleInitial";
        internal static string LastName = "LastName";
        internal static string AltFullName = "AltFullName";
        internal static string Comment = "Comment";
        internal static string Department = "Department";
        internal static string CompanyName = "CompanyName";
        internal static string JobTitle = "JobTitle";
        internal static string InternetAddress = "InternetAddress";
        internal static string PhoneNumber_6 = "PhoneNumber_6";

        //Office Information
        internal static string OfficePhoneNumber = "OfficePhoneNumber";
        internal static string OfficeFaxPhoneNumber = "OfficeFaxPhoneNumber";
        internal static string OfficeCity = "OfficeCity";
        internal static string OfficeZip = "OfficeZip";
        internal static string OfficeState = "OfficeState";
        internal static string OfficeStreetAddress = "OfficeStreetAddress";
        internal static string OfficeCountry = "OfficeCountry";

        //Home Information
        internal static string PhoneNumber = "PhoneNumber";
        internal static string HomePhoneNumber2 = "HomePhoneNumber2";
        internal static string HomeFaxPhoneNumber = "HomeFaxPhoneNumber";
        internal static string City = "City";
        internal static string Country = "Country";
        internal static string Zip = "Zip";
        internal static string State = "State";
        internal static string StreetAddress = "StreetAddress";

        //Other Information
        internal static string OtherCity = "OtherCity";
        internal static string OtherCountry = "OtherCountry";
        internal static string OtherZip = "OtherZip";
        internal static string OtherState = "OtherState";
        internal static string OtherStreetAddress = "OtherStreetAddress";
        internal static string MailAddress = "MailAddress";

        //Internet Information
        internal static string dspEmail1 = "dspEmail1";
        internal static string dspEmail2 = "dspEmail2";
        internal static string MiscPhone1 = "MiscPhone1";
        internal static string MiscPhone2 = "MiscPhone2";
        internal static string CellPhoneNumber = "CellPhoneNumber";

        //Group Information
        internal static string Group = "Zip";
        internal static string GroupForm = "Group";
        internal static string ListName = "ListName";
        internal static string DisplayName = "DisplayName";
        internal static string Members = "Members";

        //Personal Information
        internal static string Spouse = "Spouse";
        /// <summary>
        /// From here on the field names differ from their text: ManagerName holds Manager,
        /// AssistantName holds Assistant, BirthdayDate holds Birthday and AniversryDate holds
        /// Anniversary. Search for the value, not the field name, when tracing where these are
        /// used.
        /// </summary>
        internal static string ManagerName = "Manager";
        internal static string AssistantName = "Assistant";
        internal static string BirthdayDate = "Birthday";
        internal static string AniversryDate = "Anniversary";
    }

    /// <summary>
    /// BlindCopyTo, CopyTo and OrgConfidential here are separate fields from the same-named ones in
    /// CommonCalLiterals, because the two classes are siblings, so a change to one does not reach
    /// the other.
    /// </summary>
    class CommonMailLiterals : CommonItemLiterals
    {
        //Parameters used in Mails
        internal static string SendTo = "SendTo";
        internal static string BlindCopyTo = "BlindCopyTo";
        internal static string CopyTo = "CopyTo";
        internal static string Memo = "Memo";
        internal static string DeliveryPriority = "DeliveryPriority";
        internal static string Importance = "Importance";
        /// <summary>
        /// Importance_L, Importance_H and Importance_N hold single-letter codes rather than names.
        /// </summary>
        internal static string Importance_L = "L";
        internal static string Importance_H = "H";
        internal static string Importance_N = "N";
        internal static string KeepPrivate = "$KeepPrivate";
        internal static string OrgConfidential = "OrgConfidential";
        /// <summary>
        /// SENTITEMS holds SENT ITEMS with a space, so its value differs from the field name, while
        /// DRAFTS matches its name.
        /// </summary>
        internal static string SENTITEMS = "SENT ITEMS";
        internal static string PostedDate = "PostedDate";
        internal static string DRAFTS = "DRAFTS";
        internal static string DocCreatedDate = "DocCreatedDate";
        internal static string DisplayDate = "DisplayDate";
        internal static string DeliveredDate = "DeliveredDate";
    }
    /// <summary>
    /// Its PublicAccess hides the base field of the same name. CopyTo, Owner and Importance repeat
    /// sibling fields in the calendar and mail classes, and each is an independent copy.
    /// </summary>
    class CommonTaskLiterals : CommonItemLiterals
    {
        internal static string CopyTo = "CopyTo";
        internal static string Task = "Task";
        internal static string DueDate = "DueDate";
        internal static string Importance = "Importance";
        internal static string Owner = "Owner";
        internal static string PublicAccess = "$PublicAccess";
    }
    class CommonJournalLiterals : CommonItemLiterals
    {
        /// <summary>
        /// The field name and its value are spelled differently, so search for DiaryDate when
        /// tracing this item.
        /// </summary>
        internal static string DairyDate = "DiaryDate";
        internal static string TimeCreated = "TimeCreated";
        internal static string JournalEntry = "JournalEntry";
    }
}
