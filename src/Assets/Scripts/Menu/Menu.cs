/*
 * Runs the main menu scene: Start finds each menu GUITexture by object name, sizes it from the
 * screen width, and slides or fades it into place with staggered iTween animations. It then
 * applies the sign-in state held in GSConfig.isSignG. Update hit-tests each left click against the
 * play, settings and store textures, using the textures Start looked up, and a hit loads another
 * scene. authenticationSucceededEvent sets the shared sign-in flag and reruns checklogin so the
 * icons update.
 */
using UnityEngine;
using System.Collections;

public class menu : MonoBehaviour
{
	GUITexture menuBg;
	GUITexture title;
	GUITexture playBtn;
	GUITexture settingsBtn;
	GUITexture rateUsBtn,lBoard,achivements,google;
	GUITexture parking,dlogo;
	GUITexture store;
	GUITexture notSignedIn;
	public Texture2D GsignedIn;
	GUITexture moregames;
	GUITexture box;
	//Position varibles for MenuScene
	Vector3 _playPos = new Vector3(0.7f,0.08f,2);
	Vector3 _titlePos =new Vector3(0.585f,0.6f,1);
	Vector3 _parkPos =new Vector3(0.145875f,0.7f,1);
	Vector3 _dlogPos =new Vector3(0.145875f,0.8f,1);
	Vector3 _settingsPos = new Vector3(0.86f,0.1f,0);
	Vector3 _mGamesPos = new Vector3(0.71f,0.1f,0);
	Vector3 _achivementsPos = new Vector3(0,0.75f,1);
	Vector3 _lBoardsPos = new Vector3(0.28f,0.75f,1);
	Vector3 _googlePos = new Vector3(0.09f,0.8f,1);
	Vector3 _storePos = new Vector3(0.57f, 0.08f,1);
	Vector3 _noadPos = new Vector3(0.88f, 0.88f,1);
	Vector3 _boxpos = new Vector3(0.4f,0.05f,0);

	bool mgamesclicked;
	bool rateUsclicked;
	
