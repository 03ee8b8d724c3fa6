/*
 * Runs the level-complete screen. On start it grades the finish time from
 * JControlledCar.timeseconds into a star tier and a level score, adds that score to the saved
 * total in PlayerPrefs, and raises the saved unlocked-level count when the next level is higher.
 * It then looks up named GUITexture objects in the scene, sizes each one from the screen size, and
 * slides them into place with iTween. Update passes each press to MovementControl, which tests it
 * against the button rectangles and loads the chosen scene, while OnGUI draws the saved total and
 * this level's score.
 */
using UnityEngine;

public class Levelcomplete : MonoBehaviour {
	
	#region FACEBOOK
	
	private GUITexture background;
	
	private GUITexture rateUs;
	
	private GUITexture lboard;

	private GUITexture google;

	private GUITexture achiev;

	private GUITexture home;

	private GUITexture retry;

	private GUITexture lvlcombox;
	
	private GUITexture next;

	private GUITexture title;

	private GUITexture mgames;

	private GUITexture fb;

	private GUITexture lvltext;

	private GUITexture star1;
	private GUITexture star2;
	private GUITexture star3;

	private GUITexture scoretxt;

	private GUITexture totalscoretxt;

	private GUITexture scoretxtbox;

	private GUITexture totalscoretxtbox;

	private GUITexture notSignedIn;
	public Texture2D GsignedIn;

	/// <summary>
	/// Set to the level just finished in Start, and incremented by one when the Next button is
	/// pressed.
	/// </summary>
	public static int nextlevel;

	/// <summary>
	/// showRating sets just one of these flags, chosen by the finish time, and Start slides in only
	/// the star image that matches it.
	/// </summary>
	private bool draw2Stars;
	private bool draw3Stars;
	private bool draw1Stars;

	private float _totalSecs;
	private int Score;


	/// <summary>
	/// Set by showRating to 100, 200 or 500, then added to the saved total in Start and drawn each
	/// GUI pass in OnGUI.
	/// </summary>
	private int levelscore;

	#endregion
	
	#region VARIABLES
	
	public static bool levelcomplete;

	
	/// <summary>
	/// One past the level just finished; it is written to LevelsUnlocked only when larger than the
	/// stored value.
	/// </summary>
	public static int unlocklevel;
	public static int maxunlocked;
	bool scoreDelay;
	public Font scoreFont;

	private bool rateUsclicked;
	private bool mgamesclicked;

	#endregion
	
	#region VECTORINITIALIZERS
	
	/// <summary>
	/// Targets for the slide-in tweens, in viewport units; each tween uses only the x or only the y
	/// of its vector.
	/// </summary>
	private Vector3 _titlePos=new Vector3(.12f,.79f,1f);
	private Vector3 _lvlconboxpos=new Vector3(.01f,.079f,1f);
	
	private Vector3 _homepos=new Vector3(.61f,.05f,1f);
	private Vector3 _retrypos=new Vector3(.48f,.05f,1f);
	private Vector3 _mgamespos=new Vector3(.85f,.05f,1f);
	private Vector3 _nextpos=new Vector3(.73f,.05f,1f);
	
	private Vector3 _fbpos=new Vector3(.42f,.25f,1f);
	
	private Vector3 _scoretxtpos=new Vector3(.45f,.45f,1f);
	private Vector3 _totalscoretxtpos=new Vector3(.44f,.35f,1f);
	private Vector3 _scoretxtboxpos=new Vector3(.45f,.43f,1f);
	private Vector3 _totalscoretxtboxpos=new Vector3(.45f,.43f,1f);
	
	private Vector3 _lvltxtpos=new Vector3(.06f,.75f,1f);
	
	private Vector3 _lboardpos=new Vector3(.2f,.07f,1f);
	private Vector3 _googlepos=new Vector3(.1f,.21f,2f);
	private Vector3 _achpos=new Vector3(.12f,.07f,1f);
	private Vector3 _ratepos=new Vector3(.2f,.5f,1f);
	
	private Vector3 _star1pos=new Vector3(.42f,.64f,1f);
	private Vector3 _star2pos=new Vector3(.42f,.64f,1f);
	private Vector3 _star3pos=new Vector3(.42f,.64f,1f);
	
