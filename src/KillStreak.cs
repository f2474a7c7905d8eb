/*
 * Tracks one killer's kill streak and multi-kill count, found by SteamID, with public fields that
 * are stored as JSON. Each AddKill first zeroes any counter that went idle too long and then
 * increments both. It then broadcasts any message the Database tables define for the new counts
 * and saves all streaks.
 */
using System;
using System.Linq;
using System.Text.Json.Serialization;
using CrimsonKiller;
using CrimsonKiller.Services;
using CrimsonKiller.Structs;
using ProjectM.Network;
using VAMP.Models;
using VAMP.Services;
using VAMP.Utilities;

public class KillStreak
{
    // Json props
    public ulong playerSteamId;
    public int streak;
    public int multi;
    public DateTime lastKill;
    // Class props
    [JsonIgnore]
    public Player player => PlayerService.TryFindBySteam(playerSteamId, out Player p) ? p : null;
    // Defaults
    public KillStreak() { }
    // Ctor
    public KillStreak(Player player, User killed)
    {
        playerSteamId = player.SteamID;
        // lastKill is set before AddKill so the elapsed time is near zero, and the first kill
        // gives a streak and multi of 1.
        lastKill = DateTime.Now;
        streak = 0;
        multi = 0;
        AddKill(killed);
    }
    // Functions
    public void AddKill(User killed)
    {
        TimeSpan time = DateTime.Now - lastKill;

        // Reset multiKill if the player hasnt killed someone in a while and the reset time is not zero (off)
        if (Settings.TimeForMultiKillReset.Value > 0 && time.TotalSeconds > Settings.TimeForMultiKillReset.Value) multi = 0;
        // Same goes for kill streaks
        if (Settings.TimeForKillStreakReset.Value > 0 && time.TotalSeconds > Settings.TimeForKillStreakReset.Value) streak = 0;

        streak++;
        multi++;

        if (Settings.ToggleKillStreaks.Value)
        {
            if (Database.KillStreaks.Any(k => k.Key == streak))
            {
                string message = Database.KillStreaks.First(k => k.Key == streak).Value;
                // Fills the killer and died placeholders from each side's user and player data.
                message = Broadcast.ProcessUser("killer", message, player.User.Read<User>(), player);
                message = Broadcast.ProcessUser("died", message, killed, PlayerService.PlayerFromUser(killed));
                ChatUtil.SystemSendAll(message);
            }
        }
        if (Settings.ToggleMultiKills.Value)
        {
            if (Database.MultiKills.Any(m => m.Key == multi))
            {
                string message = Database.MultiKills.First(m => m.Key == multi).Value;
                message = Broadcast.ProcessUser("killer", message, player.User.Read<User>(), player);
                message = Broadcast.ProcessUser("died", message, killed, PlayerService.PlayerFromUser(killed));
                ChatUtil.SystemSendAll(message);
            }
        }
        // Updated only after the checks, so the next kill measures its time from this one.
        lastKill = DateTime.Now;
        try
        {
            Database.SaveStreaks();
        }
        catch (Exception e)
        {
            Plugin.LogInstance.LogError($"Failed to save kill streaks: {e.Message}");
        }
    }
}
