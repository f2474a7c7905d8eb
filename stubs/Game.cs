// Plain stand-in for the modding framework VAMP and the game server: what the plugin calls, and what a host drives them with.
// An entity holds its one component; a name seen first by Server connects a new player.
using ProjectM.Network;
using Unity.Entities;
using VAMP.Models;
using VAMP.Services;

namespace Unity.Entities
{
    /// <summary>
    /// Carries its one component itself; a Unity.Entities Entity is a struct of index and version,
    /// and its components live in the EntityManager.
    /// </summary>
    public record Entity(object Component);
}

namespace ProjectM.Network
{
    public class User
    {
        public ulong PlatformId;
        public string CharacterName;
    }
}

namespace ProjectM
{
    public class DeathEvent
    {
        public Entity Died, Killer;
    }

    public class DeathEventListenerSystem
    {
        public List<DeathEvent> Deaths = new();
        public void OnUpdate() => Deaths.Clear();
    }

    public static class Server
    {
        static readonly DeathEventListenerSystem DeathSystem = new();
        static readonly Dictionary<string, Entity> Users = new();

        static Entity Connect(string name)
        {
            if (!Users.TryGetValue(name, out Entity user))
            {
                ulong steamId = (ulong)Users.Count + 1;
                Users[name] = user = new(new User { PlatformId = steamId, CharacterName = name });
                PlayerService.Players.Add(new() { SteamID = steamId, User = user });
            }
            return user;
        }

        public static void Kill(string killer, string victim)
        {
            DeathSystem.Deaths.Add(new() { Killer = Connect(killer), Died = Connect(victim) });
            DeathSystem.OnUpdate();
        }
    }
}

namespace VAMP
{
    public static class Events
    {
        public static event Action OnCoreLoaded;
        public static void CoreLoaded() => OnCoreLoaded?.Invoke();
    }
}

namespace VAMP.Models
{
    public class Player
    {
        public ulong SteamID;
        public Entity User;
    }
}

namespace VAMP.Services
{
    public static class PlayerService
    {
        public static List<Player> Players = new();
        public static bool TryFindBySteam(ulong steamId, out Player player) => (player = Players.Find(p => p.SteamID == steamId)) != null;
        public static Player PlayerFromUser(User user) => Players.Find(p => p.SteamID == user.PlatformId);
    }
}

namespace VAMP.Utilities
{
    public static class ChatUtil
    {
        public static void SystemSendAll(string message) => Console.WriteLine(message);
    }

    public static class EntityExtensions
    {
        public static T Read<T>(this Entity entity) => (T)entity.Component;
    }
}
