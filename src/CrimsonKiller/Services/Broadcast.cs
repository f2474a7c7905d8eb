/*
 * Puts the user's character name in place of every {tag} in the message, e.g. {killer}.
 */
using ProjectM.Network;
using VAMP.Models;

namespace CrimsonKiller.Services;

public static class Broadcast
{
    public static string ProcessUser(string tag, string message, User user, Player player) => message.Replace($"{{{tag}}}", user.CharacterName);
}
