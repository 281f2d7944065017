/*
 * Drives the "Selection MLB" menu scene the way a player would, one scenario per xUnit test,
 * through the helpers of Run. Each test first calls Open, which clears saved values, resets time
 * scale, ads and pause state, and loads the scene. It then sends button, key and wait commands
 * with Type and checks the result: which objects exist (Shown), saved integers (Saved, which gives
 * -1 when unset), animator flags and printed output. State carries over between commands inside a
 * test, so the order of the Type calls is part of each scenario.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// Jobs 1 to 12 of ../shared/jobs.md, in the scene "Selection MLB".
public class MenuJobs : Run
{
    /// <summary>
    /// Goes to level selection and back again, which counts as another opening of the main menu.
    /// The rate prompt depends on that count, so this must be called while the main menu is
    /// showing.
    /// </summary>
    static void Reopen() => Type("MainMenuScriptNew.PlayButtonClicked", "LevelSelectionScript.BackButtonClicked");

    [Fact]
    public void MenuOpens()
    {
        Open("Selection MLB");
        SceneManagetScriptLB menu = Object.FindObjectOfType<SceneManagetScriptLB>();
        // Pairs each material's texture with the field expected on it in order; rock appears twice
        // because both rock materials must get the same texture.
        Assert.Equal(new[] { menu.mainTxr, menu.mainTxr2, menu.dirttexr, menu.rock, menu.rock, menu.road },
            new[] { menu.material1, menu.material2, menu.material3, menu.materialrock, menu.materialrock1, menu.materialroad }.Select(m => m.mainTexture));
        // Open sets Advertisement.isInitialized to false, so a ready ad here shows the scene
        // itself prepared ads.
        Assert.True(Shown("MainMenu") && Shown("MainMenuButtons") && Advertisement.IsReady());
        Assert.False(Shown("LevelSelection") || Shown("BusSelection") || Shown("RateUsDialog") || Shown("ExitDialog"));
    }

    [Fact]
    public void RatePromptComesEveryThirdOpeningUntilRated()
    {
        Open("Selection MLB");
        // Open was the first opening and this is the second, so no prompt yet; the next Reopen
        // makes the third and the prompt appears.
        Reopen();
        Assert.False(Shown("RateUsDialog"));
        Reopen();
        Assert.True(Shown("RateUsDialog"));
        Assert.False(Shown("MainMenuButtons"));
        Type("MainMenuScriptNew.LaterButtonClicked");
        Assert.True(Flag("RatePanel", "Close") && Shown("MainMenuButtons"));
        // These three reopenings make the sixth opening, so the prompt is back for Like to be
        // clicked.
        Reopen();
        Reopen();
        Reopen();
        Type("MainMenuScriptNew.LikeButtonClicked");
        // Once AlreadyRated is 1, the openings that follow, up to a ninth, bring no prompt.
        Assert.Equal(1, Saved("AlreadyRated"));
        Assert.False(Shown("RateUsDialog"));
        Assert.Contains("Opens https://play.google.com/store/apps/details?id=com.example.cargame", Output);
        Reopen();
        Reopen();
        Reopen();
        Assert.False(Shown("RateUsDialog"));
    }

    [Fact]
    public void EscapeOrQuitOpensTheExitDialog()
    {
        Open("Selection MLB");
        // Escape shows the exit panel, hides the menu buttons and prints an interstitial ad.
        Type("key Escape");
        Assert.True(Flag("ExitPanel", "Show"));
        Assert.False(Shown("MainMenuButtons"));
        Assert.Contains("Ad: interstitial", Output);
        Type("MainMenuScriptNew.NoButtonClicked");
        Assert.True(Flag("ExitPanel", "Close") && Shown("MainMenuButtons"));
        // The Quit button must open the same dialog, since Yes is answered right after it and sets
        // Engine.quit.
        Type("MainMenuScriptNew.QuitButtonClicked", "MainMenuScriptNew.YesButtonClicked");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void StoreLinksOpenTheirPages()
    {
        Open("Selection MLB");
        Type("MainMenuScriptNew.MoreAppsButtonClicked", "MainMenuScriptNew.Promotion");
        Assert.Contains("Opens https://play.google.com/store/apps/dev?id=", Output);
        Assert.Contains("Opens https://play.google.com/store/apps/details?id=com.example.busgame", Output);
    }

    [Fact]
    public void PlayAndFreeModeStoreTheMode()
    {
        Open("Selection MLB");
        // Free mode saves 0 and tries to load a scene that the build lacks, so the main menu
        // stays. Play saves 1 and switches panels inside this scene.
        Type("MainMenuScriptNew.FreeModeButtonClicked");
        Assert.Equal(0, Saved("ModeSelection"));
        Assert.Contains("Scene 'Environment Selection' is not in the build", Output);
        Assert.True(Shown("MainMenu"));
        Type("MainMenuScriptNew.PlayButtonClicked");
        Assert.Equal(1, Saved("ModeSelection"));
        Assert.True(Shown("LevelSelection"));
        Assert.False(Shown("MainMenu"));
    }

    [Fact]
    public void MenuSettingsAreSavedAndComeBack()
    {
        Open("Selection MLB");
        Type("MainMenuSetting.settingbttn");
        Assert.True(Shown("Settings"));
        // Opening settings pauses the game; okbttn sets the time scale back to 1.
        Assert.Equal(0, Time.timeScale);
        Type("MainMenuSetting.TiltOptionClicked", "MainMenuSetting.Snowclick", "MainMenuSetting.nightclick", "MainMenuSetting.soundoffclick");
        // Tilt sets Controls to 3 and tiltEnabled to 1, snow sets weather to 2, night sets
        // daynight to 2 and sound off sets sound to 2.
        Assert.Equal(new[] { 3, 1, 2, 2, 2 }, new[] { "Controls", "tiltEnabled", "weather", "daynight", "sound" }.Select(Saved));
        Assert.False(Shown("ButtonsCheck") || Shown("SunnyCheck") || Shown("DayCheck") || Shown("SoundOnCheck") || Shown("Sound"));
        Type("MainMenuSetting.okbttn");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("Settings"));
        // After a reopening, the settings panel rebuilds its checks from the saved values alone.
        Reopen();
        Type("MainMenuSetting.settingbttn");
        Assert.True(Shown("TiltCheck") && Shown("SnowCheck") && Shown("NightCheck") && Shown("SoundOffCheck"));
        Assert.False(Shown("ButtonsCheck") || Shown("SunnyCheck") || Shown("DayCheck") || Shown("SoundOnCheck") || Shown("Sound"));
    }

    [Fact]
    public void LevelSelectionLocksAndPreviews()
    {
        // With totalLevels 2 only levels 1 and 2 are open, so locks 3 to 10 remain.
        Open("Selection MLB", ("totalLevels", 2));
        Type("MainMenuScriptNew.PlayButtonClicked");
        Assert.False(Shown("Lock1") || Shown("Lock2"));
        Assert.True(Shown("Lock3") && Shown("Lock10"));
        // Button indexes start at 0, so index 2 saves CurrentLevel 3. That level is locked, so its
        // preview shows without a play button.
        Type("LevelSelectionScript.LevelButtonClicked 2");
        Assert.Equal(3, Saved("CurrentLevel"));
        Assert.True(Shown("Preview3"));
        Assert.False(Shown("PlayButton"));
        Type("LevelSelectionScript.LevelButtonClicked 1");
        Assert.True(Shown("Preview2") && Shown("PlayButton"));
        Assert.False(Shown("Preview3"));
        Type("LevelSelectionScript.Playclick");
        Assert.True(Shown("LevelSettings"));
        Type("LevelSelectionScript.BackButtonClicked");
        // Going back from the level settings returns to the main menu and sets BGScript.BGG.
        Assert.True(Shown("MainMenu") && BGScript.BGG);
    }

    [Fact]
    public void LevelSelectionOpensWithAllTenLevelsDone()
    {
        // A count above the ten level buttons must not throw and must unlock every button.
        Open("Selection MLB", ("totalLevels", 11));
        Type("MainMenuScriptNew.PlayButtonClicked");
        Assert.DoesNotContain("Exception", Output);
        Assert.DoesNotContain(Enumerable.Range(1, 10), i => Shown("Lock" + i));
    }

    [Fact]
    public void LevelSettingsRestoreAndLeadToBusSelection()
    {
        // Saved weather 0 makes the sunny check show, and the weather value is then saved as 3.
        Open("Selection MLB", ("weather", 0), ("Controls", 2), ("daynight", 2), ("sound", 2));
        Type("MainMenuScriptNew.PlayButtonClicked", "LevelSelectionScript.Playclick");
        Assert.True(Shown("LevelSunnyCheck") && Shown("LevelSteeringCheck") && Shown("LevelNightCheck") && Shown("LevelSoundOffCheck"));
        Assert.Equal(3, Saved("weather"));
        Type("LevelSelctSetting.Rainclick", "LevelSelctSetting.soundOnclick", "LevelSelctSetting.okbttn");
        Assert.Equal(new[] { 1, 1 }, new[] { "weather", "sound" }.Select(Saved));
        Assert.True(Shown("BusSelection") && Shown("SoundL"));
        Assert.False(Shown("LevelSettings") || Shown("LevelSelection") || Shown("MainMenu"));
    }

    [Fact]
    public void PickingABusLoadsTheLevel()
    {
        Open("Selection MLB");
        // Level index 0 and bus index 2 store SelectedBus as 3, and loading level 1 happens at
        // once.
        Type("MainMenuScriptNew.PlayButtonClicked", "LevelSelectionScript.LevelButtonClicked 0", "LevelSelectionScript.Playclick",
            "LevelSelctSetting.okbttn", "BusSelectionScript.BusButtonClicked 2");
        Assert.Equal(3, Saved("SelectedBus"));
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Shown("Level1"));
    }

    [Fact]
    public void ScrollSelectionShowsLoading()
    {
        Open("Selection MLB");
        // The scroll version also adds 1 to the index, enables the loading image and tries to load
        // a scene that the build lacks.
        Type("LevelSelectionScriptScroll.LevelButtonClicked 4");
        Assert.Equal(5, Saved("CurrentLevel"));
        Assert.True(Find("Loading").GetComponent<Image>().enabled);
        Assert.Contains("Scene 'Environment Selection' is not in the build", Output);
        Type("LevelSelectionScriptScroll.BackButtonClicked");
        Assert.Contains("Scene 'MainMenu' is not in the build", Output);
    }

    [Fact]
    public void MenuPicturesTakeTurns()
    {
        string[] pictures = { "img1", "img2", "img3", "img4" };
        Open("Selection MLB");
        // Waits add up: img1 is shown at 0.1 s, img2 at 6.1 s, and img1 again at 24.1 s.
        Type("wait 0.1");
        Assert.Equal(new[] { "img1" }, pictures.Where(Shown));
        Type("wait 6");
        Assert.Equal(new[] { "img2" }, pictures.Where(Shown));
        Type("wait 18");
        Assert.Equal(new[] { "img1" }, pictures.Where(Shown));
    }

    [Fact]
    public void MenuCameraGlidesToItsMount()
    {
        Open("Selection MLB");
        Transform camera = Find("Menu Camera").transform;
        Type("MenuCamControl.setMount Mount2");
        // Compares the formatted strings so float differences finer than the printed precision
        // cannot fail the test.
        Assert.Equal(new Vector3(1, 10, -13.5f).ToString(), camera.position.ToString());
        // The rotation's y component is checked to three decimal places.
        Assert.Equal(0.0785, camera.rotation.y, 3);
    }
}
