/*
 * Drives the level, bus and flight selection screens and the star result screens through the
 * TaxiHost harness, checking which scenes each tap or click loads. Each test resets the host and
 * seeds static fields and PlayerPrefs. It then registers a scene builder under a scene name and
 * loads it through Open, which runs three seconds of frames so start-up code and tweens settle.
 * Builders place colliders with Hit so that screen clicks reach objects, and GUITextures with
 * Scenes.Tex for taps. Assertions read Host.Loaded, PlayerPrefs, object state and Host.Errors.
 */
using System;
using System.Linq;
using TaxiHost;
using UnityEngine;
using Xunit;

// The sibling templates' selection and star result screens; their scenes are built here.
public class SelectionTests
{
    // A collider that a click at screen pixel (x, y) hits, in front of the main camera at (0, 0, -10).
    static GameObject Hit(string name, float x, float y, GameObject parent = null)
    {
        // Subtracting 640 and 360 centres pixel coordinates on the camera axis: Level1's pixel
        // (120, 360) lands at (-520, 0).
        GameObject g = Scenes.Obj(name, x - 640, y - 360, 10, parent);
        g.AddComponent<BoxCollider>();
        g.transform.localScale = new Vector3(100, 100, 1);
        return g;
    }

    static void LevelSelection()
    {
        Scenes.MainCamera();
        // Level i sits at pixel x 120·i, so Level2 is at 240 and Level3 at 360, the points the
        // test clicks. The MeshRenderer lets the test read each button's texture name.
        for (int i = 1; i <= 10; i++) Hit("Level" + i, 120 * i, 360).AddComponent<MeshRenderer>();
        Scenes.Obj("Levelselection").AddComponent<Levelselection>();
    }

    static void BusSelection()
    {
        Scenes.MainCamera();
        // Bus i sits at pixel x 200·i: bus1 at 200, bus4 at 800 and bus5 at 1000, matching the
        // clicks below.
        for (int i = 1; i <= 5; i++) Hit("bus" + i, 200 * i, 300);
        // Lock overlays; with six levels unlocked the test expects unlockfour gone and unlockfive
        // still present.
        Scenes.Tex("unlockfour", 0.6f, 0.5f);
        Scenes.Tex("unlockfive", 0.8f, 0.5f);
        Scenes.Obj("selectedBikeData").AddComponent<selectedBikeData>();
    }

    static void FlightSelection()
    {
        Scenes.MainCamera();
        // Tap targets f1 to f5 at viewport x 0.15 to 0.75.
        for (int i = 1; i <= 5; i++) Scenes.Tex("f" + i, 0.15f * i, 0.7f);
        // Both flight colliders share pixel (640, 200), so a click there depends on only one truck
        // being active at a time.
        Hit("flight1", 640, 200, Scenes.Obj("truck1"));
        Hit("flight3", 640, 200, Scenes.Obj("truck3"));
        Scenes.Obj("flightselection").AddComponent<flightselection>();
    }

    /// <summary>
    /// Every texture the result scripts look up is created, so none of their lookups come back
    /// empty.
    /// </summary>
    static readonly string[] ResultNames = { "BG", "completetext", "title", "nextlevel", "home", "mgames", "retry", "fb", "innerbox", "score",
        "totalscore", "scorebox", "totalscorebox", "leveltext", "lBorad", "google", "Achievements", "1star", "2star", "3star" };
    // A star result screen: its GUITextures at the left, from where the script's tweens move them into place.
    static Action ResultScreen<T>() where T : Component
    {
        // A builder is returned rather than run, so the same scene can be registered and rebuilt
        // on every reload.
        return () =>
        {
            Scenes.MainCamera();
            // All start at x 0; the star tests expect only the awarded star to move to x 0.42.
            foreach (string n in ResultNames) Scenes.Tex(n, 0, 0.05f);
            Scenes.Obj(typeof(T).Name).AddComponent<T>();
        };
    }

    static void Open(string scene, Action build)
    {
        // Registering overwrites any earlier builder of that name, so repeated Opens of one scene
        // rebuild it fresh.
        Host.Scenes[scene] = build;
        Host.LoadScene(scene);
        Host.Run(3);
    }

    [Fact]
    public void LevelSelectionShowsTheUnlockedLevelsAndLoadsOnlyThose()
    {
        Host.Reset();
        Scenes.Register();
        // Static fields outlive a test, so each test sets them explicitly before loading.
        Levelselection.cameFromLevelCompeter = false;
        PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 2);
        Open("LEVELSELECTION", LevelSelection);

