/*
 * Builds crosshair, zoom, camera-drag, touch, tilt, singleton and click components in scene 4 and
 * checks what they change. Objects are made with Scenes.Make, often inside Host.Build, and the
 * tests then advance with Host.Step or Host.Run before reading field of view, active flags,
 * colors, transforms or captured console output. Input is faked by writing Input fields between
 * steps, so the order of writes and steps decides what a component sees.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

public class ControlTests : Play
{
    public ControlTests() { Load(4); }

    // What the run writes to standard output (sounds, screen text, logs) while it acts.
    static string Said(Action act)
    {
        // The previous writer is saved before the swap and put back after act returns, so only
        // output made during act is captured and later output goes where it went before.
        TextWriter before = Console.Out;
        var heard = new StringWriter();
        Console.SetOut(heard);
        act();
        Console.SetOut(before);
        return heard.ToString();
    }

    /// <summary>
    /// The collider gives ray casts something to hit, and z = 10 puts the object on the forward
    /// axis. Callers change its name, tag and position afterwards to switch cases.
    /// </summary>
    static GameObject Target(string name)
    {
        GameObject g = Scenes.Make(name);
        g.AddComponent<BoxCollider>();
        g.transform.position = new Vector3(0, 0, 10);
        return g;
    }

    // The crosshair in the middle of the UI camera's view, over what lies 10 ahead of the main camera.
    static UISprite Aim()
    {
        CrossHairAlert alert = null;
        // All fields are filled in the same build block that adds the alert. The Host.Step after
        // it is what the callers rely on to have the sprite color already set.
        Host.Build(() =>
        {
            GameObject ui = Scenes.Make("UICamera", GameObject.Find("UI Root"));
            alert = ui.AddComponent<CrossHairAlert>();
            alert.camera = ui.AddComponent<Camera>();
            alert.mainCam = Camera.main;
            alert.crossHair = Scenes.Make("CrossHair", ui);
            // The camera sits on the same object, so one unit forward puts the crosshair on its
            // center line.
            alert.crossHair.transform.localPosition = Vector3.forward;
            alert.crossHair.AddComponent<UISprite>();
        });
        Host.Step();
        return alert.crossHair.GetComponent<UISprite>();
    }

    /// <summary>
    /// A target named face straight ahead is expected to turn the crosshair red and set the static
    /// showSlowMotion flag.
    /// </summary>
    [Fact]
    public void CrossHairTurnsRedOverAFace()
    {
        Target("face");
        UISprite crossHair = Aim();
        Assert.Equal(Color.red, crossHair.color);
        Assert.True(CrossHairAlert.showSlowMotion);
    }

    /// <summary>
    /// Once the target is renamed Body, Civil gives green (0, 1, 0) and Enemy gives white. Moving
    /// an Enemy behind the camera to z = -10 also gives white. showSlowMotion ends false in all
    /// three cases.
    /// </summary>
    [Theory]
    [InlineData("Civil", 10, 0, 1, 0)]
    [InlineData("Enemy", 10, 1, 1, 1)]
    [InlineData("Enemy", -10, 1, 1, 1)]
    public void CrossHairAfterAFace(string tag, float z, float r, float g, float b)
    {
        GameObject target = Target("face");
        UISprite crossHair = Aim();
        target.name = "Body";
        target.tag = tag;
        target.transform.position = new Vector3(0, 0, z);
        Host.Step();
        Assert.Equal(new Color(r, g, b, 1), crossHair.color);
        Assert.False(CrossHairAlert.showSlowMotion);
    }

    /// <summary>
    /// The first click shows the scope and zoom bar and hides the counter, gun and cursor, and the
    /// second click reverses that. The field of view is forced to 40 first and expected at 60
    /// afterwards, so the toggle does not keep the earlier value.
    /// </summary>
    [Fact]
    public void ZoomCamTogglesScopeView()
    {
        ZoomCam zoom = null;
        Host.Build(() =>
        {
            zoom = Scenes.Make("ZoomBtn").AddComponent<ZoomCam>();
            zoom.disablePoliceCounter = Scenes.Make("PoliceCounter", active: false);
            zoom.scope = Scenes.Make("Scope", active: false);
            zoom.zoomBar = Scenes.Make("ZoomBar", active: false);
            zoom.NormalCoursor = Scenes.Make("CrossHair");
            zoom.Gun = Scenes.Make("Gun");
        });
        Host.Step();
        Camera.main.fieldOfView = 40;
        // The order matches the expected array: the first three hide while scoped and the last two
        // show.
        GameObject[] shown = { zoom.disablePoliceCounter, zoom.Gun, zoom.NormalCoursor, zoom.scope, zoom.zoomBar };
        foreach (bool scoped in new[] { true, false })
        {
            Click("ZoomBtn", "zoomClick");
            Assert.Equal(new[] { !scoped, !scoped, !scoped, scoped, scoped }, Array.ConvertAll(shown, g => g.activeInHierarchy));
        }
        Assert.Equal(60, Camera.main.fieldOfView);
    }

    /// <summary>
    /// Four clicks are expected to read 60, 10, 10, 60, so the field of view changes only on the
    /// second and fourth clicks.
    /// </summary>
    [Fact]
    public void ZoomClickZoomsTheGunOnEverySecondClick()
    {
        GameObject player = Scenes.Make("Player");
        player.AddComponent<GunHanddle>();
        Scenes.Make("ScopeBtn").AddComponent<ZoomClick>().gun = player;
        Host.Step();
        var seen = new float[4];
        for (int i = 0; i < 4; i++)
        {
            Click("ScopeBtn", "OnClick");
            seen[i] = Camera.main.fieldOfView;
        }
        Assert.Equal(new float[] { 60, 10, 10, 60 }, seen);
    }

    // The zoom bar: the slider, its receiver and zoom label; the scope hidden, the crosshair shown.
    static SliderValueReceiver ZoomBar()
    {
        // The label reads the same slider as the receiver, so one value change drives both. The
        // scope starts hidden and the crosshair shown, so a later swap is visible.
        SliderValueReceiver bar = null;
        Host.Build(() =>
        {
            GameObject player = Scenes.Make("Player");
            player.AddComponent<GunHanddle>();
            bar = Scenes.Make("ZoomBar").AddComponent<SliderValueReceiver>();
            bar.fpscInput = player.AddComponent<FPSInputController>();
            bar.slider1 = bar.gameObject.AddComponent<UISlider>();
            bar.scopee = Scenes.Make("Scope", active: false);
            bar.crossHair = Scenes.Make("CrossHair");
            zoom_lebel label = bar.gameObject.AddComponent<zoom_lebel>();
            label.slider_script = bar.slider1;
            label.label_of_zoom = Scenes.Label("ZoomLabel", bar.gameObject);
        });
        Host.Step();
        return bar;
    }

    static string Slide(SliderValueReceiver bar, float value)
    {
        // The value is set before OnSliderChange is sent so the receiver reads it, and the output
        // is captured for the zoom sound.
        bar.slider1.value = value;
        return Said(() => Click("ZoomBar", "OnSliderChange"));
    }

    /// <summary>
    /// The expected values fit a line from 60 at 0 to 10 at 1: 60 − 0.5 × 50 = 35.
    /// </summary>
    [Fact]
    public void SliderAboveZeroZoomsInAndShowsTheScope()
    {
        SliderValueReceiver bar = ZoomBar();
        Assert.Contains("[sound] zoom", Slide(bar, 0.5f));
        Assert.Equal(35, Camera.main.fieldOfView);
        Assert.True(bar.scopee.activeInHierarchy);
        Assert.False(bar.crossHair.activeInHierarchy);
    }

    /// <summary>
    /// From 0.5, moving to 1 gives 10 and stays scoped without a new zoom sound. Moving to 0 gives
    /// 60, swaps the crosshair back in and plays the sound.
    /// </summary>
    [Theory]
    [InlineData(1f, 10, true, false)]
    [InlineData(0f, 60, false, true)]
    public void SliderMovedAfterZoomingIn(float value, float fieldOfView, bool scoped, bool sound)
    {
        SliderValueReceiver bar = ZoomBar();
        Slide(bar, 0.5f);
        Assert.Equal(sound, Slide(bar, value).Contains("[sound] zoom"));
        Assert.Equal(fieldOfView, Camera.main.fieldOfView);
        Assert.Equal(scoped, bar.scopee.activeInHierarchy);
        Assert.Equal(!scoped, bar.crossHair.activeInHierarchy);
    }

    /// <summary>
    /// The gun's zoom is set to 186 first. At full slider the label reads 8 with the GunsModel kept
    /// and 3 with it destroyed, so the label's scale follows the gun when one is present.
    /// </summary>
    [Theory]
    [InlineData(true, "8[FF0000]x[-]")]
    [InlineData(false, "3[FF0000]x[-]")]
    public void ZoomLabelShowsTheSliderUpToTheGunsZoom(bool gunModel, string text)
    {
        GunsModel gun = WeaponsController.Instance.GetGunModel();
        gun.SetGunZoom(186);
        if (!gunModel) GameObject.Destroy(gun);
        // Destroy takes effect at the end of the frame, so this step removes the model before the
        // bar is built.
        Host.Step();
        ZoomBar().slider1.value = 1f;
        Host.Step();
        Assert.Equal(text, Find<UILabel>("ZoomLabel").text);
    }

    /// <summary>
    /// Holding button 0 while the mouse moves from x 400 to 800 is a 400-pixel drag, expected to
    /// yaw the camera 7.5 degrees. The result is read after the release step.
    /// </summary>
    [Fact]
    public void RotateCameraTurnsByTheDrag()
    {
        Transform camera = Camera.main.gameObject.AddComponent<RotateCamera>().transform;
        Input.buttonsHeld[0] = true;
        Input.mousePosition = new Vector3(400, 240, 0);
        Host.Step();
        Input.mousePosition = new Vector3(800, 240, 0);
        Host.Step();
        Input.buttonsHeld[0] = false;
        Host.Step();
        Assert.Equal(Quaternion.Euler(0, 7.5f, 0) * Vector3.forward, camera.rotation * Vector3.forward);
    }

    /// <summary>
    /// Only a Began touch at x 400, where the mouse sits over the box, makes the box follow the
    /// 200-pixel mouse move to about 4.8. A touch at x 0 or one already Moved leaves it at 0. The
    /// precision argument rounds both values to one decimal place.
    /// </summary>
    [Theory]
    [InlineData(TouchPhase.Began, 400, 4.8)]
    [InlineData(TouchPhase.Began, 0, 0)]
    [InlineData(TouchPhase.Moved, 400, 0)]
    public void ANewTouchDragsWhatItHits(TouchPhase phase, float touchX, double x)
    {
        Target("Box").AddComponent<DragTransform>();
        Scenes.Make("TouchInput").AddComponent<TouchToMouse>();
        Input.mousePosition = new Vector3(400, 240, 0);
        Input.buttonsHeld[0] = true;
        Input.touches = new[] { new Touch { phase = phase, position = new Vector3(touchX, 240, 0) } };
        Host.Step();
        Input.touches[0].phase = TouchPhase.Moved;
        Input.mousePosition = new Vector3(600, 240, 0);
        Host.Step();
        Assert.Equal(x, GameObject.Find("Box").transform.position.x, 1);
    }

    /// <summary>
    /// With acceleration (0.5, -0.25, 0.75) and a 0.5-second step, the tilt object is expected at
    /// (1.25, 0, 2.5) and the turning object at Euler (0.5, 0.25, 0).
    /// </summary>
    [Fact]
    public void TiltMovesTurnsAndShowsItself()
    {
        Transform tilt = Scenes.Make("Tilt").AddComponent<TiltRotatee>().transform;
        Transform turn = Scenes.Make("Turn").AddComponent<AccelerometerInp>().transform;
        Input.acceleration = new Vector3(0.5f, -0.25f, 0.75f);
        Assert.Contains("[screen] Yoiut s0.75", Said(() => Host.Step(0.5f)));
        Assert.Equal(new Vector3(1.25f, 0, 2.5f), tilt.position);
        Assert.Equal(Quaternion.Euler(0.5f, 0.25f, 0) * Vector3.forward, turn.rotation * Vector3.forward);
    }

    /// <summary>
    /// The same TouchManager is returned before and after scene 5 loads, and its bool check shows
    /// Unity has not destroyed it.
    /// </summary>
    [Fact]
    public void SingletonIsMadeOnceAndKeptAcrossASceneLoad()
    {
        TouchManager touch = TouchManager.Instance;
        Assert.Same(touch, TouchManager.Instance);
        Load(5);
        Assert.Same(touch, TouchManager.Instance);
        Assert.True(touch);
        Assert.Same(Find<GamePlayClickListener>("UI Root"), AdvanceModeHandler.Instance.ref_gamePlayClickListener);
    }

    static IEnumerator Second() { yield return new WaitForSeconds(1f); }

    /// <summary>
    /// The action must not have run at 0.9 seconds, before the one-second wait ends, and must have
    /// run by 1.1.
    /// </summary>
    [Fact]
    public void ExecuteAfterCoroutineRunsTheActionAfterIt()
    {
        bool done = false;
        TouchManager.Instance.ExecuteAfterCoroutine(Second(), () => done = true);
        Host.Run(0.9f);
        Assert.False(done);
        Host.Run(0.2f);
        Assert.True(done);
    }

    [Fact]
    public void ClickMeLogsThePress()
    {
        Scenes.Make("ClickBtn").AddComponent<cliclExample>();
        Assert.Contains("CLICK IS PRESSED", Said(() => Click("ClickBtn", "ClickMe")));
    }
}
