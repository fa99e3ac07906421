/*
 * Holds constant identifier, display name and version strings for the plugin.
 */
namespace WWAG_Translation
{
    public static class PluginInfo
    {
        public const string PLUGIN_GUID = "WWAG_Translation";
        public const string PLUGIN_NAME = "WWAG_Translation";
        public const string PLUGIN_VERSION = "1.0.0";
    }
}
