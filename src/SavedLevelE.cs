/*
 * Builds a save-slot picker screen: Start sizes three GUITextures to the screen, seeds slot labels
 * in PlayerPrefs, then lays out either fifteen list buttons or five card buttons depending on the
 * "AddedE" preference and tweens them in from the left. OnGUI draws the matching set each frame,
 * and a click goes to SetStuff. SetStuff stores the earnings of the slot that was active, makes
 * the clicked slot active, restores that slot's earnings and day, and hands off to the "Loading"
 * scene through CheckLevelNumber. Update checks mouse presses against the home button, which plays
 * a punch effect and then loads the truck selection scene. The slot rects must be built by
 * PositionButton or Position5Button before OnGUI reads them.
 */
using UnityEngine;

public class SavedLevelE : MonoBehaviour {
	
	private Vector2 scoreTextPos= new Vector2(0.392f, 0.6f);
	private GUITexture slotBg;
	private GUITexture title;
	private GUITexture _homeBtn;
	private float sWidth;
	private float sHeight;
	/// <summary>
	/// LTRect is used instead of Rect so LeanTween.move can animate each slot. OnGUI reads .rect on
	/// every call, so the drawn button follows the tween as it runs.
	/// </summary>
	private LTRect S1btn;
	private LTRect S2btn;
	private LTRect S3btn;
	private LTRect S4btn;
    private LTRect S5btn;
    private LTRect S6btn;
    private LTRect S7btn;
    private LTRect S8btn;
    private LTRect S9btn;
    private LTRect S10btn;
    private LTRect S11btn;
    private LTRect S12btn;
    private LTRect S13btn;
    private LTRect S14btn;
    private LTRect S15btn;
    /// <summary>
    /// Only Position5Button creates this rect, so it exists only in the five-slot layout.
    /// </summary>
    private LTRect AddBtn;
	private LTRect saveTitle;
	/// <summary>
	/// Both this and day receive a copy of the "Day" preference in SetStuff after the slot's day
	/// has been settled.
	/// </summary>
	private int CurrentSday;
	private int day;
	public GUISkin guiSkin;
	public static bool hideText;

//==> Parameter For Quads
	
	// 1st Parameter( ==> xval ==> Horizontal Stretching aka xWidth)
	// 2nd Parameter( ==> xdashval ==> xval * hscreen / pageres)
	// 3rd Parameter( ==> ydashval ==> hscreen / xdashval)
	// 4th Parameter( ==> zval ==> zval = xval * ydashval

	
	//==> Parameter For the QuadButton and Assest

	// 1st Parameter( ==> Width of the QuadButton (aka xWidth))
	// 2nd Parameter( ==> Height of the QuadButton (aka yHeight))
	// 3rd Parameter( ==> pageres aka Resolution of the Assest)
	// 4th Parameter( ==> hscreen is the minimum of width and height)
	private float xval;
	/// <summary>
	/// These hold the intermediate results of buttoncalculations, and each step reads the field
	/// written by the step before it.
	/// </summary>
	private float xdashval;
	private float ydashval;
	private float zval;

