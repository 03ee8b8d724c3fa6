/*
 * Plays one whole day from a reset host through the registered scenes. It then checks the exact
 * order of scene loads, the day button and earnings saved in PlayerPrefs, the earning text on
 * screen, and that no error was logged.
 */
using System.Linq;
using TaxiHost;
using UnityEngine;
using Xunit;

public class MainFlowTests
{
    [Fact]
    public void TheMainFlowPlaysADayFromTheFirstSceneToTheDayCompleteScreen()
    {
        // These static fields are shared with other tests in the process, so they are set to known
        // values before the flow runs.
        Host.Reset();
        Scenes.Register();
        selectedBikeData.selectedbike = null;
        car_selection.LEVELNUMBER = 0;
        GameConfigs.LoadedNextScene = false;

        Program.PlayMainFlow();

        Assert.Equal(new[] { "Splash", "JMenu", "Loading", "TruckSelection", "Loading", "savedDays", "Loading", "LEVEL1", "levelcomplete" }, Host.Loaded);
        Assert.Equal(2, PlayerPrefs.GetInt("CurbtnDayEbtn1"));
        Assert.Equal("DAY\n 1", PlayerPrefs.GetString("Ebtn1"));
        Assert.Equal(1 * globalVar.dollarValue, PlayerPrefs.GetFloat("AllDaysEarning"));
        Assert.Contains("$ " + globalVar.dollarValue, Host.Texts());
        Assert.Empty(Host.Errors);
    }
}
