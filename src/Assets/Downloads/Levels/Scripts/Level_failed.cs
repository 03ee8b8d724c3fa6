/*
 * Runs the level-failed results screen. Start sizes the scene's GUITexture elements relative to
 * the screen and slides the home, retry and more-games buttons in with iTween. It then works out
 * the day's earnings from the globalVar counts, adds them to the stored "AllDaysEarning" total,
 * raises the stored LevelsUnlocked value if needed, and shows an ad after 0.2 seconds. OnGUI
 * redraws the earnings table every frame from those same values. Update passes each left-click to
 * MovementControl, and the home and retry paths subtract the day's earnings out of the stored
 * total again before changing scene.
 */
using UnityEngine;

public class Level_failed : MonoBehaviour
{		
		GUITexture title;
		GUITexture _box;
		GUITexture mgbtn;
		GUITexture _achvmnt;
		GUITexture _leader;
		GUITexture _retry;
		GUITexture _homeBtn;
		GUITexture text_box1;
		GUITexture text_box2;
		GUITexture text_box3;
		GUITexture text_box4;
		GUITexture text_box5;
		GUITexture score_box1;
		GUITexture score_box2;
		GUITexture score_box3;
		GUITexture score_box4;
		GUITexture score_box5;
		GUIText dollar_value;
		GUIText passenger_count;
		GUIText total_cash;
		GUIText bonus_value;
	    GUIText cash_count;
		GUIText bonus_cash;
		GUIText timeBonus_value;
		GUIText timeBonus_count;
		GUIText timeBonus;
		public static int unlocklevel;
		public static int maxunlocked;
		
		GUITexture next;
		public static int nextlevel;

		GUIStyle style;

		GUIText day_earning;
		public GUISkin guiskin;
		public Font f;

