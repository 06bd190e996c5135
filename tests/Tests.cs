/*
 * Checks the worker's staging against the real defs file: each defName is registered once, then
 * each test builds a pawn with chosen hediffs and reads the shared worker's state.
 */
using System.Linq;
using System.Xml.Linq;
using RimWorld;
using Verse;
using Xunit;

public class ThoughtWorkerTests
{
    static readonly XElement Defs = XElement.Load("../../../../Defs/ShitBionics.xml");
    static readonly string[] Names = Defs.Elements("HediffDef").Select(h => h.Element("defName").Value).ToArray();
    static readonly ThoughtWorker Worker = (ThoughtWorker)System.Activator.CreateInstance(typeof(SimpleShitExpanded.ThoughtWorker_HasShitBionics).Assembly.GetType(Defs.Descendants("workerClass").First().Value));

    // Once: the worker caches defs for good.
    static ThoughtWorkerTests()
    {
        foreach (string name in Names) DefDatabase<HediffDef>.Add(new HediffDef { defName = name });
    }

    static ThoughtState Evaluate(bool humanlike, params string[] names)
    {
        Pawn pawn = new Pawn { RaceProps = new RaceProperties { Humanlike = humanlike } };
        foreach (string name in names)
            pawn.health.hediffSet.hediffs.Add(new Hediff { def = name == null ? null : DefDatabase<HediffDef>.GetNamedSilentFail(name) ?? new HediffDef() });
        return Worker.CurrentState(pawn);
    }

    [Fact]
    public void TwoShitBionicsGiveStageOne()
    {
        Assert.Equal(1, Evaluate(true, Names[0], Names[8]).StageIndex);
        Assert.Equal(5, Defs.Descendants("li").Count());
    }

    [Fact]
    public void CountsEachMatchOnlyUpToStageFourForHumanlikes()
    {
        // Two copies of one bionic count twice, giving stage 1, while the unknown and null hediffs
        // add nothing.
        Assert.Equal(1, Evaluate(true, Names[1], Names[1], "Flu", null).StageIndex);
        // Seven matches stop at stage 4, the last of the five stages.
        Assert.Equal(4, Evaluate(true, Names.Take(7).ToArray()).StageIndex);
        Assert.False(Evaluate(true).Active);
        Assert.False(Evaluate(false, Names[0]).Active);
    }
}