	void Start () 
	{
		
		menuBg =GameObject.Find("MenuBg").guiTexture;
		// pixelInset starts at (0,0) and takes its size from the screen, so on 1280x720 the
		// background is 1280x720 and the play button is 160x160.
		menuBg.pixelInset = new Rect (0f, 0f, Screen.width, Screen.height);
		
		playBtn= GameObject.Find("PlayBtn").guiTexture;
		playBtn.pixelInset = new Rect (0f,0f,Screen.width/8,Screen.width/8);
		
		settingsBtn=GameObject.Find("SettingsBtn").guiTexture;
		settingsBtn.pixelInset = new Rect (0f,0f,Screen.width/8,Screen.width/10);
		
			
		rateUsBtn=GameObject.Find("rateUs").guiTexture;
		// Heights also use Screen.width, so shapes keep their ratio when only the height changes;
		// 1280/15 is integer division and gives 85.
		rateUsBtn.pixelInset = new Rect (0f,0f,Screen.width/4.75f,Screen.width/15);
		
		store=GameObject.Find("store").guiTexture;
		store.pixelInset = new Rect (0f,0f,Screen.width/9,Screen.width/10);
		
		title = GameObject.Find("Title").guiTexture;
		title.pixelInset = new Rect ( 0f, 0f, Screen.width/3f, Screen.width/5);
		
		lBoard = GameObject.Find("lBoard").guiTexture;
		lBoard.pixelInset = new Rect ( 0f, 0f, Screen.width/9, Screen.width/10);
		
		achivements = GameObject.Find("Achivements").guiTexture;
		achivements.pixelInset = new Rect ( 0f, 0f, Screen.width/9, Screen.width/10);
		
		google = GameObject.Find("Google").guiTexture;
		google.pixelInset = new Rect ( 0f, 0f, Screen.width/5f, Screen.width/23);
		
		moregames = GameObject.Find("mgames").guiTexture;
		moregames.pixelInset = new Rect(0f, 0f, Screen.width / 8.5f, Screen.width / 9);

		box = GameObject.Find("box").guiTexture;
		box.guiTexture.pixelInset = new Rect(0f, 0f, Screen.width / 4.25f, Screen.width /4);

		// Delays stagger the entrance: title and background at once, then play, rate-us and box at
		// 1 s, google and store at 1.5 s, moregames at 1.75 s, leaderboard and achievements at 1.8
		// s, settings at 2 s.
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", .2, "easetype", "easeincubic"));
		iTween.ScaleTo(title.gameObject, iTween.Hash("x", 0.1, "y", 0.1, "time", 1, "delay", 0, "easetype", "easeOutElastic"));
		iTween.MoveTo(title.gameObject, iTween.Hash("y",_titlePos.y , "time", 1, "delay", 0, "easetype", "easeOutElastic"));
		
		iTween.MoveTo(playBtn.gameObject, iTween.Hash("x",_playPos.x , "time", 1, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(settingsBtn.gameObject, iTween.Hash("x",_settingsPos.x , "time", 2, "delay", 2, "easetype", "easeOutQuint"));
		iTween.MoveTo(rateUsBtn.gameObject, iTween.Hash("y",_noadPos.y, "time", .8, "delay",1, "easetype", "EaseInOutElastic"));
		iTween.MoveTo(lBoard.gameObject, iTween.Hash("x",_lBoardsPos.x,"y",_lBoardsPos.y,"time",1,"delay",1.8,"easetype","EaseInOutElastic"));
			iTween.MoveTo(achivements.gameObject, iTween.Hash("x",_achivementsPos.x,"y",_achivementsPos.y,"time",1.2,"delay",1.8,"easetype","EaseInOutElastic"));
			iTween.MoveTo(google.gameObject, iTween.Hash("x",_googlePos.x,"y",_googlePos.y,"time",.5,"delay",1.5,"easetype","easeOutBack"));
			iTween.FadeTo(google.gameObject, iTween.Hash("alpha", 1, "time", .5, "delay", 1.5, "easetype", "easeInOutCirc"));
			iTween.MoveTo(store.gameObject, iTween.Hash("x",_storePos.x , "time", 1, "delay", 1.5, "easetype", "easeOutQuint"));
			iTween.MoveTo(moregames.gameObject, iTween.Hash("x", _mGamesPos.x, "time", 2, "delay", 1.75, "easetype", "easeOutQuint"));
			iTween.MoveTo(box.gameObject, iTween.Hash("y", _boxpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		
		iTween.FadeTo(menuBg.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", .2, "easetype", "easeincubic"));

		checklogin();
	
	}

	void OnDisable()
	{
		
	}
	
	/// <summary>
	/// Acts only when the flag is set; otherwise achievements and leaderboard keep the active state
	/// the scene gave them.
	/// </summary>
	void checklogin()
	{
		if (GSConfig.isSignG)
		{
			google.guiTexture.texture = GsignedIn;
			if (notSignedIn && notSignedIn.guiTexture)
				notSignedIn.guiTexture.texture = GsignedIn;	
			achivements.gameObject.SetActive(true);
			lBoard.gameObject.SetActive(true);
		}
	}

	void authenticationSucceededEvent ( string param )
	{
		Debug.Log ( "authenticationSucceededEvent: " + param );
		google.guiTexture.texture = GsignedIn;
		GSConfig.isSignG = true;
		checklogin();
	}
	public void showChartBoost()
	{
	}
	
	void Update()
	{
			if (Input.GetMouseButtonDown(0))
			{
				MovementControl(Input.mousePosition);
			}			
	}
			
	
	void MovementControl (Vector2 position)
	{	
		// Input.mousePosition and GetScreenRect both use screen pixels from the bottom-left. The
		// tests are separate ifs, so overlapping rects would request two loads. Loading.levelName
		// is static, so it survives the scene change for the Loading scene to read.
		if (playBtn.GetScreenRect().Contains(position))
		{
			Loading.levelName = "TruckSelection";
			Application.LoadLevel("Loading");
		}
		
		if (settingsBtn.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("settingsnew");	
			
		}
		if (store.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("Store");
		}
		
		
	}
	float y =0;

	public Color selectedOverColor;
	public GUIStyle mgames;

	GameObject tweenObject;
	bool nowShowBtn = false;
	void OnGUI()
	{
			// OnGUI can run several times per frame and each call starts another coroutine; the
			// flag becomes true 1.5 s after the first one.
			StartCoroutine(showBtn());
	}

	IEnumerator showBtn()
	{
		yield return new WaitForSeconds(1.5f);
		nowShowBtn = true;

	}
	
}
