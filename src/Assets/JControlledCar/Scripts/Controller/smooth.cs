/*
 * Follows a player Transform with this camera and draws a countdown clock. For view 1 or 2,
 * FixedUpdate eases the camera offset toward a preset, eases position toward newPos and turns to
 * face the player. Any other view snaps to JControlledCar's driver pose. FixedUpdate then computes
 * the newPos that the next step moves toward. OnGUI derives the remaining time from the static
 * startTime that ResetTimer sets.
 */
using UnityEngine;
using System.Collections;
using System;



public class smooth : MonoBehaviour {
	public Transform player;
	public Vector3 relCameraPos;
	private float relCameraPosMag;
	private Vector3 newPos;
	public float smooth1 = 6f;
	private int camviewvalue;
	private Vector3 camview1;
	private Vector3 driverposition;
	private Quaternion driverot;
	public static bool isnotReset=true;

	public static float startTime; 
	public static float restSeconds;
	public static int roundedRestSeconds;
	private int displaySeconds;
	private int displayMinutes;
	public int countDownSeconds;
	private String text;
	public Font myFont;


	
	// Use this for initialization
	void Start () {
		camviewvalue = 1;
		// For the first five seconds, wait lowers smoothing from 6 to 1.2, so the camera trails
		// loosely at first.
		StartCoroutine (wait (5.0f));
		ResetTimer ();


	}

	IEnumerator wait(float sec) {
		smooth1 = 1.2f;
		yield return new WaitForSeconds (sec); 
		smooth1 = 6f;
	}

	void FixedUpdate () {
		driverposition = JControlledCar.drivepos;
		driverot = JControlledCar.driverrotation;
		if (camviewvalue == 1) {
			camview1 = new Vector3 (5.0f, 16.0f, 45.0f);
			relCameraPos = Vector3.Lerp (relCameraPos, camview1, 0.5f * Time.deltaTime);
			// At a 0.02 s step the lerp factor is 0.024 while smoothing is 1.2, and 0.12 after.
			transform.position = Vector3.Lerp (transform.position , newPos, smooth1 * Time.deltaTime);
			SmoothLookAt ();
		}
		else if (camviewvalue == 2) {
			camview1 = new Vector3 (5.0f, 32.0f, 45.0f);
			relCameraPos = Vector3.Lerp (relCameraPos, camview1, 0.5f * Time.deltaTime);
			transform.position = Vector3.Lerp (transform.position, newPos, smooth1 * Time.deltaTime);
			SmoothLookAt ();
		} else {
			camview1 = driverposition;
			transform.position = driverposition;
			transform.rotation = driverot;
		}


		
		Vector3 baseTempPosition = player.position + relCameraPos;
		Vector3 noCollisionOffset = player.position + Vector3.up * relCameraPosMag;
		Vector3[] offsets = new Vector3[5];
		offsets [0] = baseTempPosition;
		offsets [1] = Vector3.Lerp (baseTempPosition, noCollisionOffset, 0.25f);
		offsets [2] = Vector3.Lerp (baseTempPosition, noCollisionOffset, 0.5f);
		offsets [3] = Vector3.Lerp (baseTempPosition, noCollisionOffset, 0.75f);
		offsets [4] = noCollisionOffset;
		
		// ViewingPosCheck stores the candidate and returns true, so the loop stops at offsets[0].
		for (int i = 0; i < offsets.Length; i++) {
			if (ViewingPosCheck (offsets [i]))
				break;
		}
	}
	
	bool ViewingPosCheck(Vector3 checkPos){
		newPos = checkPos;
		return true;
		RaycastHit hit;
	}
	
	void SmoothLookAt(){
		Vector3 relPlayerPosition = player.position - transform.position ;
		Quaternion lookAtRotation = Quaternion.LookRotation(relPlayerPosition, Vector3.up);
		transform.rotation = Quaternion.Lerp(transform.rotation, lookAtRotation, smooth1 * Time.deltaTime);
	}

	void OnGUI () {
		GUIStyle style = new GUIStyle ();
		style.font = myFont;
		style.normal.textColor = Color.white;
		style.fontSize = 20;
		float guiTime;


		guiTime = Time.time - startTime;
		restSeconds = countDownSeconds - guiTime;

		if (restSeconds == 60) {
			print ("One Minute Left");
		}
		if (restSeconds == 0) {
		}
		
		// With countDownSeconds 125 and 10.3 s elapsed, 114.7 rounds up to 115 and shows as 01:55.
		// Past zero, the absolute values make -3 show as 00:03.
		roundedRestSeconds = (Mathf.CeilToInt(restSeconds));
		displaySeconds = (System.Math.Abs(roundedRestSeconds % 60));
		displayMinutes = (System.Math.Abs(roundedRestSeconds / 60));
		text = String.Format("{0:00}:{1:00}",displayMinutes,displaySeconds);
		GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 20, 100, 50), text, style);
	}
	
	/// <summary>
	/// Static, so any script can restart the clock; Start calls it once.
	/// </summary>
	public static void ResetTimer(){

		startTime = Time.time;
	}
}
