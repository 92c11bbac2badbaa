/*
 * Builds the scene, or calls static helpers directly, and checks the texts, links, PlayerPrefs,
 * canvas and camera settings and tweens that the scene's smaller scripts produce. Statics such as
 * the language, platform and screen size are set before Build so the scripts read them when the
 * scene starts.
 */
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The scene's other scripts, played on the start's scene: labels, menus, links, login and screen
/// fitting.
/// </summary>
public class SceneJobsTests : SceneTest
{
    [Fact]
    public void LabelsShowTheirRowInTheCurrentLanguage()
    {
        Build();
        Assert.Contains("Play!", scene.Texts().Select(t => t.text));
        Assert.Equal("Thank's for wasting my time.", scene.main.levels[0].GetComponent<LevelManager>().LevelLoseDialogue);
    }

    [Fact]
    public void ForcedLanguageOverridesTheSystemLanguage()
    {
        typeof(LocalizeText).GetField("_updateSystemLenguage", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Application.systemLanguage = SystemLanguage.Spanish;
        // The forced language is saved as the enum's int value, and English wins over the Spanish
        // system language.
        PlayerPrefs.SetInt("FORCEDLANGUAGE", (int)SystemLanguage.English);
        Build();
        Assert.Equal(SystemLanguage.English, LocalizeText.CurrentLenguage);
        Assert.Contains("Play!", scene.Texts().Select(t => t.text));
    }

    /// <summary>
    /// A language without a column of its own falls back to 0, as German does; Chinese and
    /// ChineseSimplified share column 5.
    /// </summary>
    [Theory]
    [InlineData(SystemLanguage.English, 0)]
    [InlineData(SystemLanguage.Spanish, 1)]
    [InlineData(SystemLanguage.Russian, 4)]
    [InlineData(SystemLanguage.Chinese, 5)]
    [InlineData(SystemLanguage.ChineseSimplified, 5)]
    [InlineData(SystemLanguage.ChineseTraditional, 6)]
    [InlineData(SystemLanguage.Italian, 9)]
    [InlineData(SystemLanguage.German, 0)]
    public void EachLanguageReadsItsOwnColumn(SystemLanguage language, int column)
    {
        LocalizeText.CurrentLenguage = language;
        Assert.Equal(column, LocalizeText.CurrentLanguageIndex());
    }

    [Fact]
    public void EscapeHidesTheMenuWhenTheKeyComesUp()
    {
        Build();
        // The first HideShowGO's menu stays open while Escape is held and closes only once the key
        // is released.
        GameObject options = scene.canvas.GetComponentsInChildren<HideShowGO>(true)[0].goToHideOnEscape;
        Assert.True(scene.Click("show"));
        Wait(0.1f);
        Assert.True(options.activeSelf);
        EngineHost.Press(KeyCode.Escape);
        Wait(0.1f);
        Assert.True(options.activeSelf);
        EngineHost.Release(KeyCode.Escape);
        Wait(0.1f);
        Assert.False(options.activeSelf);
    }

    [Fact]
    public void WebsiteButtonOpensItsPage()
    {
        Build();
        scene.Click("website");
        Assert.Equal(new[] { "https://feelings.example/" }, EngineHost.OpenedURLs);
    }

    [Fact]
    public void LoginAsksForTheRightServiceUntilLoggedOut()
    {
        Application.platform = RuntimePlatform.IPhonePlayer;
        // 1 for iPhone, 2 for Android; after LogOut the call returns 3 and loggedIn is 3.
        Assert.Equal(1, PlayServicesLogin.LogingUser());
        Application.platform = RuntimePlatform.Android;
        Assert.Equal(2, PlayServicesLogin.LogingUser());
        PlayServicesLogin.LogOut();
        Assert.Equal(3, PlayServicesLogin.LogingUser());
        Assert.Equal(3, PlayServicesLogin.loggedIn);
    }

    /// <summary>
    /// Width over height picks the fit: 1125/2436 ≈ 0.46 gives match 0.5 and camera size 6,
    /// 1000/1300 ≈ 0.77 gives 1 and 5, 1080/1920 = 0.5625 gives 0 and 5.
    /// </summary>
    [Theory]
    [InlineData(1125, 2436, 0.5f, 6f)]
    [InlineData(1000, 1300, 1f, 5f)]
    [InlineData(1080, 1920, 0f, 5f)]
    public void ScreenFittingFollowsTheScreensShape(int width, int height, float match, float cameraSize)
    {
        Screen.width = width;
        Screen.height = height;
        Build();
        var fit = scene.canvas.GetComponent<SetResolutionForIphoneX>();
        Assert.Equal(match, fit.canvasScaler.matchWidthOrHeight);
        Assert.Equal(cameraSize, fit.camera.orthographicSize);
    }

    [Fact]
    public void LogoWobblesForever()
    {
        Build();
        Transform logo = scene.canvas.GetComponentsInChildren<RectWobble>()[0].transform;
        // Within 0.3 s the logo's scale has left 1, and after 10 s DOTween still reports it
        // tweening.
        Wait(0.3f);
        Assert.NotEqual(1f, logo.localScale.x);
        Wait(10);
        Assert.True(DOTween.IsTweening(logo));
    }
}
