/*
 * Drives a level-select scene of 3D tiles named "Level1" to "Level10". Start finds the tiles,
 * gives tile 1 the unlock texture and the others the lock texture, and then checkLevelsLockStatus
 * swaps in the unlock texture for every tile up to the saved LevelsUnlocked count. Each mouse
 * press is cast as a ray from the main camera. A hit on an unlocked tile stores its scene name in
 * selectedLevel, and goToOtherLevel loads that scene through the Loading scene unless the static
 * cameFromLevelCompeter flag is set.
 */
using UnityEngine;

public class Levelselection : MonoBehaviour {

	/// <summary>
	/// Holds a scene name of the form "LEVEL" plus the tile number, which Loading.levelName
	/// receives.
	/// </summary>
	public static string selectedLevel;
	private GameObject f1btns;
	private GameObject f2btns;
	private Shader shader1;
	Texture2D before;
	Texture2D after;
	/// <summary>
	/// The ray and hit are kept as fields and overwritten on each press.
	/// </summary>
	RaycastHit hit = new RaycastHit ();
	Ray  ray = new Ray ();
	GameObject level1;
	GameObject level2;
	GameObject level3;
	GameObject level4;
	GameObject level5;
	GameObject level6;
	GameObject level7;
	GameObject level8;
	GameObject level9;
	GameObject level10;

	/// <summary>
	/// Static so the static unlockShareBike can reach it; it is assigned in Start, so it stays null
	/// until a Start has run.
	/// </summary>
	private static GameObject fbShareButton;



	GameObject fiveUnlock;
	GameObject sevenUnlock;
	GameObject eightUnlock;
	GameObject nineUnlock;
	int bikesUnlocked;
	/// <summary>
	/// While true, the next tile selection only clears this flag and loads nothing; the selection
	/// after that loads normally.
	/// </summary>
	public static bool cameFromLevelCompeter;

	public static selectedBikeData mee;

