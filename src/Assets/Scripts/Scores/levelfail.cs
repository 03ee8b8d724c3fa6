/*
 * Shows the end-of-level screen and settles its score. Start adds levelscore to the saved total
 * and raises the saved unlocked-level count when the static unlocklevel is higher. It then sizes
 * every GUITexture from the screen and tweens them into place, along with at most one star group
 * chosen by the draw flags. showRating turns the absolute value of JControlledCar.timeseconds into
 * those flags and a score, so it must run before Start for its result to be saved and shown.
 * MovementControl hit-tests clicks to return to the menu or replay the current level.
 */
using UnityEngine;

public class levelfail : MonoBehaviour
{
	GUITexture background;
	GUITexture rateUs;
	GUITexture lboard;
	GUITexture google;
	GUITexture achiev;
	GUITexture home;
	GUITexture retry;
	GUITexture lvlcombox;
	GUITexture next;
	GUITexture title;
	GUITexture mgames;
	GUITexture fb;
	GUITexture lvltext;
	GUITexture star1;
	GUITexture star2;
	GUITexture star3;
	GUITexture scoretxt;
	GUITexture totalscoretxt,scoretxtbox,totalscoretxtbox;
	GUITexture notSignedIn;
	public Texture2D GsignedIn;
	int nextlevel;
	
	bool draw2Stars;
	bool draw3Stars;
	bool draw1Stars;
	float _totalSecs;
	
	//Score variables
	int Score;
	/// <summary>
	/// Credited to the saved total in Start; it stays 0 unless showRating has already set it to
	/// 100, 200 or 500.
	/// </summary>
	int levelscore = 0;
	/// <summary>
	/// Static, so values written before this scene loads are still there when Start reads
	/// unlocklevel.
	/// </summary>
	public static bool levelcomplete;
	public static int unlocklevel;
	public static int maxunlocked;
	
	
	//Position variables
	Vector3 _titlePos = new Vector3(0.12f,0.79f,1);
	Vector3 _lvlconboxpos = new Vector3(0.01f,0.079f,1);
	Vector3 _homepos = new Vector3(0.45f,0.11f,1);
	Vector3 _retrypos = new Vector3(0.3f,0.1f,1);
	Vector3 _mgamespos = new Vector3(0.6f,0.1f,1);
	Vector3 _nextpos = new Vector3(0.84f,0.15f,1);
	
	Vector3 _fbpos = new Vector3(0.15f,0.32f,1);
	Vector3 _scoretxtpos = new Vector3(0.15f,0.51f,1);
	Vector3 _totalscoretxtpos = new Vector3(0.15f,0.51f,1);
	Vector3 _scoretxtboxpos = new Vector3(0.15f,0.43f,1);
	Vector3 _totalscoretxtboxpos = new Vector3(0.15f,0.43f,1);
	Vector3 _lvltxtpos = new Vector3(0.36f,0.77f,1);
	Vector3 _lboardpos = new Vector3(0.01f,0.23f,1);
	Vector3 _googlepos = new Vector3(0.38f,0.23f,2);
	Vector3 _achpos = new Vector3(0.1f,0.23f,1);
	Vector3 _ratepos = new Vector3(0.2f,0.50f,1);
	
	/// <summary>
	/// All three star groups share one target; Start moves at most one of them there.
	/// </summary>
	Vector3 _star1pos = new Vector3(0.2f,0.58f,1);
	Vector3 _star2pos = new Vector3(0.2f,0.58f,1);
	Vector3 _star3pos = new Vector3(0.2f,0.58f,1);
	
	GUIStyle textStyle = new GUIStyle();
	bool scoreDelay;
	
	public Font scoreFont;
	bool rateUsclicked;
	bool mgamesclicked;
	
