using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Switches between level select and a puzzle, and keeps the saved progress.
/// </summary>
public class MainGameManager : MonoBehaviour
{
    public static MainGameManager instance;

    public enum GameMode { LEVEL_SELECT, PUZZLE }

    public GameMode gameMode = GameMode.LEVEL_SELECT;
    /// <summary>
    /// Each an inactive level object until it is played.
    /// </summary>
    public List<GameObject> levels;
    /// <summary>
    /// The level that level select points at.
    /// </summary>
    public int currentLevel;
    public GameData gameData;
    public GameObject quitButton;
    public GameObject stayButton;
    public GameObject panel;
    public bool QuitStayMenuEnable;
    public bool inputFrozen;

    void Awake()
    {
        instance = this;

        if (PlayerPrefs.HasKey("levelsUnlocked"))
        {
            gameData = new GameData();
            // The same key HyperCrossInterstatial reads.
            gameData.tutorialFinished = PlayerPrefs.GetInt("tutorialCompleted", 0) != 0;
            gameData.levelsUnlocked = PlayerPrefs.GetInt("levelsUnlocked");
        }
        else
        {
            SetupGameData();
        }

        // The leave prompt is hidden until the character asks for it.
        quitButton.transform.localScale = Vector3.zero;
        stayButton.transform.localScale = Vector3.zero;
        panel.SetActive(false);
    }

    /// <summary>
    /// A new start: tutorial not finished, one level unlocked.
    /// </summary>
    public void SetupGameData()
    {
        gameData = new GameData();
        gameData.tutorialFinished = false;
        gameData.levelsUnlocked = 1;
        SaveGameData();
    }

    public void UnlockAllLevels()
    {
        gameData.tutorialFinished = true;
        gameData.levelsUnlocked = levels.Count;
        SaveGameData();
    }

    void SaveGameData()
    {
        PlayerPrefs.SetInt("tutorialCompleted", gameData.tutorialFinished ? 1 : 0);
        PlayerPrefs.SetInt("levelsUnlocked", gameData.levelsUnlocked);
    }

    public GameObject GetCurrentLevel()
    {
        return levels[currentLevel];
    }

    /// <summary>
    /// Plays the current level; a locked one leaves everything as it is.
    /// </summary>
    public void SwitchToPuzzleMode()
    {
        if (currentLevel >= gameData.levelsUnlocked)
        {
            return;
        }

        foreach (Transform world in WorldSelectManager.instance.worlds)
        {
            world.DOScale(0, 0.3F);
        }
        gameMode = GameMode.PUZZLE;

        GameObject level = GetCurrentLevel();
        level.SetActive(true);
        level.GetComponent<LevelManager>().StartLevel();
    }

    public void SwitchToLevelSelectMode()
    {
        HideQuitAndStayButtons();
        DialogueBubble.instance.EndSpeak();

        // The level being played, even if level select has moved on since.
        if (LevelManager.instance != null)
        {
            LevelManager.instance.GetComponent<GridManager>().ClearBoard();
            LevelManager.instance.gameObject.SetActive(false);
        }

        foreach (Transform world in WorldSelectManager.instance.worlds)
        {
            world.DOScale(1, 0.3F);
        }
        gameMode = GameMode.LEVEL_SELECT;
    }

    public void HideQuitAndStayButtons()
    {
        quitButton.transform.DOScale(0, 0.2F);
        stayButton.transform.DOScale(0, 0.2F);
        panel.SetActive(false);
        QuitStayMenuEnable = false;
        inputFrozen = false;
        DialogueBubble.instance.puzzleExitButtonsActive = false;
    }
}

[Serializable]
public class GameData
{
    public bool tutorialFinished;
    public int levelsUnlocked;
}
