/*
 * Drives a settings screen built from GUITexture elements. Start looks up each element by scene
 * object name, sizes it in pixels as a share of the screen, and starts iTween fade, scale and
 * slide-in animations. Update then checks every new left-button press against the back, sound and
 * more buttons. Back plays a punch animation and then loads the JMenu scene.
 */
using UnityEngine;

public class settingsnew : MonoBehaviour {



	/// <summary>
	/// These handles are filled by name lookups in Start, which expect each named object to exist
	/// and carry a GUITexture.
	/// </summary>
	private GUITexture settingmain;
	private GUITexture _box; 
	private GUITexture _f_b;
	private GUITexture _more;
	private GUITexture _sound;
	private GUITexture _back;
	private GUITexture vehicle;
	private GUITexture lboard;
	private GUITexture facebook;
	private GUITexture lvlcomtext;
	private GUITexture title;
	private GUITexture noAds;
	private GUITexture bribevia;
	
	/// <summary>
	/// These are viewport targets from 0 to 1 across the screen. Start reads only the y of
	/// _titlePos, _lboardpos, _noadPos and _timuzpos, as slide-in destinations.
	/// </summary>
	private Vector3 fbPos = new Vector3(0.16f, 0.23f, 3.0f);
	private Vector3 morePos = new Vector3 (0.705f, 0.2116556f, 2.0f);
	private Vector3 soundPos = new Vector3 (0.78f,0.2116556f,2.0f);
	private Vector3 _titlePos = new Vector3 (0.43f,0.88f, 1.0f);
	private Vector3 _lvlconboxpos=new Vector3(0.01f, 0.05f, 1.0f);

	private Vector3 _homepos = new Vector3(0.69f, 0.12f, 1.0f);




	private Vector3 _retrypos = new Vector3(0.23f, 0.388f, 1.0f);

	private Vector3 _mgamespos = new Vector3(0.68f, 0.12f, 1.0f);

	private Vector3 _mutepos = new Vector3(0.15f, 0.12f, 1.0f);

	private Vector3 _fbpos  =  new Vector3(0.15f, 0.38f, 1.0f);

	private Vector3 _lvlcomtxtpos = new Vector3(0.45f, 0.55f, 1.0f);


	
	private Vector3 _lvltxtpos = new Vector3(0.45f, 0.75f, 1.0f);
	
	private Vector3 _achpos = new Vector3(0.64f, 0.7f, 1.0f);
	
	private Vector3 _lboardpos = new Vector3(0.88f, 0.7f, 1.0f);
	
	private Vector3 _googlepos = new Vector3(0.69f, 0.71f, 1.0f);

	private Vector3 _noadPos = new Vector3(-0.1f, 0.38f, 1.0f);
	
	private Vector3 _timuzpos = new Vector3(0.64f, 0.35f, 1.0f);

	private Vector3 _copypos = new Vector3(0.64f, 0.02f, 1.0f);
	
	
	private bool mgamesclicked;
	
	void Start () {
		_box = GameObject.Find ("box").guiTexture;
		// With a zero offset, the inset's width and height set the drawn size in pixels, so the
		// box fills the screen. At 1280x720, settingmain comes to about 497 by 168 pixels.
		_box.pixelInset = new Rect (0, 0, Screen.width * 1.0f, Screen.height * 1.0f);
		
		settingmain = GameObject.Find ("settingmain").guiTexture;
		settingmain.pixelInset = new Rect (0, 0,Screen.width * 0.388f, Screen.height *0.234f);
		
		_more = GameObject.Find ("more").guiTexture;
		_more.pixelInset = new Rect (0, 0,Screen.width * 0.16f, Screen.height *0.06f);
		
		_sound = GameObject.Find ("sound").guiTexture;
		_sound.pixelInset = new Rect (0, 0,Screen.width * 0.16f, Screen.height *0.06f);
		
		_back = GameObject.Find ("back").guiTexture;
		_back.pixelInset = new Rect (0, 0,Screen.width * 0.11f, Screen.height *0.06f);
		
		vehicle = GameObject.Find ("vehicle").guiTexture;
		vehicle.pixelInset = new Rect (0, 0,Screen.width/2, Screen.height /1.3f);
		
		
		title = GameObject.Find ("title").guiTexture;
		// Height comes from the screen width, so the title keeps a near-fixed aspect.
		title.pixelInset = new Rect (0,0,Screen.width /9, Screen.width * 0.03f);
		
		lboard = GameObject.Find ("lBorad").guiTexture;
		lboard.pixelInset = new Rect (0, 0,Screen.width /9.5f, Screen.height /4);
		
		noAds = GameObject.Find ("gplus").guiTexture;
		// Both divisors are integers, so the size rounds down; a width of 1280 gives 98 by 91
		// pixels.
		noAds.pixelInset =new Rect (0,0,Screen.width/13,Screen.width/14);
		
		bribevia = GameObject.Find ("webaddress").guiTexture;
		bribevia.pixelInset = new Rect (0,0,Screen.width/4,Screen.width/12);
		
				// The title fades in after 0.2 s while it scales and slides over one second. The
				// next three tweens wait one second.
				iTween.FadeTo(title.gameObject, iTween.Hash("alpha",1,"time",1,"delay",0.2,"easetype", "easeincubic"));

			iTween.ScaleTo(title.gameObject, iTween.Hash("x", 0.1 ,"y",0.1, "time",1,  "delay", 0,"easetype", "easeOutQuint"));
			iTween.MoveTo(title.gameObject, iTween.Hash("y",_titlePos.y, "time", 1 ,"delay",0,"easetype","easeOutQuint"));
		
		iTween.MoveTo(lboard.gameObject, iTween.Hash("y",_lboardpos.y, "time", .5 ,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(noAds.gameObject, iTween.Hash("y",_noadPos.y ,"time",1,"delay",1,"easetype", "EaseInOutElastic"));
		iTween.MoveTo(bribevia.gameObject, iTween.Hash("y",_timuzpos.y, "time",.5,"delay",1,"easetype","easeOutQuint"));
	}
	
	void Update () {
		
		if(Input.GetMouseButtonDown(0))
		{
			// Input.mousePosition and GetScreenRect both use bottom-left pixel space, so no flip
			// is needed.
			MovementControl(Input.mousePosition);
		}
	}
	
	void shareload()
	{
		print ("U CLICKED ON SHARE");
	}
	
	void bachload()
	{
		Application.LoadLevel ("JMenu");
	}
	void MovementControl(Vector2 position){
		// Each button has its own if, so a press inside overlapping rects fires every match.
		if (_back.GetScreenRect ().Contains (position)) {
			iTween.PunchScale (_back.gameObject, iTween.Hash ("x", 0.05f, "y", 0.06f, "time", 0.5,"delay",0));
			// The 0.6 s delay outlasts the 0.5 s punch, so the punch finishes before the scene
			// changes.
			Invoke ("bachload",0.6f);
		}
		 if (_sound.GetScreenRect ().Contains (position)) {
		} 
		if (_more.GetScreenRect().Contains (position)) {
			Debug.Log ("More");
			iTween.PunchScale (_more.gameObject, iTween.Hash ("x", 0.05f, "y", 0.06f, "time", 0.5,"delay",0));
		}

		}
	}