        // With LevelsUnlocked at 2, Levels 1 and 2 show the unlock texture and 3 to 10 the lock
        // texture.
        Assert.Equal(new[] { "unlock", "unlock" }.Concat(Enumerable.Repeat("lock", 8)),
            Enumerable.Range(1, 10).Select(i => GameObject.Find("Level" + i).renderer.material.mainTexture.name));
        Host.Click(360, 360);  // Level3: locked
        // A short run is enough to show that no load starts from a locked level.
        Host.Run(0.1f);
        Assert.Equal(new[] { "LEVELSELECTION" }, Host.Loaded);
        Host.Click(240, 360);  // Level2
        // 1.3 seconds lets the delayed load pass through Loading to LEVEL2.
        Host.Run(1.3f);
        Assert.Equal(new[] { "LEVELSELECTION", "Loading", "LEVEL2" }, Host.Loaded);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void BusSelectionUnlocksBusesByLevelAndGoesOnToLevelSelection()
    {
        Host.Reset();
        Scenes.Register();
        selectedBikeData.selectedbike = null;
        selectedBikeData.cameFromLevelCompeter = false;
        PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 6);
        Open("busSelection", BusSelection);

        // Six unlocked levels set the Bus3 and Bus4 keys to "true" and leave Bus5 as an empty
        // string.
        Assert.Equal(new[] { "true", "true", "" }, new[] { gameEnum.Bus3unlocked, gameEnum.Bus4unlocked, gameEnum.Bus5unlocked }.Select(k => PlayerPrefs.GetString(k)));
        Assert.Null(GameObject.Find("unlockfour"));
        Assert.NotNull(GameObject.Find("unlockfive"));
        Host.Click(1000, 300);  // bus5: locked below 8 levels
        Host.Run(0.1f);
        Assert.Null(selectedBikeData.selectedbike);
        Assert.Equal(new[] { "busSelection" }, Host.Loaded);
        Host.Click(800, 300);  // bus4
        Host.Run(1.3f);
        Assert.Equal("Bus4", selectedBikeData.selectedbike);
        Assert.Equal(new[] { "busSelection", "Loading", "LEVELSELECTION" }, Host.Loaded);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void FlightSelectionShowsOneFlightOrTheOtherAndFliesToWorld1()
    {
        Host.Reset();
        Scenes.Register();
        flightselection.selectedflight = null;
        Open("flightselection", FlightSelection);
        // A reference is kept because GameObject.Find skips inactive objects, so truck1 could not
        // be found again once hidden.
        GameObject one = GameObject.Find("truck1");

        Scenes.Tap("f2");
        Assert.False(one.activeSelf);
        Assert.NotNull(GameObject.Find("truck3"));
        Scenes.Tap("f1");
        Assert.True(one.activeSelf);
        Assert.Null(GameObject.Find("truck3"));
        Scenes.Tap("f2");
        Host.Click(640, 200);
        Host.Run(1.3f);
        Assert.Equal("flight3", flightselection.selectedflight);
        Assert.Equal(new[] { "flightselection", "Loading", "world1" }, Host.Loaded);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void LevelsMenuLoadsTheUnlockedLevelsAndKeepsTheOthersLocked()
    {
        Host.Reset();
        PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 3);
        Open("levels", () => Scenes.Obj("levels").AddComponent<levels>());

        // With three levels unlocked, none of the taps on levels 4 to 10 loads a scene.
        for (int i = 4; i <= 10; i++) Scenes.TapButton("LEVEL " + i);
        Assert.Equal(new[] { "levels" }, Host.Loaded);
        Scenes.TapButton("LEVEL 3");
        Assert.Equal(new[] { "levels", "LEVEL3" }, Host.Loaded);
    }

    [Fact]
    public void RandomPickupLoadsASceneByAnIndexFrom1To5()
    {
        Host.Reset();
        string[] targets = { "s1", "s2", "s3", "s4", "s5" };
        Host.Scenes["pickup"] = () => Scenes.Obj("randomArray").AddComponent<randomArray>();
        foreach (string s in targets) Host.Scenes[s] = () => { };

        // Twenty rounds sample the random choice; every loaded scene must be one of s1 to s5.
        for (int i = 0; i < 20; i++)
        {
            Host.LoadScene("pickup");
            // One frame lets randomArray initialise before its button is tapped.
            Host.Frame();
            Scenes.TapButton("Random pickup number");
            Assert.Contains(Host.Loaded.Last(), targets);
        }
    }

