/*
 * Vehicle selection screen. Start records which buses are unlocked in PlayerPrefs from the
 * `LevelsUnlocked` count and hides lock overlays. Each click casts a ray from the main camera.
 * Hitting an unlocked bus stores its name in static `selectedbike` and then switches scene.
 * `cameFromLevelCompeter` chooses between going straight to the next level and going through the
 * loading scene.
 */
using UnityEngine;

public class selectedBikeData : MonoBehaviour {
	public static string selectedbike;
	private GameObject bus1;
	private GameObject bus2;
	private GameObject bus3;
	private GameObject bus4;
	private GameObject bus5;
	private GUITexture bg;
	private GUITexture fb;
	private GUITexture flightname,flightdetails ,store;
	private GUITexture unlockfour;
	private GUITexture unlockfive;
    private int bikesUnlocked;
	private RaycastHit hit = new  RaycastHit();
	private Ray ray=new Ray();
	private bool gplusClicked;

    public static bool cameFromLevelCompeter;
    void Start () {
		 bus1 = GameObject.Find("Bus1");
		  bus2 = GameObject.Find("Bus2");
		  bus3 = GameObject.Find("Bus3");
		  bus4 = GameObject.Find("Bus4");
		  bus5 = GameObject.Find("Bus5");
		  unlockfour = GameObject.Find("unlockfour").guiTexture;
		  unlockfive = GameObject.Find("unlockfive").guiTexture;
		SelectCar.clickCount=0;
		// The static instance is set here, so it is null until Start runs.
		mee = this;
        // The unlock thresholds are more than 3, 5 and 7 levels. For example, 6 levels sets the
        // Bus3 and Bus4 flags. These flags are only ever set to "true", never cleared.
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 3)
        {
            PlayerPrefs.SetString(gameEnum.Bus3unlocked, "true");
        }
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 5)
        {
            PlayerPrefs.SetString(gameEnum.Bus4unlocked, "true");
        }
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 7)
        {
            PlayerPrefs.SetString(gameEnum.Bus5unlocked, "true");
        }
		print ("Unity**** G+ clicked"+PlayerPrefs.GetString (gameEnum.gplusclicked));
		if(PlayerPrefs.GetString (gameEnum.Bus2unlocked)== "true")
		           {
		           }
		checkBikesLockStatus ();
	}

    public static selectedBikeData mee;
	void move(Vector2 position)
	{

	}
	void Update()
	{
        if (Input.GetMouseButtonDown(0))
        {
            move(Input.mousePosition);
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100))
            {
                // The match is case-sensitive: clicked objects must be named "bus1" and so on,
                // while the stored value is "Bus1".
                if (hit.transform.name == "bus1")
                {

                    selectedbike = "Bus1";
                    goToOtherLevel ();
                }
                if (hit.transform.name == "bus2")
                {

                    selectedbike = "Bus2";
					goToOtherLevel ();
                }
                // These gates repeat the thresholds from Start, so a locked bus ignores clicks.
                if (hit.transform.name == "bus3"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3)
                {

                    selectedbike = "Bus3";
					goToOtherLevel ();
                }
                if (hit.transform.name == "bus4" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 5)
                {

                    selectedbike = "Bus4";
					goToOtherLevel ();
                }
                if (hit.transform.name == "bus5"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>7)
                {

                    selectedbike = "Bus5";
					goToOtherLevel ();
                }
            }
        }
        // Lock overlays are re-checked against PlayerPrefs every frame.
        checkBikesLockStatus();
       
	}
	void goToOtherLevel(){
        
        // The flag is cleared after use, so later selections go through the loading scene.
        if (cameFromLevelCompeter)
        {
            // For example, a `nextlevel` of 4 loads the scene "LEVEL4".
            Application.LoadLevel("LEVEL"+Levelcomplete.nextlevel);
            cameFromLevelCompeter = false;
        }
        else
        {
            // The target scene name is stored in `Loading.levelName` before the Loading scene
            // opens.
            Loading.levelName = "LEVELSELECTION";
            Application.LoadLevel("Loading");
        }
	}
    /// <summary>
    /// Only the Bus4 and Bus5 overlays exist. More than 3 levels changes nothing here.
    /// </summary>
    public void checkBikesLockStatus()
    {
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 3)
        {
        }
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 5)
        {
            unlockfour.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 7)
        {
            unlockfive.gameObject.SetActive(false);
        }
    }
    public static void unlockShareBike()
    {
    }
}
