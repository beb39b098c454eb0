/*
 * xUnit tests for the worms simulation. Most tests build a field with Field, then drive worms,
 * minds, targets and things through Update, Die and Ressurect and check the results. Test
 * parallelization is turned off for the whole assembly, so the tests run one at a time. One test
 * deletes a shared data file and expects mind statistics to carry over from one world to the next.
 */
using System.Linq;
using Borland.Vcl.Types;
using Unit = Borland.Vcl.Types.Unit;
using WormsWorld;
using wwClasses;
using wwTypes;
using wwVelvavelMinds;
using wwWorms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WorldTests
{
    // a field set up the way TForm1.Button1Click sets it up
    internal static TWormsField Field(int Right, int Bottom, int Worms, int Targets)
    {
        // The rectangle starts at zero, so Right and Bottom alone give the field's size. Instant
        // resurrection keeps the worm and target counts at their maximums after deaths.
        TRect aRect = new TRect();
        aRect.Right = Right;
        aRect.Bottom = Bottom;
        TWormsField Result = new TWormsField(aRect);
        Result.MaxWormsCount = Worms;
        Result.MaxTargetCount = Targets;
        Result.InstantRessurectTargets = true;
        Result.InstantRessurectWorms = true;
        return Result;
    }

    [Fact]
    public void WormsSteeredByTheirMindsEatAndGrow()
    {
        TWormsField World = Field(50, 37, 5, 3);
        int Longest = 0;
        for (int Tick = 0; Tick < 400; Tick++)
        {
            World.Update();
            // The bounds are inclusive, so ThingAt is also probed on the right column 50 and the
            // bottom row 37.
            for (int x = 0; x <= 50; x++)
                for (int y = 0; y <= 37; y++)
                    World.ThingAt(Unit.Point(x, y));
            for (int i = 0; i < World.WormsCount; i++)
            {
                TwwWorm Worm = World.get_Worms(i);
                // Every worm's Mind must be one of the minds held by MindCenter.
                Assert.Contains(Worm.Mind, Enumerable.Range(0, World.MindCenter.Count).Select(m => World.MindCenter[m]));
                Longest = System.Math.Max(Longest, Worm.Length);
            }
        }
        // Instant resurrection replaces dead worms, so five are still counted after 400 ticks.
        Assert.Equal(5, World.WormsCount);
        Assert.True(Longest > 5, "no worm ate");
        World.MindCenter.Resort();
        World.Free();
    }

    // a mind that always stands still
    class StandStillMind : wwMinds.TwwMind
    {
        protected override string GetCaption() { return "Stand still"; }
        protected override TDirection Thinking() { return TDirection.dtStop; }
    }

    [Fact]
    public void AWormIsCountedOnceWhenItDies()
    {
        TwwWorm Worm = Field(40, 30, 1, 1).get_Worms(0);
        int Worms = Worm.Mind.TotalWorms;
        // One death adds exactly one to the mind's TotalWorms.
        Worm.Die();
        Assert.Equal(Worms + 1, Worm.Mind.TotalWorms);
        // 21 cells standing still: 16, 11, 6, and on the fourth stop it shrinks to 5 and dies
        TWormsField World = Field(40, 30, 1, 1);
        // Only StandStillMind stays in MindCenter, so the resurrected worm gets a mind that always
        // returns dtStop.
        World.MindCenter.Clear();
        World.MindCenter.AddMind(new StandStillMind());
        Worm = World.get_Worms(0);
        Worm.Ressurect();
        Worm.Enlarge(16);
        for (int Turn = 0; Turn < 4; Turn++)
            Worm.Update();
        Assert.True(Worm.IsDead);
        Assert.Equal(1, Worm.Mind.TotalWorms);
    }

    [Fact]
    public void WhenNoTargetIsLiveTheWormsWaitAndTheTargetsComeBack()
    {
        TWormsField World = Field(40, 30, 2, 1);
        // With the field's single target dead, every mind must answer dtNone for a live worm.
        World[0].Die();
        TwwWorm Worm = World.get_Worms(1);
        for (int i = 0; i < World.MindCenter.Count; i++)
            Assert.Equal(TDirection.dtNone, World.MindCenter[i].Think(Worm));
        Worm.Target = null;
        // Eating must succeed even after Target has been set to null.
        Assert.True(Worm.Eat(Unit.Point(0, 0)));
        // Instant resurrection of targets is off, yet one Update still brings TargetCount back to
        // 1.
        World.InstantRessurectTargets = false;
        World.Update();
        Assert.Equal(1, World.TargetCount);
    }

    [Fact]
    public void AThingOfOneCellMoves()
    {
        TRect aRect = new TRect();
        aRect.Right = 10;
        aRect.Bottom = 10;
        TwwThing Thing = new TwwThing(new TwwWorld(aRect), 1);
        Thing.Direction = TDirection.dtRight;
        Thing.Update();
        // The one-cell thing starts at the origin, so one step right puts its head at (1, 0).
        Assert.Equal(Unit.Point(1, 0), Thing.Head.Position);
    }

    [Fact]
    public void ThingsKeepTheirPlaceOnTheMapWhenTheWormsAreSetAgain()
    {
        TWormsField World = Field(40, 30, 2, 1);
        World.MaxWormsCount = 1;
        World.InstantRessurectWorms = false;
        World.get_Worms(0).Die();
        World.Update();
        // ThingAt on World[0]'s head must return that same object after Update resets the worms.
        Assert.Same(World[0], World.ThingAt(World[0].Head.Position));
    }

    [Fact]
    public void AnImpudentWormFindsAFreeWay()
    {
        TwwWorm Worm = Field(40, 30, 1, 1).get_Worms(0);
        Assert.NotEqual(TDirection.dtStop, new TImpudentMind().Think(Worm));
    }

    [Fact]
    public void AResurrectedWormLiesOneCellASegmentLeftOfItsHead()
    {
        TwwWorm Worm = Field(40, 30, 1, 1).get_Worms(0);
        Worm.Ressurect();
        // Segment i lies at the head's X minus i on the same row. For example, segment 3 is three
        // cells left of the head.
        for (int i = 1; i < Worm.Length; i++)
            Assert.Equal(Unit.Point(Worm.Head.Position.X - i, Worm.Head.Position.Y), Worm[i].Position);
        Assert.Equal(TDirection.dtLeft, Worm.ToTail(Worm.Tail.Position));
    }
}

