// The scene data that the Unity editor would hold for the game's scenes: which named objects each scene has, with
// which components and inspector values, and the prefabs under Resources. Positions of GUI objects are viewport
// coordinates, as GUITextures use them.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

namespace TaxiHost
{
    /// <summary>
    /// Each builder creates its scene's objects from nothing. The names and tags here are what the
    /// game's scripts look up, such as helpNote for globalVar or Playerpos and Introcam for
    /// newsmoothfollow, so renaming one breaks the script that finds it.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Maps each scene name to its builder in Host.Scenes and registers the taxi prefabs. The
        /// keys must match, exactly as written, the names the scripts load, such as savedDays and
        /// LEVEL1.
        /// </summary>
        public static void Register()
        {
            Host.Scenes["Splash"] = Splash;
            Host.Scenes["JMenu"] = JMenuScene;
            Host.Scenes["Loading"] = LoadingScene;
            Host.Scenes["TruckSelection"] = TruckSelection;
            Host.Scenes["Store"] = Store;
            Host.Scenes["savedDays"] = SavedDays;
            Host.Scenes["LEVEL1"] = Level1;
            Host.Scenes["levelcomplete"] = LevelComplete;
            Host.Scenes["levelfail"] = LevelFail;
            Host.Scenes["Menu"] = MenuScene;
            Host.Scenes["settingsnew"] = SettingsNew;
            // Registers the prefabs Bus1 to Bus6. newsmoothfollow loads the selected one by that
            // name and falls back to Bus1 when none was chosen.
            for (int i = 1; i <= 6; i++) Bus("Bus" + i);
        }

        // Building blocks
        public static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
        {
            var g = new GameObject(name);
            // The parent is set before the position, so x, y and z are local to the parent;
            // without a parent they are world coordinates.
            if (parent != null) g.transform.parent = parent.transform;
            g.transform.localPosition = new Vector3(x, y, z);
            return g;
        }
        public static GUITexture Tex(string name, float x, float y, float z = 0, GameObject parent = null)
        {
            GameObject g = Obj(name, x, y, z, parent);
            // A zero scale makes the screen rect just the pixelInset at the viewport point:
            // GetScreenRect adds scale times screen size to the width and height, and with zero
            // that adds nothing.
            g.transform.localScale = Vector3.zero;
            GUITexture t = g.AddComponent<GUITexture>();
            t.texture = new Texture2D(2, 2) { name = name };
            // Every GUITexture is 100 by 50 pixels from its viewport point; on an 800 by 600
            // screen, a texture at (0.5, 0.5) covers x 400 to 500 and y 300 to 350.
            t.pixelInset = new Rect(0, 0, 100, 50);
            return t;
        }
        public static GUIText Txt(string name, float x, float y)
        {
            return Obj(name, x, y).AddComponent<GUIText>();
        }
        public static GameObject Zone(string name, float x, float y, float z)
        {
            GameObject g = Obj(name, x, y, z);
            g.AddComponent<BoxCollider>();
            return g;
        }
        public static Camera MainCamera(float z = -10)
        {
            GameObject g = Obj("Main Camera", 0, 0, z);
            g.tag = "MainCamera";
            return g.AddComponent<Camera>();
        }
        static GUISkin Skin() { return new GUISkin { name = "skin" }; }
        static AudioClip Clip(string name) { return new AudioClip { name = name }; }
        static T[] Array<T>(params T[] items) { return items; }

        // Input as a user gives it
        /// Taps the middle of the GUITexture of that name.
        public static void Tap(string name)
        {
            // Reads the rect at the time of the call, so a button still off screen, like playBtn
            // at viewport x 1.2, is tapped off screen. A name with no object throws
            // NullReferenceException.
            Rect r = GameObject.Find(name).guiTexture.GetScreenRect();
            Host.Click(r.center.x, r.center.y);
        }
        /// Taps the GUI button drawn with that text (the first of them) in the last frame.
        public static void TapButton(string text)
        {
            // First throws InvalidOperationException when no Button with exactly that text,
            // newlines included, was drawn.
            Host.Drawing d = Host.Drawn.First(b => b.kind == "Button" && b.text == text);
            // Drawn rects count y from the top, while clicks count it from the bottom as
            // GetScreenRect does, so y is flipped: a button centred 100 pixels from the top of a
            // 600 pixel screen is clicked at y 500.
            Host.Click(d.rect.center.x, Screen.height - d.rect.center.y);
        }

