/*
 * Keeps the damaged player and a running contribution total for each attacker, with one entry per
 * attacker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VAMP.Models;

namespace CrimsonKiller.Structs;

public class Battle
{ 
    public Player Player;
    public List<(Player, float)> Participants = new();
    public Battle(Player player, List<(Player, float)> participants = null)
    {
        Player = player;
        if (participants != null) Participants = participants;
    }

    public void AddContribution(Player attacker, float contribution)
    {
        if (Participants.Any(p => p.Item1 == attacker))
        {
            (Player, float) tuple = Participants.Find(p => p.Item1 == attacker);
            int index = Participants.IndexOf(tuple);
            // Tuples in a list can't be edited in place, so the whole entry is replaced: (A, 5)
            // plus 3 becomes (A, 8).
            Participants[index] = new(tuple.Item1, tuple.Item2 + contribution);
        }
        else
        {
            Participants.Add(new(attacker, contribution));
        }
    }
}
