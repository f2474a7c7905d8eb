// Plain stand-in for the plugin loader BepInEx: only what the plugin calls.
using System.Reflection;
using BepInEx.Configuration;
using BepInEx.Logging;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public string GUID;
        public BepInPlugin(string guid, string name, string version) => GUID = guid;
    }

    public class BepInDependency : Attribute
    {
        public enum DependencyFlags { HardDependency }
        public BepInDependency(string guid, DependencyFlags flags) { }
    }

    public static class Paths
    {
        public static string ConfigPath = "BepInEx/config";
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource(string sourceName)
    {
        public void LogInfo(object data) => Console.WriteLine($"[Info :{sourceName}] {data}");
        public void LogError(object data) => Console.WriteLine($"[Error:{sourceName}] {data}");
    }
}

namespace BepInEx.Configuration
{
    public class ConfigEntry<T>
    {
        public T Value { get; set; }
    }

    public class ConfigFile
    {
        /// <summary>
        /// Always returns a new entry holding the default; BepInEx loads a value saved in the .cfg
        /// file and reuses the entry for a key already bound.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue) => new() { Value = defaultValue };
    }
}

namespace BepInEx.Unity.IL2CPP
{
    public abstract class BasePlugin
    {
        public ManualLogSource Log { get; }
        public ConfigFile Config { get; } = new();
        protected BasePlugin() => Log = new(GetType().GetCustomAttribute<BepInPlugin>().GUID);
        public abstract void Load();
        public virtual bool Unload() => false;
    }
}

namespace HarmonyLib
{
    // HarmonyX, which the loader ships, has it.
    public static class HarmonyExtensions
    {
        public static void UnpatchSelf(this Harmony harmony) => harmony.UnpatchAll(harmony.Id);
    }
}