        // The first scene: the promo config and the ad loader, kept for the whole run.
        static void Splash()
        {
            GameObject g = Obj("GameConfigs");
            // Points the promo feed, as a file URI, at MenuAdForAll_Android.xml in a promo folder
            // beside the program.
            g.AddComponent<GameConfigs>().xmlPaths3 = new Uri(Path.Combine(AppContext.BaseDirectory, "promo", "MenuAdForAll_Android.xml")).AbsoluteUri;
            ImageLoader loader = g.AddComponent<ImageLoader>();
            loader.closeBtn = new GUIStyle();
            loader.closeBtn.normal.background = new Texture2D(2, 2) { name = "close" };
            Obj("UnityAds").AddComponent<UnityAdsExample>();
            MainCamera();
        }

        static void JMenuScene()
        {
            MainCamera();
            Obj("JMenu").AddComponent<JMenu>().smooth = 2;
            Tex("menu_bg", 0, 0, -1);
            Tex("_bar", 0.5f, -0.2f);
            Tex("achvmnt", 0.02f, 1.1f);
            Tex("leader", 0.1f, 1.1f);
            // playBtn and mgBtn share a spot at viewport (1.2, 0.07), right of the screen. Their z
            // values, 1 against 0, put playBtn on top, as GUITextures are layered by z.
            Tex("playBtn", 1.2f, 0.07f, 1);
            Tex("mgBtn", 1.2f, 0.07f, 1);
            Obj("pose1", 0, 1, -10);
            Obj("pose2", 5, 1, -10);
            BgSounds music = Obj("BgSounds").AddComponent<BgSounds>();
            music.a = Clip("menu music");
            music.vol = 1;
            BGOtherH other = Obj("BGOtherH").AddComponent<BGOtherH>();
            other.a = Clip("menu sound");
            Obj("DisplayOurAd").AddComponent<DisplayOurAd>();
        }

        // The alternate menu (`menu`): its buttons tween in from off screen.
        static void MenuScene()
        {
            MainCamera();
            Tex("MenuBg", 0, 0, -1);
            // Title, rateUs, lBoard, Achivements and Google start above the screen at viewport y
            // 1.2 and box below it at -0.5. The three buttons start to the right at x 1.2.
            Tex("Title", 0.35f, 1.2f);
            Tex("PlayBtn", 1.2f, 0.08f, 2);
            Tex("SettingsBtn", 1.2f, 0.1f);
            Tex("store", 1.2f, 0.08f, 1);
            Tex("rateUs", 0.75f, 1.2f);
            Tex("lBoard", 0.28f, 1.2f);
            Tex("Achivements", 0, 1.2f);
            Tex("Google", 0.09f, 1.2f);
            Tex("mgames", 1.2f, 0.3f);
            Tex("box", 0.4f, -0.5f);
            Obj("menu").AddComponent<menu>().GsignedIn = new Texture2D(2, 2) { name = "signed in" };
        }

        static void SettingsNew()
        {
            MainCamera();
            Tex("box", 0, 0, -1);
            Tex("settingmain", 0.3f, 0.4f);
            Tex("vehicle", 0.25f, 0.2f);
            Tex("more", 0.705f, 0.21f, 2);
            Tex("sound", 0.5f, 0.21f, 2);
            Tex("back", 0.02f, 0.88f, 2);
            Tex("title", 0.43f, 1.2f);
            Tex("lBorad", 0.88f, 1.2f);
            Tex("gplus", -0.1f, -0.5f);
            Tex("webaddress", 0.64f, -0.5f);
            Obj("settingsnew").AddComponent<settingsnew>();
        }

