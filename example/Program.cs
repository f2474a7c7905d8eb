#:project ../src/CrimsonKiller.csproj
#:property PublishAot=false
// Plays the loader, VAMP and the game server: each line "killer victim" is a kill.
CrimsonKiller.Plugin plugin = new();
plugin.Load();
VAMP.Events.CoreLoaded();
while (Console.ReadLine() is string line)
    if (line.Split(' ', StringSplitOptions.RemoveEmptyEntries) is [var killer, var victim]) ProjectM.Server.Kill(killer, victim);
plugin.Unload();