    [Fact]
    public void LevelCompleteScoresTheTimeUnlocksTheNextLevelAndItsButtonsGoOn()
    {
        Host.Reset();
        Scenes.Register();
        JControlledCar.timeseconds = 100;
        JControlledCar.currentlevel = 3;
        GSConfig.isSignG = false;
        selectedBikeData.cameFromLevelCompeter = false;
        PlayerPrefs.SetInt(gameEnum.Score, 1000);
        PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 2);
        // The next-level button leads through a bus selection, so that scene name is given the bus
        // builder.
        Host.Scenes["Truckselection"] = BusSelection;
        Open("starComplete", ResultScreen<Levelcomplete>());

        // 1000 seeded plus 500 for 100 seconds gives 1500; LevelsUnlocked rises from 2 to 4, one
        // past current level 3.
        Assert.Equal(1500, PlayerPrefs.GetInt(gameEnum.Score));
        Assert.Equal(4, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
        Assert.Equal(0.42f, GameObject.Find("3star").transform.position.x, 3);
        Assert.Contains("1500", Host.Texts());
        Assert.Contains("500", Host.Texts());
        // Two taps open a single URL, as the assertion below requires exactly one.
        Scenes.Tap("completetext");
        Scenes.Tap("completetext");
        Assert.Equal(new[] { "market://details?id=com.calvivia.bussimulator3d" }, Host.OpenedUrls);
        Scenes.Tap("retry");
        Host.Run(1.3f);
        Assert.Equal(new[] { "starComplete", "Loading", "LEVEL3" }, Host.Loaded);
        // Retry left the scene, so it is opened again before testing the next button.
        Open("starComplete", ResultScreen<Levelcomplete>());
        Scenes.Tap("home");
        Assert.Equal("Menu", Host.Loaded.Last());
        Open("starComplete", ResultScreen<Levelcomplete>());
        Scenes.Tap("nextlevel");
        Host.Run(1.3f);
        // Picking bus1 finishes the path to LEVEL4 and clears cameFromLevelCompeter.
        Host.Click(200, 300);  // bus1, on the bus selection
        Host.Run(1.3f);
        Assert.Equal(new[] { "Loading", "TruckSelection", "LEVEL4" }, Host.Loaded.Skip(Host.Loaded.Count - 3));
        Assert.False(selectedBikeData.cameFromLevelCompeter);
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData(180f, "2star", 200)]
    [InlineData(181f, "1star", 100)]
    public void LevelCompleteGivesFewerStarsForMoreTime(float seconds, string star, int score)
    {
        // 180 seconds still earns 2star and 200 points while 181 drops to 1star and 100, so 180 is
        // the inclusive limit.
        Host.Reset();
        JControlledCar.timeseconds = seconds;
        JControlledCar.currentlevel = 1;
        Open("starComplete", ResultScreen<Levelcomplete>());

        // Positions are rounded to three places so tween float noise does not break the equality.
        Assert.Equal(new[] { "1star", "2star", "3star" }.Select(s => s == star ? 0.42f : 0f),
            new[] { "1star", "2star", "3star" }.Select(s => (float)Math.Round(GameObject.Find(s).transform.position.x, 3)));
        Assert.Equal(score, PlayerPrefs.GetInt(gameEnum.Score));
    }

    [Fact]
    public void LevelFailRetriesOrGoesHomeAndGameWinScoresUnlocksAndGoesHome()
    {
        Host.Reset();
        Scenes.Register();
        JControlledCar.currentlevel = 2;
        // Both unlock counters are zeroed so earlier runs cannot affect the unlock result.
        levelfail.unlocklevel = 0;
        gameWin.unlocklevel = 0;
        Open("starFail", ResultScreen<levelfail>());
        Scenes.Tap("retry");
        Host.Run(1.3f);
        Assert.Equal(new[] { "starFail", "Loading", "LEVEL2" }, Host.Loaded);
        Open("starFail", ResultScreen<levelfail>());
        Scenes.Tap("home");
        Assert.Equal("Menu", Host.Loaded.Last());

        JControlledCar.timeseconds = 100;
        Open("gameWin", ResultScreen<gameWin>());
        // At 100 seconds gameWin adds 200 points and unlocks level 3 for current level 2, and
        // moves 2star to y 0.58.
        Assert.Equal(200, PlayerPrefs.GetInt(gameEnum.Score));
        Assert.Equal(3, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
        Assert.Equal(0.58f, GameObject.Find("2star").transform.position.y, 3);
        Scenes.Tap("home");
        Assert.Equal(new[] { "gameWin", "Menu" }, Host.Loaded.Skip(Host.Loaded.Count - 2));
        Assert.Empty(Host.Errors);
    }
}