        static void LoadingScene()
        {
            // Loading waits 1.2 seconds and then loads Loading.levelName, so that static must be
            // set before this scene is loaded.
            Camera cam = MainCamera();
            Obj("Loading").AddComponent<Loading>();
            PromiseLoading p = Obj("loadingWheel").AddComponent<PromiseLoading>();
            p.timuzlogo = Tex("timuzlogo", 0.4f, 0.5f).gameObject;
            p.loadingTxt = Obj("loadingText").AddComponent<TextMesh>();
            p.thisCam = cam;
        }

        static void TruckSelection()
        {
            MainCamera();
            Tex("_bar", 0, 0);
            Tex("available", 0.4f, 0.3f);
            Tex("storebtn", 0.9f, 1.1f);
            Tex("homeBtn", 0.02f, 0.9f);
            Tex("money_box", 0.4f, 0.88f);
            Txt("moneyTxt", 0.42f, 0.92f);
            Tex("pricebox", 0.45f, 0.2f);
            Tex("left_arrow", 0.05f, 0.5f);
            Tex("right_arrow", 0.9f, 0.5f);
            Tex("continueBtn", 0.8f, 0.05f);
            // One set of objects per taxi, numbered 1 to 6 like the prefabs Bus1 to Bus6.
            for (int i = 1; i <= 6; i++)
            {
                Tex("no" + i, 0.4f, 0.75f);
                // Price text per taxi: R1 reads $ 0, R2 $ 1500, and so on up to R6 at $ 40000.
                Txt("R" + i, 0.45f, 0.25f).text = "$ " + new[] { 0, 1500, 5000, 20000, 25000, 40000 }[i - 1];
                GameObject taxi = Zone("B" + i, 0, 0, 10);
                taxi.tag = "CarSel";
                GameObject panel = Obj("buyB_" + i);
                // Taxi 1, priced 0, gets only equip1 and equiped1 under buyB_1; taxis 2 to 6 also
                // get a buy texture, all three at the same point.
                if (i > 1) Tex("buy" + i, 0.42f, 0.18f, 0, panel);
                Tex("equip" + i, 0.42f, 0.18f, 0, panel);
                Tex("equiped" + i, 0.42f, 0.18f, 0, panel);
            }
            car_selection c = Obj("car_selection").AddComponent<car_selection>();
            c.guiskin = Skin();
            c.f = new Font();
            c.selectionAC = Clip("select");
        }

        static void Store()
        {
            MainCamera();
            Obj("Store").AddComponent<AndroidInApps>();
        }

        static void SavedDays()
        {
            MainCamera();
            Tex("bgSlot", 0, 0, -1);
            Tex("title", 0.4f, 0.85f);
            Tex("homeBtn", 0.02f, 0.9f);
            // Only the backdrop is placed here. The slot buttons that Program taps, such as NEW
            // SLOT, are GUI buttons reached through Host.Drawn with TapButton.
            Obj("SavedLevelE").AddComponent<SavedLevelE>().guiSkin = Skin();
        }

