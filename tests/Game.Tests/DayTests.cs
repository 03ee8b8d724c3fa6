/*
 * Drives the game's own scripts through the LEVEL1 taxi day and its levelcomplete and levelfail
 * screens, using the host to load scenes, advance time, fire triggers and collisions, and tap
 * buttons. Each test resets the host, registers the scenes, then sets the game's static fields and
 * PlayerPrefs itself, since statics outlive both a scene load and a test. The helpers build on one
 * another: Fresh reaches a menu-ready state, EnterDay turns it into a running day, Park and
 * Deliver work the pickup and drop-off sensors, and Results seeds a result screen directly. Paired
 * Run calls bracket a scene switch, one value just before it and one just after.
 */
using System.Linq;
using TaxiHost;
using UnityEngine;
using Xunit;

// A driving day (LEVEL1) and its two result screens, through the game's own scripts.
public class DayTests
{
    // The first scene played to the menu (its ad loader stays), and the statics as the garage leaves them.
    static void Fresh(int levelNumber)
    {
        GameConfigs.LoadedNextScene = false;
        Host.LoadScene("Splash");
        Host.Run(2.1f);
        // A null selection still gives the Bus1 taxi, which the tests look up as Bus1(Clone).
        selectedBikeData.selectedbike = null;
        // The level number sets how many passengers the day needs: per the theory below, 0 and 1
        // need one, 2 needs two, 3 needs three.
        car_selection.LEVELNUMBER = levelNumber;
        JControlledCar.levelcomplete = JControlledCar.lvlcomplete = false;
        globalVar.passengerCount = globalVar.cashCollected = globalVar.timebonusCollected = globalVar.dollar = 0;
        timerClass.timeStarted = false;
        frontcheck.isfront = "";
        multitouch.accelG = multitouch.deAccelG = false;
        // Slot 1 is made the current slot and the bank starts at 1000, so a day paying 175 ends
        // with 1175 stored.
        PlayerPrefs.SetString("CurbtnDayText", "Ebtn1");
        PlayerPrefs.SetFloat("AllDaysEarning", 1000);
    }

    // Slot 1 chosen on day 2, the day entered through Loading and the intro skipped by a tap.
    static void EnterDay(int levelNumber)
    {
        Fresh(levelNumber);
        // Day 2 avoids the day-one help pop-up that holds the timer back.
        PlayerPrefs.SetInt("CurbtnDayEbtn1", 2);
        PlayerPrefs.SetInt("Day", 2);
        Loading.levelName = "LEVEL1";
        Host.LoadScene("Loading");
        Host.Run(2);
        // A centre click ends the intro so the controls are live at once.
        Host.Click(Screen.width / 2, Screen.height / 2);
    }

    static GameObject Find(string name) { return GameObject.Find(name); }
    /// <summary>
    /// Name of the main texture on the object's renderer material; the drop-off sign and arrow mesh
    /// change texture when the level is complete.
    /// </summary>
    static string Texture(string name) { return Find(name).renderer.material.mainTexture.name; }
    /// <summary>
    /// Both sensors must enter their checks, since the front one alone leaves the passenger
    /// waiting; the one Frame lets the scripts react before the caller asserts.
    /// </summary>
    static void Park(string front, string back)
    {
        Host.Trigger(Find("front"), Find(front));
        Host.Trigger(Find("back"), Find(back));
        Host.Frame();
    }
    static void Deliver(int n)
    {
        // Spot 1 pairs with the unsuffixed final checks and later spots with numbered ones: n = 3
        // parks at checkfront3 and checkback3, then at checkfrontfinal3 and checkbackfinal3.
        string s = n == 1 ? "" : n.ToString();
        Park("checkfront" + n, "checkback" + n);
        // 4.1 s covers boarding, which ends between 3.9 and 4.1 s after parking as the first test
        // shows; 3.1 s covers the wait of about 3 s before the next scene loads.
        Host.Run(4.1f);
        Park("checkfrontfinal" + s, "checkbackfinal" + s);
        Host.Run(3.1f);
    }

