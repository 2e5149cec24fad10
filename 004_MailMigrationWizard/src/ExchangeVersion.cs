/*
 * Declares Exchange server releases, export formats, and single-member source and target kinds.
 * Unnumbered enum members count up from zero in declared order, so Exchange_Server_2013 and PST
 * are both 0.
 */
using MailMigrationWizard;
using MailMigrationWizard.Classes;


namespace MailMigrationWizard
{
    public enum ExchangeVer
    {
        Exchange_Server_2013
,
        Exchange_Server_2010
,
        Exchange_Server_2007
,
        Exchange_Server_2003

    }
    public enum ExportAS
    {
        PST,
        EXCHANGE,
        OFFICE365,
        MBOX,
        NSF
    }
}

namespace MailMigrationWizard.Classes
{
    public enum Target
    {
        NSF
    }
    public enum Source
    {
        PST
    }
}