        // A taxi under Resources: the car, its colliders, doors, lights and the driver's seat.
        static void Bus(string name)
        {
            // Builds a taxi's whole object tree. Several of its names are found elsewhere: truck
            // and Driverposition by newsmoothfollow, front and back by Program.
            Host.Prefab(name, () =>
            {
                GameObject bus = Obj(name);
                bus.AddComponent<Rigidbody>();
                bus.AddComponent<BoxCollider>();
                Obj("truck", 0, 0, 0, bus);
                // front and back sit 2 units ahead of and behind the centre, 4 apart. This matches
                // the gap between each pair of check zones in Level1, such as z 12 and 8.
                Obj("front", 0, 0, 2, bus).AddComponent<BoxCollider>();
                Obj("back", 0, 0, -2, bus).AddComponent<BoxCollider>();
                Obj("taxi_new", 0, 0, 0, bus).AddComponent<BoxCollider>();
                Obj("Driverposition", -0.4f, 1.2f, 0.3f, bus);
                GameObject anim = Obj("car_anim", 0, 0, 0, bus);
                anim.AddComponent<Animation>();
                carAnimScript doors = anim.AddComponent<carAnimScript>();
                doors.doorOpenAC = Clip("door open");
                doors.doorCloseAC = Clip("door close");
                Obj("dooropen", 0, 0, 0, bus);
                Obj("doorclose", 0, 0, 0, bus);
                Obj("buslights", 0, 0, 2, bus);
                Obj("BackFire", 0, 0, -2, bus);
                Obj("Takeoffpass", 1, 0, 0, bus);
                JControlledCar car = bus.AddComponent<JControlledCar>();
                car.dashAC = Clip("dash");
                // Each wheel name gives its place and axle. A first letter F puts the wheel at z
                // 1.5 on the Front axle, otherwise at z -1.5 on the Back axle; a second letter L
                // puts it at x -1, otherwise at 1. So RL gives (-1, 0, -1.5) on the Back axle.
                car.wheels = new[] { "FL", "FR", "RL", "RR" }.Select(w => new WheelData
                {
                    col = Obj("wheel" + w, w[1] == 'L' ? -1 : 1, 0, w[0] == 'F' ? 1.5f : -1.5f, bus).AddComponent<WheelCollider>(),
                    axle = w[0] == 'F' ? JWheelType.Front : JWheelType.Back
                }).ToArray();
                return bus;
            });
        }

        static GameObject Prop(string name, float x, float z)
        {
            GameObject g = Obj(name, x, 0, z);
            g.AddComponent<MeshRenderer>();
            return g;
        }

        static Transform[] Waypoints(string name, params float[] xz)
        {
            // Reads xz as pairs: (0, 250, 0, 200) gives name_wp0 at (0, 0, 250) and name_wp1 at
            // (0, 0, 200). An odd last value is dropped by the integer halving.
            return Enumerable.Range(0, xz.Length / 2).Select(i => Obj(name + "_wp" + i, xz[2 * i], 0, xz[2 * i + 1]).transform).ToArray();
        }