public class MindsAndIdeasTests
{
    [Fact]
    public void EachMindKeepsItsNumbersUnderItsOwnNameFromOneWorldToTheNext()
    {
        // Deleting the data file makes each mind's totals start from the counts this test creates.
        System.IO.File.Delete(FormTests.DataFile);
        TWormsField World = WorldTests.Field(40, 30, 1, 1);
        TwwWorm Worm = World.get_Worms(0);
        World.MindCenter[0].PostMorten(Worm);
        World.MindCenter[1].PostMorten(Worm);
        // Mind 1 is credited twice, which the test expects to read as "Carefull 2".
        World.MindCenter[1].PostMorten(Worm);
        string[] Saved = Enumerable.Range(0, 8).Select(i => World.MindCenter[i].Caption + " " + World.MindCenter[i].TotalWorms).ToArray();
        World.Free();
        TWormsField Next = WorldTests.Field(40, 30, 1, 1);
        // A new world must read back the same caption and total for all eight minds.
        Assert.Equal(Saved, Enumerable.Range(0, 8).Select(i => Next.MindCenter[i].Caption + " " + Next.MindCenter[i].TotalWorms));
        Assert.Equal(8, Saved.Select(s => s.Split(' ')[0]).Distinct().Count());
        Assert.Equal("Carefull 2", Saved[1]);
    }

    [Fact]
    public void AProbeOfTheWorldIsAnIdeaAndThingAtIsNot()
    {
        TRect aRect = new TRect();
        aRect.Right = 10;
        aRect.Bottom = 10;
        TwwWorld World = new TwwWorld(aRect);
        int Ideas = 0;
        World.OnNewIdea += Sender => Ideas++;
        // A plain ThingAt on an empty cell returns null and raises no OnNewIdea.
        Assert.Null(World.ThingAt(Unit.Point(3, 4)));
        Assert.Equal(0, Ideas);
        Assert.False(World.IsBusy(Unit.Point(3, 4), TwwEntities.weLive));
        Assert.Equal(1, Ideas);
        // After the IsBusy probe, the cell holds a thing of Variety -1, and reading it raises no
        // further idea.
        Assert.Equal(-1, World.ThingAt(Unit.Point(3, 4)).Variety);
        Assert.Equal(1, Ideas);
    }
}
