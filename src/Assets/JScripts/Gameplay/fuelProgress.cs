/*
 * Sizes fuel bars to globalVar.curFuel pixels wide and pulses this object's texture alpha. Awake
 * sets fuel to 100 and finds fuelBarr before Start or Update run.
 */
using UnityEngine;

public class fuelProgress : MonoBehaviour {
	public float FadeTime = 2.0f;
	 private float FadeMax;
	 public static GUITexture fuelBar;
	 private bool fadein = false;
	 private bool fadeout = false;

	void Awake()
	{
	globalVar.curFuel=100;
	fuelBar = GameObject.Find ("fuelBarr").guiTexture;
	}

	void Start () 
	{
	FadeMax = FadeTime;
	fadein = true;
	}
	void checkFuel()
	{
		fuelBar.pixelInset = new Rect(fuelBar.transform.position.x,
		                                fuelBar.transform.position.y,
		                                                   globalVar.curFuel , 22);
	}
	void Update () 
	{

	// Below 1 the fuelBar stops resizing and keeps its last width, while this object's texture
	// still tracks curFuel.
	if(globalVar.curFuel>=1)
	{
	checkFuel();
	}
		guiTexture.pixelInset = new Rect (guiTexture.transform.position.x,
		                                guiTexture.transform.position.y,
		                                                  globalVar.curFuel , Screen.width/36);
		fadeIn();
	}

	void fadeIn () {
	     Color c = guiTexture.color;
	    // FadeTime swings between about 1 and 4.9 at ten units a second; with FadeMax 2, alpha is
	    // 1 whenever FadeTime is 2 or more and 0.5 at 1.
	    float alpha = Mathf.InverseLerp(0.0f, 1.0f, FadeTime/FadeMax);   
	    c.a = alpha;
	    guiTexture.color = c;
	     if(fadein == true)
	    {     
		FadeTime = FadeTime - Time.deltaTime*10;
		if(FadeTime <= 1.0f)
		{ 
	     	 fadein = false;  
	     } 	    	
	   } 
	   else if(fadein==false)
	   {
	    FadeTime = FadeTime + Time.deltaTime*10;
	    if(FadeTime >= 4.9f)
	    {
	     fadein = true; 
	     }
	    }  
	}
}
