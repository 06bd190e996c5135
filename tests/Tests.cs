using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RimWorld;
using SimpleShitExpanded;
using Verse;
using Xunit;

public class ThoughtWorkerHasShitBionicsTests
{
    // The worker caches the defs once for good, so every test shares the shipped Defs, registered first.
    private static readonly XElement Defs = XElement.Load(Path.Combine(AppContext.BaseDirectory, "ShitBionics.xml"));

    static ThoughtWorkerHasShitBionicsTests()
    {
        foreach (XElement h in Defs.Elements("HediffDef"))
            DefDatabase<HediffDef>.Add(new HediffDef { defName = h.Element("defName").Value });
    }

    private static Pawn MakePawn(bool humanlike, params string[] names)
    {
        Pawn pawn = new Pawn { RaceProps = new RaceProperties { Humanlike = humanlike } };
        foreach (string name in names)
            pawn.health.hediffSet.hediffs.Add(new Hediff { def = name == null ? null : DefDatabase<HediffDef>.GetNamedSilentFail(name) ?? new HediffDef { defName = name } });
        return pawn;
    }

    private static ThoughtState Evaluate(bool humanlike, params string[] names) =>
        new ThoughtWorker_HasShitBionics().CurrentState(MakePawn(humanlike, names));

    [Fact]
    public void ThoughtDefsWorkerGivesStageOneForTwoShitBionics()
    {
        XElement thought = Defs.Element("ThoughtDef");
        Type workerClass = typeof(ThoughtWorker_HasShitBionics).Assembly.GetType(thought.Element("workerClass").Value, true);
        ThoughtState state = ((ThoughtWorker)Activator.CreateInstance(workerClass)).CurrentState(MakePawn(true, "FSE_ShitEye", "FSE_ShitJaw"));
        Assert.True(state.Active);
        Assert.Equal(1, state.StageIndex);
        Assert.Equal(5, thought.Element("stages").Elements("li").Count());
    }

    [Fact]
    public void CountsEachMatchAndNothingElseUpToStageFour()
    {
        Assert.Equal(1, Evaluate(true, "FSE_ShitArm", "FSE_ShitArm").StageIndex);
        Assert.Equal(0, Evaluate(true, "FSE_ShitArm", "Flu", null).StageIndex);
        Assert.Equal(4, Evaluate(true, "FSE_ShitEye", "FSE_ShitArm", "FSE_ShitLeg", "FSE_ShitSpine", "FSE_ShitHeart", "FSE_ShitStomach", "FSE_ShitEar").StageIndex);
    }

    [Fact]
    public void NoMatchOrAPawnThatIsNotHumanlikeGivesNoThought()
    {
        Assert.False(Evaluate(true, "Flu").Active);
        Assert.False(Evaluate(false, "FSE_ShitEye").Active);
    }
}
