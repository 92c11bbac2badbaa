/*
 * Builds in code the objects and components a scene would hold, then lets a driver tap bubbles,
 * click buttons and read texts on them. Build makes the camera, canvas, UI and managers, and turns
 * each LevelData from Levels into an inactive level object. Each level's bubble prefabs and wave
 * holders sit under one inactive holder, so none of their components wake. Objects are often kept
 * inactive while their fields are set and only activated afterwards, so that their components wake
 * with finished fields. Click and Texts look only at objects that are active, enabled and not
 * shrunk to nothing somewhere up their parents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google2u;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What the game's scene file would hold, built in code: the managers, the levels with their bubble
/// prefabs and waves, the character, the dialogue bubbles, the quit prompt, the labels and the
/// cross promotion.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Every bubble type: id, script, matchID, transmuteID.
    /// </summary>
    static readonly (string id, Type type, string match, string transmute)[] bubbleTypes =
    {
        ("angry", typeof(PopBubble), "angry", "sad"),
        ("sad", typeof(RonkBubble), "sad", "happy"),
        ("happy", typeof(SheepyBubble), "happy", "angry"),
        ("calm", typeof(ToastyBubble), "calm", "tired"),
        ("tired", typeof(SampsonBubble), "tired", "grumpy"),
        ("grumpy", typeof(MuffersBubble), "grumpy", "calm"),
        ("skull", typeof(SkullBubble), "skull", ""),
        ("hand", typeof(HandBubble), "", ""),
        ("shoe", typeof(ShoeBubble), "", ""),
        ("swap", typeof(SwapBubble), "", ""),
        ("mushroom", typeof(MushroomBubble), "mushroom", ""),
        ("pill", typeof(PillBubble), "pill", ""),
        ("pan", typeof(PanBubble), "", ""),
        ("chicken", typeof(PopBubble), "chicken", ""),
        ("cooked_chicken", typeof(PopBubble), "cooked_chicken", ""),
        ("unhatched_egg", typeof(PopBubble), "unhatched_egg", ""),
        ("egg", typeof(PopBubble), "egg", ""),
        ("test", typeof(TestBubble), "", ""),
        ("star", typeof(StarBubble), "star", ""),
        ("pasta", typeof(PastaBubble), "", ""),
        ("bread", typeof(PopBubble), "bread", ""),
        ("tennis_ball", typeof(TennisBallBubble), "tennis_ball", ""),
        ("super_manic", typeof(SuperManicBubble), "", ""),
        ("sad_manic", typeof(SadManicBubble), "", ""),
        ("switch_manic", typeof(SwitchManicBubble), "", ""),
        ("teeth_open", typeof(TeethBubble), "", "teeth_closed"),
        ("teeth_closed", typeof(TeethBubble), "", "teeth_open"),
        ("teeth_open_L", typeof(TeethBubble), "", "teeth_closed_L"),
        ("teeth_closed_L", typeof(TeethBubble), "", "teeth_open_L"),
    };

    /// <summary>
    /// One level: its lose dialogue, board size, pops a wave, start waves, goal scores, its bubble
    /// prefabs, waves (ids left to right, "-" drops nothing) and the waves the manic bubbles switch
    /// to.
    /// </summary>
    class LevelData
    {
        /// <summary>
        /// Looked up once, when Levels builds the list, and kept as a plain string.
        /// </summary>
        public string loseDialogue;
        /// <summary>
        /// Defaults for any level that doesn't set them: a 6 by 8 board, 3 pops a wave and 2 waves
        /// at the start.
        /// </summary>
        public int xCount = 6, yCount = 8, popsPerWave = 3, startWaves = 2;
        public bool drmeepLevel;
        /// <summary>
        /// An empty dictionary by default, so a level without goals hands the manager no null.
        /// </summary>
        public Dictionary<string, int> goals = new Dictionary<string, int>();
        /// <summary>
        /// Space-separated ids. Each must appear in bubbleTypes, or Prefab throws.
        /// </summary>
        public string prefabs;
        /// <summary>
        /// waves has no default, so every level must set it, since Waves calls Select on it.
        /// targetWaves defaults to an empty array, which gives an empty list.
        /// </summary>
        public string[] waves, targetWaves = new string[0];
    }

    /// <summary>
    /// Gives five levels, which BuildLevel numbers from 1 in list order. It builds a fresh list,
    /// with fresh text lookups, on each call.
    /// </summary>
    static List<LevelData> Levels()
    {
        return new List<LevelData>
        {
            new LevelData
            {
                loseDialogue = LocalizeText.GetTextOnRow(Level_Pop.rowIds.LevelLoseDialogue_01),
                prefabs = "angry sad happy skull hand shoe swap",
                waves = new[] { "angry sad happy angry sad happy", "sad happy angry hand sad angry", "happy angry skull shoe angry sad", "angry sad swap happy skull happy" },
            },
            new LevelData
            {
                loseDialogue = LocalizeText.GetTextOnRow(Level_Ronk.rowIds.LevelLoseDialogue_01),
                prefabs = "chicken cooked_chicken unhatched_egg egg calm tired grumpy pan mushroom pill test star",
                goals = new Dictionary<string, int> { { "cooked_chicken", 5 }, { "egg", 3 } },
                waves = new[] { "chicken unhatched_egg calm chicken tired unhatched_egg", "calm pan tired mushroom grumpy pill", "tired calm test grumpy calm tired", "grumpy chicken calm unhatched_egg pan grumpy" },
            },
            new LevelData
            {
                loseDialogue = LocalizeText.GetTextOnRow(Level_Sheepy.rowIds.LevelLoseDialogue_01),
                prefabs = "calm tired grumpy pasta bread star tennis_ball super_manic",
                waves = new[] { "calm tired grumpy calm tired grumpy", "tired pasta calm grumpy star calm", "grumpy calm tennis_ball tired calm super_manic", "calm grumpy tired - calm tired" },
            },
            new LevelData
            {
                loseDialogue = LocalizeText.GetTextOnRow(Level_Toasty.rowIds.LevelLoseDialogue_01),
                prefabs = "teeth_open teeth_closed teeth_open_L teeth_closed_L angry sad happy sad_manic switch_manic calm tired grumpy",
                popsPerWave = 4,
                waves = new[] { "teeth_open angry sad happy sad angry", "happy sad_manic angry happy switch_manic sad", "sad happy angry sad happy teeth_closed_L" },
                targetWaves = new[] { "calm tired grumpy calm tired grumpy", "grumpy calm tired grumpy calm tired" },
            },
            new LevelData
            {
                loseDialogue = LocalizeText.GetTextOnRow(Level_DrMeep.rowIds.LevelLoseDialogue_01),
                prefabs = "angry sad happy sad_manic skull",
                drmeepLevel = true,
                waves = new[] { "angry sad happy angry sad happy", "sad happy sad_manic angry happy sad" },
                targetWaves = new[] { "skull skull skull skull skull skull" },
            },
        };
    }

    /// <summary>
    /// This game's name in the cross-promotion list, which its promos leave out.
    /// </summary>
    public const string GameName = "Feelings Pop";

    /// <summary>
    /// Set during Build and read by Tap, Click's callers and PrintBoard to reach the current level
    /// and game mode.
    /// </summary>
    public MainGameManager main;
    /// <summary>
    /// Assigned only after its button exists, but the button's listener reads this field at click
    /// time, so the order still works.
    /// </summary>
    public CharacterButton character;
    public GameObject player;

    /// <summary>
    /// The root that Click and Texts search. Buttons and texts outside it can't be reached through
    /// them.
    /// </summary>
    public GameObject canvas;
    /// <summary>
    /// Kept inactive, so every prefab and wave holder under it stays inactive and none of their
    /// components run.
    /// </summary>
    GameObject prefabHolder;

    /// <summary>
    /// Builds the scene; the engine then runs it frame by frame.
    /// </summary>
    public static GameScene Build()
    {
        // prefabHolder is set first because BuildLevel, called further down, puts every prefab and
        // wave under it.
        var scene = new GameScene();
        scene.prefabHolder = new GameObject("Prefabs");
        scene.prefabHolder.SetActive(false);

        // The same camera is handed to the resolution component so it can adjust both the camera
        // and the canvas scaler.
        var camera = new GameObject("Main Camera").AddComponent<Camera>();
        GameObject canvas = scene.canvas = new GameObject("Canvas");
        var scaler = canvas.AddComponent<CanvasScaler>();
        var resolution = canvas.AddComponent<SetResolutionForIphoneX>();
        resolution.canvasScaler = scaler;
        resolution.camera = camera;
        resolution.scale = 0.5f;
        // These three sit outside the canvas, so Click and Texts never see them. ColorSheet sets
        // its static instance in Awake, which runs here because the object is active.
        new GameObject("FacebookTracking").AddComponent<FacebookTracking>();
        new GameObject("PlayServices").AddComponent<PlayServicesLogin>();
        new GameObject("ColorSheet").AddComponent<ColorSheet>();

        var worlds = Child("Worlds", canvas).AddComponent<WorldSelectManager>();
        // Two world transforms; only the first gets the play label.
        worlds.worlds = new[] { Child("World1", worlds.gameObject).transform, Child("World2", worlds.gameObject).transform };
        Child("logo", canvas).AddComponent<RectWobble>().randomSpeed = true;
        Label("play_label", worlds.worlds[0].gameObject, Google2u.Game.rowIds.play_btn);

        // DialogueBubble's Awake sets its scale to zero, so its text counts as unscaled and stays
        // out of Texts until the bubble opens.
        var dialogue = Child("DialogueBubble", canvas).AddComponent<DialogueBubble>();
        dialogue.text = Child("text", dialogue.gameObject).AddComponent<Text>();
        var mini = Child("MiniDialogueBubble", canvas).AddComponent<MiniDialogueBubble>();
        mini.text = Child("text", mini.gameObject).AddComponent<Text>();

        // Kept inactive while panel, buttons and levels are filled in, so MainGameManager wakes
        // only once they are all set.
        GameObject managers = new GameObject("MainGameManager");
        managers.SetActive(false);
        scene.main = managers.AddComponent<MainGameManager>();
        scene.main.panel = Child("panel", canvas);
        // The lambda reads scene.main when clicked, so it works even though main is assigned just
        // above.
        scene.main.quitButton = Button("quit", canvas, () => scene.main.SwitchToLevelSelectMode());
        // Stay both closes the speech bubble and hides the leave prompt, leaving the player in the
        // level.
        scene.main.stayButton = Button("stay", canvas, () =>
        {
            dialogue.EndSpeak();
            scene.main.HideQuitAndStayButtons();
        });
        Label("quit_label", scene.main.quitButton, Google2u.Game.rowIds.quitbutton);
        Label("stay_label", scene.main.stayButton, Google2u.Game.rowIds.staybutton);
        // The index from Select gives the 1-based level number, so the first level is named
        // Level1.
        scene.main.levels = Levels().Select((data, i) => scene.BuildLevel(data, i + 1)).ToList();
        // Only now does MainGameManager wake, with its levels already in place.
        managers.SetActive(true);

        // The Button helper adds Image and Button before CharacterButton is added, so the click
        // reaches CharacterButton through this lambda.
        GameObject characterObject = Button("character", canvas, () => scene.character.Click());
        scene.character = characterObject.AddComponent<CharacterButton>();
        scene.character.dialogue = dialogue;

        // Built through Label, so the text is localized. QuitGame is added after the label has
        // been activated.
        GameObject quitText = Label("quit_text", canvas, Google2u.Game.rowIds.quitting);
        quitText.AddComponent<QuitGame>();

        // The tag is set in the initializer, before Player is added.
        scene.player = new GameObject("Player") { tag = "Player" };
        scene.player.AddComponent<Player>();
        // The listener is added after creation because Click belongs to a component that doesn't
        // exist until the Button helper returns.
        var strafe = Button("strafe_zone", canvas, null).AddComponent<StrafeZoneIsClicked>();
        strafe.GetComponent<Button>().onClick.AddListener(strafe.Click);

        // Starts hidden. Since Click only finds active buttons, hide can be clicked only after
        // show has opened the menu.
        GameObject options = Child("options", canvas);
        options.SetActive(false);
        var hideShow = Child("options_menu", options).AddComponent<HideShowGO>();
        // Links Escape handling to the same options object that show and hide toggle.
        hideShow.goToHideOnEscape = options;
        Button("show", canvas, () => hideShow.ShowGameObject(options));
        Button("hide", options, () => hideShow.HideGameObject(options));
        // Same pattern as strafe_zone: the listener can only be added once GoToWeb exists.
        var web = Button("website", canvas, null).AddComponent<GoToWeb>();
        web.webpage = "https://feelings.example/";
        web.GetComponent<Button>().onClick.AddListener(web.OpenWebPage);
        // Runs last because its buttons call into hideShow, which must already exist.
        CrossPromotion(canvas, hideShow);
        return scene;
    }

    /// <summary>
    /// The corner that shows other games: the banners that "more_games" opens, a list, a promo of
    /// three banners and the interstitial.
    /// </summary>
    static void CrossPromotion(GameObject canvas, HideShowGO hideShow)
    {
        // Kept inactive while its banners are built, so HyperCrossActions is enabled only after
        // crossPromoBanners and its three children exist.
        GameObject actionsObject = Child("cross_promo", canvas);
        actionsObject.SetActive(false);
        var actions = actionsObject.AddComponent<HyperCrossActions>();
        actions.downloadOnEnable = true;
        actions.crossPromoBanners = Child("social_banners", canvas);
        actions.crossPromoBanners.SetActive(false);
        // Three banners, named social1 to social3.
        for (int i = 1; i <= 3; i++)
        {
            Child("social" + i, actions.crossPromoBanners).AddComponent<HyperCrossGameBanner>();
        }
        actionsObject.SetActive(true);
        // Lives on the canvas, while close_games sits inside the banners. Close can only be
        // clicked while the banners are shown.
        Button("more_games", canvas, hideShow.ShowCrossPromo);
        Button("close_games", actions.crossPromoBanners, () => hideShow.HideGameObject(actions.crossPromoBanners));

        // Kept inactive until items holds all three entries.
        GameObject listObject = Child("games_list", canvas);
        listObject.SetActive(false);
        var list = listObject.AddComponent<HyperCrossList>();
        // Each item gets an icon, a name with a Text for HyperCrossGameName, and an install button
        // with no listener of its own.
        list.items = Enumerable.Range(1, 3).Select(i =>
        {
            var item = Child("item" + i, listObject).AddComponent<HyperCrossGameObject>();
            item.storeIcon = Child("icon" + i, item.gameObject).AddComponent<HyperCrossGameIcon>();
            GameObject name = Child("name" + i, item.gameObject);
            name.AddComponent<Text>();
            item.gameName = name.AddComponent<HyperCrossGameName>();
            item.installButton = Button("install" + i, item.gameObject, null).AddComponent<HyperCrossInstallButton>();
            return item;
        }).ToArray();
        listObject.SetActive(true);

        GameObject promoObject = Child("promo", canvas);
        // Kept inactive until gameName and banners are set.
        promoObject.SetActive(false);
        var promo = promoObject.AddComponent<HyperCrossPromo>();
        promo.gameName = GameName;
        promo.banners = Enumerable.Range(1, 3).Select(i =>
        {
            var web = Button("banner" + i, promoObject, null).AddComponent<GoToWeb>();
            // The Image is turned off, so Click passes over these banners until something turns
            // the Image back on.
            web.GetComponent<Image>().enabled = false;
            web.GetComponent<Button>().onClick.AddListener(web.OpenWebPage);
            return web.gameObject;
        }).ToArray();
        promoObject.SetActive(true);

        // Kept inactive until every field below is set.
        GameObject interstitialObject = Child("interstitial_holder", canvas);
        interstitialObject.SetActive(false);
        var interstitial = interstitialObject.AddComponent<HyperCrossInterstatial>();
        interstitial.gameName = GameName;
        // The PlayerPrefs key the interstitial is given for the finished tutorial.
        interstitial.tutorialFinishedPlayerPrefsKey = "tutorialCompleted";
        interstitial.uiGO = Child("interstitial_ui", interstitialObject);
        // The interstitial UI starts hidden. Its children can't be clicked until it is shown.
        interstitial.uiGO.SetActive(false);
        interstitial.background = Child("interstitial_background", interstitial.uiGO);
        interstitial.background.AddComponent<Image>();
        interstitial.webPageBtn = Button("interstitial", interstitial.uiGO, null).AddComponent<GoToWeb>();
        interstitial.webPageBtn.GetComponent<Button>().onClick.AddListener(interstitial.webPageBtn.OpenWebPage);
        Button("close_interstitial", interstitial.uiGO, () => hideShow.HideGameObject(interstitial.uiGO));
        interstitialObject.SetActive(true);
    }

    /// <summary>
    /// Read fresh each time, so it follows whichever level MainGameManager has as current.
    /// </summary>
    public GridManager Grid
    {
        get { return main.GetCurrentLevel().GetComponent<GridManager>(); }
    }

    /// <summary>
    /// The player's tap on the bubble in that cell; false when the cell is empty.
    /// </summary>
    public bool Tap(int x, int y)
    {
        // Checks bounds before indexing, so a cell off the board counts as empty. With a 6 by 8
        // board, Tap(6, 0) fails x < 6 and returns false.
        Bubble bubble = x >= 0 && y >= 0 && x < Grid.xCount && y < Grid.yCount ? Grid.GridArray[x, y] : null;
        if (bubble == null)
        {
            return false;
        }
        // SendMessage reaches Bubble's private OnMouseDown. Its own checks still apply, so a true
        // result only means a bubble was there, not that it popped.
        bubble.gameObject.SendMessage("OnMouseDown");
        return true;
    }

    /// <summary>
    /// Clicks the UI button of the shown object of that name; false when there is none. As in the
    /// engine, a button whose Image is disabled takes no click.
    /// </summary>
    public bool Click(string name)
    {
        // Takes the first active button with this name whose Image is enabled and which isn't
        // shrunk to nothing up its parents. A button under the closed DialogueBubble, at scale 0,
        // is skipped.
        Button button = canvas.GetComponentsInChildren<Button>().FirstOrDefault(b => b.name == name && b.GetComponent<Image>().enabled && Scaled(b.transform));
        button?.onClick.Invoke();
        return button != null;
    }

    /// <summary>
    /// Every shown UI text.
    /// </summary>
    public IEnumerable<Text> Texts()
    {
        // Only enabled, active, non-empty texts with nothing scaled to zero above them.
        return canvas.GetComponentsInChildren<Text>().Where(t => t.enabled && t.text != "" && Scaled(t.transform));
    }

    /// <summary>
    /// Walks up to the root, so any ancestor with localScale.x at 0.01 or below hides the object. A
    /// null parent ends the walk as shown.
    /// </summary>
    static bool Scaled(Transform transform)
    {
        return transform == null || transform.localScale.x > 0.01f && Scaled(transform.parent);
    }

    GameObject BuildLevel(LevelData data, int number)
    {
        // Left inactive here. Nothing in Build activates a level.
        GameObject level = new GameObject("Level" + number);
        level.SetActive(false);
        var grid = level.AddComponent<GridManager>();
        grid.xCount = data.xCount;
        grid.yCount = data.yCount;
        var manager = level.AddComponent<LevelManager>();
        manager.drmeepLevel = data.drmeepLevel;
        manager.popsPerWave = data.popsPerWave;
        manager.startWaves = data.startWaves;
        manager.goalBubbleScores = data.goals;
        manager.LevelLoseDialogue = data.loseDialogue;
        // Wave holders are named from the level number. Level 4 gets Level4_wave1 to Level4_wave3
        // and Level4_target1 and Level4_target2.
        manager.mainWaveList = Waves(data.waves, "Level" + number + "_wave");
        // Built before the prefabs, because Prefab hands this list to the manic bubbles.
        List<GameObject> targetWaves = Waves(data.targetWaves, "Level" + number + "_target");

        // Each level makes its own prefabs, so an id shared by several levels, such as angry, gets
        // a separate object per level.
        grid.bubblePrefabs = data.prefabs.Split(' ').Select(id => Prefab(id, targetWaves)).ToList();
        return level;
    }

    /// <summary>
    /// Each wave becomes a holder with one child per id, in left-to-right order. A "-" also becomes
    /// a child, named "-".
    /// </summary>
    List<GameObject> Waves(string[] waves, string name)
    {
        return waves.Select((wave, i) =>
        {
            GameObject holder = Child(name + (i + 1), prefabHolder);
            foreach (string id in wave.Split(' '))
            {
                Child(id, holder);
            }
            return holder;
        }).ToList();
    }

    GameObject Prefab(string id, List<GameObject> targetWaves)
    {
        // First throws InvalidOperationException when the id isn't in bubbleTypes.
        var type = bubbleTypes.First(t => t.id == id);
        GameObject prefab = Child(id, prefabHolder);
        // The Bubble cast holds for every entry, since every script in bubbleTypes is cast to
        // Bubble here.
        var bubble = (Bubble)prefab.AddComponent(type.type);
        bubble.nameID = id;
        bubble.matchID = type.match;
        bubble.transmuteID = type.transmute;
        bubble.moveSpeed = 0.3f;
        bubble.deadColor = new Color(0.3f, 0.3f, 0.3f);
        bubble.bubbleCollider = prefab.AddComponent<Collider2D>();
        // Added before sprite, so the glow is the skull's first child.
        if (bubble is SkullBubble)
        {
            // The skull's first child, which MatchDie speeds up.
            Child("glow", prefab).AddComponent<SpriteRenderer>().gameObject.AddComponent<PingPongColor>();
        }
        GameObject sprite = Child("sprite", prefab);
        // bubbleSprites[0] is this sprite, which Bubble shakes, tints and fades.
        bubble.bubbleSprites = new[] { sprite.AddComponent<SpriteRenderer>() };
        switch (bubble)
        {
            case HandBubble _:
            // Covers both teeth_closed and teeth_closed_L, since the test is a prefix match.
            case TeethBubble _ when id.StartsWith("teeth_closed"):
                bubble.dontClickPop = true;
                break;
            case TestBubble test:
                test.specialBubbles = new[] { "mushroom", "pill", "star" };
                break;
            case SadManicBubble sad:
                // Both manic kinds in a level share the same target wave list.
                sad.targetWaveList = targetWaves;
                Child("face", sprite).AddComponent<SpriteRenderer>();
                break;
            case SwitchManicBubble manic:
                manic.targetWaveList = targetWaves;
                Child("face", sprite).AddComponent<SpriteRenderer>();
                break;
        }
        // A prefix test, so teeth_open_L gets the chomp sound too.
        if (id.StartsWith("teeth_open"))
        {
            bubble.customSound = "chomp";
        }
        return prefab;
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        // The child follows its parent's active state, which is why parents are often deactivated
        // before children are added.
        child.transform.SetParent(parent.transform);
        return child;
    }

    static GameObject Button(string name, GameObject parent, UnityAction onClick)
    {
        GameObject button = Child(name, parent);
        button.AddComponent<Image>();
        Button component = button.AddComponent<Button>();
        // Passing null adds no listener, for callers that add one to a component they attach
        // afterwards.
        if (onClick != null)
        {
            component.onClick.AddListener(onClick);
        }
        return button;
    }

    static GameObject Label(string name, GameObject parent, Google2u.Game.rowIds row)
    {
        GameObject label = Child(name, parent);
        // Kept inactive until UIText and row are set, so LocalizeText wakes with both ready.
        label.SetActive(false);
        var localize = label.AddComponent<LocalizeText>();
        localize.UIText = label.AddComponent<Text>();
        localize.row = row;
        label.SetActive(true);
        return label;
    }
}
