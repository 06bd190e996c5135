/*
 * Evaluates the mod's thought worker for one pawn built from the command line, then prints the
 * chosen stage's values from the defs file, or "no thought".
 */
#:project ../src/SimpleShitExpanded.csproj
// The game's part: loads the mod for one pawn.
using System.Xml.Linq;
using RimWorld;
using Verse;

var defs = XElement.Load("Defs/ShitBionics.xml");
foreach (var h in defs.Elements("HediffDef"))
    DefDatabase<HediffDef>.Add(new HediffDef { defName = h.Element("defName")?.Value });
// Takes the first workerClass in the file; the true argument makes a missing type throw.
var type = System.Reflection.Assembly.LoadFrom("Assemblies/SimpleShitExpanded.dll").GetType(defs.Descendants("workerClass").First().Value, true);
var pawn = new Pawn { RaceProps = new RaceProperties { Humanlike = !args.Contains("--animal") } };
foreach (var name in args.Where(a => a != "--animal"))
    pawn.health.hediffSet.hediffs.Add(new Hediff { def = DefDatabase<HediffDef>.GetNamedSilentFail(name) ?? new HediffDef() });
var state = ((ThoughtWorker)Activator.CreateInstance(type!)!).CurrentState(pawn);
var stage = defs.Descendants("li").ElementAt(state.StageIndex).Elements().Select(e => e.Value);
Console.WriteLine(state.Active ? $"stage {state.StageIndex}: {string.Join(", mood ", stage)}" : "no thought");
