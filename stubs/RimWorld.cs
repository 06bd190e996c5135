// Stands in for the game's own assembly, which no registry serves: only what this mod calls.
using System.Collections.Generic;

namespace Verse
{
    public class Def { public string defName; }
    public class HediffDef : Def { }
    public class Hediff { public HediffDef def; }
    public class HediffSet { public List<Hediff> hediffs = new List<Hediff>(); }
    public class Pawn_HealthTracker { public HediffSet hediffSet = new HediffSet(); }
    public class RaceProperties { public bool Humanlike; }
    public class Pawn { public Pawn_HealthTracker health = new Pawn_HealthTracker(); public RaceProperties RaceProps; }

    public static class DefDatabase<T> where T : Def
    {
        private static readonly Dictionary<string, T> defs = new Dictionary<string, T>();
        public static void Add(T def) { defs[def.defName] = def; }
        public static T GetNamedSilentFail(string defName) { T def; return defs.TryGetValue(defName, out def) ? def : null; }
    }
}

namespace RimWorld
{
    using Verse;

    public struct ThoughtState
    {
        public bool Active;
        public int StageIndex;
        public static ThoughtState Inactive { get { return new ThoughtState(); } }
        public static ThoughtState ActiveAtStage(int stageIndex) { return new ThoughtState { Active = true, StageIndex = stageIndex }; }
    }

    public abstract class ThoughtWorker
    {
        public ThoughtState CurrentState(Pawn p) { return CurrentStateInternal(p); }
        protected abstract ThoughtState CurrentStateInternal(Pawn p);
    }
}
