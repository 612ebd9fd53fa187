/*
 * Checks the menu-side scripts one scene at a time: the main menu with its rewarded, interstitial
 * and video ads, the map and special-map menus, and the pause menu. It also covers the scene and
 * URL loader, the start-up objects kept across loads and the prefs reset. Each test calls
 * Host.Reset, builds only the objects it needs and assigns their public references by hand before
 * the first Host.Frame. SDK calls are checked through the text they write to standard error,
 * captured by Logged, and scene changes through the active scene. Some tests set SDK flags and
 * statics back so later tests are not affected.
 */
using System;
using System.IO;
using com.apptutti.sdk;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Main menu and ads, map menus, pause and scene changes.</summary>
public class MenuTests
{
    /// <summary>
    /// Sends Console.Error to a StringWriter while action runs and returns what was written. The
    /// old writer is restored in finally, so an action that throws cannot leave standard error
    /// captured, and the exception still propagates.
    /// </summary>
    internal static string Logged(Action action)
    {
        TextWriter old = Console.Error;
        var log = new StringWriter();
        Console.SetError(log);
        try { action(); } finally { Console.SetError(old); }
        return log.ToString();
    }

    /// <summary>
    /// Makes a named object at the origin holding a new T, the way these tests put a single script
    /// into a scene.
    /// </summary>
    internal static T Scene<T>(string name) where T : MonoBehaviour => Arena.Make(name, Vector3.zero).AddComponent<T>();

    /// <summary>
    /// A BG_Sound object with an AudioSource that is already playing, so later checks on isPlaying
    /// show what a button or scene change did to the music.
    /// </summary>
    static AudioSource Music()
    {
        AudioSource music = Scene<BG_Sound>("BG_Sound").gameObject.AddComponent<AudioSource>();
        music.Play();
        return music;
    }

    /// <summary>
    /// adsEnabled is set before the menu exists so its start-up code sees the chosen value. The
    /// gold text and both reward buttons are assigned, then one frame lets the menu start.
    /// </summary>
    static ADS_APPTutti_MainMenu2 MainMenu(bool ads)
    {
        ApptuttiSDK.GetInstance().adsEnabled = ads;
        var menu = Scene<ADS_APPTutti_MainMenu2>("MainMenu");
        menu.goldText = Arena.Make("Gold", Vector3.zero, null, typeof(Text)).GetComponent<Text>();
        menu.rewButton = Arena.Make("RewButton", Vector3.zero);
        menu.emptyButton = Arena.Hidden("EmptyButton");
        Host.Frame();
        return menu;
    }

    [Fact]
    public void RewardedVideosAddExperienceUntilTheFifthAndPlayingFiveTimesResetsTheCounters()
    {
        Host.Reset();
        Static_value.videoAds = 0;
        // The ADS object must exist before the menu's first frame so it is initialised by then;
        // Other is an ordinary object used at the end to show that a load clears it.
        var ads = Scene<ADS_APPTutti>("ADS");
        Arena.Make("Other", Vector3.zero);
        PlayerPrefs.SetInt("ScoreGame", 40);
        PlayerPrefs.SetInt("TimesPlayed", 2);
        var menu = MainMenu(ads: true);
        Assert.True(Host.Get<bool>(ads, "initialized"));
        Assert.Equal("经验值: 40", menu.goldText.text);

        // Starting from 40 experience, each of five rewarded videos adds 30 (40 + 5 × 30 = 190)
        // and REW reaches 5. After that the reward button is swapped for the empty one.
        for (int i = 0; i < 5; i++)
            menu.RewVideoAd();
        Host.Frame();
        Assert.Equal("经验值: 190", menu.goldText.text);
        Assert.Equal(190, PlayerPrefs.GetInt("ScoreGame"));
        Assert.Equal(5, PlayerPrefs.GetInt("REW"));
        Assert.False(menu.rewButton.activeSelf);
        Assert.True(menu.emptyButton.activeSelf);

        // Three VideoAd calls leave videoAds at 2, so it does not count every call; the
        // interstitial call is expected to log to the SDK output.
        menu.VideoAd();
        menu.VideoAd();
        menu.VideoAd();
        Assert.Equal(2, Static_value.videoAds);
        Assert.Contains("SDK: interstitial shown", Logged(menu.InterstitialAd));

        // Five plays in the static counter make the next frame write 0 to the saved TimesPlayed
        // and REW and bring the reward button back.
        Static_value.TimesPlayed = 5;
        Host.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("TimesPlayed"));
        Assert.Equal(0, PlayerPrefs.GetInt("REW"));
        Assert.True(menu.rewButton.activeSelf);
        Assert.False(menu.emptyButton.activeSelf);

