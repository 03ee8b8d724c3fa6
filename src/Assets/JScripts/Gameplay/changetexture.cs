/*
 * Lets a vertical swipe on the gearset texture move the gear knob between two heights, and shares
 * the chosen state through static flags that other scripts can read. Start sizes both GUI textures
 * from Screen.width and resets the flags. Update then reads touches each frame, and the Space key
 * also toggles swipegear.
 */
using UnityEngine;

public class changetexture : MonoBehaviour {
	public GameObject gear;
	public GUITexture gearset;
	public static bool swipegear;
	public static bool isright;
	private bool isup;
	private bool isdown;
	public static bool park;
	private bool isclicked;
	private float swipeDeltaX;
	private float swipeDeltaY;
	private Vector2 pos1 = new Vector2(0,0);
	private Vector2 pos2 = new Vector2(0,0);
	public static bool isMiddle = true;
	private static bool yesornot;



	void Start () {
	Input.multiTouchEnabled = true;
	       // Levels 5 and 9 take the else branch, which loads the same "bup" texture, so the level
	       // does not change the result.
	       if(JControlledCar.currentlevel != 5  && JControlledCar.currentlevel != 9) {
		   	gear.AddComponent<GUITexture>().texture =Resources.Load ("bup") as Texture2D;
	        }
	       
	        else {
	        gear.AddComponent<GUITexture>().texture =Resources.Load ("bup") as Texture2D;
	      }
	       
	       gearset.guiTexture.texture=Resources.Load("GEARDOWN") as Texture2D;
	       // The insets scale with Screen.width and use integer division. At a width of 1200,
	       // gearset gets x -10, y 12, width 66 and height 200. The gear gets y 200/1.7 ≈ 117.6,
	       // width 48 and height 171.
	       gearset.guiTexture.pixelInset = new Rect (-Screen.width/120,Screen.width/100, Screen.width/18,Screen.width/6f);
	       gear.guiTexture.pixelInset=new Rect(-gearset.pixelInset.width/30 ,gearset.pixelInset.height/1.7f,Screen.width/25,Screen.width/7);
	       swipegear=false;
	       park=false;
	       isMiddle = true;
	}

	void Update () 
	{
	 foreach(Touch touch in Input.touches)
	    {
	     for(int i=0;i<Input.touchCount;i++)
	      {
	       // A touch counts only when it lands on gearset and multitouch.controls is active in the
	       // hierarchy.
	       if(gearset.guiTexture.HitTest(Input.GetTouch(i).position) &&multitouch.controls.activeInHierarchy==true)
	        {
	          if(Input.GetTouch(i).phase == TouchPhase.Began)
	          {
	          pos1 = touch.position;
	          }
	          if(Input.GetTouch(i).phase == TouchPhase.Moved)
	          {
	          pos2 = touch.position;
	          swipeDeltaX = pos1.x - pos2.x;
	          swipeDeltaY = pos1.y - pos2.y;
	           // A positive delta means the finger moved down, because screen y grows upward. A
	           // touch that starts at y 200 and is now at 190 gives 10 > 6, so the knob drops to a
	           // quarter of gearset's height. Deltas within ±6 change nothing.
	           if (swipeDeltaY > 6) //isdown code
	           {
	            gear.guiTexture.pixelInset=new Rect(gear.guiTexture.pixelInset.x , 
	                                           gearset.guiTexture.pixelInset.height/4,
	                                            Screen.width/25,Screen.width/7);
	            isdown = true;
	            isup = false;
	            swipegear = true ;
	            isMiddle = false;
	            }
	            if(swipeDeltaY < -6) //isup code
	            {
	             // This puts the knob back at the height Start gave it.
	             gear.guiTexture.pixelInset=new Rect(gear.guiTexture.pixelInset.x , 
	                                            gearset.guiTexture.pixelInset.height/1.7f,
	                                            Screen.width/25,Screen.width/7);
	            isup = true;
	            isdown = false;
	            swipegear = false;
	            isMiddle=true;
	            }
	          }
	          
	           if(Input.GetTouch(i).phase == TouchPhase.Ended )
	             {
	              pos2 = touch.position;
	             }
	        }
	      }
	    }
	    
	     // Only the flag flips; the knob's position and isMiddle stay as they are.
	     if(Input.GetKeyDown(KeyCode.Space))
	    {
	     if(swipegear==true)
	     {
	     swipegear=false;
	     }
	     else
	     {
	     swipegear=true;
	     }
	    }
	}
}
