using System;
using System.IO;
using RensaVia.CrossPromotion;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the start's scene on a new engine for each test, and keeps what the game prints.
/// </summary>
public abstract class SceneTest : IDisposable
{
    /// <summary>
    /// A port on this machine where nothing listens, so the cross promotion fails at once.
    /// </summary>
    public const string NoServer = "http://127.0.0.1:9/api/game/";

    protected readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    protected GameScene scene;

    protected SceneTest()
    {
        EngineHost.Reset();
        Console.SetOut(output);
        CrossPromotionState.URL = NoServer;
        CrossPromotionState.games = null;
        CrossPromotionState.lastUpdated = null;
        UnityEngine.Random.InitState(1);
        Application.systemLanguage = SystemLanguage.English;
        LocalizeText.CurrentLenguage = SystemLanguage.English;
    }

    protected void Build()
    {
        scene = GameScene.Build();
        EngineHost.Frame(1f / 30f);
    }

    /// <summary>
    /// Unlocks every level, then enters level n from level select.
    /// </summary>
    protected GridManager Enter(int level)
    {
        Build();
        scene.main.UnlockAllLevels();
        scene.main.currentLevel = level - 1;
        scene.Click("character");
        Wait(2);
        return scene.Grid;
    }

    /// <summary>
    /// Empties the board, then puts bubbles in it: rows top first, ids left to right, "." empty.
    /// </summary>
    protected GridManager Lay(params string[] rows)
    {
        GridManager grid = scene.Grid;
        grid.ClearBoard();
        Wait(0.1f);
        for (int i = 0; i < rows.Length; i++)
        {
            string[] ids = rows[i].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            for (int x = 0; x < ids.Length; x++)
            {
                if (ids[x] != ".")
                {
                    Bubble bubble = grid.CreateBubble(ids[x], x, rows.Length - 1 - i);
                    bubble.transform.localPosition = new Vector3(x, rows.Length - 1 - i);
                }
            }
        }
        Wait(1);
        return grid;
    }

    /// <summary>
    /// The board as Lay takes it, rows top first, from the top row that holds a bubble.
    /// </summary>
    protected string[] Board()
    {
        GridManager grid = scene.Grid;
        var rows = new System.Collections.Generic.List<string>();
        for (int y = grid.yCount - 1; y >= 0; y--)
        {
            string[] ids = new string[grid.xCount];
            for (int x = 0; x < grid.xCount; x++)
            {
                ids[x] = grid.GridArray[x, y] != null ? grid.GridArray[x, y].nameID : ".";
            }
            string row = string.Join(" ", ids);
            if (rows.Count > 0 || row.Trim('.', ' ') != "")
            {
                rows.Add(row);
            }
        }
        return rows.ToArray();
    }

    protected void Tap(int x, int y)
    {
        Assert.True(scene.Tap(x, y));
    }

    protected static void Wait(float seconds)
    {
        EngineHost.Run(seconds);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }
}
