/*
 * A persistent startup object that requests an interstitial, downloads a promotions XML and loads
 * the JMenu scene. Start schedules RequestAdmob at 1 s and LoadMenu at 2 s, then parses the
 * downloaded text into menuAdImgPath, menuAdClickLink and the split st values that showOurAd hands
 * to ImageLoader.mee. ShowAd shows an interstitial, or a Unity Ads video when none is ready, but
 * not on its first call or after NoAdsBuy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;



public class GameConfigs : MonoBehaviour
{

    public static GameConfigs mee;
    public static bool LoadedNextScene;

    string menuAdImgPath = string.Empty;
    public string xmlPaths3 = "http://promo.example/promotions/MenuAdForAll_Android.xml";
    public int gameXML_ID = 10;
    bool needMenuAd;
    string[] MenuAdValue;
    int ourad;
    public XmlDocument xmlDoc;
    public static string menuAdClickLink = string.Empty;

    void Awake()
    {
        mee = this;
        DontDestroyOnLoad(gameObject);
    }

    IEnumerator Start()
    {
        Invoke("RequestAdmob", 1f);


        Invoke("LoadMenu", 2f);

        // isFirstTime stays 1 until ShowAd first runs and sets it to 2, so that first ShowAd call
        // shows nothing.
        if (!PlayerPrefs.HasKey("isFirstTime")) { PlayerPrefs.SetInt("isFirstTime", 1); };
        WWW www = new WWW(xmlPaths3);
        yield return www;
        if (www.error == null)
        {
            xmlparseNSetData(www.text);
        }
        else
        {
            Debug.Log("Unity XMl S3 ERROR111: " + www.error);
        }
    }
    void xmlparseNSetData(string wwwtext)
    {


        Debug.Log("need menu addddd" + needMenuAd);
        Debug.Log("link.. " + wwwtext);
        xmlDoc = new XmlDocument();
        // With a null resolver the document cannot fetch external entities or DTDs.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(wwwtext);
        XmlNode MenuPAd = xmlDoc.SelectNodes("gameconfigs/mpad")[0];
        if (MenuPAd.Attributes.GetNamedItem("need").Value == "true")
        {
            if (ImageLoader.mee.isPortraitGame)
                menuAdImgPath = MenuPAd.Attributes.GetNamedItem("portrait").Value;
            else
                menuAdImgPath = MenuPAd.Attributes.GetNamedItem("landscape").Value;
            needMenuAd = true;

            menuAdClickLink = MenuPAd.Attributes.GetNamedItem("linkto").Value;
            print("menu link to " + menuAdClickLink);
        }

        print("menu link to a ");
        // The node name is g plus gameXML_ID, e.g. gameconfigs/g10 for the default 10; its st
        // attribute split on '_' yields the values whose first item showOurAd passes to the image
        // loader.
        XmlNode gameConfigS3 = xmlDoc.SelectNodes("gameconfigs/g" + gameXML_ID)[0];
        MenuAdValue = (gameConfigS3.Attributes.GetNamedItem("st").Value).Split('_');

        if (!needMenuAd)
        {
            Debug.Log("Loading here");
            Invoke("LoadMenu", 2f);

        }

    }
    public void showOurAd()
    {

        if (Application.internetReachability != NetworkReachability.NotReachable && MenuAdValue != null)
            if (PlayerPrefs.GetInt("NoAdsBuy") != 1)
            {

                // Shows on the first eligible call, then skips two: ourad 0 loads and becomes 2,
                // the next calls take it to 1 and 0, and the fourth loads again.
                if (ourad == 0)
                {
                    ourad = 2;


                    ImageLoader.mee.loadImageForMenuAd(MenuAdValue[0], menuAdImgPath);

                }
                else { ourad--; }

            }
    }

    public void ShowMoreGames()
    {

        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }
    void LoadMenu()
    {
        // Makes the second scheduled call, from Start or from parsing, do nothing.
        if (LoadedNextScene) return;
        LoadedNextScene = true;
        Application.LoadLevel("JMenu");
    }
    void RequestAdmob()//<------PLEASE ADD Your ads id here <---
    {
        if (PlayerPrefs.GetInt("NoAdsBuy") != 1)
        {
            Prime31.AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_ID");
        }
    }

    public void ShowAd()
    {
        if ((PlayerPrefs.GetInt("isFirstTime") != 1) && (PlayerPrefs.GetInt("NoAdsBuy") != 1))
        //this means it is not first time, and also we did not bought any in app purchase item!    
        { 
            if (Prime31.AdMobAndroid.isInterstitalReady())
            {
                Prime31.AdMobAndroid.displayInterstital();
                // Requests the next interstitial two minutes after one is shown.
                Invoke("RequestAdmob", 120);
            }
            else
            {               
                UnityEngine.Advertisements.Advertisement.Show(null,null);
            }

        }            
        PlayerPrefs.SetInt("isFirstTime", 2);
            
    }
}
