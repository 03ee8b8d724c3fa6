/*
 * Plays LEVEL1, entered through Loading, to check the intro camera, the driving controls, the HUD
 * timer, the fuel and damage bars, pause, the help notes and the moving obstacles. Enter resets
 * the host and the game's static control state, sets the current slot's day in PlayerPrefs, and
 * returns the spawned taxi, named after the chosen bus or Bus1. The other helpers turn intent into
 * host input: a tap at screen centre skips the intro, Press gives a key one held frame and one
 * released frame, and HoldOn holds the mouse over a GUITexture's centre. One test builds its own
 * touch-control scene instead of loading the level.
 */
using System.Linq;
using TaxiHost;
using UnityEngine;
using Xunit;

// LEVEL1 entered through Loading with slot 1 on a given day: the level camera, driving and the HUD.
public class LevelTests
{
    /// <summary>
    /// 1.3 s is enough to pass Loading into LEVEL1; the statics are reset here because they keep
    /// whatever the test before left in them.
    /// </summary>
    static GameObject Enter(int day, string bus = null)
    {
        Host.Reset(); Scenes.Register();
        selectedBikeData.selectedbike = bus;
        newsmoothfollow.angle = 179;
        JControlledCar.canLookAt = timerClass.timeStarted = false;
        frontcheck.isfront = backcheck.isback = "";
        multitouch.accelG = multitouch.deAccelG = multitouch.gearG = false;
        changetexture.swipegear = changetexture.isright = false;
        steerworking.wheelAngle = 0;
        PlayerPrefs.SetString("CurbtnDayText", "Ebtn1");
        PlayerPrefs.SetInt("CurbtnDayEbtn1", day);
        Loading.levelName = "LEVEL1";
        Host.LoadScene("Loading");
        Host.Run(1.3f);
        return GameObject.Find((bus ?? "Bus1") + "(Clone)");
    }

    static GameObject Find(string name) { return GameObject.Find(name); }
    static void SkipIntro() { Host.Click(Screen.width / 2, Screen.height / 2); }
    /// <summary>
    /// The key is down for exactly one frame, then up for one, so each call counts as a single
    /// press.
    /// </summary>
    static void Press(KeyCode key) { Host.Hold(key); Host.Frame(); Host.Release(key); Host.Frame(); }
    static void HoldOn(string button) { Vector2 c = Find(button).guiTexture.GetScreenRect().center; Host.MoveMouse(c.x, c.y); Host.Hold(KeyCode.Mouse0); }
    static WheelCollider Wheel(string name) { return Find(name).GetComponent<WheelCollider>(); }
    /// <summary>
    /// Distance in the x-z plane, so the camera's height does not count.
    /// </summary>
    static float Flat(Vector3 a, Vector3 b) { return new Vector2(a.x - b.x, a.z - b.z).magnitude; }

