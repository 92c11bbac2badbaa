using System;
using System.Globalization;
using System.Linq;
using RensaVia.CrossPromotion;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scene, then reads commands, one a line, and runs frames.
/// </summary>
public static class Program
{
    const string Usage = "usage: Example [--prefs FILE] [--platform Android|IPhonePlayer|LinuxPlayer] [-screen-width N] [-screen-height N] [--cross-promo URL]";
    const float FrameTime = 1f / 30f;

    /// <summary>
    /// The cross-promotion stand-in server on this machine, unless --cross-promo names another.
    /// </summary>
    const string LocalCrossPromo = "http://127.0.0.1:5123/api/game/";

    public static int Main(string[] args)
    {
        CrossPromotionState.URL = LocalCrossPromo;
        for (int i = 0; i < args.Length; i += 2)
        {
            string value = i + 1 < args.Length ? args[i + 1] : null;
            switch (value == null ? "" : args[i])
            {
                case "--prefs": EngineHost.UsePrefsFile(value); break;
                case "--platform": Application.platform = Enum.Parse<RuntimePlatform>(value, true); break;
                case "-screen-width": Screen.width = int.Parse(value); break;
                case "-screen-height": Screen.height = int.Parse(value); break;
                case "--cross-promo": CrossPromotionState.URL = value; break;
                default:
                    Console.Error.WriteLine(Usage);
                    return 2;
            }
        }
        UnityEngine.Random.InitState(1);
        GameScene scene = GameScene.Build();
        EngineHost.Frame(FrameTime);
        string line;
        while (!EngineHost.QuitCalled && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Command(scene, line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            EngineHost.Frame(FrameTime);
        }
        return 0;
    }

    static void Command(GameScene scene, string[] words)
    {
        string command = words.Length > 0 ? words[0] : "";
        if (command == "level" && words.Length == 2)
        {
            scene.main.currentLevel = int.Parse(words[1]) - 1;
            Console.WriteLine("Level select points at level " + words[1]);
        }
        else if (command == "character")
        {
            scene.Click("character");
        }
        else if (command == "tap" && words.Length == 3)
        {
            if (!scene.Tap(int.Parse(words[1]), int.Parse(words[2])))
            {
                Console.WriteLine("No bubble at " + words[1] + " " + words[2]);
            }
        }
        else if (command == "click" && words.Length == 2)
        {
            if (!scene.Click(words[1]))
            {
                Console.WriteLine("No button " + words[1]);
            }
        }
        else if (command == "key" && words.Length == 3)
        {
            KeyCode key = Enum.Parse<KeyCode>(words[1], true);
            EngineHost.Press(key);
            EngineHost.Run(float.Parse(words[2], CultureInfo.InvariantCulture), FrameTime);
            EngineHost.Release(key);
        }
        else if (command == "wait" && words.Length == 2)
        {
            EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture), FrameTime);
        }
        else if (command == "board")
        {
            PrintBoard(scene);
        }
        else if (command == "texts")
        {
            foreach (Text text in scene.Texts())
            {
                Console.WriteLine(text.name + ": " + text.text);
            }
        }
        else
        {
            Console.WriteLine("Unknown command: " + string.Join(" ", words));
        }
    }

    static void PrintBoard(GameScene scene)
    {
        MainGameManager main = scene.main;
        LevelManager level = main.GetCurrentLevel().GetComponent<LevelManager>();
        GridManager grid = level.GetComponent<GridManager>();
        if (main.gameMode == MainGameManager.GameMode.PUZZLE)
        {
            for (int y = grid.yCount - 1; y >= 0; y--)
            {
                Console.WriteLine(string.Join(" ", Enumerable.Range(0, grid.xCount).Select(x => (grid.GridArray[x, y] != null ? grid.GridArray[x, y].nameID : ".").PadRight(14))).TrimEnd());
            }
        }
        Console.WriteLine("mode " + main.gameMode + ", level " + (main.currentLevel + 1) + ", score " + level.score + ", pops " + level.pops);
    }
}
