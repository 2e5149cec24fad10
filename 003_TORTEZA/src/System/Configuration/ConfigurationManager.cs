/*
 * Declares an empty ConfigurationManager class whose public constructor does nothing.
 */
namespace System.Configuration
{
    class ConfigurationManager
    {
        public ConfigurationManager()
        {
        }
    }
}
