/*
 * Runs the end-of-day results screen. Start advances the saved day counter, sizes and animates the
 * on-screen buttons, works out the day's earnings from the globalVar counters and adds them to the
 * saved running total, then checks achievements and shows an ad. OnGUI redraws the earnings
 * breakdown every frame from those same globalVar values. Update passes each left click to
 * MovementControl, which finds the button that was hit and starts a scene change. Retry and Next
 * both route through the "Loading" scene by setting Loading.levelName first.
 */
using UnityEngine;

public class Level_complete : MonoBehaviour {

GUITexture title;
	GUITexture mgbtn;
GUITexture _box;
GUITexture _next;
GUITexture _achvmnt;
GUITexture _leader;
GUITexture _retry;
GUITexture _homeBtn;
GUITexture text_box1;
	GUITexture text_box1123;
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
/// <summary>
/// Static, so it keeps its value across scene loads; retryload only ever raises the saved
/// LevelsUnlocked value to it, never lowers it.
/// </summary>
public static int unlocklevel = 0;
public static int maxunlocked = 0;


GUITexture next;
/// <summary>
/// Static and never reset here, so every Next press adds one more across the whole session.
/// </summary>
public static int nextlevel;

GUIStyle style;
GUIText day_earning;

/// <summary>
/// The new day number, one more than the saved "Day" value when Start began.
/// </summary>
int day;
	/// <summary>
	/// The day number stored for the current day button before Start overwrote it; this is the
	/// number the heading shows.
	/// </summary>
	int guiDay;

/// <summary>
/// The skin asset itself has its font sizes changed by ControlFontSize and OnGUI, so those sizes
/// carry over to anything else that uses it.
/// </summary>
public GUISkin guiskin;

public Font f;




