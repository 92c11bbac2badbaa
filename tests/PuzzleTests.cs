/*
 * Lays out boards, taps cells and advances time to check how each bubble kind pops, falls,
 * matches, scores and transforms. In these boards rows read top first, x counts columns from the
 * left and y counts rows up from the bottom, so Tap(0, 0) is the bottom-left cell; Board gives
 * each row six cells, with dots for empty ones. Level reads the LevelManager on the scene's grid,
 * so tests can read pops and score or change popsPerWave and goal scores mid-test. Waits let
 * falls, matches and sounds finish before the checks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The board's jobs, played on the start's levels: 1 feelings and tricks, 2 kitchen and goals,
/// 3 spawners, 4 teeth and manics, 5 Dr. Meep's.
/// </summary>
public class PuzzleTests : SceneTest
{
    LevelManager Level
    {
        get { return scene.Grid.GetComponent<LevelManager>(); }
    }

    [Fact]
    public void TappedFeelingPopsAndTheOnesAboveFall()
    {
        Enter(1);
        Lay("sad", "angry", "happy");
        Tap(0, 0);
        // A wave dropping in the same call lands on top, not in the hole.
        scene.Grid.DropBubbleAtPosition("happy", 0);
        Wait(1);
        Assert.Contains("Sound: pop", output.ToString());
        // Tapping the bottom happy lets sad and angry fall one row, and the happy dropped in the
        // same call lands above them: happy, sad, angry from the top.
        Assert.Equal(new[] { "happy . . . . .", "sad . . . . .", "angry . . . . ." }, Board());
        Assert.Equal(1, Level.pops);
    }

    [Fact]
    public void FallingFeelingsMatchInRowsAndColumnsAndScoreOneEach()
    {
        Enter(1);
        Lay("sad . . .", "angry sad sad happy");
        // Tapping the bottom angry lets the sad above fall into x 0, making sad sad sad in the
        // bottom row: three cleared for 3 points, the happy at x 3 left.
        Tap(0, 0);
        Wait(2);
        Assert.Equal(new[] { ". . . happy . ." }, Board());
        Assert.Equal(3, Level.score);

        Lay("happy", "happy", "sad", "happy", "angry");
        // (0, 2) is the sad in the middle of the column; the two happies above fall onto the happy
        // below, three in a column, adding 3 more points for 6.
        Tap(0, 2);
        Wait(2);
        Assert.Equal(new[] { "angry . . . . ." }, Board());
        Assert.Equal(6, Level.score);
    }

    [Fact]
    public void GoalScoresCountOnlyTheirFeelings()
    {
        Enter(2);
        Lay("egg . . .", "tired egg egg calm", "grumpy calm tired grumpy");
        // Tapping the tired at (0, 1) lets the egg above drop in beside the two eggs, so row 1
        // clears three eggs and the bottom row stays as it was.
        Tap(0, 1);
        Wait(2);
        Assert.Equal(new[] { ". . . calm . .", "grumpy calm tired grumpy . ." }, Board());
        Assert.Equal(9, Level.score);
    }

    [Fact]
    public void EveryFewPopsTheNextWaveDropsAndTheWavesGoRound()
    {
        Enter(1);
        Lay();
        // Each IncrementPopCount counts one pop, and the wait lets any wave it drops land before
        // the next pop.
        for (int i = 0; i < 9; i++)
        {
            Level.IncrementPopCount();
            Wait(0.5f);
        }
        Assert.Equal(new[] { "angry sad happy angry sad happy", "angry sad swap happy skull happy", "happy angry skull shoe angry sad" }, Board());
    }

    [Fact]
    public void FullColumnLosesTheLevelAndTheRestOfTheWaveStaysUp()
    {
        GridManager grid = Enter(1);
        // Column 0 holds eight bubbles; the tap and the drop in the same call keep it at eight
        // without ending the level, and with popsPerWave at 1 the next pop drops a wave into the
        // full column.
        Lay("angry", "sad", "angry", "sad", "happy", "sad", "angry", "sad");
        Tap(0, 0);
        Assert.NotNull(grid.DropBubbleAtPosition("happy", 0));
        Assert.False(Level.levelEnded);
        Level.popsPerWave = 1;
        Level.IncrementPopCount();
        Wait(1.5f);
        Assert.True(Level.levelEnded);
        // Every row ending in five dots shows that no other column received any of the wave.
        Assert.All(Board(), row => Assert.EndsWith(" . . . . .", row));
        Assert.Equal("Thank's for wasting my time.", DialogueBubble.instance.text.text);
        Wait(4);
        Assert.Equal(MainGameManager.GameMode.LEVEL_SELECT, scene.main.gameMode);
    }

    [Fact]
    public void MatchedSkullsLoseTheLevelAndGoBackToLevelSelect()
    {
        Enter(1);
        Lay("skull . .", "angry skull skull");
        // Taken before the tap, as the bottom skull at x 1; tapping the angry lets the upper skull
        // fall beside the two, three skulls in a row.
        Bubble skull = scene.Grid.GridArray[1, 0];
        Tap(0, 0);
        Wait(1.5f);
        Assert.True(Level.levelEnded);
        // The loss colours the skulls with deadColor, shows MATCHED SKULLS!, then the lose
        // dialogue a second later; four seconds on the level closes and the grid has no children.
        Assert.Equal(skull.deadColor, skull.bubbleSprites[0].color);
        Assert.Contains("MATCHED SKULLS!", scene.Texts().Select(t => t.text));
        Wait(1);
        Assert.Contains("Thank's for wasting my time.", scene.Texts().Select(t => t.text));
        Wait(4);
        Assert.Equal(MainGameManager.GameMode.LEVEL_SELECT, scene.main.gameMode);
        Assert.False(scene.main.GetCurrentLevel().activeSelf);
        Assert.Equal(0, scene.Grid.transform.childCount);
    }

    [Fact]
    public void MushroomPillAndPanTransmuteTheirNeighbours()
    {
        Enter(2);
        Level.popsPerWave = 0;
        Lay("chicken . . . pill", "unhatched_egg . . . calm", "pan . . . pill", "calm mushroom tired chicken grumpy");
        // Tapping the mushroom at (1, 0) turns the calm and tired beside it into mushrooms and
        // leaves its own cell empty.
        Tap(1, 0);
        Wait(1);
        Assert.Equal(new[] { "chicken . . . pill .", "unhatched_egg . . . calm .", "pan . . . pill .", "mushroom . mushroom chicken grumpy ." }, Board());
        // (0, 1) is the pan and (4, 1) the lower pill; column 4 ends with two pills and no calm,
        // and column 0 ends as cooked_chicken over egg.
        Tap(0, 1);
        Tap(4, 1);
        Wait(1.5f);
        Assert.Equal(new[] { "cooked_chicken . . . pill .", "egg . . . pill .", "mushroom . mushroom chicken grumpy ." }, Board());
    }

    [Fact]
    public void TestAndStarBubblesTurnOthersIntoOtherKinds()
    {
        Enter(2);
        Lay("grumpy test calm");
        Tap(1, 0);
        Wait(1);
        // The test bubble's neighbours become mushroom, pill or star, and the check accepts any of
        // the three.
        Assert.All(new[] { scene.Grid.GridArray[0, 0], scene.Grid.GridArray[2, 0] }, b => Assert.Contains(b.nameID, new[] { "mushroom", "pill", "star" }));

        Lay("calm star tired");
        // Kept before the tap: afterwards these references compare equal to null, so the star put
        // new bubbles in its neighbours' cells instead of changing them.
        Bubble[] before = { scene.Grid.GridArray[0, 0], scene.Grid.GridArray[2, 0] };
        Tap(1, 0);
        Wait(1);
        Assert.All(before, b => Assert.True(b == null));
        Assert.All(new[] { scene.Grid.GridArray[0, 0], scene.Grid.GridArray[2, 0] }, b => Assert.NotEqual("star", b.nameID));
    }

    [Fact]
    public void ClosedTeethReopenOnTheSecondLevelTap()
    {
        Enter(4);
        Lay("teeth_closed angry sad happy angry");
        // The first tap on the level leaves the teeth closed; only the second opens them.
        Tap(1, 0);
        Wait(1);
        Assert.Equal("teeth_closed", scene.Grid.GridArray[0, 0].nameID);
        Tap(2, 0);
        Wait(1);
        Assert.Equal("teeth_open", scene.Grid.GridArray[0, 0].nameID);
    }

    [Fact]
    public void OpenTeethBiteMoveCloseScoreAndTurnAtTheEdge()
    {
        Enter(4);
        Lay(". . . teeth_open angry sad", "angry sad happy teeth_open angry sad");
        // The upper teeth at (3, 1) bite angry and sad on their way right, scoring 2, and stop at
        // x 5 as teeth_closed_L flipped to face left, with one woosh.
        Tap(3, 1);
        Wait(1);
        Assert.Contains("Sound: chomp", output.ToString());
        Assert.Equal(2, Level.score);
        Bubble teeth = scene.Grid.GridArray[5, 1];
        Assert.Equal("teeth_closed_L", teeth.nameID);
        Assert.True(teeth.bubbleSprites[0].flipX);
        Assert.Single(output.ToString().Split('\n'), line => line == "Sound: woosh");

        // With angry worth 4 and no other goal, the lower teeth take the score from 2 to 6, though
        // they bite both the angry and the sad.
        Level.goalBubbleScores = new Dictionary<string, int> { { "angry", 4 } };
        Tap(3, 0);
        Wait(1);
        Assert.Equal(6, Level.score);
        Assert.Equal(new[] { ". . . . . teeth_closed_L", "angry sad happy . . teeth_closed_L" }, Board());

        // A bitten neighbour leaves the board at once, also when the far cell is empty.
        Level.popsPerWave = 0;
        Lay("teeth_open angry . . angry teeth_open_L");
        Tap(0, 0);
        Tap(5, 0);
        // No Wait follows the taps: from x 0 and x 5 the teeth pass the angries at x 1 and x 4 and
        // stop at x 2 and x 3 at once.
        Assert.Equal(new[] { ". . teeth_closed teeth_closed_L . ." }, Board());
    }

    [Theory]
    [InlineData(4, true)]
    [InlineData(5, false)]
    public void SadManicSwapsTheWavesButNotOnDrMeepsLevelAndTransmutesTheRest(int level, bool swaps)
    {
        Enter(level);
        Lay("angry sad_manic happy");
        var manic = (SadManicBubble)scene.Grid.GridArray[1, 0];
        // Captured before the tap: without a swap both lists must still equal it, with one both
        // must equal the manic's target list; either way angry becomes sad and happy becomes
        // angry.
        List<GameObject> waves = Level.mainWaveList;
        Tap(1, 0);
        Wait(1);
        Assert.Equal(swaps ? manic.targetWaveList : waves, Level.currentWaveList);
        Assert.Equal(swaps ? manic.targetWaveList : waves, Level.mainWaveList);
        Assert.Equal(new[] { "sad . angry . . ." }, Board());
    }

    [Fact]
    public void SwitchManicAlwaysSwapsTheWaves()
    {
        Enter(4);
        Lay("happy switch_manic calm");
        var manic = (SwitchManicBubble)scene.Grid.GridArray[1, 0];
        Tap(1, 0);
        Wait(1);
        // Assert.Same needs the very list object the manic holds; the neighbours turn happy to
        // angry and calm to tired.
        Assert.Same(manic.targetWaveList, Level.currentWaveList);
        Assert.Equal(new[] { "angry . tired . . ." }, Board());
    }

    [Fact]
    public void HandSlapsItsNeighboursAndSwingsAtEmptyCells()
    {
        Enter(1);
        Lay("angry hand . sad");
        // The angry beside the hand is slapped away and the swing into the empty x 2 plays woosh;
        // the sad at x 3 is not adjacent and stays.
        Tap(1, 0);
        Wait(1);
        Assert.Contains("Sound: slap", output.ToString());
        Assert.Contains("Sound: woosh", output.ToString());
        Assert.Equal(new[] { ". . . sad . ." }, Board());
    }

    [Fact]
    public void ShoeKicksTheBubbleOnItsRightAndPopsThere()
    {
        Enter(1);
        Lay("shoe angry sad . . shoe");
        // The left shoe and the angry it kicks leave while the sad at x 2 stays; the shoe at the
        // right edge has nothing on its right and just goes. Two taps, two pops.
        Tap(0, 0);
        Wait(1);
        Assert.Equal(new[] { ". . sad . . shoe" }, Board());
        Tap(5, 0);
        Wait(1);
        Assert.Equal(new[] { ". . sad . . ." }, Board());
        Assert.Equal(2, Level.pops);
    }

    [Fact]
    public void SuperManicClearsItsColumnUpwards()
    {
        Enter(3);
        Lay("calm", "tired", "super_manic", "grumpy");
        // (0, 1) is the super_manic; it and the tired and calm above it go, the grumpy below
        // stays, and the whole clear counts as one pop.
        Tap(0, 1);
        Wait(1.5f);
        Assert.Equal(new[] { "grumpy . . . . ." }, Board());
        Assert.Equal(1, Level.pops);
    }

    [Fact]
    public void PastaDropsBreadAndTennisBallThrowsANewBallElsewhere()
    {
        Enter(3);
        Lay("tennis_ball pasta tired . . .");
        // The pasta becomes bread and puts bread above its two neighbours, giving the two-row
        // board; tapping the ball at (0, 0) then leaves exactly one tennis ball, in another
        // column.
        Tap(1, 0);
        Wait(1.5f);
        Assert.Equal(new[] { "bread . bread . . .", "tennis_ball bread tired . . ." }, Board());
        Tap(0, 0);
        Wait(1.5f);
        Bubble ball = scene.Grid.GridArray.Cast<Bubble>().Single(b => b != null && b.nameID == "tennis_ball");
        Assert.NotEqual(0, ball.xAddress);
    }

    [Fact]
    public void SwapMirrorsItsRowAndTheBoardMovesTheBubbles()
    {
        Enter(1);
        Lay("angry sad swap happy sad happy");
        // The row is mirrored: x 0 goes to x 5, x 1 to x 4, x 3 to x 2, x 4 to x 1, x 5 to x 0,
        // and the swap's own mirror cell x 3 stays empty. The bubble at x 5 must also sit at local
        // x 5.
        Tap(2, 0);
        Wait(1);
        Assert.Equal(new[] { "happy sad happy . sad angry" }, Board());
        Assert.Equal(5f, scene.Grid.GridArray[5, 0].transform.localPosition.x, 3);
    }
}
