/*
 * Drives the main menu through clicks, board taps and held keys on a built scene, then checks the
 * game mode, the leave prompt's texts, scales and panel, and the saved preferences. Main reads the
 * scene's MainGameManager on each use, so it stays current after Build or Enter.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The character, the leave prompt and the quit key, played on the start's scene.
/// </summary>
public class MenuTests : SceneTest
{
    MainGameManager Main
    {
        get { return scene.main; }
    }

    [Fact]
    public void CharacterEntersTheCurrentLevelOnlyWhenItIsUnlocked()
    {
        Build();
        // Level 1 is locked on a fresh save, so the click leaves the game in level select with the
        // level hidden; level 0 then opens as a puzzle with bubbles on the grid and the world
        // select shrunk to scale 0.
        Main.currentLevel = 1;
        scene.Click("character");
        Wait(1);
        Assert.Equal(MainGameManager.GameMode.LEVEL_SELECT, Main.gameMode);
        Assert.False(Main.GetCurrentLevel().activeSelf);

        Main.currentLevel = 0;
        scene.Click("character");
        Wait(1);
        Assert.Equal(MainGameManager.GameMode.PUZZLE, Main.gameMode);
        Assert.Contains(scene.Grid.GridArray.Cast<Bubble>(), b => b != null);
        Assert.Equal(0f, WorldSelectManager.instance.worlds[0].localScale.x);
    }

    [Fact]
    public void BeforeTheTutorialEndsTheCharacterDoesNotAskAboutLeaving()
    {
        Build();
        // Two clicks a second apart before the tutorial is finished: no leave prompt opens and the
        // puzzle goes on.
        scene.Click("character");
        Wait(1);
        scene.Click("character");
        Wait(1);
        Assert.False(Main.QuitStayMenuEnable);
        Assert.Equal(MainGameManager.GameMode.PUZZLE, Main.gameMode);
    }

    [Fact]
    public void LeavePromptFreezesTheBoardAndTheNextTapClosesIt()
    {
        // Once a level has been entered, the character asks about leaving: the prompt's quit
        // button grows to full scale and a panel covers the board.
        Enter(1);
        scene.Click("character");
        Wait(0.5f);
        Assert.Contains("You're leaving???", scene.Texts().Select(t => t.text));
        Assert.Equal(1f, Main.quitButton.transform.localScale.x, 3);
        Assert.True(Main.panel.activeSelf);
        int pops = scene.Grid.GetComponent<LevelManager>().pops;
        // A tap on the board while the prompt is open must not pop anything, so the pop count
        // stays as it was.
        Tap(0, 0);
        Wait(0.5f);
        Assert.Equal(pops, scene.Grid.GetComponent<LevelManager>().pops);

        // The second click closes the prompt: input is unfrozen, the panel hides and the stay
        // button shrinks back to 0.
        scene.Click("character");
        Wait(0.5f);
        Assert.False(Main.inputFrozen);
        Assert.False(Main.panel.activeSelf);
        Assert.Equal(0f, Main.stayButton.transform.localScale.x);
        Assert.DoesNotContain("You're leaving???", scene.Texts().Select(t => t.text));
    }

    [Fact]
    public void CharacterIsIgnoredWhileTheWorldsTween()
    {
        Enter(1);
        scene.Click("character");
        Wait(0.5f);
        scene.Click("quit");
        // This click comes right after quit, while the worlds are still tweening, and is ignored;
        // half a second later the same click enters the puzzle.
        scene.Click("character");
        Assert.Equal(MainGameManager.GameMode.LEVEL_SELECT, Main.gameMode);
        Wait(0.5f);
        scene.Click("character");
        Assert.Equal(MainGameManager.GameMode.PUZZLE, Main.gameMode);
    }

    [Fact]
    public void QuitGoesToLevelSelectAndStayGoesBackToThePuzzle()
    {
        Enter(1);
        scene.Click("character");
        Wait(0.5f);
        scene.Click("stay");
        Wait(0.5f);
        Assert.Equal(MainGameManager.GameMode.PUZZLE, Main.gameMode);
        Assert.False(Main.inputFrozen);
        Assert.DoesNotContain("You're leaving???", scene.Texts().Select(t => t.text));

        scene.Click("character");
        Wait(0.5f);
        // Quit ends in level select with the level hidden and the first world back at full scale
        // after the half-second wait.
        scene.Click("quit");
        Wait(0.5f);
        Assert.Equal(MainGameManager.GameMode.LEVEL_SELECT, Main.gameMode);
        Assert.False(Main.GetCurrentLevel().activeSelf);
        Assert.Equal(1f, WorldSelectManager.instance.worlds[0].localScale.x, 3);
    }

    [Fact]
    public void HoldingEscapeGrowsTheQuitTextAndQuitsAfterTwoSeconds()
    {
        Build();
        EngineHost.Press(KeyCode.Escape);
        // After 1 s of holding Escape, QUITTING... shows without quitting; at 2.2 s, past the
        // two-second mark, Quit has been called.
        Wait(1);
        Assert.Contains("QUITTING...", scene.Texts().Select(t => t.text));
        Assert.False(EngineHost.QuitCalled);
        Wait(1.2f);
        Assert.True(EngineHost.QuitCalled);
    }

    [Fact]
    public void LettingGoOfEscapeStartsTheCountAgain()
    {
        Build();
        EngineHost.Press(KeyCode.Escape);
        // Held 1.5 s, released 0.5 s, then held 1.5 s again: 3 s in all but never 2 s in a row, so
        // no quit.
        Wait(1.5f);
        EngineHost.Release(KeyCode.Escape);
        Wait(0.5f);
        Assert.DoesNotContain("QUITTING...", scene.Texts().Select(t => t.text));
        EngineHost.Press(KeyCode.Escape);
        Wait(1.5f);
        Assert.False(EngineHost.QuitCalled);
    }

    [Fact]
    public void XResetsAndZUnlocksTheSavedGame()
    {
        Build();
        // Z saves 5 unlocked levels and a finished tutorial; X then resets both prefs to 1 and 0
        // and also clears the loaded game data's flag.
        EngineHost.Press(KeyCode.Z);
        Wait(0.1f);
        EngineHost.Release(KeyCode.Z);
        Assert.Equal(5, PlayerPrefs.GetInt("levelsUnlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("tutorialCompleted"));

        EngineHost.Press(KeyCode.X);
        Wait(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("levelsUnlocked"));
        Assert.Equal(0, PlayerPrefs.GetInt("tutorialCompleted"));
        Assert.False(Main.gameData.tutorialFinished);
    }

    [Fact]
    public void StrafeZoneMakesThePlayerStrafeLeftAndBack()
    {
        Build();
        // Each click moves the player between local x = -1 and its start at 0.
        scene.Click("strafe_zone");
        Wait(0.5f);
        Assert.Equal(-1f, scene.player.transform.localPosition.x, 3);
        scene.Click("strafe_zone");
        Wait(0.5f);
        Assert.Equal(0f, scene.player.transform.localPosition.x, 3);
    }
}