    [Fact]
    public void APassengerRidesFromTheirSpotToTheDropOffAndTheDayEnds()
    {
        Host.Reset();
        Scenes.Register();
        // With the back check already marked, the front sensor alone at the spot still leaves the
        // walker standing.
        backcheck.isback = "checkback1";
        EnterDay(1);
        Rigidbody taxi = Find("Bus1(Clone)").rigidbody;
        GameObject walker = Find("charecter1Out");
        Vector3 waiting = walker.transform.position;

        Host.Trigger(Find("front"), Find("checkfront1"));
        Host.Frame();
        Assert.False(charExpression.canMove);
        // Reaching the drop-off with no one aboard counts nothing and plays no door animation.
        Park("checkfrontfinal", "checkbackfinal");
        Assert.Equal(0, globalVar.passengerCount);
        Assert.Null(Find("car_anim").animation.playing);

        // Once parked at the spot the passenger walks, the controls are removed and a drag of 1000
        // holds the taxi still.
        Park("checkfront1", "checkback1");
        Host.Run(1);
        Assert.Equal("walk", walker.animation.playing);
        Assert.True(charExpression.canMove);
        Assert.NotEqual(waiting, walker.transform.position);
        Assert.Null(Find("controls"));
        Assert.Equal(1000, taxi.drag);
        // The walker is still out at 3.9 s and gone by 4.1 s, when the door closes, the controls
        // come back and the drag returns to 0.5.
        Host.Run(2.9f);
        Assert.True(walker.activeSelf);
        Host.Run(0.2f);
        Assert.Equal("carDoorClosed", Find("car_anim").animation.playing);
        Assert.False(walker.activeSelf);
        Assert.NotNull(Find("controls"));
        Assert.Equal(0.5f, taxi.drag);
        Host.Run(1);
        // The arrow turns to face the next waypoint, arrow_1, to within 0.01 between the unit
        // vectors.
        Transform arrow = Find("Arrow").transform;
        Vector3 next = (Find("arrow_1").transform.position - arrow.position).normalized;
        Assert.True(Vector3.Distance(next, arrow.forward) < 0.01f);
        Assert.Equal(new[] { "pbox", "arrowtex" }, new[] { Texture("passenger1_drop"), Texture("arrowmesh1") });
        // Setting the complete flag by hand swaps both signs to pbox1 within a frame; it is
        // cleared again so the day can end the normal way.
        JControlledCar.levelcomplete = true;
        Host.Frame();
        Assert.Equal(new[] { "pbox1", "pbox1" }, new[] { Texture("passenger1_drop"), Texture("arrowmesh1") });
        JControlledCar.levelcomplete = false;

        // At the drop-off the door opens, the passenger walks on, the count reaches 1 and the
        // arrow is destroyed.
        Park("checkfrontfinal", "checkbackfinal");
        Assert.Equal("carDoorOpen", Find("car_anim").animation.playing);
        Assert.True(charExpression.canMoveOn);
        Assert.Equal(1, globalVar.passengerCount);
        Assert.Null(Find("Arrow"));
        // The switch to levelcomplete falls between 2.9 and 3.1 s after the drop-off.
        Host.Run(2.9f);
        Assert.Equal("LEVEL1", Host.Loaded.Last());
        Host.Run(0.2f);
        Assert.Equal("levelcomplete", Host.Loaded.Last());
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(2, 2)]
    [InlineData(3, 3)]
    public void TheDayEndsOnceTheLevelsPassengersAreDelivered(int levelNumber, int passengers)
    {
        Host.Reset();
        Scenes.Register();
        EnterDay(levelNumber);
        // LEVEL1 must still be loaded before each delivery, so the day cannot end early;
        // levelcomplete loads only after the last one.
        for (int n = 1; n <= passengers; n++)
        {
            Assert.Equal("LEVEL1", Host.Loaded.Last());
            Deliver(n);
        }
        Assert.Equal("levelcomplete", Host.Loaded.Last());
        Assert.Equal(passengers, globalVar.passengerCount);
        Assert.Empty(Host.Errors);
    }