	void Start () {


	
		// Each day button has its own key, made by appending the saved "CurbtnDayText" string to
		// "CurbtnDay", so this read must come before the writes below replace it.
		guiDay=PlayerPrefs.GetInt("CurbtnDay"+PlayerPrefs.GetString("CurbtnDayText"));
		Debug.Log(PlayerPrefs.GetFloat("AllDaysEarning").ToString());
		Debug.Log(guiDay+"dayy");

		// Sets the button caption, for example "DAY\n 3" when the saved Day is 3.
		PlayerPrefs.SetString(PlayerPrefs.GetString("CurbtnDayText"),
			"DAY\n "+PlayerPrefs.GetInt("Day"));
		PlayerPrefs.SetInt("CurbtnDay"+PlayerPrefs.GetString("CurbtnDayText"),
			PlayerPrefs.GetInt("Day"));


		// Reads back the value just written, so day is always the saved Day plus one; with Day 3
		// this gives 4, the button's key ends at 4, and Day is then saved as 4.
		day=PlayerPrefs.GetInt("CurbtnDay"+PlayerPrefs.GetString("CurbtnDayText"))+1;
		PlayerPrefs.SetInt("CurbtnDay"+PlayerPrefs.GetString("CurbtnDayText"),
			PlayerPrefs.GetInt("Day")+1);


		PlayerPrefs.SetInt("Day",day);
		globalVar.dayCount=day;
		Debug.Log("dayss"+day);
		Debug.Log("gui day"+guiDay);
		
		JControlledCar.currentlevel=day;

		Debug.Log(globalVar.dayCount+"day count");
		Debug.Log(JControlledCar.currentlevel+" jcontrl car level");


		title=GameObject.Find("title").guiTexture;
// Insets are fractions of the screen, so on 1280x720 the title becomes 320x108 pixels.
title.pixelInset=new Rect(0,0,Screen.width*0.25f,Screen.height*0.15f);

		_box=GameObject.Find("box").guiTexture;
		_box.pixelInset=new Rect(0,0,Screen.width*1f,Screen.height*1f);

_next=GameObject.Find("next").guiTexture;
_next.pixelInset=new Rect(0,0,Screen.width*0.16f,Screen.height*0.06f);

_achvmnt=GameObject.Find("achvmnt").guiTexture;
_achvmnt.pixelInset=new Rect(0,0,Screen.width*0.071f,Screen.height*0.11f);

_leader=GameObject.Find("leader").guiTexture;
_leader.pixelInset=new Rect(0,0,Screen.width*0.16f,Screen.height*0.06f);

_retry=GameObject.Find("retry").guiTexture;
_retry.pixelInset=new Rect(0,0,Screen.width*0.16f,Screen.height*0.06f);

_homeBtn=GameObject.Find("homeBtn").guiTexture;
_homeBtn.pixelInset=new Rect(0,0,Screen.width*0.16f,Screen.height*0.06f);


			mgbtn=GameObject.Find("moregames").guiTexture;
		mgbtn.pixelInset=new Rect(0,0,Screen.width*0.16f,Screen.height*0.06f);


// Staggered delays of 0.5, 0.7, 0.9 and 1.3 seconds make the buttons slide in one after another.
iTween.MoveTo(_homeBtn.gameObject,iTween.Hash("x",0.04f,"y",0.16f,"time",1,"delay",0.5f,"easetype","easeInStrong"));

iTween.MoveTo(_next.gameObject,iTween.Hash("x",0.29f,"y",0.16f,"time",1,"delay",0.7f,"easetype","easeInStrong"));

iTween.MoveTo(_retry.gameObject,iTween.Hash("x",0.57f,"y",0.16f,"time",1,"delay",0.9f,"easetype","easeInStrong"));

				iTween.MoveTo(mgbtn.gameObject, iTween.Hash("x", 0.805f, "y", 0.16f, "time", 1, "delay", 1.3f, "easetype", "easeInStrong"));


		text_box1123=GameObject.Find("scoreBox123").guiTexture;
		text_box1123.pixelInset=new Rect(0,0,Screen.width*0.09f,Screen.height*0.08f);

text_box1=GameObject.Find("textBox1").guiTexture;
		text_box1.pixelInset=new Rect(0,0,Screen.width*0.63f,Screen.height*0.05f);
		text_box2=GameObject.Find("textBox2").guiTexture;
		text_box2.pixelInset=new Rect(0,0,Screen.width*0.63f,Screen.height*0.05f);
		text_box3=GameObject.Find("textBox3").guiTexture;
		text_box3.pixelInset=new Rect(0,0,Screen.width*0.63f,Screen.height*0.05f);
		text_box4=GameObject.Find("textBox4").guiTexture;
		text_box4.pixelInset=new Rect(0,0,Screen.width*0.63f,Screen.height*0.05f);
		text_box5=GameObject.Find("textBox5").guiTexture;
		text_box5.pixelInset=new Rect(0,0,Screen.width*0.63f,Screen.height*0.05f);

score_box1=GameObject.Find("scoreBox1").guiTexture;
score_box1.pixelInset=new Rect(0,0,Screen.width*0.09f,Screen.height*0.05f);
		score_box2=GameObject.Find("scoreBox2").guiTexture;
		score_box2.pixelInset=new Rect(0,0,Screen.width*0.09f,Screen.height*0.05f);
		score_box3=GameObject.Find("scoreBox3").guiTexture;
		score_box3.pixelInset=new Rect(0,0,Screen.width*0.09f,Screen.height*0.05f);
		score_box4=GameObject.Find("scoreBox4").guiTexture;
		score_box4.pixelInset=new Rect(0,0,Screen.width*0.09f,Screen.height*0.05f);
		score_box5=GameObject.Find("scoreBox5").guiTexture;
		score_box5.pixelInset=new Rect(0,0,Screen.width*0.09f,Screen.height*0.05f);

next=GameObject.Find("nextlevel").guiTexture;
		next.pixelInset=new Rect(0,0,Screen.width*0.2f,Screen.width*0.08f);

ControlFontSize(guiskin);

		// Each line is a rate times a count; for example 5 passengers at 10 dollars gives a
		// totalCash of 50, and the day total is the sum of the three products.
		globalVar.totalCash = globalVar.passengerCount * globalVar.dollarValue;
		globalVar.totalBonus = globalVar.bonusValue * globalVar.cashCollected;
		globalVar.totaltimeBonus = globalVar.timeBonusValue  * globalVar.timebonusCollected ;
		globalVar.dayEarningTotal = globalVar.totalCash + globalVar.totaltimeBonus + globalVar.totalBonus;




PlayerPrefs.SetFloat("CurbtnScore"+PlayerPrefs.GetString("CurbtnDayText"),globalVar.dayEarningTotal);
// Adds the day to the stored running total every time this scene starts; retryload takes it back
// out.
PlayerPrefs.SetFloat("AllDaysEarning",PlayerPrefs.GetFloat("AllDaysEarning")+globalVar.dayEarningTotal);
		// The cast drops any fractional part of the stored total.
		globalVar.totalScore=(int)PlayerPrefs.GetFloat("AllDaysEarning");
		print("testing score : "+globalVar.totalScore);

		GSConfig.checkAchievments ();


		GameConfigs.mee.ShowAd();
		Debug.Log("LC Ad");
	}


