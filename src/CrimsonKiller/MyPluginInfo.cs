/*
 * Constant name, GUID and version strings identifying the plugin.
 */
namespace CrimsonKiller;

public static class MyPluginInfo
{
    public const string PLUGIN_GUID = "CrimsonKiller";
    public const string PLUGIN_NAME = "CrimsonKiller";
    public const string PLUGIN_VERSION = "1.0.0";
}