    // With 40 s or more left the 20 s carry over into the next minute.
    [Theory]
    [InlineData(30, "03:50")]
    [InlineData(45, "04:05")]
    public void PickupsPayCashABonusAndTime(int secondsLeft, string clock)
    {
        Host.Reset();
        Scenes.Register();
        EnterDay(1);
        // 3 minutes plus the given seconds; the timer pickup adds 20 s, so 3:30 becomes 03:50 and
        // 3:45 gives 65 s, shown as 04:05.
        timerClass.minuteRemaining = 3;
        timerClass.timeRemaining = secondsLeft;
        Host.Trigger(Find("front"), Find("timer1"));
        Host.Frame();
        Assert.Equal(clock, Find("_timer").guiText.text);
        Assert.Equal(1, globalVar.timebonusCollected);
        // After one frame the clock effect and the pickup are both gone.
        Assert.Null(Find("clock(Clone)"));
        Assert.Null(Find("timer1"));

        // Cash is caught by the taxi body, not the front sensor; it pays 100 dollars, while the
        // score text reads 75.
        Host.Trigger(Find("taxi_new"), Find("cash1"));
        Host.Frame();
        Assert.Null(Find("coin(Clone)"));
        Assert.Equal(100, globalVar.dollar);
        Assert.Equal(1, globalVar.cashCollected);
        Assert.Equal("75", Find("score").guiText.text);
        Assert.NotNull(Find("dollarAnim(Clone)"));

        // The bonus pickup sets its text to 200 and leaves a dollarPickup object.
        Host.Trigger(Find("front"), Find("bonus1"));
        Host.Frame();
        Assert.Equal("200", Find("dollar_txt").guiText.text);
        Assert.NotNull(Find("dollarPickup"));

        // A second entry into the timer zone adds no objects, as the unchanged count of untagged
        // objects shows, so its effect is spawned once.
        Host.Trigger(Find("front"), Find("timerZone"));
        Assert.NotNull(Find("timerEffect(Clone)"));
        int objects = GameObject.FindGameObjectsWithTag("Untagged").Length;
        Host.Trigger(Find("front"), Find("timerZone"));
        Assert.Equal(objects, GameObject.FindGameObjectsWithTag("Untagged").Length);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void HitsWreckTheTaxiAndTheDayFails()
    {
        Host.Reset();
        Scenes.Register();
        EnterDay(1);
        // BackFire is found while still active, because GameObject.Find does not find it once it
        // is hidden.
        GameObject taxi = Find("Bus1(Clone)"), backfire = Find("BackFire");
        GameObject obstacle = Find("obstaclebus1").transform.Find("obstacle").gameObject;
        GUITexture bar = Find("damagebar").guiTexture;
        // A hit moves the backfire onto the taxi; leaving the obstacle hides it and the next hit
        // shows it again.
        Host.Collide(taxi, obstacle, Vector3.forward);
        Assert.Equal(taxi.transform.position, backfire.transform.position);
        Host.Uncollide(taxi, obstacle);
        Assert.False(backfire.activeSelf);
        Host.Collide(taxi, obstacle, Vector3.forward);
        Assert.True(backfire.activeSelf);
        // Obstacle and walker hits count alike: three hits (two obstacle, one walker) show d2, six
        // show d3.
        Host.Collide(taxi, Find("walker"), Vector3.forward);
        Host.Frame();
        Assert.Equal("d2", bar.texture.name);
        for (int i = 0; i < 3; i++) Host.Collide(taxi, obstacle, Vector3.forward);
        Host.Frame();
        Assert.Equal("d3", bar.texture.name);
        // Eight hits leave the timer running; the ninth stops it and moves driveCarefully to
        // (0.35, 0.35, 5).
        for (int i = 0; i < 2; i++) Host.Collide(taxi, obstacle, Vector3.forward);
        Host.Frame();
        Assert.False(timerClass.timerstop);
        Host.Collide(taxi, obstacle, Vector3.forward);
        Host.Frame();
        Assert.True(timerClass.timerstop);
        Assert.Equal(new Vector3(0.35f, 0.35f, 5), Find("driveCarefully").transform.position);
        // levelfail loads between 3.9 and 4.1 s after the ninth hit.
        Host.Run(3.9f);
        Assert.Equal("LEVEL1", Host.Loaded.Last());
        Host.Run(0.2f);
        Assert.Equal("levelfail", Host.Loaded.Last());
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData("outOfFuel")]
    [InlineData("timeOver")]
    public void RunningOutOfFuelOrTimeFailsTheDay(string reason)
    {
        Host.Reset();
        Scenes.Register();
        EnterDay(1);
        // 0.015 fuel is used up within 0.1 s of holding the accelerator, and zero minutes and
        // seconds end the time at once; either way the timer stops and the object named after the
        // reason moves into view.
        if (reason == "outOfFuel")
        {
            globalVar.curFuel = 0.015f;
            Host.Hold(KeyCode.UpArrow);
        }
        else timerClass.timeRemaining = timerClass.minuteRemaining = 0;
        Host.Run(0.1f);
        Assert.True(timerClass.timerstop);
        Assert.Equal(new Vector3(0.35f, 0.35f, 5), Find(reason).transform.position);
        Host.Run(4);
        Assert.Equal("levelfail", Host.Loaded.Last());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ADayCompletePaysTheDayAndNextGoesToTheGarage()
    {
        Host.Reset();
        Scenes.Register();
        EnterDay(1);
        // One cash pickup, one time bonus and one passenger make the day whose pay is checked
        // below.
        Host.Trigger(Find("taxi_new"), Find("cash1"));
        Host.Trigger(Find("front"), Find("timer1"));
        Deliver(1);
        Host.Run(2.5f);

        Assert.Contains("DAY 2", Host.Texts());
        // Three amounts, their sum 175, and the bank 1000 + 175 = 1175.
        Assert.Equal(new[] { "$ 100", "$ 50", "$ 25", "$ 175", "$ 1175" }, Host.Texts().Where(t => t.StartsWith("$")));
        Assert.Equal(175, PlayerPrefs.GetFloat("CurbtnScoreEbtn1"));
        Assert.Equal(1175, PlayerPrefs.GetFloat("AllDaysEarning"));
        // The slot's day goes from 2 to 3 while its label reads DAY 2, and isFirstTime becomes 2.
        Assert.Equal(3, PlayerPrefs.GetInt("CurbtnDayEbtn1"));
        Assert.Equal("DAY\n 2", PlayerPrefs.GetString("Ebtn1"));
        Assert.Equal(2, PlayerPrefs.GetInt("isFirstTime"));
        // Next raises nextlevel from 1 to 2, goes through Loading to the garage and stores
        // CarNOpen as false.
        Level_complete.nextlevel = 1;
        Scenes.Tap("next");
        Host.Run(1.3f);
        Assert.Equal(2, Level_complete.nextlevel);
        Assert.Equal(new[] { "levelcomplete", "Loading", "TruckSelection" }, Host.Loaded.TakeLast(3));
        Assert.Equal("false", PlayerPrefs.GetString("CarNOpen"));
        Assert.Empty(Host.Errors);
    }

    // A result screen as the level leaves it: day 1 of slot 1 played, one passenger and a cash pickup.
    static void Results(string scene)
    {
        // Fresh banks 1000, so a screen that pays 100 + 50 leaves 1150.
        Fresh(1);
        PlayerPrefs.SetInt("CurbtnDayEbtn1", 1);
        PlayerPrefs.SetInt("Day", 1);
        JControlledCar.currentlevel = 1;
        globalVar.dollarValue = 100;
        globalVar.bonusValue = 50;
        globalVar.timeBonusValue = 25;
        // Both counters at 1 let the button checks see whether they are reset to 0.
        globalVar.passengerCount = globalVar.cashCollected = 1;
        Host.LoadScene(scene);
    }

    [Theory]
    [InlineData("retry", "LEVEL1", 1000, 0)]
    [InlineData("homeBtn", "JMenu", 1150, 1)]
    [InlineData("moregames", "levelcomplete", 1150, 1)]
    public void TheDayCompleteButtons(string button, string scene, float earnings, int passengers)
    {
        Host.Reset();
        Scenes.Register();
        Results("levelcomplete");
        // After 2.5 s the complete screen has banked 1150, 150 over the 1000 that Fresh stored.
        Host.Run(2.5f);
        Assert.Equal(1150, PlayerPrefs.GetFloat("AllDaysEarning"));
        // Retry goes back to LEVEL1 with the bank back at 1000 and both counters zeroed; home goes
        // to JMenu and keeps the pay; more games stays on the screen and opens one URL.
        Scenes.Tap(button);
        Host.Run(2);
        Assert.Equal(scene, Host.Loaded.Last());
        Assert.Equal(earnings, PlayerPrefs.GetFloat("AllDaysEarning"));
        Assert.Equal(new[] { passengers, passengers }, new[] { globalVar.passengerCount, globalVar.cashCollected });
        Assert.Equal(button == "moregames" ? 1 : 0, Host.OpenedUrls.Count);
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData("retry", "LEVEL1", 1000, 0)]
    [InlineData("homeBtn", "JMenu", 1000, 1)]
    [InlineData("moregames", "levelfail", 1150, 1)]
    public void ADayFailedPaysTheDayAndItsButtons(string button, string scene, float earnings, int passengers)
    {
        Host.Reset();
        Scenes.Register();
        Results("levelfail");
        // isFirstTime is still 1 at 0.18 s and 2 by 2.58 s.
        Host.Run(0.18f);
        Assert.Equal(1, PlayerPrefs.GetInt("isFirstTime"));
        Host.Run(2.4f);
        Assert.Equal(2, PlayerPrefs.GetInt("isFirstTime"));
        // The fail screen shows 0 for the third amount, a total of 150 and a bank of 1150.
        Assert.Equal(new[] { "$ 100", "$ 50", "$ 0", "$ 150", "$ 1150" }, Host.Texts().Where(t => t.StartsWith("$")));
        Assert.Equal(1150, PlayerPrefs.GetFloat("AllDaysEarning"));
        Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
        // Here home goes to JMenu with the bank back at 1000, while retry and more games act as on
        // the complete screen.
        Scenes.Tap(button);
        Host.Run(2);
        Assert.Equal(scene, Host.Loaded.Last());
        Assert.Equal(earnings, PlayerPrefs.GetFloat("AllDaysEarning"));
        Assert.Equal(passengers, globalVar.passengerCount);
        Assert.Equal(button == "moregames" ? 1 : 0, Host.OpenedUrls.Count);
        Assert.Empty(Host.Errors);
    }
}
