/*
 * Picks a mood stage for a humanlike pawn from how many of its health conditions match a fixed
 * list of definition names. On the first evaluation the names are looked up once and stored in a
 * static set that every instance shares. Each later evaluation scans the pawn's conditions against
 * that set and stops counting at five.
 */
using System.Collections.Generic;
using RimWorld;
using Verse;

namespace SimpleShitExpanded
{
    public class ThoughtWorker_HasShitBionics : ThoughtWorker
    {
        private static readonly string[] ShitBionicDefNames = new string[]
        {
            "FSE_ShitEye",
            "FSE_ShitArm",
            "FSE_ShitLeg",
            "FSE_ShitSpine",
            "FSE_ShitHeart",
            "FSE_ShitStomach",
            "FSE_ShitEar",
            "FSE_ShitTongue",
            "FSE_ShitJaw"
        };

        /// <summary>
        /// Null until the first evaluation, then filled once and never rebuilt; it holds only the
        /// names that resolved.
        /// </summary>
        private static HashSet<HediffDef> cachedShitBionicDefs;

        private static void EnsureDefsCached()
        {
            if (cachedShitBionicDefs != null)
            {
                return;
            }

            cachedShitBionicDefs = new HashSet<HediffDef>();

            for (int i = 0; i < ShitBionicDefNames.Length; i++)
            {
                // The silent lookup returns null for a name with no loaded definition, so that
                // name is left out.
                HediffDef def = DefDatabase<HediffDef>.GetNamedSilentFail(ShitBionicDefNames[i]);
                if (def != null)
                {
                    cachedShitBionicDefs.Add(def);
                }
            }
        }

        protected override ThoughtState CurrentStateInternal(Pawn p)
        {
            if (p == null || p.health == null || p.health.hediffSet == null || p.health.hediffSet.hediffs == null)
            {
                return ThoughtState.Inactive;
            }

            if (p.RaceProps == null || !p.RaceProps.Humanlike)
            {
                return ThoughtState.Inactive;
            }

            EnsureDefsCached();

            // If no name resolved, no pawn can match, so the scan is skipped.
            if (cachedShitBionicDefs.Count == 0)
            {
                return ThoughtState.Inactive;
            }

            // Single-pass count, capped at 5.
            int count = 0;
            List<Hediff> hediffs = p.health.hediffSet.hediffs;

            for (int i = 0; i < hediffs.Count; i++)
            {
                Hediff hediff = hediffs[i];
                if (hediff == null || hediff.def == null)
                {
                    continue;
                }

                // Each matching condition counts separately, so two of the same part count as two.
                if (cachedShitBionicDefs.Contains(hediff.def))
                {
                    count++;
                    // The cap keeps the stage index at most 4; seven matching parts still give
                    // stage 4.
                    if (count >= 5)
                    {
                        break;
                    }
                }
            }

            if (count <= 0)
            {
                return ThoughtState.Inactive;
            }

            // One match gives stage 0, and five give stage 4.
            int stageIndex = count - 1;
            return ThoughtState.ActiveAtStage(stageIndex);
        }
    }
}
