/*
 * Runs the game from the command line. Options set the prefs file, platform, screen size and
 * cross-promotion URL; then the scene is built and one frame runs. Each line read from standard
 * input is echoed, run as a command and followed by one more frame. Commands drive the GameScene
 * by tapping cells and clicking buttons, or move time on through key holds and waits, and print
 * the board, texts or an object's transform. A bad option prints the usage and exits with 2;
 * otherwise the loop ends with 0 when input runs out or the game quits.
 */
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
    /// <summary>
    /// Every frame advances the engine by a thirtieth of a second.
    /// </summary>
    const float FrameTime = 1f / 30f;

    /// <summary>
    /// The cross-promotion stand-in server on this machine, unless --cross-promo names another.
    /// </summary>
    const string LocalCrossPromo = "http://127.0.0.1:5123/api/game/";

    public static int Main(string[] args)
    {
        // Set before parsing, so a --cross-promo option overrides it.
        CrossPromotionState.URL = LocalCrossPromo;
        // Options come in flag and value pairs. A flag with no value following it becomes "" and
        // hits the default case.
        for (int i = 0; i < args.Length; i += 2)
        {
            string value = i + 1 < args.Length ? args[i + 1] : null;
            try
            {
                // Any unknown flag, or a flag without a value, throws FormatException, which ends
                // in the usage message.
                switch (value == null ? "" : args[i])
                {
                    case "--prefs": EngineHost.UsePrefsFile(value); break;
                    // Case-insensitive, so "android" works. An unknown name throws
                    // ArgumentException.
                    case "--platform": Application.platform = Enum.Parse<RuntimePlatform>(value, true); break;
                    case "-screen-width": Screen.width = Pixels(value); break;
                    case "-screen-height": Screen.height = Pixels(value); break;
                    case "--cross-promo": CrossPromotionState.URL = value; break;
                    default: throw new FormatException();
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }
        }
        // A fixed seed gives the same sequence of Random values on every run.
        UnityEngine.Random.InitState(1);
        GameScene scene = GameScene.Build();
        // Runs one frame after building, before the first command, so components have started by
        // then.
        EngineHost.Frame(FrameTime);
        string line;
        // Stops when input ends or something in the game calls quit.
        while (!EngineHost.QuitCalled && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            // RemoveEmptyEntries lets extra spaces pass. A blank line gives no words and is
            // reported as an unknown command.
            Command(scene, line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            EngineHost.Frame(FrameTime);
        }
        return 0;
    }

    static void Command(GameScene scene, string[] words)
    {
        // An empty line gives "", which matches no command.
        string command = words.Length > 0 ? words[0] : "";
        // Read once, before the command runs.
        bool puzzle = scene.main.gameMode == MainGameManager.GameMode.PUZZLE;
        int x, y;
        float seconds;
        KeyCode key;
        if (command == "level" && words.Length == 2)
        {
            if (puzzle)
            {
                Console.WriteLine("No level select during a puzzle");
            }
            else if (!int.TryParse(words[1], out x) || x < 1 || x > scene.main.levels.Count)
            {
                Console.WriteLine("No level " + words[1] + ": the levels are 1 to " + scene.main.levels.Count);
            }
            else
            {
                // Only points level select at the level; it doesn't start it. Input is 1-based, so
                // level 1 sets index 0.
                scene.main.currentLevel = x - 1;
                Console.WriteLine("Level select points at level " + x);
            }
        }
        else if (command == "character")
        {
            scene.Click("character");
        }
        else if (command == "tap" && words.Length == 3)
        {
            if (!puzzle)
            {
                Console.WriteLine("No puzzle to tap");
            }
            else if (!int.TryParse(words[1], out x) || !int.TryParse(words[2], out y))
            {
                Console.WriteLine("Not a cell: " + words[1] + " " + words[2]);
            }
            else if (!scene.Tap(x, y))
            {
                Console.WriteLine("No bubble at " + x + " " + y);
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
            // Enum.IsDefined rejects numbers that TryParse accepts but that name no key, such as
            // "999".
            if (!Enum.TryParse(words[1], true, out key) || !Enum.IsDefined(key))
            {
                Console.WriteLine("No key " + words[1] + ": the keys are Escape, x and z");
            }
            else if (!Seconds(words[2], out seconds))
            {
                Console.WriteLine("Not seconds: " + words[2]);
            }
            else
            {
                // Holds the key down for the whole wait, then lets it go.
                EngineHost.Press(key);
                EngineHost.Run(seconds, FrameTime);
                EngineHost.Release(key);
            }
        }
        else if (command == "wait" && words.Length == 2)
        {
            if (!Seconds(words[1], out seconds))
            {
                Console.WriteLine("Not seconds: " + words[1]);
            }
            else
            {
                EngineHost.Run(seconds, FrameTime);
            }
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
        else if (command == "show" && words.Length > 1)
        {
            // Joins the remaining words, so names containing spaces can be found.
            Show(string.Join(" ", words.Skip(1)));
        }
        else
        {
            Console.WriteLine("Unknown command: " + string.Join(" ", words));
        }
    }

    /// <summary>
    /// Prints where the object of that name is and its size, with its CanvasScaler's match and its
    /// Camera's size where it has them.
    /// </summary>
    static void Show(string name)
    {
        // Returns null when no active object has that name.
        GameObject obj = GameObject.Find(name);
        if (obj == null)
        {
            Console.WriteLine("No object " + name);
            return;
        }
        string line = name + ": position " + Vector(obj.transform.localPosition) + ", scale " + Vector(obj.transform.localScale);
        CanvasScaler scaler = obj.GetComponent<CanvasScaler>();
        if (scaler != null)
        {
            line += ", matchWidthOrHeight " + scaler.matchWidthOrHeight.ToString(CultureInfo.InvariantCulture);
        }
        Camera camera = obj.GetComponent<Camera>();
        if (camera != null)
        {
            line += ", orthographicSize " + camera.orthographicSize.ToString(CultureInfo.InvariantCulture);
        }
        Console.WriteLine(line);
    }

    static string Vector(Vector3 vector)
    {
        // Uses the invariant culture and at most three decimals, so 0.5 prints as 0.5 whatever the
        // locale.
        return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", vector.x, vector.y, vector.z);
    }

    static bool Seconds(string word, out float seconds)
    {
        // Uses the invariant culture, so "0.5" parses the same in any locale.
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
    }

    /// <summary>
    /// A screen side: a whole number of pixels above 0.
    /// </summary>
    static int Pixels(string value)
    {
        int pixels = int.Parse(value, CultureInfo.InvariantCulture);
        // Rejects zero and negative numbers with FormatException, which Main catches.
        if (pixels < 1)
        {
            throw new FormatException();
        }
        return pixels;
    }

    static void PrintBoard(GameScene scene)
    {
        MainGameManager main = scene.main;
        LevelManager level = main.GetCurrentLevel().GetComponent<LevelManager>();
        GridManager grid = level.GetComponent<GridManager>();
        if (main.gameMode == MainGameManager.GameMode.PUZZLE)
        {
            // Prints from the top row down, so y = yCount - 1 comes first. A 6 by 8 board prints 8
            // lines of 6 cells.
            for (int y = grid.yCount - 1; y >= 0; y--)
            {
                // Empty cells print ".". Each cell is padded to 14 characters, and the row's
                // trailing spaces are trimmed.
                Console.WriteLine(string.Join(" ", Enumerable.Range(0, grid.xCount).Select(x => (grid.GridArray[x, y] != null ? grid.GridArray[x, y].nameID : ".").PadRight(14))).TrimEnd());
            }
        }
        // The level is printed 1-based, while currentLevel is 0-based.
        Console.WriteLine("mode " + main.gameMode + ", level " + (main.currentLevel + 1) + ", score " + level.score + ", pops " + level.pops);
    }
}
