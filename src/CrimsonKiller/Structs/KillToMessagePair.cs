namespace CrimsonKiller.Structs;

// Key is the exact count; in Value, {killer} and {died} stand for the names.
public record KillToMessagePair(int Key, string Value);
