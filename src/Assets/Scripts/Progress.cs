/*
 * Draws the fuel bar as a GUI texture whose pixel width equals globalVar.curFuel. The width is
 * refreshed each frame while fuel is at least 1, and the bar turns red once fuel is 30 or less.
 */
using UnityEngine;

public class Progress : MonoBehaviour {

	private GUITexture fuelBar;
	void Awake(){
		
	}
	// Use this for initialization
	void Start () {
		fuelBar = GameObject.Find("fuel").guiTexture;
		fuelBar.pixelInset = new Rect(fuelBar.transform.position.x,fuelBar.transform.position.y,globalVar.curFuel,25);
	}
	void checkFuel(){
		fuelBar.pixelInset = new Rect(fuelBar.transform.position.x,fuelBar.transform.position.y,globalVar.curFuel,25);
		
	}
	
	// Update is called once per frame
	void Update () {
		if (globalVar.curFuel >= 1) {
			checkFuel ();
		}
		if (globalVar.curFuel <= 30) {
			fuelBar.color = Color.red;
		}
	}
}