	void Start ()
	{
		// Each GUITexture is found by GameObject name and sized from Screen. At 1280x720 the
		// background fills 1280x720, the title is 320x108 and the home button is about 141x43
		// pixels.
		slotBg = GameObject.Find("bgSlot").guiTexture;
		slotBg.pixelInset = new Rect(0,0,Screen.width * 1.00f, Screen.height * 1.00f);
        title = GameObject.Find("title").guiTexture;
        title.pixelInset = new Rect(0, 0, Screen.width * 0.25f, Screen.height * 0.15f);
		_homeBtn = GameObject.Find("homeBtn").guiTexture;
		_homeBtn.pixelInset = new Rect(0,0,Screen.width * 0.11f, Screen.height * 0.06f);
        
        
		// On the first run this writes the default labels that OnGUI later reads from Ebtn1 to
		// Ebtn15.
		SetLabelName();
		// The font sizes are written into the GUISkin asset itself, so every user of guiSkin sees
		// the same sizes.
		ControlFontSize(guiSkin);	
		
		
		// These must be set before PositionButton or Position5Button runs, because both compute
		// their rects from sWidth and sHeight. If they were read later, every rect would collapse
		// to zero size at the origin.
		sWidth = Screen.width;
		sHeight = Screen.height;
        // Only the exact string "True" selects the fifteen-slot list. Any other value, including a
        // key that was never set, falls through to the five-slot layout.
        if (PlayerPrefs.GetString("AddedE") == "True")
		{
			PositionButton();
            // Odd slots slide to 0.52 of the width and even slots to 0.1, each keeping the y from
            // PositionButton, so the pairs form two columns. On a 1000 px wide screen S1 travels
            // from x = -100 to 520 over 1.2 s with easeOutQuad.
            LeanTween.move(S1btn, new Vector2(0.52f * sWidth, S1btn.rect.y), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
            LeanTween.move(S2btn, new Vector2(0.1f * sWidth, S2btn.rect.y), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
            LeanTween.move(S3btn, new Vector2(0.52f * sWidth, S3btn.rect.y), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
            LeanTween.move(S4btn, new Vector2(0.1f * sWidth, S4btn.rect.y), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
            LeanTween.move(S5btn, new Vector2(0.52f * sWidth, S5btn.rect.y), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
            LeanTween.move(S6btn, new Vector2(0.1f * sWidth, S6btn.rect.y), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
            LeanTween.move(S7btn, new Vector2(0.52f * sWidth, S7btn.rect.y), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
            LeanTween.move(S8btn, new Vector2(0.1f * sWidth, S8btn.rect.y), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
            LeanTween.move(S9btn, new Vector2(0.52f * sWidth, S9btn.rect.y), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
            LeanTween.move(S10btn, new Vector2(0.1f * sWidth, S10btn.rect.y), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
            LeanTween.move(S11btn, new Vector2(0.52f * sWidth, S11btn.rect.y), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
            LeanTween.move(S12btn, new Vector2(0.1f * sWidth, S12btn.rect.y), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
            LeanTween.move(S13btn, new Vector2(0.52f * sWidth, S13btn.rect.y), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
            LeanTween.move(S14btn, new Vector2(0.1f * sWidth, S14btn.rect.y), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
            LeanTween.move(S15btn, new Vector2(0.52f * sWidth, S15btn.rect.y), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
			// The title keeps its y and slides from -0.1 to 0.35 of the width.
			LeanTween.move(saveTitle, new Vector2(0.35f * sWidth, saveTitle.rect.y), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
		}
		else
		{
			Position5Button();	
            // All five cards end in one row at 0.26 of the height, about 0.19 of the width apart.
            // They start at different x and y, so all five arrive together after 1.2 s but each
            // travels its own diagonal.
            LeanTween.move(S1btn, new Vector2(0.035f * sWidth, 0.26f * sHeight), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
            LeanTween.move(S2btn, new Vector2(0.225f * sWidth, 0.26f * sHeight), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
            LeanTween.move(S3btn, new Vector2(0.418f * sWidth, 0.26f * sHeight), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
            LeanTween.move(S4btn, new Vector2(0.61f * sWidth, 0.26f * sHeight), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
            LeanTween.move(S5btn, new Vector2(0.8f * sWidth, 0.26f * sHeight), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
            // The add button keeps the y of 0.35 that Position5Button gave it and only moves
            // horizontally.
            LeanTween.move(AddBtn, new Vector2(0.6f * sWidth, AddBtn.rect.y), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
			LeanTween.move(saveTitle, new Vector2(0.35f * sWidth, saveTitle.rect.y), 1.2f, new object[] { "ease", LeanTweenType.easeOutQuad });
		}
	}
	
	private void PositionButton()
	{
		// Both layout builders write the same value here, so the key does not record which layout
		// was chosen.
		PlayerPrefs.SetString("CurrentSL", "AddedE");
		// Every rect starts at x = -0.1 of the width, partly off screen. Slots pair up on shared
		// rows at 0.26, 0.34, 0.41, 0.49, 0.57, 0.65 and 0.73 of the height, and S15 sits alone at
		// 0.81. From S6 on, buttons are 0.38 wide instead of 0.36.
		S1btn = new LTRect ( sWidth * -0.1f, sHeight * 0.26f, sWidth * 0.36f, sHeight * 0.065f );
		S2btn = new LTRect ( sWidth * -0.1f, sHeight * 0.26f, sWidth * 0.36f, sHeight * 0.065f );
		
		S3btn = new LTRect ( sWidth * -0.1f, sHeight * 0.34f, sWidth * 0.36f, sHeight * 0.065f );
		S4btn = new LTRect ( sWidth * -0.1f, sHeight * 0.34f, sWidth * 0.36f, sHeight * 0.065f );
		
		S5btn = new LTRect ( sWidth * -0.1f, sHeight * 0.41f, sWidth * 0.36f, sHeight * 0.065f );
		S6btn = new LTRect ( sWidth * -0.1f, sHeight * 0.41f, sWidth * 0.38f, sHeight * 0.065f );
		
		S7btn = new LTRect ( sWidth * -0.1f, sHeight * 0.49f, sWidth * 0.38f, sHeight * 0.065f );
		S8btn = new LTRect ( sWidth * -0.1f, sHeight * 0.49f, sWidth * 0.38f, sHeight * 0.065f );
		
		S9btn = new LTRect ( sWidth * -0.1f, sHeight * 0.57f, sWidth * 0.38f, sHeight * 0.065f );
		S10btn = new LTRect ( sWidth * -0.1f, sHeight * 0.57f, sWidth * 0.38f, sHeight * 0.065f );
	    
		S11btn = new LTRect ( sWidth * -0.1f, sHeight * 0.65f, sWidth * 0.38f, sHeight * 0.065f );
		S12btn = new LTRect ( sWidth * -0.1f, sHeight * 0.65f, sWidth * 0.38f, sHeight * 0.065f );
		
		S13btn = new LTRect ( sWidth * -0.1f, sHeight * 0.73f, sWidth * 0.38f, sHeight * 0.065f );
		S14btn = new LTRect ( sWidth * -0.1f, sHeight * 0.73f, sWidth * 0.38f, sHeight * 0.065f );
		
		S15btn = new LTRect ( sWidth * -0.1f, sHeight * 0.81f, sWidth * 0.38f, sHeight * 0.065f );
		
		// The title rect spans 0.9 of the width, so it stays mostly on screen at its 0.35 target.
		saveTitle = new LTRect ( sWidth * -0.1f, sHeight * 0.05f, sWidth * 0.9f, sHeight * 0.07f );
	}
	private void Position5Button()
	{
		ShowAddBtn();
		PlayerPrefs.SetString("CurrentSL", "AddedE");
		// The start x values step from -0.1 to -0.5 and the y values from 0.47 down to 0.23, so
		// the card that starts furthest left also starts highest.
		S1btn = new LTRect ( sWidth * -0.1f, sHeight * 0.47f, sWidth * 0.16f, sHeight * 0.28f );
		S2btn = new LTRect ( sWidth * -0.2f, sHeight * 0.41f, sWidth * 0.16f, sHeight * 0.28f );
		
		S3btn = new LTRect ( sWidth * -0.3f, sHeight * 0.35f, sWidth * 0.16f, sHeight * 0.28f );
		S4btn = new LTRect ( sWidth * -0.4f, sHeight * 0.29f, sWidth * 0.16f, sHeight * 0.28f );
		
		S5btn = new LTRect ( sWidth * -0.5f, sHeight * 0.23f, sWidth * 0.16f, sHeight * 0.28f );
		AddBtn = new LTRect ( sWidth * -0.1f, sHeight * 0.35f, sWidth * 0.145f, sHeight * 0.35f );
		
		saveTitle = new LTRect ( sWidth * -0.1f, sHeight * 0.35f, sWidth * 0.15f, sHeight * 0.07f );
	}
	private void ShowAddBtn()
	{
		
	}
	
	/// <summary>
	/// Only a press of mouse button 0 is checked, and only on the frame the press begins.
	/// </summary>
	private void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
	}
	
	/// <summary>
	/// GetInt returns 0 for a missing key, so the labels are written only on the first run. After
	/// that the flag is 1 and later renames of Ebtn1 to Ebtn15 are not overwritten.
	/// </summary>
	private void SetLabelName()
	{
		//FOR GETTING THE NAMES!
		if(PlayerPrefs.GetInt("SetName") == 0)
		{
			PlayerPrefs.SetInt("SetName",1);
			// With i < 16 this covers slots 1 to 15. The "\n" splits each default label over two
			// lines.
			for(int i = 1; i<16; i++)
			{
				PlayerPrefs.SetString("Ebtn"+i, "NEW \nSLOT");
			}
		}
	}
	 
	
	 
	/// <summary>
	/// GUI.Button returns true on the event that completes a click, so each slot's SetStuff runs
	/// once per click. Slot n draws its label from "Ebtn" + n.
	/// </summary>
	private void ShowAllButton()
	{
		if(GUI.Button(S1btn.rect, PlayerPrefs.GetString("Ebtn1") ))
		{
			SetStuff(1);
		}
		if(GUI.Button(S2btn.rect, PlayerPrefs.GetString("Ebtn2") ))
		{	
			SetStuff(2);
		}
		if(GUI.Button(S3btn.rect, PlayerPrefs.GetString("Ebtn3") ))
		{
			SetStuff(3);
		}
		if(GUI.Button(S4btn.rect, PlayerPrefs.GetString("Ebtn4") ))
		{
			SetStuff(4);
		}
		if(GUI.Button(S5btn.rect, PlayerPrefs.GetString("Ebtn5") ))
		{
			SetStuff(5);
		}
		if(GUI.Button(S6btn.rect, PlayerPrefs.GetString("Ebtn6") ))
		{
			SetStuff(6);
		}
		if(GUI.Button(S7btn.rect, PlayerPrefs.GetString("Ebtn7") ))
		{
			SetStuff(7);
		}
		if(GUI.Button(S8btn.rect, PlayerPrefs.GetString("Ebtn8") ))
		{
			SetStuff(8);
		}
		if(GUI.Button(S9btn.rect, PlayerPrefs.GetString("Ebtn9") ))
		{
			SetStuff(9);
		}
		if(GUI.Button(S10btn.rect, PlayerPrefs.GetString("Ebtn10") ))
		{
			SetStuff(10);
		}
		if(GUI.Button(S11btn.rect, PlayerPrefs.GetString("Ebtn11") ))
		{
			SetStuff(11);
		}
		if(GUI.Button(S12btn.rect, PlayerPrefs.GetString("Ebtn12") ))
		{
			SetStuff(12);
		}
		if(GUI.Button(S13btn.rect, PlayerPrefs.GetString("Ebtn13") ))
		{
			SetStuff(13);
		}
		if(GUI.Button(S14btn.rect, PlayerPrefs.GetString("Ebtn14") ))
		{
			SetStuff(14);
		}
		if(GUI.Button(S15btn.rect, PlayerPrefs.GetString("Ebtn15") ))
		{
			SetStuff(15);
		}
	}
	void St()
	{
		// Calling Start again rebuilds the rects from their off-screen starting positions and
		// starts a fresh set of tweens.
		Start();
	}
	
	/// <summary>
	/// All fifteen rects are moved to x = -0.2 of the width on rows from 0.1 to 0.9 of the height,
	/// without starting a tween.
	/// </summary>
	private void SetBackAnim()
	{
		S1btn = new LTRect ( sWidth * -0.2f, sHeight * 0.1f, sWidth * 0.35f, sHeight * 0.07f ); 			
		S2btn = new LTRect ( sWidth * -0.2f, sHeight * 0.2f, sWidth * 0.35f, sHeight * 0.07f ); 			
		S3btn = new LTRect ( sWidth * -0.2f, sHeight * 0.2f, sWidth * 0.35f, sHeight * 0.07f ); 			
		S4btn = new LTRect ( sWidth * -0.2f, sHeight * 0.3f, sWidth * 0.35f, sHeight * 0.07f ); 			
		S5btn = new LTRect ( sWidth * -0.2f, sHeight * 0.3f, sWidth * 0.35f, sHeight * 0.07f ); 			
		S6btn = new LTRect ( sWidth * -0.2f, sHeight * 0.4f, sWidth * 0.35f, sHeight * 0.07f ); 			
		S7btn = new LTRect ( sWidth * -0.2f, sHeight * 0.5f, sWidth * 0.35f, sHeight * 0.07f ); 			
		S8btn = new LTRect ( sWidth * -0.2f, sHeight * 0.5f, sWidth * 0.35f, sHeight * 0.07f ); 			
		S9btn = new LTRect ( sWidth * -0.2f, sHeight * 0.6f, sWidth * 0.35f, sHeight * 0.07f ); 			
		S10btn = new LTRect( sWidth * -0.2f, sHeight * 0.6f, sWidth * 0.35f, sHeight * 0.07f ); 			
		S11btn = new LTRect( sWidth * -0.2f, sHeight * 0.7f, sWidth * 0.35f, sHeight * 0.07f ); 			
		S12btn = new LTRect( sWidth * -0.2f, sHeight * 0.8f, sWidth * 0.35f, sHeight * 0.07f ); 			
		S13btn = new LTRect( sWidth * -0.2f, sHeight * 0.8f, sWidth * 0.35f, sHeight * 0.07f ); 			
		S14btn = new LTRect( sWidth * -0.2f, sHeight * 0.9f, sWidth * 0.35f, sHeight * 0.07f ); 			
		S15btn = new LTRect( sWidth * -0.2f, sHeight * 0.9f, sWidth * 0.35f, sHeight * 0.07f ); 			
	}
	private void ResetAllLevel()
	{
		// This covers slots 1 to 5 only and sets each slot's "CurbtnDay" key to 0. When the loop
		// ends, CurbtnDayText and CurbtnScore are left pointing at Ebtn5.
		for(int i = 1; i<6; i++)
		{
			PlayerPrefs.SetString("CurbtnDayText", "Ebtn"+i);
			PlayerPrefs.SetString("CurbtnScore", "Ebtn"+i+"S");
			PlayerPrefs.SetInt("CurbtnDay"+ PlayerPrefs.GetString("CurbtnDayText"),0);
			Debug.Log(PlayerPrefs.GetString("CurbtnDayText"));
		}
	}
	
	private void SetStuff(int i)
	{
		//Get
		PlayerPrefs.SetFloat("CurbtnScore" + PlayerPrefs.GetString("CurbtnDayText"), PlayerPrefs.GetFloat("AllDaysEarning"));
		// For i = 3 the active slot becomes "Ebtn3", and its score name becomes "Ebtn3S".
		PlayerPrefs.SetString("CurbtnDayText", "Ebtn"+i);
		PlayerPrefs.SetString("CurbtnScore", "Ebtn"+i+"S");
		// This loads the new slot's saved earnings into AllDaysEarning. GetFloat returns 0 for a
		// slot that has never been saved.
		PlayerPrefs.SetFloat("AllDaysEarning", PlayerPrefs.GetFloat("CurbtnScore" + PlayerPrefs.GetString("CurbtnDayText")));
		// A stored day of 0 marks a fresh slot, which starts at day 1. Either way, "Day" ends up
		// equal to the slot's day.
		if(PlayerPrefs.GetInt("CurbtnDay"+ PlayerPrefs.GetString("CurbtnDayText")) == 0)
		{
			PlayerPrefs.SetInt("CurbtnDay"+ PlayerPrefs.GetString("CurbtnDayText"), 1);
			PlayerPrefs.SetInt("Day", PlayerPrefs.GetInt("CurbtnDay"+ PlayerPrefs.GetString("CurbtnDayText")));
		}
		else
		{
			PlayerPrefs.SetInt("Day", PlayerPrefs.GetInt("CurbtnDay"+ PlayerPrefs.GetString("CurbtnDayText")));	
		}
		Debug.Log(PlayerPrefs.GetInt("CurbtnDay"+ PlayerPrefs.GetString("CurbtnDayText")));
		 CurrentSday = PlayerPrefs.GetInt("Day");
		 
		 day = PlayerPrefs.GetInt("Day");
		//load
		 Loading.levelName = "LEVEL1";
		 // CheckLevelNumber reads the slot day that was just settled, so it must run after the
		 // block above.
		 CheckLevelNumber();
		 Application.LoadLevel("Loading");	
		
	}
	
	private void CheckLevelNumber()
	{
		// The per-slot day decides the level. For example, "CurbtnDayEbtn2" = 4 gives level number
		// 4.
		string lname = "LEVEL" + PlayerPrefs.GetInt("CurbtnDay"+PlayerPrefs.GetString("CurbtnDayText"));
		int lnameInt = PlayerPrefs.GetInt("CurbtnDay"+ PlayerPrefs.GetString("CurbtnDayText"));
		// Days 1 to 5 map directly to a level number of the same value.
		if(PlayerPrefs.GetInt("CurbtnDay"+ PlayerPrefs.GetString("CurbtnDayText")) <= 5)
		{
			car_selection.LEVELNUMBER = lnameInt;
			Debug.Log(lnameInt + "LEVELNUMBER before day 5");
			Loading.levelName = "LEVEL1";
			Application.LoadLevel("Loading");
		}
		else
		{
			// The integer overload of Random.Range excludes the upper bound, so days after 5 get
			// level 3 or 4.
			lnameInt = Random.Range(3,5);
			car_selection.LEVELNUMBER = lnameInt;
			Debug.Log(lnameInt + "lname in car selection");
			Loading.levelName = "LEVEL1";
			
			
			// The random level is also given to newsmoothfollow, which the day-5-or-less branch
			// does not do.
			newsmoothfollow.levelNum = lnameInt;
			Debug.Log(lnameInt + "level number in random");
			
			Application.LoadLevel("Loading");
			Debug.Log(Loading.levelName + " lname");
		}
	}
 
	void OnGUI()
	{
		// GUI.skin resets between OnGUI calls, so it is assigned on every call.
		GUI.skin = guiSkin;
		
		// This test must match the one in Start, because in the five-slot layout only S1btn to
		// S5btn are built.
		if(PlayerPrefs.GetString("AddedE") == "True")
		{
			ShowAllButton();	
		}
		else
		{
			if(GUI.Button(S1btn.rect, PlayerPrefs.GetString("Ebtn1") ))
			{
				SetStuff(1);
			}
			if(GUI.Button(S2btn.rect, PlayerPrefs.GetString("Ebtn2") ))
			{	
				SetStuff(2);
			}
			if(GUI.Button(S3btn.rect, PlayerPrefs.GetString("Ebtn3") ))
			{
				SetStuff(3);
			}
			if(GUI.Button(S4btn.rect, PlayerPrefs.GetString("Ebtn4") ))
			{
				SetStuff(4);
			}
			if(GUI.Button(S5btn.rect, PlayerPrefs.GetString("Ebtn5") ))
			{
				SetStuff(5);
			}	
		}
	}
	
	#region ResolutionBasedButtonSizer

    //D : This Function helps us to set gui.label,, gui.box and gui.button according to screen resolution

    //I : ( ==>> gSkin ~in type~ GUISkin gSkin)
	
	void ControlFontSize(GUISkin gSkin)
	{
		// Font sizes scale with integer division of the screen width. At 1280 the label gets
		// 1280/85 = 15 and the box and button get 1280/35 = 36.
		if (Screen.width > 1024)
			{
				gSkin.label.fontSize = (Screen.width / 85);
				gSkin.box.fontSize =  (Screen.width / 35);
				gSkin.button.fontSize = (Screen.width / 35);
			}
			else
			{
				gSkin.label.fontSize = (Screen.width / 85);
				gSkin.box.fontSize =  (Screen.width / 35);
				gSkin.button.fontSize = (Screen.width / 35);		
			}
	}
	
    /// <summary>

    /// Deals with the assest xval

    /// </summary>

    /// <param name="buttonwidth"> Pass assets width as it's paramenter</param>

    /// <param name="buttonheight">Pass assets height as it's paramenter</param>

	private void xfun(float buttonwidth, float buttonheight)
	{
		// A 200 by 100 asset gives xval = 2. Because the values are floats, a height of 0 gives
		// infinity rather than an exception.
		xval = buttonwidth / buttonheight; // calculates horizontal stretching
	}
	
	/// <summary>
/// Deals with the assest xdash
/// </summary>
/// <param name="buttonwidth">Pass QuadButton width as it's paramenter</param>
/// <param name="pageres">Pass the resolution of the asset</param>
/// <param name="minscreen">Pass the minimum screen width or height</param>
	private void xdashfun(float buttonwidth, float pageres,float minscreen)
	{
		// With buttonwidth 200, pageres 1024 and minscreen 768, xdashval = 200 * 768 / 1024 = 150.
		xdashval = buttonwidth * minscreen / pageres; // calculate the pixels
	}
	
/// <summary>
/// Deals with height of the assest ydash.
/// </summary>
/// <param name="minscreen">Pass the minimum screen width or height.</param>
/// <param name="xdashval">Pass xdashval</param>
	private void ydashfun(float minscreen, float xdashval)
	{
		// The parameter hides the field, and buttoncalculations passes in the field set just
		// before. Continuing the example, 768 / 150 = 5.12.
		ydashval = minscreen / xdashval; // and the vertical stretching
	}
	
/// <summary>
/// Stretching of both horizontally and vertically. 
/// </summary>
	private void zfun()
	{
		// Both fields must already be set. Continuing the example, zval = 2 * 5.12 = 10.24.
		zval = xval * ydashval;
	}
	
/// <summary>
/// Sets up the QuadButton and assests in screen.
/// </summary>
/// <param name="buttonwidth">Pass QuadButton width</param>
/// <param name="buttonheight">Pass QuadButton length</param>
/// <param name="pageres">Pass QuadButton resolution</param>
/// <param name="minscreen">Pass the minimum screen width or height.</param>
	private void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		// The order matters: ydashfun needs xdashval from xdashfun, and zfun needs both xval and
		// ydashval.
		xfun (buttonwidth, buttonheight);
		xdashfun (buttonwidth, pageres, minscreen);
		ydashfun (minscreen, xdashval);
		zfun();
	}

	#endregion

	/// <summary>
	/// This is called by name through Invoke from MovementControl.
	/// </summary>
	void homeload()
	{
		
		Application.LoadLevel("TruckSelection");
		
	}


	// This (==> MovementControl) function is executed when ever player touch the screen
	void MovementControl(Vector2 position)
	{
		
		// Input.mousePosition and GetScreenRect both use screen pixels with a bottom-left origin,
		// so the point can be tested without conversion.
		if (_homeBtn.GetScreenRect ().Contains (position))
        {
			iTween.PunchScale(_homeBtn.gameObject, iTween.Hash("x",0.05f,"y",0.06f, "time", 0.5 , "delay",0));
			// The 0.6 s delay is longer than the 0.5 s punch, so the punch finishes before the
			// scene changes.
			Invoke("homeload",0.6f);
        }
			
	}

	}
