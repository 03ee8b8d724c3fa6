/*
 * Checks the garage (TruckSelection), the save-slot screen (savedDays) and the Store through taps
 * on their buttons. The bank is kept in the AllDaysEarning PlayerPrefs entry and the chosen taxi
 * in selectedBikeData.selectedbike. Each slot's label, day and score sit under keys made of Ebtn
 * and the slot number, and choosing a slot passes through Loading into LEVEL1. Each test resets
 * the host, registers the scenes and seeds PlayerPrefs and statics before loading.
 */
using System.Linq;
using TaxiHost;
using UnityEngine;
using Xunit;

public class GarageTests
{
    /// <summary>
    /// One frame after the load lets the scene's scripts set up before anything is tapped or read.
    /// </summary>
    static void Start(string scene)
    {
        Host.LoadScene(scene);
        Host.Frame();
    }

    /// <summary>
    /// A taxi counts as shown when its model and buy button exist and its number texture and price
    /// text are enabled; GameObject.Find returns null for inactive objects.
    /// </summary>
    static bool Shown(int taxi)
    {
        return GameObject.Find("B" + taxi) != null && GameObject.Find("buyB_" + taxi) != null
            && GameObject.Find("no" + taxi).guiTexture.enabled && GameObject.Find("R" + taxi).guiText.enabled;
    }

