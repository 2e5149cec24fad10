/*
 * Holds static message strings, database title and template strings, and one integer, all as
 * mutable fields that any code in the assembly can reassign.
 */
using System;
using TORTEZA.ProcessLogger;
namespace TORTEZA.NSFWriter
{
        class CommonMessageLiterals
     {
            /// <summary>
            /// Size is the only non-string member. Its value is given as written and is not derived
            /// from anything else in the class.
            /// </summary>
            internal static int Size = 13369344;
            //Lotus Notes Object Nulls
            internal static string DBNull = "Lotus Notes Database Null";
            internal static string SessionNull = "Lotus Notes Session Null";
            internal static string DocumentNull = "Lotus Notes Document Null";
            internal static string VersionNull = "Lotus Notes Version Null";
            internal static string PathNull = "Path  Null or Empty";
            internal static string NoMatchFound = "No Match Found";
            internal static string ObjectNull = "Object Null";
            //NSF DB Templates
            internal static string MailTemplate = "DefaultMailTemplate";
            internal static string NSFTitle =  "Converted NSF";
            internal static string NSFNamesTitle =  "Converted Names NSF";
            internal static string NSFJournalTitle = "Converted Journal NSF";
            internal static string ContactsTemplate = "Names";
            internal static string JournalTemplate = "JOURNAL";
        }
}
