/*
 * Drives the main menu: on start it sizes each menu GUITexture as a fraction of the screen,
 * records the two pose positions and uses Invoke to queue the entry animation and an ad. Each
 * frame it raycasts from the main camera for tagged 3D objects and, on mouse release, tests the
 * screen rectangles of the play and more-games buttons. Pressing play punches the button, then
 * stores TruckSelection as the Loading scene's target and loads Loading.
 */
using UnityEngine;
using System;


public class JMenu : MonoBehaviour {
	
	private GUITexture _achvmnt;
    private GUITexture _leader;
	private GUITexture bar;
	private GUITexture menubg;
	private GUITexture play_btn;
	private GUITexture mg_btn;
	/// <summary>
	/// Static, so the count carries across menu reloads for the whole session; each Start adds one.
	/// </summary>
	public static int showedtimes= 0;

	
	private Vector3 playBtn_Pos = new Vector3(0.368f,0.04f,0.0168457f);
	private Vector3 setting_pos = new Vector3(0.2056007f,0.04684448f,0.1455994f);
	private Vector3 mg_btn_pos = new Vector3(0.76f,0.71f,0.1455994f);
	private Vector3 _barPos = new Vector3(0,0.02999878f,0);


	public Transform targetPoint;
	public float smooth;

	private Vector3 newPosition;
	private Vector3 positionA;
	private Vector3 positionB;
	
	private GameObject pos1;
	private GameObject pos2;


    public static bool bgPlaying;

	
	private Vector3 storeGUiPos = new Vector3(0.93f,1f,1f);
	private GUITexture storeGui;
	private float buildTexPageWidth = 1280;
    private float buildTexPageHeight = 720;

    /// <summary>
    /// Scales a texture laid out for 1280x720 to the current screen; for example, width 437 on a
    /// 1920-wide screen gives 1920*437/1280 = 655.5 pixels. The inset origin stays at 0,0, so the
    /// texture is drawn from the object's position.
    /// </summary>
    private void GuiTextureSizer(GUITexture guitextureName, int textureWidth, int textureHeight)
    {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));

    }
	private void Start()
	{
        _achvmnt = GameObject.Find("achvmnt").guiTexture;
        // Insets are fractions of the current screen, so on 1280x720 this icon is 76.8 by 64.8
        // pixels.
        _achvmnt.pixelInset = new Rect(0, 0, Screen.width * 0.06f, Screen.height * 0.09f);
        _leader = GameObject.Find("leader").guiTexture;
        _leader.pixelInset = new Rect(0, 0, Screen.width * 0.06f, Screen.height * 0.09f);
        showedtimes++;
        PlayerPrefs.GetInt("Sound", 0);
        PlayerPrefs.SetInt("DBg", 0);

        bar = GameObject.Find("_bar").guiTexture;
        bar.pixelInset = new Rect(0, 0, Screen.width, Screen.height * 0.12f);
        menubg = GameObject.Find("menu_bg").guiTexture;
        menubg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        play_btn = GameObject.Find("playBtn").guiTexture;
        play_btn.pixelInset = new Rect(0, 0, Screen.width * 0.16f, Screen.height * 0.06f);
        mg_btn = GameObject.Find("mgBtn").guiTexture;
        mg_btn.pixelInset = new Rect(0, 0, Screen.width * 0.16f, Screen.height * 0.06f);
		
		// Only the world positions of the pose objects are kept, and if either object is missing,
		// Find returns null and the next lines throw.
		pos1= GameObject.Find("pose1");
		pos2= GameObject.Find("pose2");
		positionA= (new Vector3(pos1.transform.position.x, pos1.transform.position.y, pos1.transform.position.z));
		positionB= (new Vector3(pos2.transform.position.x, pos2.transform.position.y, pos2.transform.position.z));
		newPosition = transform.position;
		newPosition = positionA;

        globalVar.totalScore = (int)PlayerPrefs.GetFloat("AllDaysEarning");
		// With these delays the entry tweens start after 0.5 s and the ad after 2 s, so the menu
		// is already animating in before the ad call.
		Invoke("addDelayMenu" , 2f);

        Invoke("ShowMenu", 0.5f);
	}
	void addDelayMenu()
	{
		GameConfigs.mee.ShowAd();
		Debug.Log("Ad menu");
	}

    private void ShowMenu()
    {
        // The delays are staggered: the icons move at once, the bar at 0.5 s, play at 0.7 s and
        // more-games at 0.9 s, each over 1 s, and the targets are viewport coordinates.
        iTween.MoveTo(mg_btn.gameObject, iTween.Hash("y", 0.070, "x", 0.792, "z", mg_btn_pos.z, "time", 1f, "delay", 0.9, "easetype", iTween.EaseType.easeInStrong));
        iTween.MoveTo(play_btn.gameObject, iTween.Hash("x", 0.6, "y", 0.07, "time", 1f, "delay", 0.7, "easetype", iTween.EaseType.easeInStrong));
        iTween.MoveTo(bar.gameObject, iTween.Hash("x", 0.5, "z", _barPos.z, "time", 1f, "delay", 0.5, "easetype", iTween.EaseType.easeInStrong));
        iTween.MoveTo(_achvmnt.gameObject, iTween.Hash("y", 0.89f, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeInStrong));
        iTween.MoveTo(_leader.gameObject, iTween.Hash("y", 0.89f, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeInStrong));
        
    }

	private void Update()
	{
		ButtonAction();
        // The GUI buttons fire on mouse release, while ButtonAction reacts to the press.
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            Mouseclicked(Input.mousePosition);
        }
        
	}
	
	private void settingsload()
	{
        Application.LoadLevel("settingsnew");
	}
	
	private void playload()
	{
       newPosition = positionB;
		Loading.levelName = "TruckSelection";
        PlayerPrefs.SetString("CarNOpen", "True");
		Application.LoadLevel("Loading");
	}
    void Mouseclicked(Vector3 pos)
    {
        if (mg_btn.GetScreenRect().Contains(pos))
        {
            print("U CLICKED ON MOREGAMES");
            GameConfigs.mee.ShowMoreGames();
            iTween.PunchScale(mg_btn.gameObject, iTween.Hash("x", 0.05f, "y", 0.06f, "time", 0.5, "delay", 0));
        }

        if (play_btn.GetScreenRect().Contains(pos))
        {
            iTween.PunchScale(play_btn.gameObject, iTween.Hash("x", 0.05f, "y", 0.06f, "time", 0.5, "delay", 0));
            // The 0.6 s delay lets the 0.5 s punch finish before the scene changes.
            Invoke("playload", 0.6f);
        }
    }
	
	private void PositionChanging() 
	{
		if(Input.GetKeyDown(KeyCode.Q))
		{
			newPosition = positionA;
		}
		if(Input.GetKeyDown(KeyCode.E))
		{
			newPosition = positionB;	
		}
	transform.position = Vector3.Lerp(transform.position, newPosition, smooth*Time.deltaTime);
	}
	
	private void ButtonAction()
    {
		 Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		 RaycastHit hit;
		
		// Casts up to 5000 units from the main camera through the mouse; a play1-tagged hit on the
		// frame of a left press opens JCarSel.
		if ( Physics.Raycast ( ray, out hit, 5000 ) && hit.transform.tag == "play1" && Input.GetMouseButtonDown(0) )
		{
			Application.LoadLevel("JCarSel");
		}
		if ( Physics.Raycast ( ray, out hit, 5000 ) && hit.transform.tag == "play2" && Input.GetMouseButtonDown(0) )
		{
		}
	}	
}
