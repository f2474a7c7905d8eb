/*
 * Drives the plugin through the stubs and reads its broadcasts from captured console output. Three
 * tests load the plugin with its config at a temp path, two of them then raising the core-loaded
 * event; the fourth works on a Battle alone. State in the stubs and in Database is static, so it
 * carries over between tests in one run.
 */
using BepInEx;
using CrimsonKiller;
using CrimsonKiller.Structs;
using HarmonyLib;
using ProjectM;
using ProjectM.Network;
using VAMP;
using VAMP.Models;
using Xunit;

public class PluginTests
{
    static Plugin Load(string configPath)
    {
        Paths.ConfigPath = configPath;
        Plugin plugin = new();
        plugin.Load();
        return plugin;
    }

    [Fact]
    public void KillsAreAnnouncedAndSaved()
    {
        Plugin plugin = Load(Directory.CreateTempSubdirectory().FullName);
        Events.CoreLoaded();
        StringWriter console = new();
        Console.SetOut(console);
        // The expected lines are the default messages for a multi-kill count of 2, on the second
        // Bob kill, and a streak of 3, on the Carol kill.
        foreach (string victim in new[] { "Bob", "Bob", "Carol" }) Server.Kill("Alice", victim);
        Assert.Equal(["Alice got a double kill on Bob!", "Alice is on a killing spree!"], console.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries));
        plugin.Unload();
        // Reloading from Streaks.json must show Alice's one streak still at 3, so this kill after
        // Unload must not reach the saved file.
        Server.Kill("Alice", "Bob");
        new Database();
        Assert.Equal(3, Assert.Single(Database.Streaks).streak);
    }

    [Fact]
    public void FailedConfigSetupPatchesNothing()
    {
        // A file path as the config location is expected to break setup, leaving no Harmony
        // patches and no Database.
        Plugin plugin = Load(Path.GetTempFileName());
        Assert.False(Harmony.HasAnyPatches(MyPluginInfo.PLUGIN_GUID));
        Assert.Null(plugin.Database);
        plugin.Unload();
    }

    [Fact]
    public void StreakStartsAgainAfterResetTime()
    {
        Plugin plugin = Load(Directory.CreateTempSubdirectory().FullName);
        Events.CoreLoaded();
        Settings.TimeForKillStreakReset.Value = 30;
        // The last kill is 45 seconds old against a reset time of 30, so the streak of 5 is
        // expected to restart at 1.
        KillStreak killStreak = new() { streak = 5, lastKill = DateTime.Now.AddSeconds(-45) };
        killStreak.AddKill(new User());
        Assert.Equal(1, killStreak.streak);
        plugin.Unload();
    }

    [Fact]
    public void ContributionsAreSummedPerAttacker()
    {
        Player alice = new(), bob = new();
        Battle battle = new(alice);
        battle.AddContribution(alice, 1);
        battle.AddContribution(bob, 2);
        battle.AddContribution(alice, 3);
        // Alice's 1 and 3 sum to 4 in one entry, and entries keep the order of each attacker's
        // first contribution.
        Assert.Equal([(alice, 4f), (bob, 2f)], battle.Participants);
    }
}
