#:project ../src/SimpleShitExpanded.csproj
#:property PublishAot=false
// The game's part and no more: loads the Defs and the mod's assembly, creates the thought's worker and asks it about one pawn.
using System.Reflection;
using System.Xml.Linq;
using RimWorld;
using Verse;

var defs = XElement.Load("Defs/ShitBionics.xml");
foreach (var h in defs.Elements("HediffDef"))
    DefDatabase<HediffDef>.Add(new HediffDef { defName = h.Element("defName")!.Value });
var thought = defs.Element("ThoughtDef")!;
var workerClass = Assembly.LoadFrom("Assemblies/SimpleShitExpanded.dll").GetType(thought.Element("workerClass")!.Value, true)!;
var worker = (ThoughtWorker)Activator.CreateInstance(workerClass)!;

var pawn = new Pawn { RaceProps = new RaceProperties { Humanlike = !args.Contains("--animal") } };
foreach (var name in args.Where(a => a != "--animal"))
    pawn.health.hediffSet.hediffs.Add(new Hediff { def = DefDatabase<HediffDef>.GetNamedSilentFail(name) ?? new HediffDef { defName = name } });
var state = worker.CurrentState(pawn);
var stage = thought.Element("stages")!.Elements("li").ElementAt(state.StageIndex);
Console.WriteLine(state.Active ? $"stage {state.StageIndex}: {stage.Element("label")!.Value} ({stage.Element("baseMoodEffect")!.Value})" : "no thought");
