/*
 * Declares an empty internal class with no members or behavior.
 */
namespace MailMigrationWizard.Classes
{
    class Common
    {
    }
}