    [Fact]
    public void TheIntroFliesToTheFollowViewAndTheCameraButtonAndPassengersSwitchViews()
    {
        GameObject taxi = Enter(2, "Bus2");
        Transform cam = Camera.main.transform, truck = taxi.transform.Find("truck");
        Assert.Equal(Find("Playerpos").transform.position, taxi.transform.position);
        // At 7.5 s the intro is still on, with no buttons, controls or text, and the camera sits
        // within 1 unit of Introcam, aimed at the truck (a dot product over 0.99 is within about 8
        // degrees).
        Host.Run(7.5f);
        Assert.False(newsmoothfollow.showbtns);
        Assert.Null(Find("controls"));
        Assert.Empty(Host.Texts());
        Assert.True(Vector3.Distance(cam.position, Find("Introcam").transform.position) < 1);
        Assert.True(Vector3.Dot(cam.forward, (truck.position - cam.position).normalized) > 0.99f);

        // By 8.1 s the follow view is on, 22 units from the truck across the ground.
        Host.Run(0.6f);
        Assert.True(newsmoothfollow.showbtns);
        Assert.Equal(1, JControlledCar.camview);
        Assert.NotNull(Find("controls"));
        Assert.Equal(22, Flat(cam.position, truck.position), 2);
        // The camera button switches to view 2 at Driverposition and shows the driver.
        Scenes.TapButton("camera");
        Host.Frame();
        Assert.Equal(2, JControlledCar.camview);
        Assert.Equal(Find("Driverposition").transform.position, cam.position);
        Assert.True(Find("driver").activeSelf);

        // a passenger gets in: the camera watches from outside, then gives the driver's view back
        var look = Find("charecter1Out").GetComponent<lookingAt>();
        Host.Frame();
        Assert.Equal(Vector3.forward, look.transform.forward);
        // Parking both sensors at the first spot switches to the outside view, removes the driver
        // and turns the passenger to face target1.
        Host.Trigger(Find("front"), Find("checkfront1"));
        Host.Trigger(Find("back"), Find("checkback1"));
        Host.Frame(); Host.Frame();
        Assert.Equal(1, JControlledCar.camview);
        Assert.Null(Find("driver"));
        Assert.Equal(22, Flat(cam.position, truck.position), 2);
        Assert.True(Vector3.Dot(look.transform.forward, (look.target1.position - look.transform.position).normalized) > 0.999f);
        // 4 s later the driver's view is back and canLookAt is cleared; the next camera tap
        // returns to view 1 and stores the whole seconds of Time.time in timeseconds.
        Host.Run(4);
        Assert.Equal(2, JControlledCar.camview);
        Assert.False(JControlledCar.canLookAt);
        Scenes.TapButton("camera");
        Host.Frame();
        Assert.Equal(1, JControlledCar.camview);
        Assert.InRange(JControlledCar.timeseconds, (int)Time.time - 1, (int)Time.time);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ATapOnTheSkipScreenEndsTheIntroAtOnce()
    {
        Enter(2);
        Host.Run(1);
        Assert.False(newsmoothfollow.showbtns);
        // One second into the intro, a centre tap ends it at once: buttons on, view 1, skip
        // removed and the camera label drawn.
        SkipIntro();
        Assert.True(newsmoothfollow.showbtns);
        Assert.Equal(1, JControlledCar.camview);
        Assert.Null(Find("skip"));
        Assert.Contains("camera", Host.Texts());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void SmoothFollowsItsPlayerAndDrawsTheClock()
    {
        GameObject taxi = Enter(2);
        // A smooth camera placed away from the taxi closes to within 3 units of the taxi plus
        // relCameraPos in 5.5 s, faces it, and counts 120 s down to 01:55.
        smooth follow = Scenes.Obj("followcam", 100, 10, -100).AddComponent<smooth>();
        follow.player = taxi.transform;
        follow.countDownSeconds = 120;
        Host.Run(5.5f);
        Vector3 p = follow.transform.position;
        Assert.True(Vector3.Distance(p, taxi.transform.position + follow.relCameraPos) < 3);
        Assert.True(Vector3.Dot(follow.transform.forward, (taxi.transform.position - p).normalized) > 0.99f);
        Assert.Contains("01:55", Host.Texts());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void DriveBrakeAndTheSteeringWheel()
    {
        Enter(2);
        SkipIntro();
        // Holding Drive for 1 s leaves the gear at 0, puts -3125 torque on the rear wheel only and
        // leaves fuel at 99.5.
        HoldOn("Drive");
        Host.Run(1);
        Assert.Equal(0, Find("Bus1(Clone)").GetComponent<JControlledCar>().CurrentGear);
        Assert.Equal(-3125, Wheel("wheelRL").motorTorque);
        Assert.Equal(0, Wheel("wheelFL").motorTorque);
        Assert.Equal("Speed 3 -12.5", Find("speedTxt").guiText.text);
        Assert.Equal(99.5f, globalVar.curFuel, 3);

        Host.Release(KeyCode.Mouse0);
        // The down arrow cuts motor torque and applies 500 brake torque.
        Host.Hold(KeyCode.DownArrow); Host.Frame();
        Assert.Equal(0, Wheel("wheelRL").motorTorque);
        Assert.Equal(500, Wheel("wheelRL").brakeTorque);
        Host.Release(KeyCode.DownArrow);

        // drag the steering wheel a quarter turn to the right, then let go
        Host.Touch(0, TouchPhase.Began, new Vector2(248.9f, 334.9f)); Host.Frame();
        // Dragging from (248.9, 334.9) to (348.9, 234.9) turns the wheel to -90 degrees and the
        // front wheels to 21; within 0.4 s of lifting, both are back at 0.
        Host.Touch(0, TouchPhase.Moved, new Vector2(348.9f, 234.9f)); Host.Frame();
        Assert.Equal(-90, steerworking.wheelAngle, 1);
        Assert.Equal(21, Wheel("wheelFL").steerAngle, 1);
        Host.Touch(0, TouchPhase.Ended, new Vector2(348.9f, 234.9f));
        Host.Run(0.4f);
        Assert.Equal(0, steerworking.wheelAngle);
        Assert.Equal(0, Wheel("wheelFR").steerAngle);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheGearStickSelectsReverseAndTheKeysShiftAndChangeTheDrive()
    {
        GameObject taxi = Enter(2);
        var car = taxi.GetComponent<JControlledCar>();
        SkipIntro();
        // A drag of 100 pixels down from (665, 250) flips the gear stick, setting swipegear and
        // moving the knob inset to 213.33 / 4, about 53.3.
        Host.Touch(0, TouchPhase.Began, new Vector2(665, 250)); Host.Frame();
        Host.Touch(0, TouchPhase.Moved, new Vector2(665, 150)); Host.Frame();
        Assert.True(changetexture.swipegear);
        Assert.Equal(213.33f / 4, Find("gearknob").guiTexture.pixelInset.y, 1);
        // With the stick flipped, the accelerator gives 1500 torque and shows the rear camera and
        // its border; Space toggles the stick and border off, then on again.
        Host.Hold(KeyCode.UpArrow);
        Host.Frame();
        Assert.Equal("Speed 1 6", Find("speedTxt").guiText.text);
        Assert.Equal(1500, Wheel("wheelRL").motorTorque);
        Assert.NotNull(Find("Rearcamera"));
        Assert.NotNull(Find("cameraborder"));
        Press(KeyCode.Space);
        Assert.False(changetexture.swipegear);
        Assert.Null(Find("cameraborder"));
        Press(KeyCode.Space);
        Assert.True(changetexture.swipegear);
        Assert.NotNull(Find("cameraborder"));
        Host.Release(KeyCode.UpArrow);

        // G turns off automatic, so PageUp and PageDown move the gear by one.
        Press(KeyCode.G);
        Assert.False(car.automatic);
        int gear = car.CurrentGear;
        Press(KeyCode.PageUp);
        Assert.Equal(gear + 1, car.CurrentGear);
        Press(KeyCode.PageDown);
        Assert.Equal(gear, car.CurrentGear);
        // T cycles the drive from rear to front, to all, and back to rear; on front drive only the
        // front wheels get torque.
        Press(KeyCode.T);
        Assert.Equal(JWheelType.Front, car.wheelDrive);
        Host.Hold(KeyCode.UpArrow); Host.Frame();
        Assert.NotEqual(0, Wheel("wheelFL").motorTorque);
        Assert.Equal(0, Wheel("wheelRL").motorTorque);
        Host.Release(KeyCode.UpArrow);
        Press(KeyCode.T);
        Assert.Equal(JWheelType.All, car.wheelDrive);
        Press(KeyCode.T);
        Assert.Equal(JWheelType.Back, car.wheelDrive);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void SwipeSteeringAndMultiFollowTheDragAndReset()
    {
        // The touch scripts' statics are reset and a scene of bare controls is registered under
        // its own name, so each script works alone.
        Host.Reset(); Scenes.Register();
        steering.angle = multi.angle = 0;
        multi.isacc = multi.isbrak = multi.isrev = false;
        Host.Scenes["touch controls"] = () =>
        {
            Scenes.MainCamera();
            GUITexture knob = Scenes.Tex("knob", 0.5f, 0.5f);
            knob.gameObject.AddComponent<swipe>().gear = knob;
            Scenes.Obj("wheel", 300, 300).AddComponent<steering>();
            GUITexture pad = Scenes.Tex("pad", 0, 0);
            pad.pixelInset = new Rect(0, 0, 400, 720);
            pad.gameObject.AddComponent<multi>().texture = new Texture2D(2, 2) { name = "multi wheel" };
            Scenes.Zone("Drive", 100, -200, 10);
            Scenes.Zone("brake", 200, -200, 10);
            Scenes.Zone("Gear", 300, -200, 10);
        };
        Host.LoadScene("touch controls");
        Host.Frame();
        Assert.Single(Host.Drawn, d => d.text == "multi wheel");  // drawn with no finger down

        // a swipe down on the knob
        Host.MoveMouse(700, 420); Host.Hold(KeyCode.Mouse0); Host.Frame();
        Host.MoveMouse(700, 300); Host.Release(KeyCode.Mouse0); Host.Frame();
        // A 120-pixel drag down moves the knob inset to -128 / 1.5, about -85.33.
        Assert.Equal(-128 / 1.5f, Find("knob").guiTexture.pixelInset.y, 2);

        // steering: a quarter turn around its pivot (300, 300), then let go
        Host.MoveMouse(363, 420); Host.Hold(KeyCode.Mouse0); Host.Frame();
        Host.MoveMouse(300, 357); Host.Frame();
        Assert.Equal(90.1f, steering.angle, 1);
        // Letting go of the steering sets its angle to 0.1, not 0.
        Host.Release(KeyCode.Mouse0); Host.Frame();
        Assert.Equal(0.1f, steering.angle);

        // multi: a touch turns it around its pivot (0, 0), from 45 to 90 degrees
        Host.Touch(0, TouchPhase.Began, new Vector2(100, 620)); Host.Frame();
        Host.Touch(0, TouchPhase.Moved, new Vector2(0, 620)); Host.Frame();
        Assert.Equal(45, multi.angle, 1);
        Host.Touch(0, TouchPhase.Ended, new Vector2(0, 620)); Host.Frame();
        Assert.Equal(0.1f, multi.angle);
        // the same with a second finger while the first rests elsewhere, slides and lifts
        Host.Touch(0, TouchPhase.Stationary, new Vector2(900, 160));
        Host.Touch(1, TouchPhase.Began, new Vector2(100, 620)); Host.Frame();
        Assert.Single(Host.Drawn, d => d.text == "multi wheel");
        Host.Touch(1, TouchPhase.Moved, new Vector2(0, 620)); Host.Frame();
        Assert.Equal(45.1f, multi.angle, 1);  // on from the 0.1 it was let go at
        // Moving and lifting the resting first finger leaves the angle where the second finger put
        // it.
        Host.Touch(0, TouchPhase.Moved, new Vector2(900, 170)); Host.Frame();
        Host.Touch(0, TouchPhase.Ended, new Vector2(900, 170)); Host.Frame();
        Assert.Equal(45.1f, multi.angle, 1);
        Host.Touch(1, TouchPhase.Ended, new Vector2(0, 620)); Host.Frame();
        Assert.Equal(0.1f, multi.angle);

        // A touch at x 740 sets isacc for its first frame only; one at 840 sets isbrak and clears
        // isacc; sliding on to 940 sets isrev and clears isbrak.
        Host.Touch(0, TouchPhase.Began, new Vector2(740, 160)); Host.Frame();
        Assert.True(multi.isacc);
        Host.Frame();
        Assert.False(multi.isacc);
        Host.Touch(0, TouchPhase.Began, new Vector2(840, 160)); Host.Frame();
        Assert.True(multi.isbrak);
        Assert.False(multi.isacc);
        Host.Frame();
        Host.Touch(0, TouchPhase.Moved, new Vector2(940, 160)); Host.Frame();
        Assert.True(multi.isrev);
        Assert.False(multi.isbrak);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void OnDayOneTheTimerWaitsBehindTheHelpPopUpUntilTheFirstTap()
    {
        Enter(1);
        // On day 1 the help pop-up stays up and the timer blank for 2 s; the first tap hides the
        // pop-up and starts a 03:00 clock, which reads 02:58 two seconds later.
        Host.Run(2);
        Assert.True(Find("helpPop").activeSelf);
        Assert.Equal("", Find("_timer").guiText.text);
        SkipIntro();
        Assert.Null(Find("helpPop"));
        Assert.Equal("03:00", Find("_timer").guiText.text);
        Host.Run(2);
        Assert.Equal("02:58", Find("_timer").guiText.text);

        // the game's first level scene other than LEVEL1, on a later day: it has no pop-up to hide
        JControlledCar.HelpPop = null;
        Host.Scenes["LEVEL2"] = Host.Scenes["LEVEL1"];
        PlayerPrefs.SetInt("CurbtnDayEbtn1", 2);
        Host.LoadScene("LEVEL2");
        Host.Run(1);
        // The second level scene reports currentlevel 2 and logs no errors.
        Assert.Equal(2, JControlledCar.currentlevel);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void FuelAndDamageBarsAndThePauseButton()
    {
        GameObject taxi = Enter(2);
        SkipIntro();
        Assert.Equal("03:30", Find("_timer").guiText.text);  // day 2: the timer runs at once
        GUITexture bar = Find("fuelBarr").guiTexture, fuel = Find("fuel").guiTexture;
        // At a decrement of 1 per frame, 50 held frames take the tank and both bars to 50 while
        // the bar blinks between full alpha and under 0.6; 0.4 s more turns the fuel gauge red.
        globalVar.fuelDecrement = 1;
        Host.Hold(KeyCode.UpArrow);
        var alphas = Enumerable.Range(0, 50).Select(i => { Host.Frame(); return bar.color.a; }).ToList();
        Host.Release(KeyCode.UpArrow);
        Host.Frame();
        Assert.Equal(50, globalVar.curFuel, 3);
        Assert.Equal(50, bar.pixelInset.width, 3);
        Assert.Equal(50, fuel.pixelInset.width, 3);
        Assert.Contains(1f, alphas);
        Assert.Contains(alphas, a => a < 0.6f);
        Assert.NotEqual(Color.red, fuel.color);
        Host.Hold(KeyCode.UpArrow); Host.Run(0.4f);
        Host.Release(KeyCode.UpArrow); Host.Frame();
        Assert.Equal(Color.red, fuel.color);

        Assert.Equal("d1", Find("damagebar").guiTexture.texture.name);
        // Walker hits step the damage bar: d2 after the third hit, d3 after the sixth.
        for (int hit = 1; hit <= 6; hit++)
        {
            Host.Collide(taxi, Find("charecter2Out"), Vector3.forward);
            Host.Frame();
            if (hit == 3) Assert.Equal("d2", Find("damagebar").guiTexture.texture.name);
        }
        Assert.Equal("d3", Find("damagebar").guiTexture.texture.name);

        // On day 2 the bus trigger shows no help note.
        Host.Trigger(taxi, Find("bus1trig"));
        Host.Frame();
        Assert.False(globalVar.helpNote.enabled);

        string clock = Find("_timer").guiText.text;
        Assert.NotEqual("03:30", clock);
        // A finger resting on Drive through the pause does not keep the taxi driving: while
        // paused, time and sound stop, the clock and fuel hold, rear torque is 0, and the HUD and
        // camera label are hidden.
        Vector2 drive = Find("Drive").guiTexture.GetScreenRect().center;
        Host.Touch(0, TouchPhase.Stationary, drive); Host.Frame();
        Host.Touch(0, TouchPhase.Stationary, drive);
        Scenes.Tap("pause");  // with a finger on Drive
        clock = Find("_timer").guiText.text;
        float left = globalVar.curFuel;
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Find("pausescreen").activeSelf);
        Assert.Null(Find("controls"));
        Assert.Null(Find("fuelBarr"));
        Host.Run(3);
        Assert.Equal(clock, Find("_timer").guiText.text);
        Assert.Equal(left, globalVar.curFuel);
        Assert.Equal(0, Wheel("wheelRL").motorTorque);
        Assert.DoesNotContain("camera", Host.Texts());

        // Tapping the pause screen restores time scale, volume, controls and HUD, and the clock
        // runs again.
        Scenes.Tap("pausescreen");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.Null(Find("pausescreen"));
        Assert.NotNull(Find("controls"));
        Assert.NotNull(Find("fuelBarr"));
        Assert.Contains("camera", Host.Texts());
        Host.Run(1);
        Assert.NotEqual(clock, Find("_timer").guiText.text);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void HelpNotesObstacleBusesFlightsAndWalkers()
    {
        GameObject taxi = Enter(1);
        Transform bus1 = Find("obstaclebus1").transform, bus2 = Find("obstaclebus2").transform;
        // By 0.4 s on day 1 the walker is past z 40, the flight is below z 300 and bus 1 waits at
        // z 80.
        Host.Run(0.4f);
        Assert.True(Find("walker").transform.position.z > 40);
        Assert.True(Find("flyingflight").transform.position.z < 300);
        Assert.Equal(80, bus1.position.z);
        SkipIntro();
        // The bus 1 trigger shows its note for under 3 s and sends bus 1 below z 60, while bus 2
        // waits for its own trigger; by then the walker and the flight are gone.
        Host.Trigger(taxi, Find("bus1trig"));
        Host.Frame();
        Assert.True(globalVar.helpNote.enabled);
        Host.Run(3);
        Assert.False(globalVar.helpNote.enabled);
        Assert.True(bus1.position.z < 60);
        Assert.Equal(80, bus2.position.z);
        Assert.Null(Find("walker"));
        Assert.Null(Find("flyingflight"));
        Host.Trigger(taxi, Find("bus2trig"));
        Host.Frame();
        Assert.True(globalVar.helpNote2.enabled);
        Host.Run(3);
        Assert.False(globalVar.helpNote2.enabled);
        Assert.True(bus2.position.z < 60);
        // The bus 3 trigger removes itself once entered.
        Host.Trigger(taxi, Find("bus3trig"));
        Host.Frame();
        Assert.Null(Find("bus3trig"));
        Assert.Empty(Host.Errors);
    }
}