	void OnGUI()
	{

		{

			GUI.color=Color.white;

			GUI.skin=guiskin;

			GUIStyle s=new GUIStyle();
			s.normal.textColor=Color.black;

			GUI.skin.font=f;
			GUI.skin.label.font=f;
			// This replaces the size ControlFontSize set, on every frame: the heading is drawn at
			// width/24, and the line below switches to width/50 for the rest of the table.
			guiskin.label.fontSize=Screen.width/24;
			GUI.Label(new Rect(Screen.width*0.08f,Screen.height*0.21f,Screen.width*0.5f,Screen.height*0.2f),"DAY "+guiDay.ToString());

			GUI.skin.label.normal.textColor=Color.black;
			guiskin.label.fontSize=Screen.width/50;
			GUI.Label(new Rect(Screen.width*0.09f,Screen.height*0.3f,Screen.width*0.8f,Screen.height*0.4f),"CASH COLLECTED");
			
			GUI.Label(new Rect(Screen.width*0.09f,Screen.height*0.4f,Screen.width*0.8f,Screen.height*0.4f),"BONUS CASH COLLECTED");
			
			GUI.Label(new Rect(Screen.width*0.09f,Screen.height*0.5f,Screen.width*0.8f,Screen.height*0.4f),"TIME BONUS");
			
			GUI.Label(new Rect(Screen.width*0.09f,Screen.height*0.6f,Screen.width*0.8f,Screen.height*0.4f),"DAY EARNING");
			
			GUI.Label(new Rect(Screen.width*0.09f,Screen.height*0.7f,Screen.width*0.8f,Screen.height*0.4f),"TOTAL EARNING");
			
			// Column layout: labels sit at 9% of the width, rates at 45%, counts at 58% and dollar
			// totals at 75%, with rows 10% of the height apart.
			GUI.Label(new Rect(Screen.width*0.45f,Screen.height*0.3f,Screen.width*0.8f,Screen.height*0.4f),globalVar.dollarValue.ToString()+"$ X");
			
			GUI.Label(new Rect(Screen.width*0.45f,Screen.height*0.4f,Screen.width*0.8f,Screen.height*0.4f),globalVar.bonusValue.ToString()+"$ X");
			


			GUI.Label(new Rect(Screen.width*0.45f,Screen.height*0.5f,Screen.width*0.8f,Screen.height*0.4f),globalVar.timeBonusValue.ToString()+"$ X");
			
			GUI.Label(new Rect(Screen.width*0.58f,Screen.height*0.3f,Screen.width*0.8f,Screen.height*0.4f),globalVar.passengerCount.ToString());
			
			GUI.Label(new Rect(Screen.width*0.58f,Screen.height*0.4f,Screen.width*0.8f,Screen.height*0.4f), globalVar.cashCollected.ToString());
			
			GUI.Label(new Rect(Screen.width*0.58f,Screen.height*0.5f,Screen.width*0.8f,Screen.height*0.4f), globalVar.timebonusCollected.ToString());
			

			GUI.skin.label.normal.textColor=Color.black;
			GUI.Label(new Rect(Screen.width*0.75f,Screen.height*0.3f,Screen.width*0.8f,Screen.height*0.4f),"$ "+globalVar.totalCash.ToString());
			
			GUI.Label(new Rect(Screen.width*0.75f,Screen.height*0.4f,Screen.width*0.8f,Screen.height*0.4f),"$ "+globalVar.totalBonus.ToString());

			
			GUI.Label(new Rect(Screen.width*0.75f,Screen.height*0.5f,Screen.width*0.8f,Screen.height*0.4f),"$ "+globalVar.totaltimeBonus.ToString());
			
			GUI.Label(new Rect(Screen.width*0.75f,Screen.height*0.6f,Screen.width*0.8f,Screen.height*0.4f),"$ "+globalVar.dayEarningTotal.ToString());

			// Read fresh from PlayerPrefs each frame, so it already holds this day's earnings
			// added in Start.
			GUI.Label(new Rect(Screen.width*0.75f,Screen.height*0.7f,Screen.width*0.8f,Screen.height*0.4f),"$ "+PlayerPrefs.GetFloat("AllDaysEarning").ToString());
			
			
		}
	}
	
	
	void Update () {
		
		
		// MovementControl is only called on the frame the left button goes down, so holding the
		// button does not fire again.
		if (Input.GetMouseButtonDown (0)) {
			MovementControl (Input.mousePosition);
		}
		
	}
	
