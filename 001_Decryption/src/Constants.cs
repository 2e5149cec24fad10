/*
 * Holds the operation name that the PGP decrypt methods pass to the error logger.
 */
namespace Decryption
{
    internal static class Constants
    {
        internal static string DecryptFileLogMsg = "DecryptFile";
    }
}