	void Start ()
	{
		//Calculating Level Score
		PlayerPrefs.SetInt(gameEnum.Score, PlayerPrefs.GetInt(gameEnum.Score) + levelscore);
		
		//Unlocking New Level In Storage
		if (unlocklevel > PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
		{
			// The saved count only rises here: with 5 saved and unlocklevel 3 it stays 5, and with
			// nothing saved GetInt returns 0, so any positive unlocklevel is stored.
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, unlocklevel);
		}
		print(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		
		background = GameObject.Find("BG").guiTexture;
		background.pixelInset = new Rect (0f, 0f, Screen.width, Screen.height);
		
		rateUs = GameObject.Find("completetext").guiTexture;
		rateUs.pixelInset = new Rect (0f, 0f,Screen.width/12, Screen.width/14);
		
		title = GameObject.Find("title").guiTexture;
		// The title height and the inner box follow Screen.height, unlike most items, so they
		// stretch with the screen height; on 1280x720 the inner box is about 948 by 655.
		title.pixelInset = new Rect (0f, 0f, Screen.width/4, Screen.height/10);
		
		next = GameObject.Find("nextlevel").guiTexture;
		next.pixelInset = new Rect (0f, 0f, Screen.width/8, Screen.width/20);
		
		home = GameObject.Find("home").guiTexture;
		home.pixelInset = new Rect (0f, 0f, Screen.width/9, Screen.width/10);

		mgames = GameObject.Find("mgames").guiTexture;
		mgames.pixelInset = new Rect (0f, 0f, Screen.width/9, Screen.width/10);
		

		retry = GameObject.Find("retry").guiTexture;
		retry.pixelInset = new Rect (0f, 0f, Screen.width/9, Screen.width/10);
		

		fb = GameObject.Find("fb").guiTexture;
		fb.pixelInset = new Rect (0f, 0f, Screen.width/7, Screen.width/19);
		
		lvlcombox = GameObject.Find("innerbox").guiTexture;
		lvlcombox.pixelInset = new Rect (0f, 0f, Screen.width/1.35f, Screen.height/1.1f);
		
		scoretxt = GameObject.Find("score").guiTexture;
		scoretxt.pixelInset = new Rect (0f, 0f, Screen.width/8, Screen.width/16);
		
		totalscoretxt = GameObject.Find("totalscore").guiTexture;
		totalscoretxt.pixelInset = new Rect (0f, 0f, Screen.width/4.5f, Screen.width/16);
		
		scoretxtbox = GameObject.Find("scorebox").guiTexture;
		scoretxtbox.pixelInset = new Rect (0f, 0f, Screen.width/10, Screen.width/16);
		
		totalscoretxtbox = GameObject.Find("totalscorebox").guiTexture;
		totalscoretxtbox.pixelInset = new Rect (0f, 0f, Screen.width/8, Screen.width/16);
		
		lvltext = GameObject.Find("leveltext").guiTexture;
		lvltext.pixelInset = new Rect (0f, 0f, Screen.width/4, Screen.width/20);
		
		lboard = GameObject.Find("lBorad").guiTexture;
		lboard.pixelInset = new Rect (0f, 0f, Screen.width/15, Screen.width/20);
		
		google = GameObject.Find("google").guiTexture;
		google.pixelInset = new Rect (0f, 0f, Screen.width/2.5f, Screen.width/5);
		
		achiev = GameObject.Find("Achievements").guiTexture;
		achiev.pixelInset = new Rect (0f, 0f, Screen.width/15, Screen.width/20);
		
		star1 = GameObject.Find("1star").guiTexture;
		star1.pixelInset = new Rect (0f, 0f, Screen.width/6, Screen.height/9);
		
		star2 = GameObject.Find("2star").guiTexture;
		star2.pixelInset = new Rect (0f, 0f, Screen.width/6, Screen.height/9);
		
		star3 = GameObject.Find("3star").guiTexture;
		star3.pixelInset = new Rect (0f, 0f, Screen.width/6, Screen.height/9);
		
		print("Gservices00");
		
		iTween.FadeTo(background.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", .2, "easetype", "easeincubic"));
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", .2, "easetype", "easeincubic"));
		
		iTween.ScaleTo(title.gameObject, iTween.Hash("x", 0.1, "y", 0.1, "time", 1, "delay", 0, "easetype", "easeOutElastic"));
		iTween.MoveTo(title.gameObject, iTween.Hash("y",_titlePos.y , "time", 1, "delay", 0, "easetype", "easeOutElastic"));
		
		iTween.MoveTo(lvlcombox.gameObject, iTween.Hash("y", _lvlconboxpos.y, "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(home.gameObject, iTween.Hash("x",_homepos.x , "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(retry.gameObject, iTween.Hash("x",_retrypos.x , "time", .75, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(mgames.gameObject, iTween.Hash("x",_mgamespos.x , "time", 1, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(next.gameObject, iTween.Hash("y",_nextpos.y , "time", 1.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(fb.gameObject, iTween.Hash("y",_fbpos.y , "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(scoretxt.gameObject, iTween.Hash("y",_scoretxtpos.y , "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(totalscoretxt.gameObject, iTween.Hash("y",_totalscoretxtpos.y , "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(scoretxtbox.gameObject, iTween.Hash("y",_scoretxtboxpos.y , "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(totalscoretxtbox.gameObject, iTween.Hash("y",_totalscoretxtboxpos.y , "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(lvltext.gameObject, iTween.Hash("x",_lvltxtpos.x , "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(lboard.gameObject, iTween.Hash("y",_lboardpos.y , "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(google.gameObject, iTween.Hash("y",_googlepos.y , "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(achiev.gameObject, iTween.Hash("y",_achpos.y , "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(rateUs.gameObject, iTween.Hash("y",_ratepos.y , "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		
		// The else-if chain checks one star first, so if several flags were set only the one-star
		// group would move.
		if (draw1Stars)
		{
			iTween.MoveTo(star1.gameObject, iTween.Hash("y",_star1pos.y , "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		}
		
		else if (draw2Stars)
		{
            iTween.MoveTo(star2.gameObject, iTween.Hash("y", _star2pos.y, "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		}
		
		else if (draw3Stars)
		{
            iTween.MoveTo(star3.gameObject, iTween.Hash("y", _star3pos.y, "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		}

		
		print("Gservices01");
		print("Gservices1");
		checklogin();
		print("Gservices2");
	}
	
	void checklogin()
	{
	}
	
	
	
	void OnDisable()
	{
	}
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
		
		// minutesScore is a local reset to 5 on every frame and reduced by the seconds since
		// startup; from 5 seconds on it drops to zero or below and is set back to 5, and the value
		// is gone when the method returns.
		float minutesScore = 5;
		minutesScore -= Time.time;
		if(minutesScore <= 0)
		{
			minutesScore = 5;
		}
		
		
	}
	void showRating()
	{
		print("On ShowRating Fun");
		
		// Abs makes a negative timer count like a positive one. Up to 30 s gives three stars and
		// 500, over 30 to 120 gives two stars and 200, and over 120 gives one star and 100; for
		// example, 45 s sets draw2Stars and 200. A NaN time matches no branch and changes nothing.
		_totalSecs = System.Math.Abs(JControlledCar.timeseconds);
		print("time"+_totalSecs);
		if (_totalSecs > 30 && _totalSecs <= 120)
		{
			draw2Stars = true;
			levelscore = 200;
		}
		else if (_totalSecs > 120)
		{
			draw1Stars = true;
			levelscore = 100;
		}
		else if (_totalSecs <= 30)
		{
			print("GREAT.....SHOW 5 STARS");
			draw3Stars = true;
			levelscore = 500;
		}
	}
	
	void OnGUI()
	{
		
		// The style is reapplied on every OnGUI call: size 20, white text, scoreFont.
		textStyle.fontSize=20;
		textStyle.normal.textColor=Color.white;
		textStyle.font=scoreFont;
	}
	
	void authenticationSucceededEvent ( string param )
	{
	}
	
	void MovementControl (Vector2 position)
	{
		if (home.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("Menu");
		}
		
		if (retry.GetScreenRect().Contains(position))
		{
			// Rebuilds the scene name from the level number, so currentlevel 3 gives LEVEL3, and
			// passes it to the Loading scene through the static Loading.levelName.
			// newsmoothfollow.showbtns is cleared before the load.
			Loading.levelName = "LEVEL"+JControlledCar.currentlevel;
			newsmoothfollow.showbtns = false;
			Application.LoadLevel("Loading");
		}
		
		
	}
}
