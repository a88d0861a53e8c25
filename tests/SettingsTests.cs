/*
 * Checks the menu, settings and small effect scripts by building each scene in code, then stepping
 * frames and reading component state. Fields hold the objects of the current Menu or Settings
 * scene, so a test calls one of those builders before using them. Short helpers read active flags,
 * facings, scales, PlayerPrefs values and the material last handed to Graphics, so each assertion
 * compares one tuple or array. Host records quits, opened URLs, log lines and key presses, which
 * lets exits and errors be checked without leaving the test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class SettingsTests : Frames
{
    /// <summary>
    /// Filled by Menu, Settings and Fx; each call builds new objects, so values from an earlier
    /// scene are not reused.
    /// </summary>
    MainMenu menu; AudioSource click; GameSettingsManager gs; GameObject cam;
    static GameObject Go(bool on = true) { var g = new GameObject("Marker"); g.SetActive(on); return g; }
    static GameObject[] Glows(int n) => Enumerable.Range(0, n).Select(_ => Go()).ToArray();
    static bool[] On(params GameObject[] g) => g.Select(o => o.activeSelf).ToArray();
    static void Near(float e, float a) => Assert.InRange(a, e - .03f, e + .03f);
    static void Faces(Component c, float x, float z) => Assert.True(c.transform.forward == new Vector3(x, 0, z));
    static (bool, bool) Steer => (RCC_Settings.Instance.useSteeringWheelForSteering, RCC_Settings.Instance.useAccelerometerForSteering);
    /// <summary>
    /// Default 9 means a missing key reads 9, so a 0 proves the key was written as zero.
    /// </summary>
    static int Pref(string k) => PlayerPrefs.GetInt(k, 9);
    static Material L => Graphics.lastMaterial;
    static Vector3 S(Component c) => c.transform.localScale;
    static Vector3 P(Component c) => c.transform.localPosition;
    /// <summary>
    /// Targets are placed on the XZ plane, so facings are checked through forward.x and forward.z.
    /// </summary>
    static Transform At(float x, float z) { var t = new GameObject("t").transform; t.position = new Vector3(x, 0, z); return t; }
    static T Ui<T>() where T : Component => new GameObject("u", typeof(RectTransform)).AddComponent<T>();
    static GameObject Src(bool on) { var s = Add<AudioSource>(); s.enabled = on; return s.gameObject; }
    static void Esc() { Host.Press(KeyCode.Escape); Host.Step(); }
    /// <summary>
    /// Destroys the previous camera first, so only the newest effect renders and L holds that
    /// effect's material.
    /// </summary>
    T Fx<T>() where T : Component { Object.Destroy(cam); cam = new GameObject("Cam"); cam.AddComponent<Camera>(); return cam.AddComponent<T>(); }
    (bool, bool) Arrows() => (gs.leftGfxButton.interactable, gs.rightGfxButton.interactable);
    void Menu() => Scene(() => { (cam = Go()).tag = "MainCamera"; cam.AddComponent<Camera>(); click = cam.AddComponent<AudioSource>(); menu = Add<MainMenu>(); menu.exitdlg = Go(false); menu.loading = Go(false); });
    /// <summary>
    /// Three control glows, two sound glows and two music glows; the setters are expected to light
    /// the glow at the chosen index and dim the rest.
    /// </summary>
    void Settings() => Scene(() => { gs = Add<GameSettingsManager>(); gs.controlsGlow = Glows(3); gs.soundsGlow = Glows(2); gs.musicglow = Glows(2); gs.gfxText = Add<Text>(); gs.soundAudioSource = Add<AudioSource>(); gs.musicAudioSource = Add<AudioSource>(); gs.leftGfxButton = Add<Button>(); gs.rightGfxButton = Add<Button>(); });

    [Fact] public void Job02_MainMenu()
    {
        Menu(); Esc();
        Assert.True(menu.exitdlg.activeSelf && click.isPlaying);
        // A fresh click source means isPlaying can only come from the second Escape, which closes
        // the dialog.
        Object.Destroy(click); click = cam.AddComponent<AudioSource>(); Esc();
        Assert.True(!menu.exitdlg.activeSelf && click.isPlaying);
        menu.RateUs("u://x"); Assert.Contains("u://x", Host.openedURLs);
        menu.Play(); Host.Step();
        Assert.Equal("Level Selection", SceneManager.GetActiveScene().name);
    }

    [Fact] public void ExitDialog_NoClosesEscapeReopensYesQuits()
    {
        Menu(); Esc(); menu.No(); Assert.False(menu.exitdlg.activeSelf);
        Esc(); Assert.True(menu.exitdlg.activeSelf);
        menu.Yes(); Assert.True(Host.quit);
    }

    [Fact] public void Job03_GameSettingsManager()
    {
        Settings();
        GameObject snd = gs.soundAudioSource.gameObject, mus = gs.musicAudioSource.gameObject;
        gs.SetControls(1); Assert.Equal((true, false), Steer);
        Assert.Equal(new[] { false, true, false }, On(gs.controlsGlow));
        gs.SetControls(2); Assert.Equal((false, true), Steer);
        gs.SetSound(1); gs.SetMusic(1);
        Assert.Equal(new[] { false, false, false, true, false, true }, On(snd, mus).Concat(On(gs.soundsGlow)).Concat(On(gs.musicglow)));
        gs.SetGfxRight();
        // Every choice is saved at once: Graphics 1, Controls 2, Sound 1 and Music 1, and "Medium"
        // matches quality level 1.
        Assert.Equal(("Medium", 1, 1, 2, 1, 1), (gs.gfxText.text, QualitySettings.GetQualityLevel(), Pref("Graphics"), Pref("Controls"), Pref("Sound"), Pref("Music")));
        gs.SetSound(0); Assert.Equal(new[] { true, true }, On(snd, gs.soundsGlow[0]));
        // Cancel writes zero to all four keys instead of removing them, since a removed key would
        // read 9.
        gs.CancelSettings(); Assert.All(new[] { "Controls", "Sound", "Music", "Graphics" }, k => Assert.Equal(0, Pref(k)));
    }

    [Fact] public void SavedSettingsShowOnOpening_GraphicsArrowsStopAtBothEnds()
    {
        PlayerPrefs.SetInt("Graphics", 2); PlayerPrefs.SetInt("Music", 1);
        Settings();
        Assert.Equal(("High", 2), (gs.gfxText.text, QualitySettings.GetQualityLevel()));
        Assert.Equal(new[] { false, true }, On(gs.musicAudioSource.gameObject, gs.musicglow[1]));
        // Saved level 2 is the top: right arrow disabled, left enabled; two steps left reach "Low"
        // at 0, which disables the left arrow.
        Assert.Equal((true, false), Arrows());
        gs.SetGfxLeft(); Host.Step(); Assert.Equal((true, true), Arrows());
        gs.SetGfxLeft(); Host.Step(); Assert.Equal((false, true), Arrows());
        Assert.Equal(("Low", 0), (gs.gfxText.text, Pref("Graphics")));
    }

    [Fact] public void Job09_CheckQualitySettingsOnGamePlay()
    {
        CheckQualitySettingsOnGamePlay q = null;
        void Play(bool s, bool m) => Scene(() => { q = Add<CheckQualitySettingsOnGamePlay>(); q.directionalLight = Add<Light>(); q.soundSource = Src(s); q.musicSource = Src(m); });
        (bool, bool, LightShadows) Got() => (q.soundSource.GetComponent<AudioSource>().enabled, q.musicSource.GetComponent<AudioSource>().enabled, q.directionalLight.shadows);
        // Before this test writes prefs, both sources are switched on, though built off, and
        // shadows are Soft; Sound 1 with Graphics 1 turns sound off and shadows to None.
        Play(false, false); Assert.Equal((true, true, LightShadows.Soft), Got());
        PlayerPrefs.SetInt("Sound", 1); PlayerPrefs.SetInt("Graphics", 1);
        Play(true, false); Assert.Equal((false, true, LightShadows.None), Got());
    }

    /// <summary>
    /// With no event system present the checker creates one with a forced standalone module; with
    /// one already on "UI", no object named EventSystem appears.
    /// </summary>
    [Fact] public void Job10_EventSystemChecker()
    {
        Scene(() => Add<EventSystemChecker>());
        Assert.True(Object.FindObjectOfType<EventSystem>().GetComponent<StandaloneInputModule>().forceModuleActive);
        Scene(() => { Add<EventSystem>("UI"); Add<EventSystemChecker>(); });
        Assert.Null(GameObject.Find("EventSystem"));
    }

    [Fact] public void Job11_ForcedReset()
    {
        Scene(() => { Go(); Add<ForcedReset>(); });
        var m = GameObject.Find("Marker");
        CrossPlatformInputManager.SetButtonDown("ResetObject"); Host.Step();
        // A different Marker object after one step shows the reset rebuilt the scene rather than
        // keeping the old object.
        var n = GameObject.Find("Marker");
        Assert.True(n != null && n != m);
    }

    [Fact] public void Job25_Guides()
    {
        var f = Add<FollowArrowScript>(); f.targets = new[] { At(10, 0), At(0, 10) };
        var t = Add<TargetFollow>(); t.targets = new[] { At(-5, 0), At(0, -5) };
        // PointTarget at the origin facing (3, 0, 4): a 3-4-5 triangle, so forward is (0.6, 0,
        // 0.8).
        var p = Add<PointTarget>(); p.target = At(3, 4); Host.Step();
        Faces(f, 1, 0); Faces(t, -1, 0); Faces(p, .6f, .8f);
        // targetNum is static, so the index is shared by every TargetFollow and keeps its value
        // after this test.
        f.targetCounter = 1; TargetFollow.targetNum = 1; Host.Step();
        Faces(f, 0, 1); Faces(t, 0, -1);
        // A counter past the last target switches the arrow object off.
        f.targetCounter = 2; Host.Step(); Assert.False(f.gameObject.activeSelf);
    }

    [Fact] public void Job26_LoopingAnimations()
    {
        var a = Add<ArrowMoveMentScript>(); a.axisname = "y"; a.axis = 2;
        var e = Add<EndPosition>(); e.value = 2;
        var m = Ui<MoveMoreApps>(); m.value = 100;
        var b = Ui<bubbleEffect>(); var f = Ui<BubbleFast>(); Host.Step();
        // Waits add up: checks fall at 0.6, 1.2, 1.5, 3, 10 and 20 seconds, with bubbles shrinking
        // to 0.9 and back, the end marker and arrow swinging between 1 and 2, and the panel
        // sliding to 100 and back to 0.
        Host.Wait(.6f); Near(.9f, S(b).x); Near(.9f, S(f).y);
        Host.Wait(.6f); Near(1, S(b).x); Near(1, S(f).y);
        Host.Wait(.3f); Near(2, S(e).y); Near(1, P(a).y);
        Host.Wait(1.5f); Near(1, S(e).x); Near(2, P(a).y);
        Host.Wait(7); Near(100, P(m).x);
        Host.Wait(10); Near(0, P(m).x);
    }

    [Fact] public void Job27_ImageEffects()
    {
        Shader sh = new Shader(), sepia = new Shader();
        var b = Fx<Brightness>(); b.shaderDerp = sh; b.brightness = 1.5f; Host.Step(); Assert.Equal(1.5f, L.GetFloat("_Brightness"));
        Fx<SepiaToneEffect>().shader = sepia; Host.Step(); Assert.Same(sepia, L.shader);
        var t = Fx<TwirlEffect>(); t.shader = sh; t.center = new Vector2(.2f, .3f); t.radius = new Vector2(.1f, .6f); t.angle = 90; Host.Step();
        Assert.True(L.GetVector("_CenterRadius") == new Vector4(.2f, .3f, .1f, .6f));
        // Angle is given in degrees and passed to the shader in radians: 90° is π/2.
        Near(Mathf.PI / 2, L.GetFloat("_Angle"));
        var v = Fx<VortexEffect>(); v.shader = sh; v.center = new Vector2(.7f, .8f); Host.Step();
        // Center and radius are packed into one vector; no radius is set here, so 0.4 in both
        // components is the effect's own default.
        Assert.True(L.GetVector("_CenterRadius") == new Vector4(.7f, .8f, .4f, .4f));
        sh.isSupported = false; Fx<Brightness>().shaderDerp = sh; Host.Step();
        sh.isSupported = true; SystemInfo.supportsImageEffects = false; Fx<Brightness>().shaderDerp = sh; Host.Step();
        // Six effect cameras give four blits, matching one per working effect while the
        // unsupported shader and the missing image-effect support add none.
        Assert.Equal(4, Graphics.blitCount);
    }

    [Fact] public void Job28_AlphaButtonClickMask()
    {
        var tex = new Texture2D(4, 4);
        // i % 2 and i / 2 cover columns 0–1 of rows 0–3, so only the left half of the texture is
        // set to white.
        for (int i = 0; i < 8; i++) tex.SetPixel(i % 2, i / 2, Color.white);
        var img = Add<Image>(); img.sprite = Sprite.Create(tex, new Rect(0, 0, 4, 4), new Vector2(.5f, .5f));
        var m = img.gameObject.AddComponent<AlphaButtonClickMask>(); Host.Step();
        Assert.True(m.IsRaycastLocationValid(new Vector2(-25, 0), null));
        Assert.False(m.IsRaycastLocationValid(new Vector2(25, 0), null));
        Assert.Empty(Host.log);
        // With the texture unreadable, the mask reports the problem as a log line starting "Error:
        // ".
        tex.isReadable = false; img.gameObject.AddComponent<AlphaButtonClickMask>(); Host.Step();
        Assert.StartsWith("Error: ", Host.log[0]);
    }
}
