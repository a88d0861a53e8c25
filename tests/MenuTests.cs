/*
 * Runs the main menu, level selection, game-over and first-level scenes through Host and checks
 * panels, texts, PlayerPrefs, ad counters, opened links and the active scene. Prefs are written
 * before Open so the scenes find them when they start. Host.Wait advances time so timed slides and
 * texts can finish. After any button that loads a scene, the tests step once more before reading
 * Active. F is called again after every Open because each load brings new objects.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : Frames
{
    static T F<T>() where T : Object => Object.FindObjectOfType<T>();
    static string Active => SceneManager.GetActiveScene().name;
    /// <summary>
    /// The extra step lets the scene's Update see the key press.
    /// </summary>
    static void Esc() { Host.Press(KeyCode.Escape); Host.Step(); }
    static void Prefs(params (string k, int v)[] p) { foreach (var (k, v) in p) PlayerPrefs.SetInt(k, v); }

    [Fact]
    public void Job01_MainManager()
    {
        // 250 earned shows as "$250". With no FirstTime pref the privacy panel is up and
        // nativePlay is hidden.
        Prefs(("TotalEarning", 250));
        Open("Main Menu");
        var m = F<MainManager>();
        Assert.True(m.privacyPolicyPanel.activeSelf && !m.nativePlay.activeSelf);
        Assert.Equal("$250", m.totalCoin.text);
        // Accepting stores FirstTime 1. By 1.5 s the header, footer and buttons have reached their
        // local origin.
        m.OnPrivacyPolicyAccept(); Host.Wait(1.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
        foreach (var g in new[] { m.header, m.footer, m.rateUs, m.moreGame, m.PrivacyBtn }) Assert.Equal(Vector3.zero, g.transform.localPosition);
        // Each tuple holds an open action, its close action and the panel they toggle.
        foreach (var (open, shut, panel) in new (Action, Action, GameObject)[] { (m.OnSetting, m.OnSettingNo, m.settingPanel), (m.OnShop, m.OnShopBack, m.shopPanel), (m.OnFreeCashPanel, m.OnFreeCashBack, m.freeCashPanel), (m.OnExit, m.OnExitNo, m.exitpanel) })
        {
            open(); Assert.True(panel.activeSelf); shut(); Assert.False(panel.activeSelf);
        }
        // Together these four calls must set the quit flag and open three URLs.
        m.OnExitYes(); m.OnRateUS(); m.MoreGameLink(); m.OnPrivacyPolicyVisit();
        Assert.Equal((true, 3), (Host.quit, Host.openedURLs.Count));
        // Play loads Level Selection on the next frame and counts one interstitial.
        m.OnPlay(); Host.Step();
        Assert.Equal(("Level Selection", 1), (Active, AdNetwork.interstitialsShown));
        // FirstTime is now 1, so on this visit the privacy panel stays hidden and nativePlay
        // shows.
        Open("Main Menu");
        Assert.True(F<MainManager>().nativePlay.activeSelf && !F<MainManager>().privacyPolicyPanel.activeSelf);
    }

    [Fact]
    public void MainMenuEscapeClosesTheOnePanelOpen()
    {
        Prefs(("FirstTime", 1));
        Open("Main Menu");
        var m = F<MainManager>();
        m.OnSetting(); Esc(); Assert.False(m.settingPanel.activeSelf);
        m.OnPrivacyPolicy(); Esc(); Assert.True(!m.privacyPolicyPanel.activeSelf && m.nativePlay.activeSelf);
        // With shop and free cash both open, one Escape closes only free cash.
        m.OnShop(); m.OnFreeCashPanel(); Esc(); Assert.True(!m.freeCashPanel.activeSelf && m.shopPanel.activeSelf);
        Esc(); Assert.False(m.shopPanel.activeSelf || m.exitpanel.activeSelf);
        // With no panel open, Escape opens the exit panel, and a second Escape closes it.
        Esc(); Assert.True(m.exitpanel.activeSelf);
        Esc(); Assert.False(m.exitpanel.activeSelf);
    }

    [Fact]
    public void Job04_CarChange()
    {
        // Level selection writes earnings as "$ 70", with a space. Opening it with no stored
        // UnlockedLevel leaves it at 1.
        Prefs(("TotalEarning", 70));
        Open("Level Selection");
        var c = F<CarChange>();
        Assert.Equal((1, "1/10", "$ 70"), (PlayerPrefs.GetInt("UnlockedLevel"), c.missionNum.text, c.earning.text));
        Assert.True(c.cameraTargets[0].parent.gameObject.activeSelf && !c.cameraTargets[1].parent.gameObject.activeSelf);
        // At 0.2 s the objective text is still "P". By 10 s it is the whole first objective.
        Host.Wait(0.2f); Assert.Equal("P", c.objectiveText.text);
        Host.Wait(10f); Assert.Equal(Scenes.objectives[0], c.objectiveText.text);
        // Only level 1 is unlocked, so Next on the second car shows the lock and "Unlock It
        // First". It also slides unlockit to x -176, then to -2000.
        c.RightFun(); c.NextBtnFun();
        Assert.True(c.lockImage.activeSelf && c.cameraTargets[1].parent.gameObject.activeSelf);
        Assert.Equal("Unlock It First", c.objectiveText.text);
        Host.Wait(0.6f); Assert.Equal(-176f, c.unlockit.transform.localPosition.x);
        Host.Wait(2f); Assert.Equal(-2000f, c.unlockit.transform.localPosition.x);
        // Back on the first car, Next loads Level1 and stores Level 1.
        c.LeftFun(); c.NextBtnFun(); Host.Step();
        Assert.Equal(("Level1", 1), (Active, PlayerPrefs.GetInt("Level")));
        Open("Level Selection");
        F<CarChange>().BackFun(); Host.Step();
        Assert.Equal("Main Menu", Active);
    }

    [Fact]
    public void LevelSelectionEscapeClosesThePanelOnTop()
    {
        Prefs(("ShowRateUsPanel", 1));
        Open("Level Selection");
        var c = F<CarChange>();
        // The rate-us panel appears within 0.5 s and the pref is reset to 0, so it shows once.
        Host.Wait(0.5f); Assert.True(c.rateUs.activeSelf); Assert.Equal(0, PlayerPrefs.GetInt("ShowRateUsPanel"));
        Esc(); Assert.False(c.rateUs.activeSelf);
        // Escape closes free cash before shop, then shop. With nothing open it leaves for Main
        // Menu.
        c.OnShop(); c.OnFreeCashPanel(); Esc(); Assert.True(!c.freeCashPanel.activeSelf && c.shopPanel.activeSelf);
        Esc(); Assert.False(c.shopPanel.activeSelf);
        Esc(); Assert.Equal("Main Menu", Active);
        Prefs(("ShowRateUsPanel", 1));
        Open("Level Selection"); c = F<CarChange>();
        // After Later, the Escapes deal only with the shop and then the scene.
        Host.Wait(0.5f); c.Later(); c.OnShop(); Esc(); Assert.False(c.shopPanel.activeSelf);
        Esc(); Assert.Equal("Main Menu", Active);
        // RateUs 1 keeps the panel hidden even though ShowRateUsPanel is set.
        Prefs(("ShowRateUsPanel", 1), ("RateUs", 1));
        Open("Level Selection");
        Host.Wait(1f); Assert.False(F<CarChange>().rateUs.activeSelf);
    }

    [Fact]
    public void LevelsUpToTheHighestUnlockedArePlayable()
    {
        Prefs(("UnlockedLevel", 3));
        Open("Level Selection");
        var c = F<CarChange>();
        // With UnlockedLevel 3 the selection starts on the third car.
        Host.Wait(20f); Assert.Equal((Scenes.objectives[2], "3/10"), (c.objectiveText.text, c.missionNum.text));
        c.LeftFun(); Host.Wait(20f); Assert.Equal(Scenes.objectives[1], c.objectiveText.text);
        c.RightFun(); Assert.False(c.lockImage.activeSelf);
        // The fourth car is locked. After 3 s "Unlock It First" shows without pressing Next.
        c.RightFun(); Assert.True(c.lockImage.activeSelf);
        Host.Wait(3f); Assert.Equal("Unlock It First", c.objectiveText.text);
        c.LeftFun(); Assert.False(c.lockImage.activeSelf);
        c.NextBtnFun(); Host.Step();
        Assert.Equal(("Level3", 3), (Active, PlayerPrefs.GetInt("Level")));
    }

    [Fact]
    public void Job05_OnWatchVideo()
    {
        Open("Main Menu"); F<MainManager>().OnWatchVideo();
        Open("Level Selection"); F<CarChange>().OnWatchVideo();
        // Each menu shows one rewarded video, and each adds AdsLoader's reward to TotalEarning.
        Assert.Equal((2, 2 * F<AdsLoader>().reward), (AdNetwork.rewardedVideosShown, PlayerPrefs.GetInt("TotalEarning")));
    }

    [Fact]
    public void FreeCashOfflineShowsAToastAndNoAd()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        Open("Main Menu"); F<MainManager>().OnWatchVideo();
        Open("Level Selection"); F<CarChange>().OnWatchVideo();
        // When offline, both menus log a toast and show no ad and grant no money.
        Assert.Equal(2, Host.log.FindAll(l => l == "Toast: No Internet Connection").Count);
        Assert.Equal((0, 0), (AdNetwork.rewardedVideosShown, PlayerPrefs.GetInt("TotalEarning")));
    }

    [Fact]
    public void Job06_OnPurchase()
    {
        // With answersPaid, cash_5000 adds 5000 and unlock_all sets UnlockedLevel to 10.
        Store.answersPaid = true;
        Open("Level Selection"); F<CarChange>().OnPurchase("cash_5000");
        Open("Main Menu"); F<MainManager>().OnPurchase("unlock_all");
        Assert.Equal((5000, 10), (PlayerPrefs.GetInt("TotalEarning"), PlayerPrefs.GetInt("UnlockedLevel")));
        // The unlocked panel shows on the first Main Menu visit after unlock_all, but not on the
        // next.
        Open("Main Menu"); Assert.True(F<MainManager>().unlockedPanel.activeSelf);
        Open("Main Menu"); Assert.False(F<MainManager>().unlockedPanel.activeSelf);
    }

    [Fact]
    public void UnpaidStoreGrantsNothing()
    {
        // Without answersPaid, both purchases fail with a toast and change no prefs.
        Open("Main Menu");
        F<MainManager>().OnPurchase("unlock_all"); F<MainManager>().OnPurchase("cash_1000");
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("TotalEarning"), PlayerPrefs.GetInt("UnlockedLevel")));
        Assert.Contains("Toast: Purchase failed", Host.log);
        Open("Main Menu"); Assert.False(F<MainManager>().unlockedPanel.activeSelf);
    }

    [Fact]
    public void Job07_GameOver()
    {
        Prefs(("Level", 1), ("UnlockedLevel", 1));
        PlayerPrefs.SetString("GameOver", "LevelCompleted");
        Open("GameOver");
        var g = F<GameOver>();
        // Completing level 1 shows the completed panel with Next enabled.
        Assert.True(g.level_Completed.activeSelf && g.next.GetComponent<Button>().interactable && !g.level_Failed.activeSelf);
        g.Next(); Host.Step(); Assert.Equal("Level Selection", Active);
        PlayerPrefs.SetString("GameOver", "Failed");
        // Level is still 1, so Restart reloads Level1, while Menu and Escape return to Level
        // Selection.
        foreach (var (press, scene) in new (Action<GameOver>, string)[] { (o => o.MenuFun(), "Level Selection"), (o => Host.Press(KeyCode.Escape), "Level Selection"), (o => o.GORestartFun(), "Level1") })
        {
            Open("GameOver"); g = F<GameOver>();
            Assert.True(g.level_Failed.activeSelf && g.restart.GetComponent<bubbleEffect>().enabled && !g.level_Completed.activeSelf);
            press(g); Host.Step(); Assert.Equal(scene, Active);
        }
        // There are four interstitials for the four GameOver visits. UnlockedLevel is 2 from the
        // one completion, because the failures raise nothing.
        Assert.Equal((4, 2), (AdNetwork.interstitialsShown, PlayerPrefs.GetInt("UnlockedLevel")));
    }

    [Fact]
    public void OnlyTheHighestLevelUnlocksAndLevel10IsTheLast()
    {
        Prefs(("Level", 2), ("UnlockedLevel", 3));
        PlayerPrefs.SetString("GameOver", "LevelCompleted");
        // Completing level 2 while 3 is unlocked leaves UnlockedLevel at 3.
        Open("GameOver"); Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
        Prefs(("Level", 10), ("UnlockedLevel", 10));
        Open("GameOver");
        // After level 10, Next is disabled and UnlockedLevel stays 10.
        Assert.Equal((false, 10), (F<GameOver>().next.GetComponent<Button>().interactable, PlayerPrefs.GetInt("UnlockedLevel")));
        F<GameOver>().MenuFun(); Host.Step(2); Assert.Equal("10/10", F<CarChange>().missionNum.text);
        Esc(); Assert.Equal("Main Menu", Active);
    }

    [Fact]
    public void Job08_SceneOneHoodShript()
    {
        Open("Level1");
        var h = F<SceneOneHoodShript>();
        var audio = GameObject.Find("All Audio Sources");
        var cam = Camera.main.GetComponent<AudioSource>();
        // By 20 s the level shows the first objective.
        Host.Wait(20f); Assert.Equal(Scenes.objectives[0], h.objectiveText.text);
        h.pauseFunction();
        Assert.True(h.pauseMenu.activeSelf && !audio.activeSelf && cam.mute);
        // Pausing hides the audio object, mutes the camera's AudioSource, sets timeScale to 0.001
        // and fades the controls to alpha 0. It also counts one interstitial.
        Assert.Equal((0.001f, 0f, 1), (Time.timeScale, h.controls.GetComponent<CanvasGroup>().alpha, AdNetwork.interstitialsShown));
        h.ResumeFun();
        Assert.True(!h.pauseMenu.activeSelf && audio.activeSelf && !cam.mute);
        Assert.Equal((1f, 1f), (Time.timeScale, h.controls.GetComponent<CanvasGroup>().alpha));
        // Escape toggles the exit panel. No closes it and Yes leaves for Level Selection.
        Esc(); Assert.True(h.exitpanel.activeSelf); Esc(); Assert.False(h.exitpanel.activeSelf);
        Esc(); h.No(); Assert.False(h.exitpanel.activeSelf);
        Esc(); h.Yes(); Host.Step(); Assert.Equal("Level Selection", Active);
        Open("Level1"); F<SceneOneHoodShript>().Pause_RestartFun(); Host.Step(); Assert.Equal("Level1", Active);
        F<SceneOneHoodShript>().MenuFun(); Host.Step(); Assert.Equal("Level Selection", Active);
        // Setting gameOver makes the next frame load GameOver with the pref "Failed".
        Open("Level1"); F<SceneOneHoodShript>().gameOver = true; Host.Step();
        Assert.Equal(("GameOver", "Failed"), (Active, PlayerPrefs.GetString("GameOver")));
    }

    [Fact]
    public void Job17_SceneOneManager()
    {
        Prefs(("Level", 1), ("UnlockedLevel", 1));
        Open("Level1");
        var s = F<SceneOneManager>();
        var (v, e) = (s.vehicles, s.endPoints);
        // At start the first vehicle is the camera's car and can be driven, and only the first end
        // point is active.
        Assert.True(RCC_Camera.instance.playerCar == v[0] && v[0].GetComponent<RCC_CarControllerV3>().canControl && e[0].activeSelf && !e[1].activeSelf);
        Scenes.Drive(v[0], new Vector3(0, 1, 20));
        Assert.True(s.parkingImage.gameObject.activeSelf && s.parkingImage.fillAmount > 0);
        Host.Wait(1f);
        // One second after parking, the car is kinematic, its end point is hidden and goodJob sits
        // at x 0.
        Assert.True(v[0].GetComponent<Rigidbody>().isKinematic && !e[0].activeSelf);
        Assert.Equal(0f, s.goodJob.transform.localPosition.x);
        Host.Wait(5f);
        // Five seconds later the camera and control pass to the second vehicle. missionComplete
        // waits at x 2000.
        Assert.True(RCC_Camera.instance.playerCar == v[1] && v[1].GetComponent<RCC_CarControllerV3>().canControl && e[1].activeSelf);
        Assert.Equal(("Level1", 2000f), (Active, s.missionComplete.transform.localPosition.x));
        Scenes.Drive(v[1], new Vector3(10, 1, 20));
        // Parking the second vehicle brings missionComplete to x 0 within 3.5 s. Two seconds later
        // GameOver loads with LevelCompleted and UnlockedLevel 2.
        Host.Wait(3.5f); Assert.Equal(0f, s.missionComplete.transform.localPosition.x);
        Host.Wait(2f);
        Assert.Equal(("GameOver", "LevelCompleted", 2), (Active, PlayerPrefs.GetString("GameOver"), PlayerPrefs.GetInt("UnlockedLevel")));
    }
}
