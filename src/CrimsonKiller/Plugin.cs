/*
 * Runs as a BepInEx IL2CPP plugin that requires VAMP. Load publishes the instance and a fresh
 * Settings, and stops there if config setup fails; otherwise it applies every Harmony patch in
 * this assembly and waits for VAMP's core-loaded event to build the Database. The static accessors
 * go through Instance, so they only work after Load has run.
 */
using BepInEx;
using BepInEx.Unity.IL2CPP;
using CrimsonKiller.Structs;
using HarmonyLib;
using System.IO;
using System.Reflection;
using VAMP;
using Settings = CrimsonKiller.Structs.Settings;

namespace CrimsonKiller;

[BepInPlugin(MyPluginInfo.PLUGIN_GUID, MyPluginInfo.PLUGIN_NAME, MyPluginInfo.PLUGIN_VERSION)]
[BepInDependency("VAMP", BepInDependency.DependencyFlags.HardDependency)]
public class Plugin : BasePlugin
{
    Harmony _harmony;
    public static Plugin Instance { get; private set; }
    public static Harmony Harmony => Instance._harmony;
    public static BepInEx.Logging.ManualLogSource LogInstance => Instance.Log;
    public static Settings Settings { get; private set; }
    public static string ConfigFiles => Path.Combine(Paths.ConfigPath, "CrimsonKiller");
    public Database Database { get; private set; }

    public override void Load()
    {
        Instance = this;
        Settings = new();

        // A failed config leaves the patches unapplied and the Database never created.
        if (!Settings.InitConfig()) return;

        _harmony = new Harmony(MyPluginInfo.PLUGIN_GUID);
        _harmony.PatchAll(Assembly.GetExecutingAssembly());
        Events.OnCoreLoaded += Loaded;
    }
    public void Loaded()
    {
        Database = new Database();
        Log.LogInfo($"Plugin {MyPluginInfo.PLUGIN_NAME} version {MyPluginInfo.PLUGIN_VERSION} is loaded!");
    }

    public override bool Unload()
    {
        _harmony?.UnpatchSelf();

        return true;
    }
}