	/// <summary>
	/// Zeros the per-day rates, counts and totals held in globalVar so the replayed day starts from
	/// nothing.
	/// </summary>
	void resetValues(){
		globalVar.dollarValue = 0;
		globalVar.passengerCount = 0;
		globalVar.totalCash = 0;
		globalVar.bonusValue = 0;
		globalVar.cashCollected =0;
		globalVar.totalBonus = 0;
		globalVar.timeBonusValue = 0;
		globalVar.timebonusCollected =0;
		globalVar.totaltimeBonus = 0;
		globalVar.dayEarningTotal = 0;
	}
	
	
	void shre()
	{
		print("U CLICKED ON SHARE");
	}
	
	
	void retryload()
	{
		// Must run before resetValues, which sets dayEarningTotal to zero; in the other order
		// nothing would be subtracted and the day would be counted twice.
		PlayerPrefs.SetFloat("AllDaysEarning",PlayerPrefs.GetFloat("AllDaysEarning")-globalVar.dayEarningTotal);
		resetValues();
		globalVar.dayEarningTotal = 0;
		newsmoothfollow.showbtns = false;
		Loading.levelName = "LEVEL1";
		Application.LoadLevel("Loading");

		


		if(unlocklevel>PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)){
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,unlocklevel);
		}
	}

	void homeload()
	{
		Application.LoadLevel("JMenu");
	}

	void nextload() {
		// Only bumps the counter and logs it; the scene change is done by the caller.
		nextlevel++;

		Debug.Log (nextlevel + "next level");
		Debug.Log (JControlledCar.currentlevel + "JControlledCar.currentlevel level");
	}
	
	void MovementControl(Vector2 position)
	{
		// Each button is tested on its own, so overlapping rects could fire more than one action
		// from a single click.
		if (_retry.GetScreenRect().Contains(position) && Input.GetMouseButtonDown(0))
		{

			iTween.PunchScale(_retry.gameObject,iTween.Hash("x",0.05f,"y",0.06f,"time",0.5f,"delay",0));
			// The 0.6-second delay is longer than the 0.5-second punch, so the animation finishes
			// before the scene changes.
			Invoke("retryload",0.6f);
		}



		if (_homeBtn.GetScreenRect().Contains(position) && Input.GetMouseButtonDown(0))
		{
			
			iTween.PunchScale(_homeBtn.gameObject,iTween.Hash("x",0.05f,"y",0.06f,"time",0.5f,"delay",0));
			Invoke("homeload",0.6f);
		}

		// More Games has no punch animation or delay and does not leave the scene.
		if(mgbtn.GetScreenRect().Contains(position) && Input.GetMouseButtonDown(0))
		{
			GameConfigs.mee.ShowMoreGames();
			Debug.Log ("More Games");
		}
		
		if (_next.GetScreenRect().Contains(position) && Input.GetMouseButtonDown(0))
		{
			

			
			iTween.PunchScale(_next.gameObject,iTween.Hash("x",0.05f,"y",0.06f,"time",0.5f,"delay",0));
			nextload();
			newsmoothfollow.showbtns = false;
			// These flags are set before loading so the truck-selection scene reached through
			// "Loading" can tell it came from here.
			selectedBikeData.cameFromLevelCompeter = true;
			PlayerPrefs.SetString ("CarNOpen", "false");
			Loading.levelName = "Truckselection";
			Application.LoadLevel("Loading");




		}
	}

	void ControlFontSize(GUISkin gSkin)
	{
		
		// Integer division: at width 1280 this gives 26, while at 1024 the else branch gives 42
		// (1024/24 rounded down), so wide screens get a smaller fraction of the width.
		if(Screen.width>1024)
		{
			
			gSkin.label.fontSize = Screen.width/48;
			gSkin.box.fontSize = Screen.width/48;
			
		}
		else{
			
			
			gSkin.label.fontSize = Screen.width/24;
			gSkin.box.fontSize = Screen.width/24;
			
		}
		
	}

}
