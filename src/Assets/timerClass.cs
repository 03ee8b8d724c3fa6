/*
 * Runs a minutes-and-seconds countdown held in static fields that other scripts can read. Awake
 * starts it at 3:30, a repeating invoke removes one second each second, and Update borrows from
 * the minutes when the seconds drop below zero and writes the time into the text.
 */
using UnityEngine;

public class timerClass : MonoBehaviour {
public static float timeRemaining=0;
public static float minuteRemaining;
public GUIText _txt;
public static bool canStart;
public static float starttingTime;
private GameObject public_Script;
private bool oldTime;
private bool	newTime;
public static bool	timeStarted;
public static bool	timerstop;
	// Use this for initialization
	void Awake () {
		timerstop = false ;
		canStart=false;
		timeRemaining=30;
		minuteRemaining  =3;  
		oldTime=true;
		newTime=false;
	}
	
	void Start()
	{
		public_Script = GameObject.Find("publicScript");
		if(PlayerPrefs.GetInt("CurbtnDay"+PlayerPrefs.GetString("CurbtnDayText"))==1)
        {
      
         gameObject.SetActive(false);
        }
		InvokeRepeating("decreaseTimeRemaining",1,1);
		
		if(JControlledCar.currentlevel!=1)
		{
			public_Script.SetActive(true);
			ResetTime();
			
		}
	}
	// Update is called once per frame
    void Update () 
        {
		if(timerstop == false)
		{
    			//check time
            if(timeRemaining<0)
            {
                    
					// Seconds at -1 with 3 minutes become 59 seconds and 2 minutes, so 3:00 steps
					// to 2:59.
					timeRemaining=59;
	                minuteRemaining--;
                 
            }
            if(timeRemaining<=9)
            {

                  // Pads seconds below ten, so 2 minutes and 5 seconds show as 02:05.
                  _txt.text="0"+minuteRemaining+":0"+timeRemaining;

            }
            else
            {
                   _txt.text="0"+minuteRemaining+":"+timeRemaining;
            }
	
		}

	
	if(timeRemaining<=0&&minuteRemaining<=0)
	{
		timeRemaining = 0;
		minuteRemaining = 0;
	}
}
	
	void decreaseTimeRemaining()
	{
		if(timeRemaining>0 || minuteRemaining>0)
		{
				timeRemaining--;
		}
	}
	void timeElapsed()
	  {
	  }
	
	public void ResetTime()
	{
		canStart =false;
		// Only the seconds are cleared here, and the minutes keep their value.
		timeRemaining =0;
		oldTime=true;
		newTime=false;
	}
	
}