        // A driving day: the taxi spawned at Playerpos, three passengers, their spots, the HUD and the traffic.
        static void Level1()
        {
            Camera cam = MainCamera();
            // newsmoothfollow on the camera spawns the selected taxi at Playerpos and finds
            // Introcam, Camview2pos, driver and the taxi's Driverposition by name.
            cam.gameObject.AddComponent<newsmoothfollow>();
            Obj("Playerpos", 0, 0, 0);
            Obj("Introcam", 30, 20, 30);
            Obj("Camview2pos", 0, 8, -20);
            Tex("driver", 0, 0, 2);
            Obj("Rearcamera", 0, 2, -3).AddComponent<Camera>();

            // globalVar looks up helpNote and helpNote2 by name and hides them.
            Obj("globalVar").AddComponent<globalVar>();
            Tex("helpNote", 0.3f, 0.6f);
            Tex("helpNote2", 0.3f, 0.6f);
            Tex("helpPop", 0.2f, -0.5f, 3);
            Tex("instructions", 0.2f, 0.6f);
            Tex("skip", 0, 0, -1);
            Tex("pause", 0.9f, 0.88f, 1);
            Tex("pausescreen", 0, 0, 4);
            Tex("cameraborder", 0.02f, 0.5f);
            Tex("damagebar", 0.02f, 0.8f);
            Tex("timebox", 0.4f, 0.88f);
            Tex("dollar_box", 0.7f, 0.88f);
            Tex("reasonBox", 0.2f, 0.3f);
            Txt("reasonText", 0.3f, 0.45f);
            Txt("score", 0.75f, 0.93f);
            Txt("speedTxt", 0.05f, 0.7f);
            Txt("Health", 0.02f, 0.86f);
            Txt("fuelT", 0.02f, 0.76f);
            Txt("dollar_txt", 0.75f, 0.85f);
            GUIText clock = Txt("_timer", 0.45f, 0.93f);
            Obj("publicScript").AddComponent<timerClass>()._txt = clock;
            Tex("fuelBarr", 0.02f, 0.72f).gameObject.AddComponent<fuelProgress>();
            Tex("fuel", 0.02f, 0.68f).gameObject.AddComponent<Progress>();
            showReaseon reason = Obj("showReason").AddComponent<showReaseon>();
            // The three reason textures start off screen at viewport x -2, with z 5, above every
            // other HUD texture.
            reason.driverCGUi = Tex("driveCarefully", -2, 0.35f, 5);
            reason.outOfFuelGUi = Tex("outOfFuel", -2, 0.35f, 5);
            reason.timeOverGui = Tex("timeOver", -2, 0.35f, 5);

            // the drive controls
            GameObject controls = Obj("controls");
            // newsmoothfollow hides multitouch.controls at Start; the drive, brake and gear
            // textures are placed under controls.
            multitouch touch = controls.AddComponent<multitouch>();
            touch.GDrivee = Tex("Drive", 0.85f, 0.1f, 2, controls);
            touch.Gbrake = Tex("brake", 0.7f, 0.1f, 2, controls);
            touch.Ggear = Tex("Gear", 0.6f, 0.1f, 2, controls);
            controls.AddComponent<steerworking>().wheelTexture = new Texture2D(2, 2) { name = "steering wheel" };
            changetexture gearstick = controls.AddComponent<changetexture>();
            gearstick.gearset = Tex("gearset", 0.5f, 0.1f, 2, controls);
            gearstick.gear = Obj("gearknob", 0.5f, 0.1f, 3, controls);
            gearstick.gear.transform.localScale = Vector3.zero;

            // passengers: where each waits, where each goes
            Type[] expression = { typeof(charExpression), typeof(charExpression2), typeof(charExpression3) };
            string[] final = { "checkfrontfinal", "checkfrontfinal2", "checkfrontfinal3" }, finalBack = { "checkbackfinal", "checkbackfinal2", "checkbackfinal3" };
            // Passenger i waits at (20i, 0, 10) and is dropped near (20i, 0, 200). For passenger 2
            // that means parking at x 40, front and back check zones at z 12 and 8, and final
            // zones at z 202 and 198.
            for (int i = 1; i <= 3; i++)
            {
                Obj("passenger" + i + "_parking", 20 * i, 0, 10);
                Prop("passenger" + i + "_drop", 20 * i, 200).AddComponent<destcolor>();
                if (i == 1) Obj("destinationpoint1", 20, 0, 12);
                // Two figures per passenger, Out and _in, with names spelt charecter and tags
                // character1 to character3; each gets the expression script of its index.
                foreach (string n in new[] { "charecter" + i + "Out", "charecter" + i + "_in" })
                {
                    GameObject c = Obj(n, 20 * i + 3, 0, 10);
                    c.AddComponent<Animation>();
                    c.AddComponent(expression[i - 1]);
                    c.tag = "character" + i;
                }
                Zone("checkfront" + i, 20 * i, 0, 12).AddComponent<frontcheck>();
                Zone("checkback" + i, 20 * i, 0, 8).AddComponent<backcheck>();
                Zone(final[i - 1], 20 * i, 0, 202).AddComponent<frontcheck>();
                Zone(finalBack[i - 1], 20 * i, 0, 198).AddComponent<backcheck>();
                Prop("arrow_" + i, 20 * i, 200);
                // Passenger 1's arrow is named Arrow and the others Arrow2 and Arrow3, each with
                // its own direction script.
                GameObject arrow = Obj(i == 1 ? "Arrow" : "Arrow" + i, 0, 3, 0);
                arrow.AddComponent(new[] { typeof(direction), typeof(direction2), typeof(direction3) }[i - 1]);
                Prop("arrowmesh" + i, 0, 0).AddComponent<descarrowcolor>().transform.parent = arrow.transform;
            }
            GameObject.Find("charecter1Out").AddComponent<lookingAt>().target1 = GameObject.Find("Playerpos").transform;

            // traffic: buses set off at their triggers, planes always, people walk
            for (int i = 1; i <= 4; i++)
            {
                Zone("bus" + i + "trig", -50 * i, 0, 50);
                wpobstacle bus = Prop("obstaclebus" + i, -50 * i, 80).AddComponent<wpobstacle>();
                Obj("obstacle", 0, 0, 0, bus.gameObject).AddComponent<BoxCollider>();
                bus.waypoints = Waypoints("obstaclebus" + i, -50 * i, 60, -50 * i, 20);
                bus.speed = 10;
            }
            wpobstacle plane = Prop("flyingflight", 0, 300).AddComponent<wpobstacle>();
            plane.waypoints = Waypoints("flight", 0, 250, 0, 200, 0, 150, 0, 100);
            plane.speed = 50;
            GameObject walker = Prop("walker", 40, 40);
            walker.tag = "wpcharacter";
            // The walker is tagged wpcharacter and walks three waypoints 2 units apart along z,
            // from (40, 0, 42).
            walker.AddComponent<wpchar>().waypoints = Waypoints("walker", 40, 42, 40, 44, 40, 46);

            // pickups
            GameObject coin = Host.Prefab(null, () => Prop("coin", 0, 0));
            Host.Prefab("dollarAnim", () => Prop("dollarAnim", 0, 0));
            Zone("cash1", 10, 0, 50).AddComponent<currencyPickUp>().currency = coin;
            Obj("dollarPickup", 10, 0, 60);
            Zone("bonus1", 10, 0, 60).AddComponent<triggerHit>();
            timerPickUp clockPickup = Zone("timer1", 10, 0, 70).AddComponent<timerPickUp>();
            clockPickup.timerP = Host.Prefab(null, () => Prop("clock", 0, 0));
            clockPickup.timePickUp = Clip("time pickup");
            Zone("timerZone", 10, 0, 80).AddComponent<timerAssign>().timerEffect = Host.Prefab(null, () => Prop("timerEffect", 0, 0));
        }

