/*
 * Builds small scenes in code with the static Scenes helpers. It drives them frame by frame with
 * held keys, taps, touches, collisions and triggers, then checks wheel, rigidbody, transform,
 * texture, log and scene-load values. Near compares vectors within a tolerance, and T looks
 * objects up by name. PlayerLevel registers and loads the level shared by the two player tests.
 * Static fields such as multitouch flags, player.camview and timer values are shared across tests,
 * so each test sets the ones it reads. The last test reaches the ByteArray type by reflection, by
 * name, from the assembly of fan.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static TaxiHost.Scenes;

public class PropTests
{
    /// <summary>
    /// Passes when the two vectors are less than 0.001 apart, and the failure message shows both
    /// values.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-3f, expected + " is not " + actual); }
    static Transform T(string name) { return GameObject.Find(name).transform; }

    [Fact]
    public void TheMotoRidesOnItsAxesWithAirControlAndTheWheelMeshesStayOnTheirColliders()
    {
        Host.Reset();
        // The wheel colliders are children of the bike at y 0.6, one at z 1 and one at z -1, while
        // the meshes are separate objects. The ground zone lies only under the front wheel, so the
        // rear wheel hangs.
        Host.Scenes["Moto"] = () =>
        {
            GameObject bike = Obj("moto");
            bike.AddComponent<Rigidbody>();
            moto m = bike.AddComponent<moto>();
            m.WheelF = Obj("wheelF", 0, 0.6f, 1, bike).AddComponent<WheelCollider>();
            m.WheelR = Obj("wheelR", 0, 0.6f, -1, bike).AddComponent<WheelCollider>();
            m.WFmesh = Obj("meshF").transform;
            m.WRmesh = Obj("meshR").transform;
            Obj("tyre").AddComponent<wheelalign>().corresponding = m.WheelR;
            Zone("ground", 0, -0.5f, 1);  // under the front wheel only
        };
        Host.LoadScene("Moto");
        WheelCollider front = T("wheelF").GetComponent<WheelCollider>(), rear = T("wheelR").GetComponent<WheelCollider>();
        Rigidbody body = T("moto").rigidbody;
        // The rear wheel's rpm is what drives the tyre's rotation, checked at the end.
        rear.rpm = 100;

        Host.Hold(KeyCode.UpArrow);
        Host.Hold(KeyCode.RightArrow);
        Host.Frame(); Host.Frame();
        // Holding Up and Right for two frames gives the rear wheel 500 torque and the front full
        // lock.
        Assert.Equal(500, rear.motorTorque);
        Assert.Equal(30, front.steerAngle);  // full lock at a standstill
        Assert.Empty(body.forces);  // the arrows give no air control
        body.velocity = new Vector3(0, 0, 40);  // 120 on the speedo
        Host.Frame(); Host.Frame();
        // At speed the steering narrows from 30° to 2°.
        Assert.Equal(2, front.steerAngle);
        Assert.Equal(3, body.angularDrag);  // fast, front wheel in the air

        Host.Release(KeyCode.UpArrow);
        Host.Release(KeyCode.RightArrow);
        // W alone adds one pitch force of 1500 on x while the bike is in the air.
        Host.Hold(KeyCode.W);
        Host.Frame();
        Assert.Equal(new Vector3(1500, 0, 0), body.forces.Single());  // pitches in the air
        // With both wheels grounded, W adds no force and the angular drag rises to 8.
        front.isGrounded = rear.isGrounded = true;
        Host.Frame();
        Assert.Single(body.forces);  // not on the ground
        Assert.Equal(8, body.angularDrag);

        Near(new Vector3(0, 0.5f, 1), T("meshF").position);  // resting on the ground
        Near(new Vector3(0, 0.3f, -1), T("meshR").position);  // hanging at full suspension
        // The tyre follows the rear collider, so it sits where the rear mesh sits.
        Near(T("meshR").position, T("tyre").position);
        Near(Quaternion.Euler(72, 0, 0) * Vector3.forward, T("tyre").forward);  // 6 frames at 100 rpm
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// Registers and loads LEVEL1. The scene has a pause button, a full-screen pause overlay,
    /// on-screen pedals, a car whose player script has gear ratios 4, 2 and 1 with four wheel
    /// colliders, an obstacle at z 20 and the destination at z 100. pauseScreen is set inside the
    /// lambda, which runs during LoadScene, so it is only filled in by the time the method returns.
    /// </summary>
    static GameObject PlayerLevel()
    {
        GameObject pauseScreen = null;
        Host.Scenes["LEVEL1"] = () =>
        {
            Tex("pause", 0.9f, 0.88f);
            pauseScreen = Tex("pausescreen", 0, 0, 4).gameObject;
            Obj("Driverpositionnew");
            multitouch touch = Obj("controls").AddComponent<multitouch>();
            touch.GDrivee = Tex("Drive", 0.85f, 0.1f);
            touch.Gbrake = Tex("brake", 0.7f, 0.1f);
            touch.Ggear = Tex("Gear", 0.6f, 0.1f);
            GameObject car = Obj("car");
            car.AddComponent<Rigidbody>();
            player p = car.AddComponent<player>();
            p.gearratio = new float[] { 4, 2, 1 };
            p.camsymbol = new Texture2D(2, 2) { name = "cam" };
            WheelCollider[] w = new[] { "FL", "FR", "RL", "RR" }.Select(n => Obj(n, 0, 0, 0, car).AddComponent<WheelCollider>()).ToArray();
            p.frontleft = w[0]; p.frontright = w[1]; p.rearleft = w[2]; p.rearright = w[3];
            Zone("obstacle", 0, 0, 20);
            Zone("Destination", 0, 0, 100);
        };
        Host.LoadScene("LEVEL1");
        return pauseScreen;
    }

    [Fact]
    public void ThePlayerCarDrivesShiftsSteersPausesCyclesItsViewsAndEndsTheLevel()
    {
        Host.Reset();
        // Touch flags, the wheel angle and the camera view are static, so they are reset first.
        multitouch.accelG = multitouch.deAccelG = multitouch.gearG = false;
        steerworking.wheelAngle = 0;
        player.camview = 1;
        GameObject pauseScreen = PlayerLevel();
        player car = T("car").GetComponent<player>();
        Host.Frame();
        Assert.False(pauseScreen.activeSelf);

        Host.Hold(KeyCode.UpArrow);
        Host.Frame(); Host.Frame();
        // In first gear (ratio 4), the front wheels get 250 / 4 × 0.25 = 15.625 and the rear
        // wheels half of that.
        Assert.Equal(250 / 4f * 0.25f, car.frontleft.motorTorque);
        Assert.Equal(250 / 4f * 0.25f / 2, car.rearright.motorTorque);
        // In second gear (ratio 2), the rear gets 250 / 2 × 0.25 / 2 = 15.625.
        car.frontleft.rpm = car.frontright.rpm = 1000;  // 4000 in first gear: up
        Host.Frame();
        Assert.Equal(1, car.currentgear);
        Assert.Equal(250 / 2f * 0.25f / 2, car.rearleft.motorTorque);
        car.frontleft.rpm = car.frontright.rpm = 400;  // 800 in second: down
        Host.Frame();
        Assert.Equal(0, car.currentgear);
        Host.Release(KeyCode.UpArrow); Host.Hold(KeyCode.DownArrow);
        Host.Frame(); Host.Frame();
        // With the brake held the 0.25 becomes 0.225, so the rear gets 62.5 × 0.225 / 2 ≈ 7.03.
        Assert.Equal(250 / 4f * 0.225f / 2, car.rearright.motorTorque, 4);  // braking eases the engine off
        Host.Release(KeyCode.DownArrow); Host.Hold(KeyCode.UpArrow);
        Tap("Gear");  // reverse
        // In reverse the front gets -6.25 and the rear half of that, -3.125.
        Assert.Equal(-6.25, car.frontright.motorTorque, 4);
        Assert.Equal(-3.125, car.rearleft.motorTorque, 4);
        // The mouse is put on the Gear button's centre while a touch begins and stays there, as
        // when the mouse follows a finger.
        Vector2 gear = GameObject.Find("Gear").guiTexture.GetScreenRect().center;
        Host.MoveMouse(gear.x, gear.y); Host.Hold(KeyCode.Mouse0);
        Host.Touch(0, TouchPhase.Began, gear); Host.Frame();
        Host.Touch(0, TouchPhase.Stationary, gear); Host.Frame();
        Host.Release(KeyCode.Mouse0); Host.Frame();
        Assert.False(multitouch.gearG);  // held, the mouse following the finger: one change
        Tap("Gear");
        Assert.True(multitouch.gearG);
        // A negative rpm counts as rolling backwards.
        car.frontleft.rpm = -100;
        Host.Frame();
        Assert.Equal(0.05f, car.frontright.forwardFriction.stiffness);  // rolling backwards: the front slips
        Assert.Equal(0.022f, car.frontleft.sidewaysFriction.stiffness);
        // Rolling forwards again puts both stiffness values back to 1.
        car.frontleft.rpm = 100;
        Host.Frame();
        Assert.Equal(1, car.frontright.forwardFriction.stiffness);
        Assert.Equal(1, car.frontleft.sidewaysFriction.stiffness);
        steerworking.wheelAngle = -75;  // the on-screen wheel half turned right
        Host.Frame();
        // -75 on the wheel gives 15°, half of the 30° that the right arrow gives below.
        Assert.Equal(15, car.frontleft.steerAngle);
        steerworking.wheelAngle = 0;
        Host.Hold(KeyCode.RightArrow);
        Host.Frame();
        Assert.Equal(30, car.frontleft.steerAngle);
        Assert.Equal(30, car.frontright.steerAngle);

        Host.Release(KeyCode.RightArrow);
        Host.Release(KeyCode.UpArrow);
        Host.Hold(KeyCode.DownArrow);
        car.rigidbody.velocity = new Vector3(0, 0, 5);
        Host.Frame(); Host.Frame();
        Assert.Equal(new Vector3(0, 0, 5), car.rigidbody.velocity);  // braking
        Host.Release(KeyCode.DownArrow);
        Host.Frame(); Host.Frame();
        Assert.Equal(Vector3.zero, car.rigidbody.velocity);  // no pedal: stopped

        // Each tap on the cam button moves the view on by one, from 3 back to 1.
        int[] views = new int[3];
        for (int i = 0; i < 3; i++) { TapButton("cam"); views[i] = player.camview; }
        Assert.Equal(new[] { 2, 3, 1 }, views);
        // The current view number is drawn as text.
        Assert.Contains("1", Host.Texts());
        // Pausing shows the overlay and sets timeScale to 0.
        Tap("pause");
        Assert.True(pauseScreen.activeSelf);
        Assert.Equal(0, Time.timeScale);
        car.rigidbody.velocity = new Vector3(0, 0, 5);
        Host.Frame();
        Assert.Equal(new Vector3(0, 0, 5), car.rigidbody.velocity);  // paused: no pedal stops nothing
        Host.Click(640, 360);  // a tap resumes
        Assert.False(pauseScreen.activeSelf);
        Assert.Equal(1, Time.timeScale);

        // Touching the destination loads levelcomplete.
        Host.Collide(car.gameObject, GameObject.Find("Destination"), Vector3.zero);
        Host.Frame();
        Assert.Equal("levelcomplete", Host.Loaded.Last());
        Assert.Empty(Host.Errors);
        // A fresh level, where hitting the obstacle loads levelfail. The loaded list holds only
        // these four scenes, because this test never registers the menu scenes.
        PlayerLevel();
        Host.Collide(T("car").gameObject, GameObject.Find("obstacle"), Vector3.zero);
        Host.Frame();
        Assert.Equal(new[] { "LEVEL1", "levelcomplete", "LEVEL1", "levelfail" }, Host.Loaded);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void APlayerCarThatHitsAnObstacleFailsEvenWhenItReachesTheDestinationInTheSameFrame()
    {
        Host.Reset();
        multitouch.accelG = multitouch.deAccelG = multitouch.gearG = false;
        PlayerLevel();
        Host.Frame();
        // The destination is hit before the obstacle in the same frame, yet only levelfail is
        // loaded.
        Host.Collide(T("car").gameObject, GameObject.Find("Destination"), Vector3.zero);
        Host.Collide(T("car").gameObject, GameObject.Find("obstacle"), Vector3.zero);
        Host.Frame();
        Assert.Equal(new[] { "LEVEL1", "levelfail" }, Host.Loaded);
    }

    [Fact]
    public void TheMenuCamerasEaseInThenOrbitTheCarAndTheAnimatorHandsOverToTheFollowCamera()
    {
        Host.Reset();
        // The car is at the origin. selCam starts at (0,5,-20) and aims for offset (0,2,-6).
        // menuCam starts at (0,10,-30), with its Animator running and CamMoveArd disabled until
        // CamAnim hands over.
        Host.Scenes["Menu"] = () =>
        {
            Transform car = Obj("car").transform;
            JCarSel sel = Obj("selCam", 0, 5, -20).AddComponent<JCarSel>();
            sel.carTransform = car;
            sel.adjustY = 2; sel.adjustZ = -6;
            GameObject cam = Obj("menuCam", 0, 10, -30);
            cam.AddComponent<Animator>();
            CamMoveArd follow = cam.AddComponent<CamMoveArd>();
            follow.follows = car; follow.point1 = Obj("p1").transform; follow.point2 = Obj("p2").transform;
            follow.adjustX = 3; follow.adjustY = 1; follow.adjustZ = -4;
            follow.enabled = false;
            cam.AddComponent<CamAnim>();
        };
        Host.LoadScene("Menu");
        Transform sel = T("selCam"), cam = T("menuCam");
        CamMoveArd follow = cam.GetComponent<CamMoveArd>();

        Host.Run(0.5f);
        // 14.3 is √(3² + 14²), the gap from (0,5,-20) to (0,2,-6).
        Assert.InRange(Vector3.Distance(new Vector3(0, 2, -6), sel.position), 1, 10);  // easing in from 14.3 away
        Host.Run(1);
        Vector3 a = sel.position;
        // While orbiting, the camera keeps its distance and height, turns about 20° a second and
        // faces the car at the origin.
        Host.Run(1);  // orbiting at 20°/s
        Assert.Equal(a.magnitude, sel.position.magnitude, 3);
        Assert.Equal(a.y, sel.position.y, 3);
        Assert.InRange(Vector2.Angle(new Vector2(a.x, a.z), new Vector2(sel.position.x, sel.position.z)), 19.5f, 20.5f);
        Near(-sel.position.normalized, sel.forward);

        // At 12.4 s the Animator still drives the camera, which has not left its start point.
        Host.Run(9.9f);  // 12.4 s
        Assert.False(follow.enabled);
        Assert.True(cam.GetComponent<Animator>().enabled);
        Near(new Vector3(0, 10, -30), cam.position);
        // By 12.6 s CamMoveArd is enabled and the Animator is off.
        Host.Run(0.2f);
        Assert.True(follow.enabled);
        Assert.False(cam.GetComponent<Animator>().enabled);
        // After another 12.4 s, the follow camera sits at the car plus its (3,1,-4) offset.
        Host.Run(12.4f);
        Assert.True(follow.followMe);
        Near(new Vector3(3, 1, -4), cam.position);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ThePropsAndEffectsTurnStepVanishSignalBreakLooseRaiseDriveSoundLightLandAndCount()
    {
        Host.Reset();
        // These static flags are shared across tests, and the checks below depend on their
        // starting values.
        JControlledCar.levelcomplete = false;
        multitouch.deAccelG = false;
        waypoints.islanded = false;
        charExpression.canMove = charExpression.canMoveOn = false;
        charExpression.anim = "idle";
        Host.Scenes["Props"] = () =>
        {
            Obj("fan").AddComponent<fan>();
            Obj("confetti").AddComponent<Rotate>();
            Obj("arrow").AddComponent<arrowrotate>();
            GameObject pop = Obj("pop");
            pop.AddComponent<MeshRenderer>();
            Pop p = pop.AddComponent<Pop>();
            p.StartAnimation = true; p.intTimer = 0.5f;
            Obj("effect").AddComponent<DestroyEffect>().times = 2;
            Obj("passenger").AddComponent<Animation>().gameObject.AddComponent<charExpression>();
            OnCrash crash = Zone("crash", 0, 0, 0).AddComponent<OnCrash>();
            crash.messageTo = "passenger"; crash.MessageWhat = "changeAnim";
            GameObject crate = Zone("crate", 0, 0, 0);
            crate.AddComponent<Rigidbody>().isKinematic = true;
            crate.AddComponent<JCollateralDamage>();
            Zone("wall", 0, 0, 0).AddComponent<JCollide>();
            GameObject truck = Zone("truck", 0, 0, 0);
            Obj("front", 0, 0, 2, truck).AddComponent<BoxCollider>();
            Obj("back", 0, 0, -2, truck).AddComponent<BoxCollider>();
            Zone("sparks", 0, 0, 0).AddComponent<spark>();
            Zone("collector", 0, 0, 0).AddComponent<triggerEnterScript>();
            Zone("prop_powerCube", 0, 0, 0);
            Obj("base");
            Zone("tick", 0, 0, 0).AddComponent<basemove>();
            Obj("taxiDriver").AddComponent<taximove>().taxi = Obj("taxi");
            GameObject radio = Obj("radio");
            radio.AddComponent<AudioSource>().clip = new AudioClip { name = "standby" };
            radio.AddComponent<standby>();
            Obj("backlight").AddComponent<MeshRenderer>().gameObject.AddComponent<backlight>();
            for (int i = 1; i <= 4; i++) Obj("w" + i, 0, 0, 4 * (i - 1));
            Obj("plane").AddComponent<waypoints>().waypoints1 = new Transform[4];
            Obj("clock").AddComponent<GUIText>().gameObject.AddComponent<timerDecreament>();
            Obj("publicScript").AddComponent<timerClass>()._txt = Obj("timer").AddComponent<GUIText>();
        };
        Host.LoadScene("Props");
        // The public timer starts at 0 minutes 2 seconds once the scene has loaded.
        timerClass.minuteRemaining = 0;
        timerClass.timeRemaining = 2;
        GameObject truck = GameObject.Find("truck"), crate = GameObject.Find("crate");
        Func<string> animation = () => GameObject.Find("passenger").animation.playing;
        Func<string> light = () => GameObject.Find("backlight").renderer.material.mainTexture.name;

        // After one frame, the fan, confetti and arrow have turned 10°, 0.6° and 5°.
        Host.Frame();
        Assert.Equal(10, T("fan").eulerAngles.y, 2);
        Assert.Equal(0.6, T("confetti").eulerAngles.y, 2);
        Assert.Equal(5, T("arrow").eulerAngles.y, 2);
        Assert.Equal("00:29", GameObject.Find("clock").guiText.text);
        Assert.Null(animation());  // no crash, no message
        Assert.Equal("colors/451", light());
        JControlledCar.levelcomplete = true;  // the fan speeds up; the plane lands 10 s on
        // deAccelG switches the backlight texture.
        multitouch.deAccelG = true;
        Host.Frame();
        Assert.Equal(40, T("fan").eulerAngles.y, 2);
        Assert.Equal("colors/f11", light());

        // The crash trigger sends changeAnim to passenger, which plays the name held in
        // charExpression.anim.
        charExpression.anim = "crash";
        Host.Trigger(truck, GameObject.Find("crash"));
        Assert.Equal("crash", animation());
        Host.Collide(truck, crate, new Vector3(0, 0, 3));  // a knock
        Assert.True(crate.rigidbody.isKinematic);
        Host.Collide(truck, crate, new Vector3(0, 0, 10));  // a hard hit
        Assert.False(crate.rigidbody.isKinematic);
        // The hard hit pushes the crate with these two forces and lifts it to y 0.5.
        Assert.Equal(new[] { new Vector3(0, 0, 200), new Vector3(0, 10, 0) }, crate.rigidbody.forces);
        Assert.Equal(0.5f, crate.transform.position.y);
        // Across these three collisions, the log gets exactly these four lines starting with
        // spark, in this order.
        Host.Collide(GameObject.Find("wall"), truck, Vector3.zero);
        Host.Collide(GameObject.Find("sparks"), truck, Vector3.zero);
        Host.Collide(GameObject.Find("sparks"), GameObject.Find("wall"), Vector3.zero);
        Assert.Equal(new[] { "spark hittruck", "sparkfront", "spark hittruck", "sparkback" }, Host.Log.Where(l => l.StartsWith("spark")));
        // The collector removes the power cube at the end of the frame and leaves the truck. By
        // that frame the crate's damage script is also gone, while the effect is still there.
        Host.Collide(GameObject.Find("collector"), truck, Vector3.zero);
        Host.Collide(GameObject.Find("collector"), GameObject.Find("prop_powerCube"), Vector3.zero);
        Host.Frame();
        Assert.Null(GameObject.Find("prop_powerCube"));
        Assert.NotNull(GameObject.Find("truck"));
        Assert.Null(crate.GetComponent<JCollateralDamage>());
        Assert.NotNull(GameObject.Find("effect"));

        Host.Run(3);  // 3.06 s
        // DestroyEffect with times = 2 has removed the effect by now.
        Assert.Null(GameObject.Find("effect"));
        float x = T("taxi").position.x;
        Assert.InRange(x, 12, 14);  // 2.5 s of a 100 s drive to 522.5
        // Two front triggers and one back trigger on the tick zone stop the taxi. They also move
        // base to y 10 with one single iTween call.
        Host.Trigger(GameObject.Find("front"), GameObject.Find("tick"));
        Host.Trigger(GameObject.Find("front"), GameObject.Find("tick"));
        Host.Trigger(GameObject.Find("back"), GameObject.Find("tick"));
        Host.Run(3.1f);  // 6.16 s
        Assert.Equal(x, T("taxi").position.x);
        Assert.Equal(10, T("base").position.y, 3);
        Assert.Single(Host.Log, l => l.StartsWith("iTween move base"));
        Assert.Equal(0.75f, GameObject.Find("pop").renderer.material.mainTextureOffset.x);  // a step a second from 0.5 s
        // No sound has played yet.
        Assert.Empty(Host.Played);

        Host.Run(3.8f);  // 9.96 s
        // The standby clip plays between 6.16 s and 9.96 s.
        Assert.Equal(new[] { "standby" }, Host.Played);
        Near(Vector3.zero, T("plane").position);
        Assert.False(waypoints.islanded);
        // The four w objects stand 4 apart on z. In the next second the plane lands on the last
        // one at z 12 and sets islanded.
        Host.Run(1);
        Near(new Vector3(0, 0, 12), T("plane").position);
        Assert.True(waypoints.islanded);
        Assert.Equal("00:00", GameObject.Find("timer").guiText.text);  // both clocks stop at zero
        // Twenty more seconds leave both clocks at 00:00, and the minutes do not go negative.
        Host.Run(20);
        Assert.Equal("00:00", GameObject.Find("clock").guiText.text);
        Assert.Equal(0, timerClass.minuteRemaining);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AByteArrayGivesBackTheBytesWrittenInOrderAndGoesOnAfterARead()
    {
        Host.Reset();
        // ByteArray is found by name in the assembly that holds fan and is called through
        // reflection.
        Type type = typeof(fan).Assembly.GetType("ByteArray");
        object bytes = Activator.CreateInstance(type);
        Action<byte> write = b => type.GetMethod("writeByte").Invoke(bytes, new object[] { b });
        Func<byte[]> all = () => (byte[])type.GetMethod("GetAllBytes").Invoke(bytes, null);
        write(7); write(0); write(255);
        // Zero and 255 come back unchanged, in the order they were written.
        Assert.Equal(new byte[] { 7, 0, 255 }, all());
        // A byte written after GetAllBytes is added at the end, so reading does not clear what is
        // stored.
        write(1);
        Assert.Equal(new byte[] { 7, 0, 255, 1 }, all());
    }
}