	GameObject lockTex2;


	
	// Use this for initialization
	void Start () 
	{

		SelectCar.clickCount=0;
		// Both textures are loaded by name from a Resources folder; the "as" cast yields null if
		// an asset is missing or is not a Texture2D.
		before= Resources.Load("lock")as Texture2D;
		after=Resources.Load("unlock")as Texture2D;

		// Level 1 always shows the unlock texture and can be selected without checking saved
		// progress.
		level1=GameObject.Find("Level1");
		level1.transform.renderer.material.mainTexture=after;
		level2=GameObject.Find("Level2");
        level2.transform.renderer.material.mainTexture=before;
        level3=GameObject.Find("Level3");
        level3.transform.renderer.material.mainTexture=before;
        level4=GameObject.Find("Level4");
        level4.transform.renderer.material.mainTexture=before;
        level5=GameObject.Find("Level5");
        level5.transform.renderer.material.mainTexture=before;
		level6=GameObject.Find("Level6");
		level6.transform.renderer.material.mainTexture=before;
		level7=GameObject.Find("Level7");
		level7.transform.renderer.material.mainTexture=before;
		level8=GameObject.Find("Level8");
		level8.transform.renderer.material.mainTexture=before;
		level9=GameObject.Find("Level9");
		level9.transform.renderer.material.mainTexture=before;
		level10=GameObject.Find("Level10");
		level10.transform.renderer.material.mainTexture=before;

		fiveUnlock=GameObject.Find("5Unlock");
		sevenUnlock=GameObject.Find("7Unlock");
		eightUnlock=GameObject.Find("8Unlock");
		nineUnlock=GameObject.Find("9Unlock");
		fbShareButton=GameObject.Find("fbshare");
		// Must run after the tile lookups above, since it writes to their materials.
		checkLevelsLockStatus();
		
	}

void move(Vector2 position){
		
	}
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			move(Input.mousePosition);
			
			
			// Only colliders within 100 units of the main camera register a hit.
			ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray,out hit,100.0f))
			{
				// Tiles are matched by exact object name. Level n opens only when the saved count
				// is at least n; with 4 stored, Levels 1 to 4 respond and the rest ignore the
				// press.
				if(hit.transform.name=="Level1"){
					selectedLevel = "LEVEL1";
					print (selectedLevel+"got selected");
					goToOtherLevel ();
				}
				
				if(hit.transform.name=="Level2"){
					if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 2) {
						level2.transform.renderer.material.mainTexture=after;
						selectedLevel = "LEVEL2";
						goToOtherLevel ();
					}
				}
				
				if(hit.transform.name=="Level3"){
					
					if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 3) {
						level3.transform.renderer.material.mainTexture=after;
						selectedLevel = "LEVEL3";
						goToOtherLevel ();
					}
				}
				
				if(hit.transform.name=="Level4"){
					if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 4) {
						
						level4.transform.renderer.material.mainTexture=after;
						selectedLevel = "LEVEL4";
						goToOtherLevel ();
					}

				}
				
				if(hit.transform.name=="Level5"){
					if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 5) {
						
						level5.transform.renderer.material.mainTexture=after;
						selectedLevel = "LEVEL5";
						goToOtherLevel ();
					}
				}
				if(hit.transform.name=="Level6"){
					if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 6) {
						level6.transform.renderer.material.mainTexture=after;
						selectedLevel = "LEVEL6";
						goToOtherLevel ();
					}
				}
				if(hit.transform.name=="Level7"){
					if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 7) {
						level7.transform.renderer.material.mainTexture=after;
						selectedLevel = "LEVEL7";
						goToOtherLevel ();
					}
				}
				if(hit.transform.name=="Level8"){
					if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 8) {
						level8.transform.renderer.material.mainTexture=after;
						selectedLevel = "LEVEL8";
						goToOtherLevel ();
					}
				}
				if(hit.transform.name=="Level9"){
					if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 9) {
						level9.transform.renderer.material.mainTexture=after;
						selectedLevel = "LEVEL9";
						goToOtherLevel ();
					}
				}
				if(hit.transform.name=="Level10"){
					if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 10) {
						level10.transform.renderer.material.mainTexture=after;
						selectedLevel = "LEVEL10";
						goToOtherLevel ();
					}
				}
				
				
				// Logs the name of whatever was hit, including objects that are not tiles.
				print(hit.transform.name+"hit.transform.name");
			}
		}		
		
	}

	/// <summary>
	/// Either consumes the cameFromLevelCompeter flag or loads the selected level, never both on
	/// the same call.
	/// </summary>
	void goToOtherLevel(){
		if(cameFromLevelCompeter){
			cameFromLevelCompeter=false;
		}else{
			Loading.levelName = selectedLevel;
			Application.LoadLevel ("Loading");
		}
	}
	/// <summary>
	/// GetInt returns 0 when LevelsUnlocked has never been saved, so on a fresh install only Level
	/// 1 shows as unlocked. With 7 stored, tiles 2 to 7 get the unlock texture.
	/// </summary>
	public void checkLevelsLockStatus(){
		lockTex2 = GameObject.Find ("fbshare");
		GameObject lockTex3 = GameObject.Find ("lock3");
		GameObject lockTex4 = GameObject.Find ("lock4");
		GameObject	lockTex5= GameObject.Find ("lock5");

		if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 2) {
			level2.transform.renderer.material.mainTexture=after;
		}
		if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 3) {
			level3.transform.renderer.material.mainTexture=after;
		}
		if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 4) {
			level4.transform.renderer.material.mainTexture=after;
		}
		if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 5) {
			level5.transform.renderer.material.mainTexture=after;
		}
		if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 6) {
			level6.transform.renderer.material.mainTexture=after;
		}
		if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 7) {
			level7.transform.renderer.material.mainTexture=after;
		}
		if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 8) {
			level8.transform.renderer.material.mainTexture=after;
		}
		if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 9) {
			level9.transform.renderer.material.mainTexture=after;
		}
		if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 10) {
			level10.transform.renderer.material.mainTexture=after;
		}
		print ("gameenum" + PlayerPrefs.GetInt (gameEnum.LevelsUnlocked));
	}

	/// <summary>
	/// Hides the share button found in Start, so it relies on Start having run and having found
	/// "fbshare".
	/// </summary>
	public static void unlockShareBike(){
		GameObject lockTex2 =GameObject.Find ("lock2");
		fbShareButton.SetActive (false);
	}
}