        // After loading Main_Menu2 the ADS object still exists while Other is gone, so only the
        // ads object is kept across the load.
        SceneManager.LoadScene("Main_Menu2");
        Host.Frame();
        Assert.True(ads != null);
        Assert.Null(GameObject.Find("Other"));
    }

    [Fact]
    public void WithAdsOffOnlyTheEmptyButtonShowsAndNoAdPlays()
    {
        Host.Reset();
        PlayerPrefs.SetInt("ScoreGame", 40);
        var menu = MainMenu(ads: false);
        var maps = Scene<ADS_APPTutti_MenuMaps>("MapsAds");
        Host.Frame();
        // With ads disabled the rewarded video adds nothing, neither menu's interstitial logs
        // anything, and only the empty button shows.
        menu.RewVideoAd();
        Assert.Equal("", Logged(() => { menu.InterstitialAd(); maps.InterstitialAd(); }));
        Host.Frame();
        // adsEnabled belongs to the shared SDK instance, so it is switched back on before the
        // asserts, where a failure cannot leave it off.
        ApptuttiSDK.GetInstance().adsEnabled = true;

        Assert.Equal("经验值: 40", menu.goldText.text);
        Assert.Equal(0, PlayerPrefs.GetInt("REW"));
        Assert.False(menu.rewButton.activeSelf);
        Assert.True(menu.emptyButton.activeSelf);
    }

    [Fact]
    public void ExitQuitsOrLeavesItToTheSdkAndMoreGamesOpensItsPage()
    {
        Host.Reset();
        var menu = Scene<ADS_APPTuttiMainMenu>("Menu");
        int quits = 0;
        Action quit = () => quits++;
        Application.quitting += quit;
        try
        {
            // Both ExitButton calls raise Application.quitting, once without and once with the SDK
            // exit flag, and only the second logs the SDK exit, so quits ends at 2.
            Assert.DoesNotContain("SDK: exit", Logged(menu.ExitButton));
            ApptuttiSDK.GetInstance().sdkExit = true;
            Assert.Contains("SDK: exit", Logged(menu.ExitButton));
        }
        finally
        {
            ApptuttiSDK.GetInstance().sdkExit = false;
            Application.quitting -= quit;
        }
        Assert.Equal(2, quits);
        Assert.Contains("SDK: more games page", Logged(menu.ShowMoreGame));
    }

    [Fact]
    public void MapButtonsStopTheMusicAndLoadTheirScenes()
    {
        Host.Reset();
        AudioSource music = Music();
        var menu = Scene<Menu_Maps>("Menu_Maps");
        menu.Group1 = Arena.Make("Group1", Vector3.zero);
        menu.Group2 = Arena.Hidden("Group2");
        menu.Group3 = Arena.Hidden("Group3");
        menu.Group4 = Arena.Hidden("Group4");
        Host.Frame();
        // The three ChangeGroupTo calls leave only Group4 visible, and the three BackTo calls
        // leave only Group1.
        menu.ChangeGroupTo2();
        menu.ChangeGroupTo3();
        menu.ChangeGroupTo4();
        Assert.Equal(new[] { false, false, false, true }, new[] { menu.Group1.activeSelf, menu.Group2.activeSelf, menu.Group3.activeSelf, menu.Group4.activeSelf });
        menu.BackTo3();
        menu.BackTo2();
        menu.BackTo1();
        Assert.Equal(new[] { true, false, false, false }, new[] { menu.Group1.activeSelf, menu.Group2.activeSelf, menu.Group3.activeSelf, menu.Group4.activeSelf });

        var special = Scene<Manage_SpecialMaps>("SpecialMaps");
        // Each button is paired with the scene it must load. The music is restarted before each
        // press so every pair shows the button stopping it, and the frame after the press lets the
        // load finish.
        var loads = new (Action button, string scene)[]
        {
            (menu.Map1, "map1"), (menu.Map2, "map2"), (menu.Map3, "map3"), (menu.Map4, "map4"), (menu.Map5, "map5"),
            (menu.Map6, "map6"), (menu.Map7, "map7"), (menu.Map8, "map8"), (menu.Map9, "map9"), (menu.Map10, "map10"),
            (menu.Map11, "map11"), (menu.Map12, "map12"), (menu.Map13, "map13"), (menu.Map14, "map14"),
            (menu.Map15, "map15"), (menu.MapBase, "chest123"), (special.S1, "map1S"), (special.S2, "map4S"),
            (special.S3, "map2S"), (special.S4, "map5S"), (special.S5, "map3S"), (special.S6, "map6S"),
            (special.S7, "map7S"), (special.S8, "map8S"),
        };
        foreach (var (button, scene) in loads)
        {
            music.Play();
            button();
            Host.Frame();
            Assert.False(music.isPlaying);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
        // BackTo returns to Main_Menu2.
        menu.BackTo();
        Host.Frame();
        Assert.Equal("Main_Menu2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SpecialMapsUnlockAtTheirExperience()
    {
        // Builds a new special-maps menu with eight hidden maps and eight visible lock covers,
        // sets the experience, runs one frame and counts the maps that came on. Each open map must
        // have its cover hidden, and the open ones must be the first in order.
        int Unlocked(int experience)
        {
            Host.Reset();
            var special = Scene<Manage_SpecialMaps>("SpecialMaps");
            special.maps = new GameObject[8];
            special.backMap = new GameObject[8];
            for (int m = 0; m < 8; m++)
            {
                special.maps[m] = Arena.Hidden("Map" + m);
                special.backMap[m] = Arena.Make("Locked" + m, Vector3.zero);
            }
            Static_value.valueExp = experience;
            Host.Frame();
            int unlocked = Array.FindAll(special.maps, m => m.activeSelf).Length;
            Assert.Equal(unlocked, Array.FindAll(special.backMap, m => !m.activeSelf).Length);
            Assert.All(special.maps[..unlocked], m => Assert.True(m.activeSelf));
            return unlocked;
        }

        // Each threshold is checked from both sides: at 159 experience no map is open and at 160
        // the first is, up to 800, which opens all eight.
        int[] thresholds = { 160, 250, 350, 420, 520, 590, 690, 800 };
        for (int i = 0; i < thresholds.Length; i++)
        {
            Assert.Equal(i, Unlocked(thresholds[i] - 1));
            Assert.Equal(i + 1, Unlocked(thresholds[i]));
        }
    }

    [Fact]
    public void PauseMenuPausesResumesAndItsButtonsLeaveWithTheMusicAndTimeRunning()
    {
        Host.Reset();
        AudioSource music = Music();
        Pausemenu pause = null;
        // Builds a Canvas with a hidden pause menu and a visible pause button, then presses
        // Pause_Menu: the menu shows, the button hides and time stops.
        void PauseOnce()
        {
            pause = Scene<Pausemenu>("Canvas");
            pause.pauseMenu = Arena.Hidden("PauseMenu");
            pause.buttonpause = Arena.Make("ButtonPause", Vector3.zero);
            Host.Press("Pause_Menu");
            Host.Frame();
            Assert.True(pause.pauseMenu.activeSelf);
            Assert.False(pause.buttonpause.activeSelf);
            Assert.Equal(0f, Time.timeScale);
        }
        // GameIsPaused is static, so it is cleared first and the first press starts from the
        // unpaused state.
        Pausemenu.GameIsPaused = false;
        PauseOnce();

        // Each leaving button must set time scale back to 1, start the stopped music again and
        // load its scene.
        foreach (var (button, scene) in new (Action<Pausemenu>, string)[] { (p => p.LoadMenu(), "Main_Menu2"), (p => p.Maps(), "Menu_Maps"), (p => p.MapsSpecial(), "Menu_MapsSpecial") })
        {
            music.Stop();
            button(pause);
            Host.Frame();
            Assert.True(music.isPlaying);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
            // In the next match, the first press pauses.
            PauseOnce();
        }
        // Pressing Pause_Menu again on the last built menu resumes: the menu hides, the button
        // returns and time runs.
        Host.Press("Pause_Menu");
        Host.Frame();
        Assert.False(pause.pauseMenu.activeSelf);
        Assert.True(pause.buttonpause.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SceneAndUrlLoaderClosesThePauseMenuBeforeLoadingAndOpensUrls()
    {
        Host.Reset();
        GameObject canvas = Arena.Make("Canvas", Vector3.zero);
        var loader = canvas.AddComponent<SceneAndURLLoader>();
        var pause = Arena.Make("Pause", Vector3.zero, canvas.transform).AddComponent<Pausemenu>();
        pause.pauseMenu = Arena.Make("PauseMenu", Vector3.zero);
        pause.buttonpause = Arena.Hidden("ButtonPause");
        // With time stopped and the pause menu open under the same canvas, SceneLoad hides the
        // menu and restores time scale at once. The scene itself changes only on the next frame,
        // and LoadURL is checked by the URL appearing in the log.
        Time.timeScale = 0;
        Host.Frame();
        loader.SceneLoad("map3");
        Assert.False(pause.pauseMenu.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Host.Frame();
        Assert.Equal("map3", SceneManager.GetActiveScene().name);
        Assert.Contains("https://example.org", Logged(() => loader.LoadURL("https://example.org")));
    }

    [Fact]
    public void SceneObjectsComeUpOnceAndTheKeptOnesSurviveLoads()
    {
        Host.Reset();
        // MenuSceneLoader is expected to create its prefab. Of the two BG_Sound objects the first
        // keeps Instance and the second is gone after a second, while of the two GameManagers the
        // last one is Instance.
        GameObject menuUI = Host.Prefab("MenuUI");
        Scene<MenuSceneLoader>("Loader").menuUI = menuUI;
        var first = Scene<BG_Sound>("Music");
        Scene<BG_Sound>("Music2");
        var switcher = Scene<DemoSceneSwitcher>("Switcher");
        Scene<Audio_Manager>("Audio")._backGroundMusic = Host.Prefab("Music3", typeof(AudioSource));
        var x = Scene<UIManagerX>("X");
        x.ScoreOfGame = x.gameObject.AddComponent<TMPro.TMP_Text>();
        Scene<GameManager>("GM1");
        var last = Scene<GameManager>("GM2");
        Host.Frame();
        Assert.NotNull(GameObject.Find("MenuUI(Clone)"));
        Assert.Same(first, BG_Sound.Instance);
        Assert.Same(last, GameManager.Instance);
        // ScoreGame writes the EXP line into the TMP text, and the music prefab from Audio_Manager
        // appears only after about a second.
        UIManagerX.Instance1.ScoreGame(20);
        Assert.Equal("EXP: 20", x.ScoreOfGame.text);
        Assert.Null(GameObject.Find("Music3(Clone)"));
        Host.Run(1f);
        Assert.NotNull(GameObject.Find("Music3(Clone)"));
        Assert.Null(GameObject.Find("Music2"));

        // Holding return makes the switcher step through build indices 1, 2 and back to 0, one
        // load per frame.
        Host.Key("return", true);
        foreach (int scene in new[] { 1, 2, 0 })
        {
            Host.Frame();
            Assert.Equal(scene, SceneManager.GetActiveScene().buildIndex);
        }
        Host.Key("return", false);
        // A second switcher is destroyed once the first exists, and the loader does not survive
        // the loads, unlike the first music object and switcher.
        var again = Scene<DemoSceneSwitcher>("Switcher");
        Host.Frame();
        Assert.True(first != null && switcher != null && again == null);
        Assert.Null(GameObject.Find("Loader"));
    }

    [Fact]
    public void ResetValueWipesThePrefsAndZeroesTheCounters()
    {
        Host.Reset();
        PlayerPrefs.SetInt("ScoreGame", 300);
        PlayerPrefs.SetInt("TimesPlayed", 4);
        Static_value.TimesPlayed = Static_value.rewWatch = 4;
        Scene<ResetValue>("Reset");
        Host.Frame();
        // ScoreGame is deleted, so the -1 default comes back, while TimesPlayed and REW are
        // written as 0; both static counters are zeroed too.
        Assert.Equal(-1, PlayerPrefs.GetInt("ScoreGame", -1));
        Assert.Equal(0, PlayerPrefs.GetInt("TimesPlayed", -1));
        Assert.Equal(0, PlayerPrefs.GetInt("REW", -1));
        Assert.Equal(0, Static_value.TimesPlayed + Static_value.rewWatch);
    }
}
