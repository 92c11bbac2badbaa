/*
 * Runs the cross promotion against an HTTP server started in this process on a free loopback port,
 * with CrossPromotionState.URL pointed at it. xUnit builds a new instance for each test, so every
 * test starts with the cross promotion's statics emptied. A test that needs a restart calls
 * Launch, which keeps PlayerPrefs in a temporary file, so a second Launch reads what the first one
 * saved. Closing the server mid-test makes later downloads fail, which shows whether a result came
 * from the saved copy. Dispose stops the server and deletes the file.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using RensaVia.CrossPromotion;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The cross promotion's jobs against the server stand-in on this machine: the list, the promo,
/// the social banners and the interstitial; then the list cache's rules and the promo's pick.
/// </summary>
public class CrossPromotionTests : SceneTest, IDisposable
{
    /// <summary>
    /// The store links expected for these games in the server's list; the tests compare opened URLs
    /// and banner targets with them.
    /// </summary>
    const string CloudHopper = "https://apps.example/app/cloud-hopper";
    const string SockSorter = "https://apps.example/app/sock-sorter";
    const string MoonGarden = "https://apps.example/app/moon-garden";

    readonly HttpListener server;
    /// <summary>
    /// A new GUID-named file for each test instance, so one test's saved preferences cannot reach
    /// another's.
    /// </summary>
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

    public CrossPromotionTests()
    {
        // Binding to port 0 lets the operating system pick a free port; the listener is stopped
        // right away so the server can take that port.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        server = CrossPromoServer.Program.Start(port);
        CrossPromotionState.URL = "http://127.0.0.1:" + port + "/api/game/";
        // Statics outlive a test in the same process, so without this a list, a timestamp or a
        // listener left by an earlier test would leak into this one.
        Forget();
    }

    /// <summary>
    /// Empties the cross promotion's statics, listeners included, as a new process has them.
    /// </summary>
    static void Forget()
    {
        CrossPromotionState.games = null;
        CrossPromotionState.lastUpdated = null;
        // SuccessGamesEvent is a field-like event, so its private backing field has the same name;
        // setting it to null drops every subscriber, including those of scenes that are gone.
        typeof(CrossPromotionState).GetField("SuccessGamesEvent", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    /// <summary>
    /// Starts the game again on the same device: a new scene, with the PlayerPrefs kept in a file.
    /// </summary>
    void Launch()
    {
        EngineHost.Reset();
        EngineHost.UsePrefsFile(prefs);
        // Forget runs after the prefs file is loaded and before Build, so the new scene can only
        // find an earlier list through what PlayerPrefs kept in the file.
        Forget();
        Build();
    }

    /// <summary>
    /// The cross-promotion object of that name, shown or not.
    /// </summary>
    static T Find<T>(string name) where T : Component
    {
        // Searches from the parent of the HyperCrossActions instance, inactive children included;
        // First throws when no object has that name, which fails the test.
        return HyperCrossActions.instance.transform.parent.GetComponentsInChildren<T>(true).First(c => c.name == name);
    }

    static Texture2D Picture(string name)
    {
        // Gives null when the image has no sprite, so a caller reading width then fails with a
        // NullReferenceException.
        return Find<Image>(name).sprite?.texture;
    }

    static string[] ListNames()
    {
        // The list rows are the Text objects name1 to name3, read in that order.
        return Enumerable.Range(1, 3).Select(i => Find<Text>("name" + i).text).ToArray();
    }

    [Fact]
    public void ListDownloadsAndIsKeptForADay()
    {
        Launch();
        Wait(0.5f);
        Assert.Equal(new[] { "Cloud Hopper", "Feelings Pop", "Sock Sorter" }, ListNames());

        // With the server closed, the second launch can only fill the list from the copy saved in
        // the prefs file, and the missing WWW Error shows that no failed download was reported.
        server.Close();
        Launch();
        Wait(0.5f);
        Assert.Equal(new[] { "Cloud Hopper", "Feelings Pop", "Sock Sorter" }, ListNames());
        Assert.DoesNotContain("WWW Error:", output.ToString());
    }

    [Fact]
    public void ListWithoutCacheOrServerReportsAnError()
    {
        // Nothing was downloaded before the server closes, so the request fails and the three rows
        // stay empty strings.
        server.Close();
        Build();
        Wait(0.5f);
        Assert.Contains("WWW Error:", output.ToString());
        Assert.Equal(new[] { "", "", "" }, ListNames());
    }

    [Fact]
    public void ListItemsShowIconsAndInstallButtonsOpenThePlatformsStore()
    {
        Build();
        Wait(0.5f);
        for (int i = 1; i <= 3; i++)
        {
            Assert.Equal((64, 64), (Picture("icon" + i).width, Picture("icon" + i).height));
        }

        // The platform is set just before each click: install1 on iPhone opens the iOS link,
        // install3 on Android opens the Play link, in click order.
        Application.platform = RuntimePlatform.IPhonePlayer;
        scene.Click("install1");
        Application.platform = RuntimePlatform.Android;
        scene.Click("install3");
        Assert.Equal(new[] { CloudHopper, "https://play.example/store/apps/details?id=com.example.socksorter" }, EngineHost.OpenedURLs);
    }

    [Fact]
    public void PromoFillsThreeBannersWithOtherGamesWithoutRepeats()
    {
        Build();
        Wait(0.5f);
        // The targets are compared sorted because the promo's picks are random, as noted further
        // down.
        string[] links = Enumerable.Range(1, 3).Select(i => Find<GoToWeb>("banner" + i).webpage).ToArray();
        Assert.Equal(new[] { CloudHopper, MoonGarden, SockSorter }, links.OrderBy(l => l));
        for (int i = 1; i <= 3; i++)
        {
            Assert.True(Find<Image>("banner" + i).enabled);
            Assert.Equal((320, 100), (Picture("banner" + i).width, Picture("banner" + i).height));
        }

        // Clicking banner2 must open the link that banner holds, so the check uses links[1] rather
        // than a fixed URL.
        scene.Click("banner2");
        Assert.Equal(new[] { links[1] }, EngineHost.OpenedURLs);
    }

    [Fact]
    public void MoreGamesShowsTheSocialBannersWithTheirPictures()
    {
        Build();
        Wait(0.5f);
        // The social banners start inactive and only show after more_games is clicked.
        Assert.False(Find<Image>("social1").gameObject.activeInHierarchy);

        scene.Click("more_games");
        Wait(0.5f);
        for (int i = 1; i <= 3; i++)
        {
            Assert.True(Find<Image>("social" + i).gameObject.activeInHierarchy);
            Assert.Equal((300, 100), (Picture("social" + i).width, Picture("social" + i).height));
        }
    }

    [Fact]
    public void InterstitialAfterTheTutorialShowsAnotherGameAndKeepsItForOfflineRuns()
    {
        Launch();
        Wait(0.5f);
        // The first launch downloads and saves the list; the second starts from the saved copy,
        // and UnlockAllLevels takes the game past the tutorial so the interstitial can appear
        // within the four seconds waited.
        Launch();
        scene.main.UnlockAllLevels();
        Wait(4);
        Assert.True(Find<Image>("interstitial_background").gameObject.activeInHierarchy);
        Assert.Equal((200, 300), (Picture("interstitial_background").width, Picture("interstitial_background").height));
        string link = Find<GoToWeb>("interstitial").webpage;
        // Only Cloud Hopper and Sock Sorter are accepted for the interstitial, although the promo
        // also uses Moon Garden.
        Assert.Contains(link, new[] { CloudHopper, SockSorter });
        scene.Click("interstitial");
        Assert.Equal(new[] { link }, EngineHost.OpenedURLs);

        // Offline third launch: the picture download fails and logs its message, yet the
        // interstitial still shows a 200 by 300 picture and a link from the same two games, so
        // both were kept from the earlier runs.
        server.Close();
        Launch();
        Wait(4);
        Assert.Contains("couldn't download the image", output.ToString());
        Assert.True(Find<Image>("interstitial_background").gameObject.activeInHierarchy);
        Assert.Equal((200, 300), (Picture("interstitial_background").width, Picture("interstitial_background").height));
        Assert.Contains(Find<GoToWeb>("interstitial").webpage, new[] { CloudHopper, SockSorter });

        // A kept list without games: neither the interstitial nor the promo throws.
        CrossPromotionState.SuccesfullCall("{\"games\":[]}");
        Launch();
        Wait(4);
        Assert.DoesNotContain("Exception", output.ToString());
    }

    [Fact]
    public void ListIsFreshForOneDay()
    {
        // The games getter reads the JSON saved in PlayerPrefs and gives null once lastUpdated is
        // more than a day old: 25 hours back gives null, 23 hours back gives the one saved game.
        PlayerPrefs.SetString(CrossPromotionState.JSON_STRING_KEY, "{\"games\":[{\"name\":\"Cloud Hopper\"}]}");
        CrossPromotionState.lastUpdated = DateTime.Now.AddHours(-25);
        Assert.Null(CrossPromotionState.games);

        CrossPromotionState.lastUpdated = DateTime.Now.AddHours(-23);
        Assert.Equal("Cloud Hopper", CrossPromotionState.games.Single().name);
    }

    [Fact]
    public void ResponseWithoutGamesIsKeptButNotAnnounced()
    {
        int announced = 0;
        CrossPromotionState.CrossPromotionSuccessEvent count = games => announced++;
        CrossPromotionState.SuccessGamesEvent += count;
        // An object without a games array is still saved as it came and stamps lastUpdated, but
        // raises no event, so the counter stays 0.
        CrossPromotionState.SuccesfullCall("{}");
        CrossPromotionState.SuccessGamesEvent -= count;
        Assert.Equal(0, announced);
        Assert.Equal("{}", PlayerPrefs.GetString(CrossPromotionState.JSON_STRING_KEY));
        Assert.NotNull(CrossPromotionState.lastUpdated);
    }

    [Fact]
    public void PromoSkipsThisGameWhenItIsFirstInTheList()
    {
        // NoServer keeps Build from downloading, so only the lists passed to SuccesfullCall reach
        // the banners.
        CrossPromotionState.URL = NoServer;
        // A scene that is gone no longer hears of the list.
        Build();
        EngineHost.Reset();
        // After this Build, the SuccesfullCall below runs on a pool thread and the test waits at
        // most five seconds, so a call that never returns fails the test instead of blocking it.
        Build();
        // Only two other games: two banners, the third stays empty.
        Assert.True(Task.Run(() => CrossPromotionState.SuccesfullCall("{\"games\":[{\"name\":\"" + GameScene.GameName + "\"},"
            + "{\"name\":\"A\",\"iOSLink\":\"a\"},{\"name\":\"B\",\"iOSLink\":\"b\"}]}")).Wait(5000));
        // Sorted, the banner left without a game holds null and comes first, giving null, a, b;
        // the first listed game, this one, fills none.
        Assert.Equal(new[] { null, "a", "b" }, Enumerable.Range(1, 3).Select(i => Find<GoToWeb>("banner" + i).webpage).OrderBy(l => l));
        // The picks are random, so a few lists in a row.
        for (int round = 0; round < 10; round++)
        {
            // Four games with this one carrying a link of its own: each round the three banners
            // must hold exactly the other three links.
            CrossPromotionState.SuccesfullCall("{\"games\":[{\"name\":\"" + GameScene.GameName + "\",\"iOSLink\":\"this\"},"
                + "{\"name\":\"A\",\"iOSLink\":\"a\"},{\"name\":\"B\",\"iOSLink\":\"b\"},{\"name\":\"C\",\"iOSLink\":\"c\"}]}");
            Assert.Equal(new[] { "a", "b", "c" }, Enumerable.Range(1, 3).Select(i => Find<GoToWeb>("banner" + i).webpage).OrderBy(l => l));
        }
    }

    public new void Dispose()
    {
        // The class names IDisposable itself, so this new Dispose, not the base one, is what xUnit
        // calls; it therefore closes the server, deletes the prefs file and then calls
        // base.Dispose.
        server.Close();
        File.Delete(prefs);
        base.Dispose();
    }
}