	#endregion
	/// <summary>
	/// A single style object, reset with the current font size, colour and font on every OnGUI
	/// call.
	/// </summary>
	GUIStyle textStyle = new GUIStyle();
	// Use this for initialization
	void Start () {
		
		levelcomplete=true;

		if (JControlledCar.currentlevel == 2) {
		}
		if (JControlledCar.currentlevel == 5) {
		
		}
		// For example, currentlevel 3 gives nextlevel 3 and unlocklevel 4.
		nextlevel=JControlledCar.currentlevel;
		unlocklevel=nextlevel;
		unlocklevel++;
		// showRating must run before the score is saved, because it is what sets levelscore;
		// called later, 0 would be added to the total.
		showRating ();
		// PlayerPrefs.GetInt returns 0 for a key that has never been set, so the first completion
		// starts the total at this level's score.
		PlayerPrefs.SetInt (gameEnum.Score, PlayerPrefs.GetInt (gameEnum.Score) + levelscore);
		// The count only ever rises: with 6 levels stored, finishing level 3 gives 4, and nothing
		// is written.
		if(unlocklevel > PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
	    {
		     PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,unlocklevel);
		}
		print(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		
		
	
     	// Each lookup needs a scene object with exactly this name and a GUITexture; if one is
     	// missing, the next line throws.
     	rateUs=GameObject.Find("completetext").guiTexture;
		
		// Sizes come from Screen.width so buttons scale with resolution; at 1280 px wide this is
		// 128 by about 150.6 px.
		rateUs.pixelInset=new Rect(0f,0f,Screen.width/10,Screen.width/8.5f);
		
		title=GameObject.Find("title").guiTexture;
		
		title.pixelInset=new Rect(0f,0f,Screen.width/4,Screen.height/10);
		
		next=GameObject.Find ("nextlevel").guiTexture;
		next.pixelInset=new Rect(0f,0f,Screen.width/9,Screen.width/10);
		
		home=GameObject.Find("home").guiTexture;
		
		home.pixelInset=new Rect(0f,0f,Screen.width/9,Screen.width/10);
		
		mgames=GameObject.Find ("mgames").guiTexture;
		
		mgames.pixelInset=new Rect(0f,0f,Screen.width/9,Screen.width/10);
		
		
		
		retry=GameObject.Find("retry").guiTexture;
		
		retry.pixelInset=new Rect(0f,0f,Screen.width/9,Screen.width/10);
		
		
		
		fb=GameObject.Find("fb").guiTexture;
		
		fb.pixelInset=new Rect(0f,0f,Screen.width/5,Screen.width/18);
		
		
		lvlcombox=GameObject.Find("innerbox").guiTexture;
		
		lvlcombox.pixelInset=new Rect(0f,0f,Screen.width/1.35f,Screen.height/1.1f);
		
		scoretxt=GameObject.Find("score").guiTexture;
		scoretxt.pixelInset=new Rect(0f,0f,Screen.width/7.5f,Screen.width/16);
		
		totalscoretxt=GameObject.Find("totalscore").guiTexture;
		totalscoretxt.pixelInset=new Rect(0f,0f,Screen.width/6,Screen.width/18);
		
		scoretxtbox=GameObject.Find("scorebox").guiTexture;
		scoretxtbox.pixelInset=new Rect(0f,0f,Screen.width/7,Screen.width/26);
		
		totalscoretxtbox=GameObject.Find("totalscorebox").guiTexture;
		totalscoretxtbox.pixelInset=new Rect(0f,0f,Screen.width/7,Screen.width/26);
		
		lboard=GameObject.Find("lBorad").guiTexture;
		
		lboard.pixelInset=new Rect(0f,0f,Screen.width/9,Screen.width/10);
		
		google=GameObject.Find("google").guiTexture;
		
		google.pixelInset=new Rect(0f,0f,Screen.width/5f,Screen.width/23);
		
		achiev=GameObject.Find("Achievements").guiTexture;
		
		achiev.pixelInset=new Rect(0f,0f,Screen.width/9,Screen.width/10);
		
		
		
		star1=GameObject.Find("1star").guiTexture;
		star1.pixelInset=new Rect(0f,0f,Screen.width/6,Screen.height/10);
		
		star2=GameObject.Find("2star").guiTexture;
		star2.pixelInset=new Rect(0f,0f,Screen.width/6,Screen.height/10);
		
		star3=GameObject.Find("3star").guiTexture;
		star3.pixelInset=new Rect(0f,0f,Screen.width/6,Screen.height/10);
		print ("Gservices00");


		
		// The title fades in, grows with an elastic ease and drops to y 0.79 at once, while the
		// other elements wait 1 s and then slide along one axis.
		iTween.FadeTo(title.gameObject,iTween.Hash("alpha",1,"time",1,"delay",.2,"easetype","easeincubic"));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",.1,"y",.1,"time",1,"delay",0,"easetype","easeOutElastic"));
		iTween.MoveTo(title.gameObject,iTween.Hash("y",_titlePos.y,"time",1,"delay",0,"easetype","easeOutElastic"));
		
		iTween.MoveTo(lvlcombox.gameObject,iTween.Hash("y",_lvlconboxpos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		
		iTween.MoveTo(home.gameObject,iTween.Hash("x",_homepos.x,"time",1,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(retry.gameObject,iTween.Hash("x",_retrypos.x,"time",.75,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(mgames.gameObject,iTween.Hash("x",_mgamespos.x,"time",1.5,"delay",1,"easetype","easeOutQuint"));
		
		iTween.MoveTo(next.gameObject,iTween.Hash("x",_nextpos.x,"time",1.75,"delay",1,"easetype","easeOutQuint"));
		
		iTween.MoveTo(fb.gameObject,iTween.Hash("y",_fbpos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		
		iTween.MoveTo(scoretxt.gameObject,iTween.Hash("x",_scoretxtpos.x,"time",.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(totalscoretxt.gameObject,iTween.Hash("x",_totalscoretxtpos.x,"time",.5,"delay",1,"easetype","easeOutQuint"));
		
		iTween.MoveTo(scoretxtbox.gameObject,iTween.Hash("x",_scoretxtboxpos.x,"time",.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(totalscoretxtbox.gameObject,iTween.Hash("x",_totalscoretxtboxpos.x,"time",.5,"delay",1,"easetype","easeOutQuint"));
		
		iTween.MoveTo(lboard.gameObject,iTween.Hash("y",_lboardpos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		
		
		iTween.MoveTo(google.gameObject,iTween.Hash("x",_googlepos.x,"time",.5,"delay",1,"easetype","easeOutQuint"));
		
		iTween.MoveTo(achiev.gameObject,iTween.Hash("y",_achpos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		
		iTween.MoveTo(rateUs.gameObject,iTween.Hash("y",_ratepos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		
		
		// Only the star tier chosen by showRating is animated; the other two star images stay
		// where the scene placed them.
		if(draw1Stars)
			iTween.MoveTo (star1.gameObject, iTween.Hash ("x", _star1pos.x, "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		else if(draw2Stars)
			iTween.MoveTo (star2.gameObject, iTween.Hash ("x", _star2pos.x, "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		else if(draw3Stars)
			iTween.MoveTo (star3.gameObject, iTween.Hash ("x", _star3pos.x, "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		
		print ("Gservices01");
		print ("Gservices1");
		// Called after the lookups above, because it reads the google texture that was just
		// assigned.
		checklogin();
		print ("Gservices2");
		

		print ("Gservices3");

	}


	/// <summary>
	/// When GSConfig.isSignG is set, it swaps the sign-in button image for GsignedIn; each swap
	/// checks first that the object exists.
	/// </summary>
	void checklogin(){

		if(GSConfig.isSignG){
						if (google && google.guiTexture) {
								google.guiTexture.texture = GsignedIn;
							}
						if (notSignedIn && notSignedIn.guiTexture) {
								notSignedIn.guiTexture.texture = GsignedIn;
						}	
							
						}
	}


	void OnDisable()
	{
	}



	// Update is called once per frame
	void Update () {
		// A press is handed to MovementControl as a screen position in pixels.
		if(Input.GetMouseButtonDown(0))
		{
			//send a reference of the button you are clicking
			MovementControl(Input.mousePosition);
			
			
		}

				float minutesScore = 5;
				minutesScore -= Time.time;
				if (minutesScore <= 0) {
						scoreDelay = true;
						minutesScore = 5;
				}
		
		
	}
	
	
	/// <summary>
	/// Maps the absolute finish time in seconds to a tier. Up to 100 s gives 3 stars and 500, 101
	/// to 180 s gives 2 stars and 200, and over 180 s gives 1 star and 100. For example, 150 s
	/// gives 2 stars and 200. Exactly 100 counts as 3 stars, and exactly 180 as 2.
	/// </summary>
	void showRating(){
		
		//set rating on the bases of seconds from scriptJcontrollerCar
		print ("On ShowRating Fun");
		_totalSecs = Mathf.Abs (JControlledCar.timeseconds);
		print("time"+_totalSecs);
		if (_totalSecs > 100 && _totalSecs <= 180){
			draw2Stars = true;
			levelscore=200;}
		else if (_totalSecs >180) {
			draw1Stars = true;
			levelscore=100;}
			else if (_totalSecs <= 100) {
			print ("GREAT.....SHOW 5 STARS");
			draw3Stars = true;
			levelscore=500;}
	}
	
	/// <summary>
	/// Draws two labels each GUI pass, sized from screen width (1400 px gives a font size of 40).
	/// The upper label, at height/2.2, is this level's score; the lower, at height/1.75, is the
	/// saved total, which already includes it.
	/// </summary>
	void OnGUI()
	{
		textStyle.fontSize = Screen.width / 35;
		textStyle.normal.textColor = Color.black;
		textStyle.font = scoreFont;
		GUI.Label (new Rect (Screen.width/2, Screen.height/1.75f, 200, 100), "" + PlayerPrefs.GetInt(gameEnum.Score), textStyle);
		GUI.Label (new Rect (Screen.width/2, Screen.height/2.2f, 200, 100), "" + levelscore, textStyle);
	}
	
	
	/// <summary>
	/// Marks the player as signed in and swaps the button image, then checklogin repeats the swap
	/// through the flag it just set.
	/// </summary>
	void authenticationSucceededEvent( string param )
	{
		Debug.Log( "authenticationSucceededEvent: " + param );
		google.guiTexture.texture =GsignedIn;
		GSConfig.isSignG = true;
		checklogin();
	}
	
	
	#region MOBILE MOVEMENT CONTROL
	/// <summary>
	/// Tests the press against each button's screen rectangle in turn. The tests are independent
	/// ifs, so overlapping rectangles can fire more than one action. Home loads "Menu" directly,
	/// while Retry and Next go through the "Loading" scene after setting Loading.levelName.
	/// </summary>
	private void MovementControl(Vector2 position)
	{
		if(home.GetScreenRect().Contains(position))
		{			
			Application.LoadLevel("Menu");
		}
		if(retry.GetScreenRect().Contains(position))
		{
			newsmoothfollow.showbtns=false;;
			// Reloads the same level by name, for example "LEVEL3" when currentlevel is 3.
			Loading.levelName="LEVEL" + JControlledCar.currentlevel;; 
			Application.LoadLevel("Loading");
		}
		if(next.GetScreenRect().Contains(position))
		{
			
			
			// Advances nextlevel and flags selectedBikeData that the player came from this screen,
			// then routes through Loading to the "Truckselection" scene.
			nextlevel++;
			newsmoothfollow.showbtns=false;;
			selectedBikeData.cameFromLevelCompeter=true;
			Loading.levelName = "Truckselection";
			Application.LoadLevel("Loading"); 
			
		}
		
		// rateUsclicked keeps the store page from opening more than once while this screen
		// instance lives.
		if(rateUs.GetScreenRect().Contains(position)&&!rateUsclicked)
		{

			Application.OpenURL ("market://details?id=com.calvivia.bussimulator3d");
			rateUsclicked=true;
		}
		
		
		if(google.GetScreenRect().Contains(position))
		{
		}
		if(lboard.GetScreenRect().Contains(position))
		{
		}
		if(achiev.GetScreenRect().Contains(position))
		{
		}
		if(fb.GetScreenRect().Contains(position))
		{
		}
		
	}
	
	#endregion
	
}