    [Fact]
    public void TheGarageStepsThroughTheTaxisBuysAndEquips()
    {
        Host.Reset();
        Scenes.Register();
        selectedBikeData.selectedbike = "Bus1";
        globalVar.dollarValue = 10; globalVar.bonusValue = 5; globalVar.dayEarningTotal = 30;
        PlayerPrefs.SetFloat("AllDaysEarning", 2000);

        Start("TruckSelection");
        // Entering the garage zeroes the values left from the level and shows the bank as $ 2000.
        Assert.Equal(new[] { 0, 0, 0 }, new[] { globalVar.dollarValue, globalVar.bonusValue, globalVar.dayEarningTotal });
        Assert.Equal("$ 2000", GameObject.Find("moneyTxt").guiText.text);
        Assert.True(Shown(1));
        GUITexture equiped1 = GameObject.Find("equiped1").guiTexture;
        int sounds = Host.Played.Count(p => p == "select");

        // The arrows wrap, so left from taxi 1 shows taxi 6, and each arrow tap plays one select
        // sound, three in all here.
        Scenes.Tap("left_arrow");
        Assert.True(Shown(6));
        Assert.False(Shown(1));
        Scenes.Tap("right_arrow");
        Assert.True(Shown(1));
        Scenes.Tap("right_arrow");
        Assert.True(Shown(2));
        // Taxi 2 costs 1500, so buying it leaves 2000 - 1500 = 500, marks carBuy2 and selects
        // Bus2.
        Assert.Equal("$ 1500", GameObject.Find("R2").guiText.text);
        Assert.Equal(sounds + 3, Host.Played.Count(p => p == "select"));

        Scenes.Tap("buy2");
        Assert.Equal(500, PlayerPrefs.GetFloat("AllDaysEarning"));
        Assert.Equal("true", PlayerPrefs.GetString("carBuy2"));
        Assert.Equal("Bus2", selectedBikeData.selectedbike);
        Assert.Equal("$ 500", GameObject.Find("moneyTxt").guiText.text);

        Scenes.Tap("right_arrow");
        // Taxi 3 is not affordable with 500: the purchase is refused with a log line and nothing
        // else changes.
        Scenes.Tap("buy3");
        Assert.Contains("not enough money", Host.Log);
        Assert.Equal(500, PlayerPrefs.GetFloat("AllDaysEarning"));
        Assert.NotEqual("true", PlayerPrefs.GetString("carBuy3"));
        Assert.Equal("Bus2", selectedBikeData.selectedbike);

        // Two left taps from taxi 3 reach taxi 1; equipping selects a taxi, and the equipped
        // markers follow one frame later.
        Scenes.Tap("left_arrow");
        Scenes.Tap("left_arrow");
        Scenes.Tap("equip1");
        Assert.Equal("Bus1", selectedBikeData.selectedbike);
        Scenes.Tap("right_arrow");
        Scenes.Tap("equip2");
        Assert.Equal("Bus2", selectedBikeData.selectedbike);
        Host.Frame();
        Assert.Equal(new[] { false, true }, new[] { equiped1.enabled, GameObject.Find("equiped2").guiTexture.enabled });
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheGaragesStoreContinueAndHomeLeadToTheirScenes()
    {
        Host.Reset();
        Scenes.Register();
        selectedBikeData.selectedbike = "Bus1";
        car_selection.LEVELNUMBER = 0;
        newsmoothfollow.levelNum = 0;

        Start("TruckSelection");
        // The store button reaches Store within 1 s.
        Scenes.Tap("storebtn");
        Host.Run(1);
        Assert.Equal("Store", Host.Loaded.Last());

        // With CarNOpen True, Continue goes through Loading to the slot screen; with false it goes
        // straight into LEVEL1 at the current slot's day, here Ebtn2 on day 5, giving level 5.
        PlayerPrefs.SetString("CarNOpen", "True");
        Start("TruckSelection");
        Scenes.Tap("continueBtn");
        Host.Run(2);
        Assert.Equal(new[] { "Loading", "savedDays" }, Host.Loaded.Skip(Host.Loaded.Count - 2));

        PlayerPrefs.SetString("CarNOpen", "false");
        PlayerPrefs.SetString("CurbtnDayText", "Ebtn2");
        PlayerPrefs.SetInt("CurbtnDayEbtn2", 5);
        Start("TruckSelection");
        Scenes.Tap("continueBtn");
        Host.Run(2);
        Assert.Equal(new[] { "Loading", "LEVEL1" }, Host.Loaded.Skip(Host.Loaded.Count - 2));
        Assert.Equal(5, car_selection.LEVELNUMBER);

        // On day 6 the level falls between 3 and 4, and the follow camera gets the same number.
        PlayerPrefs.SetInt("CurbtnDayEbtn2", 6);
        Start("TruckSelection");
        Scenes.Tap("continueBtn");
        Host.Run(2);
        Assert.Equal("LEVEL1", Host.Loaded.Last());
        Assert.InRange(car_selection.LEVELNUMBER, 3, 4);
        Assert.Equal(car_selection.LEVELNUMBER, newsmoothfollow.levelNum);
        Assert.Empty(Host.Errors);

        Start("TruckSelection");
        Scenes.Tap("homeBtn");
        Host.Run(1);
        Assert.Equal("JMenu", Host.Loaded.Last());
    }

    [Fact]
    public void TheFirstVisitToTheSlotsNamesThemAndANewSlotStartsDayOne()
    {
        Host.Reset();
        Scenes.Register();
        PlayerPrefs.SetFloat("AllDaysEarning", 900);

        // The first visit labels all 15 slot keys NEW SLOT and draws the buttons left of the
        // screen, and they slide in from there.
        Start("savedDays");
        Assert.All(Enumerable.Range(1, 15), i => Assert.Equal("NEW \nSLOT", PlayerPrefs.GetString("Ebtn" + i)));
        Assert.All(Host.Drawn.Where(d => d.kind == "Button"), s => Assert.True(s.rect.x < 0));
        Host.Run(1.3f);
        // After 1.3 s the five slot buttons rest at x 45, 288, 535, 781 and 1024, and at y 0.26 of
        // the 720-pixel height, 187.2.
        Host.Drawing[] slots = Host.Drawn.Where(d => d.kind == "Button").ToArray();
        Assert.Equal(5, slots.Length);
        Assert.All(slots, s => Assert.Equal("NEW \nSLOT", s.text));
        Assert.Equal(new[] { 45f, 288, 535, 781, 1024 }, slots.Select(s => (float)System.Math.Round(s.rect.x)));
        Assert.All(slots, s => Assert.Equal(0.26f * 720, s.rect.y, 1));

        // A new slot starts on day 1 and empties the bank from 900 to 0 on its way through Loading
        // to LEVEL1.
        Scenes.TapButton("NEW \nSLOT");
        Host.Run(1.5f);
        Assert.Equal(new[] { "savedDays", "Loading", "LEVEL1" }, Host.Loaded);
        Assert.Equal(1, PlayerPrefs.GetInt("CurbtnDayEbtn1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Day"));
        Assert.Equal(0, PlayerPrefs.GetFloat("AllDaysEarning"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AUsedSlotContinuesItsDayAndHomeGoesBackToTheGarage()
    {
        Host.Reset();
        Scenes.Register();
        selectedBikeData.selectedbike = "Bus1";
        // With SetName set, slot 3 keeps its stored DAY 3 label instead of being renamed NEW SLOT.
        PlayerPrefs.SetInt("SetName", 1);
        PlayerPrefs.SetString("Ebtn3", "DAY\n 3");
        PlayerPrefs.SetInt("CurbtnDayEbtn3", 3);
        PlayerPrefs.SetFloat("CurbtnScoreEbtn3", 700);
        PlayerPrefs.SetString("CurbtnDayText", "Ebtn1");
        PlayerPrefs.SetFloat("AllDaysEarning", 650);
        car_selection.LEVELNUMBER = 1;

        Start("savedDays");
        // Home leaves the slot screen for the garage between 0.5 and 0.7 s.
        Scenes.Tap("homeBtn");
        Host.Run(0.5f);
        Assert.Equal("savedDays", Host.Loaded.Last());
        Host.Run(0.2f);
        Assert.Equal("TruckSelection", Host.Loaded.Last());

        Start("savedDays");
        Host.Run(1.3f);
        // Choosing slot 3 while slot 1 is current stores the 650 bank as slot 1's score, loads
        // slot 3's 700 as the bank, and sets the day and level to 3.
        Scenes.TapButton("DAY\n 3");
        Host.Run(1.5f);
        Assert.Equal("LEVEL1", Host.Loaded.Last());
        Assert.Equal(3, PlayerPrefs.GetInt("Day"));
        Assert.Equal(700, PlayerPrefs.GetFloat("AllDaysEarning"));
        Assert.Equal(650, PlayerPrefs.GetFloat("CurbtnScoreEbtn1"));
        Assert.Equal(3, car_selection.LEVELNUMBER);

        // with the slots added, the fifteenth is drawn too and continues its own day
        PlayerPrefs.SetString("AddedE", "True");
        PlayerPrefs.SetString("Ebtn15", "DAY\n 4");
        PlayerPrefs.SetInt("CurbtnDayEbtn15", 4);
        Start("savedDays");
        Host.Run(1.3f);
        // Once AddedE is True all fifteen buttons are drawn, against five before.
        Assert.Equal(15, Host.Drawn.Count(d => d.kind == "Button"));
        Scenes.TapButton("DAY\n 4");
        Host.Run(1.5f);
        Assert.Equal("LEVEL1", Host.Loaded.Last());
        Assert.Equal(4, PlayerPrefs.GetInt("Day"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheStoreUnlocksOnlyWhatTheBillingReportsBought()
    {
        Host.Reset();
        Scenes.Register();

        Start("Store");
        // Opening the store starts billing and queries an inventory of 0 purchases over 2
        // products; nothing is unlocked yet.
        Assert.Contains("GoogleIAB: billing started", Host.Log);
        Assert.Contains("queryInventorySucceededEvent. total purchases: 0, total skus: 2", Host.Log);
        Assert.Equal("", PlayerPrefs.GetString("carBuy2"));
        Assert.Equal(0, PlayerPrefs.GetInt("NoAdsBuy"));

        // The unlock-all product marks taxis 2 to 6 bought but leaves ad removal alone; the no-ads
        // product sets only NoAdsBuy.
        GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = "com.taxisimulator.unlockalltaxi" });
        Assert.All(Enumerable.Range(2, 5), i => Assert.Equal("true", PlayerPrefs.GetString("carBuy" + i)));
        Assert.Equal(0, PlayerPrefs.GetInt("NoAdsBuy"));
        GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = "com.taxisimulator.noads" });
        Assert.Equal(1, PlayerPrefs.GetInt("NoAdsBuy"));

        // A failed purchase queries the inventory again, giving two such log lines.
        GoogleIABManager.purchaseFailed("user cancelled", 1);
        Assert.Equal(2, Host.Log.Count(l => l.StartsWith("queryInventorySucceededEvent")));
        Assert.Empty(Host.Errors);
    }
}
