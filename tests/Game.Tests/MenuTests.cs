/*
 * Drives the splash, main menu, loading and settings scenes with the host's timed runs, clicks and
 * taps. Each test checks the scenes loaded, log lines, opened pages and object positions.
 * StartGame, MenuAd and Count are helpers that every test shares. Each test starts with Host.Reset
 * and Scenes.Register, and then sets the static flags and PlayerPrefs keys it depends on, because
 * those are shared across tests. Times in the comments count from the moment Splash loads.
 */
using System;
using System.IO;
using System.Linq;
using TaxiHost;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// The link the menu ad should carry once the default promo config has been read. It is
    /// compared with GameConfigs.menuAdClickLink and with the pages opened.
    /// </summary>
    const string PromoLink = "https://play.google.com/store/apps/details?id=com.taxisimulator.promo";
    /// <summary>
    /// The page that the more-games button is expected to open.
    /// </summary>
    const string StorePage = "https://play.google.com/store/apps/developer?id=Sample+Studio";

    // The first scene, with the promo config at xml (the host's stand-in when null), up to the menu loaded at 2 s.
    static void StartGame(string xml = null)
    {
        // Set to false before Splash loads, because the flag is static and a value left by an
        // earlier test would carry over.
        GameConfigs.LoadedNextScene = false;
        Host.LoadScene("Splash");
        // The path is assigned after Splash loads but before any time passes, so the config read
        // starts from it and not from the scene's own value.
        if (xml != null) GameConfigs.mee.xmlPaths3 = xml;
        // 2.1 s is just past the 2 s menu load, so the menu is the current scene on return and
        // later Run calls count on from there.
        Host.Run(2.1f);
    }

    // The menu ad: the full-screen GUITexture that ImageLoader makes.
    static GUITexture MenuAd()
    {
        // The ad is found by the name the engine gives an unnamed GameObject; once the ad is
        // destroyed the lookup returns null.
        GameObject g = GameObject.Find("New Game Object");
        return g == null ? null : g.guiTexture;
    }

    /// <summary>
    /// Counts whole log lines equal to the text, so repeated messages add up across scene loads.
    /// </summary>
    static int Count(string line) { return Host.Log.Count(l => l == line); }

    [Fact]
    public void StartUpReadsThePromoAsksAdMobLoadsTheMenuAndShowsTheMenuAdThatOpensItsLink()
    {
        Host.Reset();
        Scenes.Register();
        // The music flag and the ad link are static, so they are cleared here; the link check
        // below then sees only this run's value.
        JMenu.bgPlaying = false;
        GameConfigs.menuAdClickLink = "";
        GameConfigs.LoadedNextScene = false;

        Host.LoadScene("Splash");
        // At 0.9 s no ad request has been logged yet; the next 0.2 s crosses the 1 s mark.
        Host.Run(0.9f);
        Assert.DoesNotContain(Host.Log, l => l.StartsWith("AdMob"));
        Host.Run(0.2f);
        // The interstitial is requested while Splash is still the only scene loaded.
        Assert.Contains("AdMob: interstitial YOUR_ADMOB_INTERSTITIAL_ID requested, none loads", Host.Log);
        Assert.Equal(new[] { "Splash" }, Host.Loaded);
        // This brings the run to 2.1 s, past the 2 s menu load.
        Host.Run(1);

        Assert.Equal(new[] { "Splash", "JMenu" }, Host.Loaded);
        Assert.Equal(PromoLink, GameConfigs.menuAdClickLink);
        GUITexture ad = MenuAd();
        Assert.Equal("promo/menuad.png", ad.texture.name);
        // The ad covers the whole 1280 by 720 screen. Its close button is a square of 1280/15 = 85
        // px, placed 10 px from the top at x = 1280 - 1280/12 = 1174 (integer division).
        Assert.Equal(new Rect(0, 0, 1280, 720), ad.GetScreenRect());
        Assert.Contains(Host.Drawn, d => d.kind == "Button" && d.rect.Equals(new Rect(1280 - 1280 / 12, 10, 1280 / 15, 1280 / 15)));

        // A click in the middle of the ad opens its link once and removes the ad.
        Host.Click(640, 400);
        Assert.Equal(new[] { PromoLink }, Host.OpenedUrls);
        Assert.True(MenuAd() == null);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheMenuAdSkipsTwoVisitsClosesByItsButtonAndNoAdsBuyStopsAdsWhileShowAdFallsBackToUnityAds()
    {
        Host.Reset();
        Scenes.Register();
        JMenu.bgPlaying = false;
        const string unityAd = "Unity Ads: Show default zone";

        // On the first launch the menu ad appears within 0.3 s of the menu loading.
        StartGame();
        Host.Run(0.3f);
        Assert.NotNull(MenuAd());
        Host.Run(2);
        Assert.Equal(0, Count(unityAd)); // the first launch shows no interstitial

        // On each of the next two visits no menu ad appears. About 2 s after the load, the
        // fallback interstitial is logged once more than on the visit before.
        for (int visit = 1; visit <= 2; visit++)
        {
            Host.LoadScene("JMenu");
            Host.Run(1.9f);
            Assert.Null(MenuAd());
            Assert.Equal(visit - 1, Count(unityAd));
            Host.Run(0.2f);
            Assert.Equal(visit, Count(unityAd)); // AdMob has none ready
        }

        // The third return shows the menu ad again, so it skips exactly two visits.
        Host.LoadScene("JMenu");
        Host.Run(0.3f);
        Assert.NotNull(MenuAd());
        // The button drawn with an empty label is the ad's close button, and tapping it removes
        // the ad at once.
        Scenes.TapButton("");
        Assert.True(MenuAd() == null);

        // With NoAdsBuy set, three more visits show no menu ad and log no new fallback ad, so the
        // count stays at the two from before.
        PlayerPrefs.SetInt("NoAdsBuy", 1);
        for (int visit = 1; visit <= 3; visit++)
        {
            Host.LoadScene("JMenu");
            Host.Run(2.1f);
            Assert.Null(MenuAd());
        }
        Assert.Equal(2, Count(unityAd));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ThePromoXmlDecidesTheMenuAdAndAFailingUrlStillLoadsTheMenu()
    {
        // Promo configs are written as XML files in a temp folder. The lambda returns each file's
        // URI, and its second argument adds attributes to the mpad element.
        string dir = Path.Combine(Path.GetTempPath(), "taxi-menu-tests");
        Directory.CreateDirectory(dir);
        string image = new Uri(Path.Combine(AppContext.BaseDirectory, "promo", "menuad.png")).AbsoluteUri;
        Func<string, string, string> promo = (name, mpad) =>
        {
            string path = Path.Combine(dir, name + ".xml");
            File.WriteAllText(path, "<gameconfigs><mpad " + mpad + " linkto=\"x\" /><g10 st=\"1_0\" /></gameconfigs>");
            return new Uri(path).AbsoluteUri;
        };

        // need="false", served after the menu has loaded: no ad, and the menu is not loaded again
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        string url = "http://127.0.0.1:" + ((System.Net.IPEndPoint)listener.LocalEndpoint).Port + "/";
        listener.Stop();
        var server = new System.Net.HttpListener();
        server.Prefixes.Add(url);
        server.Start();
        Host.Reset();
        Scenes.Register();
        // The accept is started before the game asks for the config, so the fetch made during
        // StartGame is the request caught here.
        var request = server.GetContextAsync();
        StartGame(url);
        // The menu has already loaded while the fetch is still waiting for a reply.
        Assert.Equal(new[] { "Splash", "JMenu" }, Host.Loaded);
        // The need="false" config is sent only now, after the menu is up.
        using (var reply = request.Result.Response) File.OpenRead(new Uri(promo("noad", "need=\"false\"")).LocalPath).CopyTo(reply.OutputStream);
        // Frames are pumped with 10 ms sleeps, up to 500 times, until the log shows "Loading
        // here".
        for (int i = 0; i < 500 && !Host.Log.Contains("Loading here"); i++) { Host.Frame(); System.Threading.Thread.Sleep(10); }
        server.Stop();
        Host.Run(2.5f);
        Assert.Null(MenuAd());
        Assert.Equal(new[] { "Splash", "JMenu" }, Host.Loaded);
        Assert.Empty(Host.Errors);

        // a portrait game takes the portrait image
        Host.Reset();
        Scenes.Register();
        GameConfigs.LoadedNextScene = false;
        Host.LoadScene("Splash");
        // Set after Splash loads, so the component exists, and before any time passes, so the
        // image choice sees the portrait setting.
        GameObject.Find("GameConfigs").GetComponent<ImageLoader>().isPortraitGame = true;
        // Only the portrait attribute names a real file and landscape names a missing one, so a
        // loaded texture shows which attribute was used.
        GameConfigs.mee.xmlPaths3 = promo("portrait", "need=\"true\" portrait=\"" + image + "\" landscape=\"missing.png\"");
        Host.Run(2.3f);
        // The texture is named after the address it was loaded from.
        Assert.Equal(image, MenuAd().texture.name);
        Assert.Empty(Host.Errors);

        // a promo URL that fails is logged, and the menu still loads
        Host.Reset();
        Scenes.Register();
        // A file URI for a file that is never written, so reading the promo config fails.
        StartGame(new Uri(Path.Combine(dir, "none.xml")).AbsoluteUri);
        Assert.Contains(Host.Log, l => l.StartsWith("Unity XMl S3 ERROR111: "));
        Assert.Equal(new[] { "Splash", "JMenu" }, Host.Loaded);
        Assert.Null(MenuAd());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheMainMenuTweensInAsksForTheAdOpensMoreGamesAndPlayGoesToTheGarage()
    {
        Host.Reset();
        Scenes.Register();
        JMenu.bgPlaying = false;
        selectedBikeData.selectedbike = null;
        car_selection.LEVELNUMBER = 0;
        // With NoAdsBuy set, the menu ad is kept out of the way, as the previous test shows.
        PlayerPrefs.SetInt("NoAdsBuy", 1);

        StartGame();
        // The menu sound does not play here, because the Sound key is not set; the next test sets
        // it to 1.
        Assert.Contains("menu music", Host.Played);
        Assert.DoesNotContain("menu sound", Host.Played);
        Host.Run(1.8f);
        // "Ad menu" is logged between 3.9 s and 4.1 s, about 2 s after the menu loads.
        Assert.DoesNotContain("Ad menu", Host.Log);
        Host.Run(0.2f);
        Assert.Contains("Ad menu", Host.Log);
        // By about 4.6 s the buttons have reached the end of their tweens.
        Host.Run(0.5f);
        Assert.Equal(new Vector3(0.6f, 0.07f, 1), GameObject.Find("playBtn").transform.position);
        Assert.Equal(0.792f, GameObject.Find("mgBtn").transform.position.x, 3);
        Assert.Equal(0.5f, GameObject.Find("_bar").transform.position.x, 3);
        Assert.Equal(0.89f, GameObject.Find("achvmnt").transform.position.y, 3);

        Scenes.Tap("mgBtn");
        Assert.Equal(new[] { StorePage }, Host.OpenedUrls);
        // Play goes through Loading to TruckSelection within 1.9 s and saves "True" under
        // CarNOpen.
        Scenes.Tap("playBtn");
        Host.Run(1.9f);
        Assert.Equal(new[] { "Splash", "JMenu", "Loading", "TruckSelection" }, Host.Loaded);
        Assert.Equal("True", PlayerPrefs.GetString("CarNOpen"));
        // A moment later the menu music object is gone and its static flag is cleared.
        Host.Run(0.1f);
        Assert.False(JMenu.bgPlaying);
        Assert.Null(GameObject.Find("BgSounds"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheMenuMusicPlaysOnceStopsAtDBgAndTheMenuSoundNeedsSoundAndATaggedCarOpensCarSelection()
    {
        Host.Reset();
        Scenes.Register();
        JMenu.bgPlaying = false;
        PlayerPrefs.SetInt("NoAdsBuy", 1);
        // Sound = 1 is what lets the menu sound play.
        PlayerPrefs.SetInt("Sound", 1);

        StartGame();
        AudioSource music = GameObject.Find("BgSounds").audio;
        Assert.Equal(1, music.volume);
        Assert.Contains("menu sound", Host.Played);
        // Loading the menu again does not start the music a second time; the same source keeps
        // playing.
        Host.LoadScene("JMenu");
        Host.Run(0.5f);
        Assert.Single(Host.Played, "menu music");
        Assert.True(music.isPlaying);

        // Setting DBg destroys the music object within 0.1 s. The == null check uses the engine's
        // overloaded equality for destroyed objects.
        PlayerPrefs.SetInt("DBg", 1);
        Host.Run(0.1f);
        Assert.True(music == null);
        Assert.False(JMenu.bgPlaying);

        // The click is offset by 100 px on each axis from the screen centre, where the zone tagged
        // play1 is placed.
        Scenes.Zone("car", 100, 100, 0).tag = "play1";
        Host.Click(640 + 100, 360 + 100);
        Assert.Equal("JCarSel", Host.Loaded.Last());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PlayShowsTheLoadingScreenItsLogoAndFirstDotBeforeTheGarageLoads()
    {
        Host.Reset();
        Scenes.Register();
        JMenu.bgPlaying = false;
        PlayerPrefs.SetInt("NoAdsBuy", 1);
        StartGame();
        // The extra 2.5 s lets the menu buttons settle before Play is tapped.
        Host.Run(2.5f);
        Scenes.Tap("playBtn");
        // 0.64 s after the tap Loading is the current scene: the text shows one dot and the logo
        // is fully transparent.
        Host.Run(0.64f);
        Assert.Equal("Loading", Host.Loaded.Last());
        TextMesh text = GameObject.Find("loadingText").GetComponent<TextMesh>();
        GUITexture logo = GameObject.Find("timuzlogo").guiTexture;
        float alpha = logo.color.a;
        Assert.Equal("Loading.", text.text);
        Assert.Equal(0, alpha);
        // At about 0.94 s the camera background is white, the text is black, and the logo is part
        // way through its fade-in.
        Host.Run(0.3f);
        Assert.Equal(Color.white, Camera.main.backgroundColor);
        Assert.Equal(Color.black, text.color);
        Assert.InRange(logo.color.a, 0.01f, 0.49f);
        // The fade stops at half opacity.
        Host.Run(0.5f);
        Assert.Equal(0.5f, logo.color.a, 3);
        // The second dot appears by about 1.64 s, and the garage is still not loaded.
        Host.Run(0.2f);
        Assert.Equal("Loading..", text.text);
        Assert.Equal("Loading", Host.Loaded.Last());
        // TruckSelection loads by about 1.84 s.
        Host.Run(0.2f);
        Assert.Equal("TruckSelection", Host.Loaded.Last());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheAlternateMenuTweensInItsButtonsThatOpenSettingsStoreAndTheGarage()
    {
        Host.Reset();
        Scenes.Register();
        // With isSignG true, the Google button takes its signed-in texture.
        GSConfig.isSignG = true;
        selectedBikeData.selectedbike = null;
        car_selection.LEVELNUMBER = 0;

        // Each pass reloads Menu, waits 4.1 s for the buttons to finish tweening, checks their
        // positions and taps one button. Settings and Store load straight away, so the next pass
        // starts from a fresh Menu.
        foreach (string button in new[] { "SettingsBtn", "store", "PlayBtn" })
        {
            Host.LoadScene("Menu");
            Host.Run(4.1f);
            Assert.Equal("signed in", GameObject.Find("Google").guiTexture.texture.name);
            Assert.Equal(0.7f, GameObject.Find("PlayBtn").transform.position.x, 3);
            Assert.Equal(0.86f, GameObject.Find("SettingsBtn").transform.position.x, 3);
            Assert.Equal(0.57f, GameObject.Find("store").transform.position.x, 3);
            Scenes.Tap(button);
        }
        // After the Play tap, Loading leads to TruckSelection within 1.3 s.
        Host.Run(1.3f);
        Assert.Equal(new[] { "Menu", "settingsnew", "Menu", "Store", "Menu", "Loading", "TruckSelection" }, Host.Loaded);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void SettingsBackGoesToTheMainMenuAfterAMomentMoreLogsAndTheOldSettingsHomeGoesToMenu()
    {
        Host.Reset();
        Scenes.Register();
        JMenu.bgPlaying = false;
        GSConfig.isSignG = false;
        PlayerPrefs.SetInt("NoAdsBuy", 1);
        StartGame();

        // After 1.6 s on the settings scene, its buttons respond to taps.
        Host.LoadScene("settingsnew");
        Host.Run(1.6f);
        Scenes.Tap("more");
        Assert.Contains("More", Host.Log);
        // Back waits between 0.5 s and 0.6 s before loading the main menu.
        Scenes.Tap("back");
        Host.Run(0.5f);
        Assert.Equal("settingsnew", Host.Loaded.Last());
        Host.Run(0.1f);
        Assert.Equal("JMenu", Host.Loaded.Last());

        // A small scene for the old settings screen: every texture is placed at y -1, and home
        // starts at x 0.52, before the settings component is added.
        Host.Scenes["settings"] = () =>
        {
            foreach (string n in new[] { "settingsBG", "production", "Mgames", "settingsTitle", "timuzlogo", "stuntmania", "G+", "web", "mute", "copyright", "reset", "FB", "twitter" })
                Scenes.Tex(n, 0, -1);
            Scenes.Tex("home", 0.52f, -1);
            Scenes.Obj("settings").AddComponent<settings>();
        };
        Host.LoadScene("settings");
        Host.Run(3.5f);
        // After 3.5 s, home has moved up to y 0.13, where a tap reaches it.
        Assert.Equal(0.13f, GameObject.Find("home").transform.position.y, 3);
        Scenes.Tap("home");
        Assert.Equal("Menu", Host.Loaded.Last());
        Assert.Empty(Host.Errors);
    }
}
