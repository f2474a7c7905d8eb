/*
 * Runs ahead of the game's death system update and hands each death between two known players to
 * the killer's streak record, found by Steam ID. A killer with no record gets a new one, which is
 * listed and then saved; nothing happens until the plugin's Database is set.
 */
using HarmonyLib;
using ProjectM;
using ProjectM.Network;
using VAMP.Models;
using VAMP.Services;
using VAMP.Utilities;

namespace CrimsonKiller.Hooks;

[HarmonyPatch(typeof(DeathEventListenerSystem), nameof(DeathEventListenerSystem.OnUpdate))]
public static class DeathHook
{
    public static void Prefix(DeathEventListenerSystem __instance)
    {
        if (Plugin.Instance.Database == null) return;
        foreach (DeathEvent death in __instance.Deaths)
        {
            User victim = death.Died.Read<User>();
            Player killer = PlayerService.PlayerFromUser(death.Killer.Read<User>());
            if (killer == null || PlayerService.PlayerFromUser(victim) == null) continue;
            KillStreak killStreak = Database.Streaks.Find(k => k.playerSteamId == killer.SteamID);
            if (killStreak != null) killStreak.AddKill(victim);
            else
            {
                // The constructor saves before the streak is in the list.
                Database.Streaks.Add(new KillStreak(killer, victim));
                Database.SaveStreaks();
            }
        }
    }
}