        /// <summary>
        /// Lays out both result screens, and only the complete screen gets next and scoreBox123.
        /// The buttons start below the screen at viewport y -0.2, and the five rows stand at y 0.6
        /// down to 0.2.
        /// </summary>
        static void Results(bool complete)
        {
            MainCamera();
            Tex("title", 0.4f, 0.85f);
            Tex("box", 0, 0, -1);
            Tex("achvmnt", 0.9f, 0.85f);
            Tex("leader", 0.9f, 0.75f);
            Tex("homeBtn", 0.04f, -0.2f, 1);
            Tex("retry", 0.57f, -0.2f, 1);
            Tex("moregames", 0.805f, -0.2f, 1);
            if (complete)
            {
                Tex("next", 0.29f, -0.2f, 1);
                Tex("scoreBox123", 0.7f, 0.2f);
            }
            Tex("nextlevel", 0.4f, 0.3f);
            for (int i = 1; i <= 5; i++)
            {
                Tex("textBox" + i, 0.08f, 0.7f - 0.1f * i);
                Tex("scoreBox" + i, 0.74f, 0.7f - 0.1f * i);
            }
        }

        static void LevelComplete()
        {
            Results(true);
            Level_complete c = Obj("Level_complete").AddComponent<Level_complete>();
            c.guiskin = Skin();
            c.f = new Font();
        }

        static void LevelFail()
        {
            Results(false);
            Level_failed c = Obj("Level_failed").AddComponent<Level_failed>();
            c.guiskin = Skin();
            c.f = new Font();
        }
    }
}
