// Stands in for the game's assembly, which no registry serves: only what the mod calls.
using System.Collections.Generic;

namespace Verse
{
    public class Def { public string defName; }
    public class HediffDef : Def { }
    public class Hediff { public HediffDef def; }
    public class HediffSet { public List<Hediff> hediffs = new List<Hediff>(); }
    public class Pawn_HealthTracker { public HediffSet hediffSet = new HediffSet(); }
    public class RaceProperties { public bool Humanlike; }
    /// <summary>
    /// RaceProps is a settable field here, while in RimWorld it is a read-only property taken from
    /// the pawn's race definition.
    /// </summary>
    public class Pawn { public Pawn_HealthTracker health = new Pawn_HealthTracker(); public RaceProperties RaceProps; }
    public static class DefDatabase<T> where T : Def
    {
        static readonly Dictionary<string, T> defs = new Dictionary<string, T>();
        public static void Add(T def) { defs[def.defName] = def; }
        public static T GetNamedSilentFail(string name) { return defs.TryGetValue(name, out T def) ? def : null; }
    }
}

namespace RimWorld
{
    public struct ThoughtState
    {
        public bool Active; public int StageIndex;
        public static readonly ThoughtState Inactive;
        public static ThoughtState ActiveAtStage(int i) { return new ThoughtState { Active = true, StageIndex = i }; }
    }
    public abstract class ThoughtWorker
    {
        public ThoughtState CurrentState(Verse.Pawn p) { return CurrentStateInternal(p); }
        protected abstract ThoughtState CurrentStateInternal(Verse.Pawn p);
    }
}