		void Start ()
		{ 
				// Each inset starts at 0,0 so the texture's transform decides where it sits, while
				// width and height are fractions of the current screen. On a 1920x1080 screen the
				// title is 480x162 pixels.
				title = GameObject.Find ("title").guiTexture;
				title.pixelInset = new Rect ( 0 , 0 , Screen.width * 0.25f , Screen.height  * 0.15f);
	
				_box = GameObject.Find ("box").guiTexture;
				_box.pixelInset = new Rect ( 0  , 0 , Screen.width * 1.0f , Screen.height * 1.0f );

				_achvmnt = GameObject.Find ("achvmnt").guiTexture;
				_achvmnt.pixelInset = new Rect ( 0 , 0 , Screen.width * 0.071f , Screen.height * 0.11f );

				_leader = GameObject.Find ("leader").guiTexture;
				_leader.pixelInset = new Rect ( 0 , 0 , Screen.width * 0.071f , Screen.height * 0.11f );

				_retry = GameObject.Find ("retry").guiTexture;
				_retry.pixelInset = new Rect ( 0 , 0 , Screen.width * 0.16f , Screen.height * 0.06f );
				
				_homeBtn = GameObject.Find ( "homeBtn").guiTexture;
				_homeBtn.pixelInset = new Rect ( 0 , 0 , Screen.width * 0.16f , Screen.height * 0.06f );

				mgbtn = GameObject.Find ( "moregames").guiTexture;
				mgbtn.pixelInset = new Rect ( 0 , 0 , Screen.width * 0.16f , Screen.height * 0.06f );

				// GUITexture positions are in 0..1 viewport space, so x 0.07, 0.4 and 0.77 spread
				// the three buttons across the lower part of the screen. The delays 0.5, 0.9 and
				// 1.3 with a one-second move make them arrive one after another.
				iTween.MoveTo ( _homeBtn.gameObject , iTween.Hash ( "x" , 0.07 , "y" ,  0.16 , "time" , 1 , "delay" , 0.5 , "easetype" ,  "easeInStrong" ));
				iTween.MoveTo ( _retry.gameObject , iTween.Hash ( "x" , 0.4 ,  "y" ,  0.16 , "time" , 1 , "delay" , 0.9 , "easetype" ,  "easeInStrong" ));
				iTween.MoveTo ( mgbtn.gameObject , iTween.Hash ( "x" , 0.77 , "y" ,  0.16 , "time" , 1 , "delay" , 1.3 , "easetype" ,  "easeInStrong" ));

				text_box1 = GameObject.Find( "textBox1").guiTexture;
				text_box1.pixelInset = new Rect ( 0 , 0 , Screen.width * 0.63f , Screen.height * 0.05f );

				text_box2 = GameObject.Find( "textBox2").guiTexture;
				text_box2.pixelInset = new Rect ( 0 , 0 , Screen.width * 0.63f , Screen.height * 0.05f );

				text_box3 = GameObject.Find( "textBox3").guiTexture;
				text_box3.pixelInset = new Rect ( 0 , 0, Screen.width * 0.63f , Screen.height * 0.05f );

				text_box4 = GameObject.Find( "textBox4").guiTexture;
				text_box4.pixelInset = new Rect ( 0 , 0 , Screen.width * 0.63f , Screen.height * 0.05f );

				text_box5 = GameObject.Find( "textBox5").guiTexture;
				text_box5.pixelInset = new Rect ( 0 , 0 , Screen.width * 0.63f , Screen.height * 0.05f );

				score_box1 = GameObject.Find ("scoreBox1").guiTexture;
				score_box1.pixelInset = new Rect ( 0 , 0, Screen.width * 0.09f , Screen.height * 0.05f );
				
				score_box2 = GameObject.Find ("scoreBox2").guiTexture;
				score_box2.pixelInset = new Rect ( 0 , 0 , Screen.width * 0.09f , Screen.height * 0.05f );

				score_box3 = GameObject.Find ("scoreBox3").guiTexture;
				score_box3.pixelInset = new Rect ( 0 , 0 , Screen.width * 0.09f , Screen.height * 0.05f );

				score_box4 = GameObject.Find ("scoreBox4").guiTexture;
				score_box4.pixelInset = new Rect ( 0 , 0 , Screen.width * 0.09f , Screen.height * 0.05f );

				score_box5 = GameObject.Find ("scoreBox5").guiTexture;
				score_box5.pixelInset = new Rect ( 0 , 0 , Screen.width * 0.09f , Screen.height * 0.05f );



				next = GameObject.Find ("nextlevel").guiTexture;
				next.pixelInset = new Rect ( 0 , 0 , Screen.width * 0.2f , Screen.width * 0.08f );

				// Sets label and box font sizes once from screen width, though OnGUI overwrites
				// the label size on every call.
				ControlFontSize ( guiskin );



				// Each total is rate times count: 12 passengers at 5 gives 60, 3 bonus pickups at
				// 10 gives 30, and 2 time bonuses at 20 give 40, so the day earns 130.
				globalVar.totalCash = globalVar.passengerCount * globalVar.dollarValue;
				globalVar.totalBonus = globalVar.bonusValue * globalVar.cashCollected;
				globalVar.totaltimeBonus = globalVar.timeBonusValue * globalVar.timebonusCollected;
				globalVar.dayEarningTotal = globalVar.totalCash + globalVar.totaltimeBonus + globalVar.totalBonus;
				// This runs on every Start, so retryload and homeload subtract dayEarningTotal to
				// take it back out. GetFloat returns 0 when the key has never been written.
				PlayerPrefs.SetFloat("AllDaysEarning", PlayerPrefs.GetFloat("AllDaysEarning") + globalVar.dayEarningTotal);

				nextlevel = JControlledCar.currentlevel;
				unlocklevel = nextlevel;

				// The stored unlock value only ever rises. A missing key reads as 0, so any
				// positive level is saved the first time.
				if ( unlocklevel > PlayerPrefs.GetInt (gameEnum.LevelsUnlocked ))
				{
					PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, unlocklevel);
				}
				// Invoke finds the method by its name string, so renaming addDelayLFail needs this
				// string changed too.
				Invoke("addDelayLFail",0.2f);
		}

		void addDelayLFail()
		{
			GameConfigs.mee.ShowAd();
			Debug.Log("LF ad");
		}
		
		void OnGUI()
		{
			GUI.skin = guiskin;
			GUIStyle style = new GUIStyle();
			// The size is integer division of the width: a 1000-pixel-wide screen gives 20.
			guiskin.label.fontSize = Screen.width / 50;
			GUI.skin.label.normal.textColor = Color.black;
			GUI.skin.label.font = f;

			// Rows sit at 30% to 70% of screen height. The columns at 9%, 45%, 58% and 75% of the
			// width hold the label, the rate, the count and the resulting dollar amount.
			GUI.Label(new Rect(Screen.width * 0.09f, Screen.height * 0.3f, Screen.width * 0.8f, Screen.height * 0.4f), "CASH COLLECTED");
			GUI.Label(new Rect(Screen.width * 0.09f, Screen.height * 0.4f, Screen.width * 0.8f, Screen.height * 0.4f), "BONUS CASH COLLECTED");
			GUI.Label(new Rect(Screen.width * 0.09f, Screen.height * 0.5f, Screen.width * 0.8f, Screen.height * 0.4f), "TIME BONUS");
			GUI.Label(new Rect(Screen.width * 0.09f, Screen.height * 0.6f, Screen.width * 0.8f, Screen.height * 0.4f), "DAY EARNING");
			GUI.Label(new Rect(Screen.width * 0.09f, Screen.height * 0.7f, Screen.width * 0.8f, Screen.height * 0.4f), "TOTAL EARNING");

			GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.3f, Screen.width * 0.8f, Screen.height * 0.4f), globalVar.dollarValue.ToString() + "$ X");
			GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.4f, Screen.width * 0.8f, Screen.height * 0.4f), globalVar.bonusValue.ToString() + "$ X");
			GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.5f, Screen.width * 0.8f, Screen.height * 0.4f), globalVar.timeBonusValue.ToString() + "$ X");

			GUI.Label(new Rect(Screen.width * 0.58f, Screen.height * 0.3f, Screen.width * 0.8f, Screen.height * 0.4f), globalVar.passengerCount.ToString());
			GUI.Label(new Rect(Screen.width * 0.58f, Screen.height * 0.4f, Screen.width * 0.8f, Screen.height * 0.4f), globalVar.cashCollected.ToString());
			GUI.Label(new Rect(Screen.width * 0.58f, Screen.height * 0.5f, Screen.width * 0.8f, Screen.height * 0.4f), globalVar.timebonusCollected.ToString());

			GUI.skin.label.normal.textColor = Color.black;
			GUI.Label(new Rect(Screen.width * 0.75f, Screen.height * 0.3f, Screen.width * 0.8f, Screen.height * 0.4f), "$ " + globalVar.totalCash.ToString());
			GUI.Label(new Rect(Screen.width * 0.75f, Screen.height * 0.4f, Screen.width * 0.8f, Screen.height * 0.4f), "$ " + globalVar.totalBonus.ToString());
			GUI.Label(new Rect(Screen.width * 0.75f, Screen.height * 0.5f, Screen.width * 0.8f, Screen.height * 0.4f), "$ " + globalVar.totaltimeBonus.ToString());
			GUI.Label(new Rect(Screen.width * 0.75f, Screen.height * 0.6f, Screen.width * 0.8f, Screen.height * 0.4f), "$ " + globalVar.dayEarningTotal.ToString());
			// Reads the stored running total on every call, so it already includes the addition
			// made in Start.
			GUI.Label(new Rect(Screen.width * 0.75f, Screen.height * 0.7f, Screen.width * 0.8f, Screen.height * 0.4f), "$ " + PlayerPrefs.GetFloat("AllDaysEarning").ToString());
		}

		void Update () 
		{				
				
				// GetMouseButtonDown is true only in the frame of the press, so holding the button
				// fires once.
				if(Input.GetMouseButtonDown(0))
				{
						MovementControl(Input.mousePosition);
				}
				
		}
		void resetValues()
		{				
				// Zeroes every earnings field that Start and OnGUI use, so the next run does not
				// start from the old counts.
				globalVar.dollarValue = 0;
				globalVar.passengerCount  = 0;
				globalVar.totalCash  = 0;
				globalVar.bonusValue  = 0;
				globalVar.cashCollected  = 0;
				globalVar.totalBonus  = 0;
				globalVar.timeBonusValue  = 0;
				globalVar.timebonusCollected = 0;
				globalVar.totaltimeBonus  = 0;
				globalVar.dayEarningTotal =0;
		}
		void shareload()
		{
		}
		void retryload()
		{
				// Undoes the addition made in Start so a retried day is not counted twice. It has
				// to run before dayEarningTotal is cleared: a stored 500 that became 630 goes back
				// to 500.
				PlayerPrefs.SetFloat("AllDaysEarning", PlayerPrefs.GetFloat("AllDaysEarning") - globalVar.dayEarningTotal);
				globalVar.dayEarningTotal = 0;
				resetValues ();
				
				if ( globalVar.dayCount == 1 )
				{		
					Loading.levelName = "LEVEL1";
				}
				else if ( globalVar.dayCount == 2 )
				{
					Loading.levelName = "LEVEL2";
				}
				Loading.levelName = "LEVEL1";
				// Loading reads Loading.levelName, so the name is set before the "Loading" scene
				// is loaded.
				newsmoothfollow.showbtns = false;
				Application.LoadLevel("Loading");
		}
		void homeload()
		{
				// Takes the day's earnings back out of the stored total, as retryload does, but
				// leaves the globalVar values as they are.
				PlayerPrefs.SetFloat("AllDaysEarning", PlayerPrefs.GetFloat("AllDaysEarning") - globalVar.dayEarningTotal);
				Application.LoadLevel("JMenu");
		}
		void MovementControl( Vector2 position )
		{	
		
				// GetScreenRect is in pixels with a bottom-left origin, the same space as
				// Input.mousePosition. Each button is tested on its own, so one click could match
				// more than one of them.
				if( _homeBtn.GetScreenRect ().Contains( position ) && Input.GetMouseButtonDown(0) )
				{
						iTween.PunchScale ( _homeBtn.gameObject, iTween.Hash ("x" , 0.05f , "y" , 0.06f , "time" , 0.5 , "delay" , 0 ));			
						// The 0.6-second delay lets the 0.5-second punch animation finish before
						// the scene changes.
						Invoke( "homeload" , 0.6f );
				}

				if( mgbtn.GetScreenRect ().Contains( position ) && Input.GetMouseButtonDown(0) )
				{
						// Unlike the other buttons, this one acts at once with no animation or
						// delay and stays on this screen.
						GameConfigs.mee.ShowMoreGames();
						Debug.Log("More games");			 
				}
				
				if( _retry.GetScreenRect ().Contains( position ) && Input.GetMouseButtonDown(0) )
				{
						iTween.PunchScale ( _retry.gameObject, iTween.Hash ("x" , 0.05f , "y" , 0.06f , "time" , 0.5 , "delay" , 0 ));		
						Invoke( "retryload" , 0.6f );
				}
				
		}

		void ControlFontSize( GUISkin gSkin) {
		// Screens wider than 1024 use width/48 (1280 gives 26), and narrower ones use width/24
		// (800 gives 33). Both are integer division, so the sizes are whole numbers.
		if(Screen.width > 1024)
        {
        		gSkin.label.fontSize = Screen.width / 48;
                gSkin.box.fontSize = Screen.width / 48;
        }
        else
        {
            gSkin.label.fontSize = Screen.width / 24;
            gSkin.box.fontSize = Screen.width / 24;
        }
	}
}
