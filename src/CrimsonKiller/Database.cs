/*
 * Loads three JSON lists from the config folder into static fields, first writing the given
 * defaults to any file that is missing, and can write the streak list back. Each new Database
 * reloads all three, so every instance shares one set of lists.
 */
using System.Text.Json;
using CrimsonKiller.Structs;

namespace CrimsonKiller;

public class Database
{
    /// <summary>
    /// IncludeFields lets public fields, not only properties, be written and read.
    /// </summary>
    static readonly JsonSerializerOptions Options = new() { IncludeFields = true, WriteIndented = true };
    public static List<KillToMessagePair> KillStreaks;
    public static List<KillToMessagePair> MultiKills;
    public static List<KillStreak> Streaks;

    public Database()
    {
        KillStreaks = Load("KillStreaks.json", new List<KillToMessagePair> { new(3, "{killer} is on a killing spree!") });
        MultiKills = Load("MultiKills.json", new List<KillToMessagePair> { new(2, "{killer} got a double kill on {died}!") });
        Streaks = Load("Streaks.json", new List<KillStreak>());
    }

    static T Load<T>(string file, T defaults)
    {
        if (!File.Exists(Path.Combine(Plugin.ConfigFiles, file))) Save(file, defaults);
        return JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(Plugin.ConfigFiles, file)), Options);
    }

    static void Save<T>(string file, T value) => File.WriteAllText(Path.Combine(Plugin.ConfigFiles, file), JsonSerializer.Serialize(value, Options));

    public static void SaveStreaks() => Save("Streaks.json", Streaks);
}
