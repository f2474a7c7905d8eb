/*
 * Binds the toggles and reset timers to static config entries, then makes the folder for the
 * plugin's JSON files; any exception is logged and turned into a false result.
 */
using BepInEx.Configuration;

namespace CrimsonKiller.Structs;

public class Settings
{
    public static ConfigEntry<bool> ToggleKillStreaks;
    public static ConfigEntry<bool> ToggleMultiKills;
    public static ConfigEntry<int> TimeForKillStreakReset;
    public static ConfigEntry<int> TimeForMultiKillReset;

    public bool InitConfig()
    {
        try
        {
            ConfigFile config = Plugin.Instance.Config;
            ToggleKillStreaks = config.Bind("Toggles", "KillStreaks", true);
            ToggleMultiKills = config.Bind("Toggles", "MultiKills", true);
            TimeForKillStreakReset = config.Bind("Timers", "KillStreakReset", 0);
            TimeForMultiKillReset = config.Bind("Timers", "MultiKillReset", 10);
            // Throws, and so yields false, if a file already stands where this folder or one of
            // its parents should be.
            Directory.CreateDirectory(Plugin.ConfigFiles);
            return true;
        }
        catch (Exception e)
        {
            Plugin.LogInstance.LogError($"Failed to set up config: {e.Message}");
            return false;
        }
    }
}
