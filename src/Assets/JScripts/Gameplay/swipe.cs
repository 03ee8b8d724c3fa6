/*
 * Detects a swipe from the press and release points of a click on this object and moves the gear
 * GUI texture to one of four positions. OnMouseDown and OnMouseUp set pos1 and pos2; Update
 * compares them every frame, so a finished swipe keeps reapplying its position until the next
 * press resets both points.
 */
using UnityEngine;

public class swipe : MonoBehaviour {
	 public GUITexture gear;
	 private bool isclicked;
	 private Vector2 pos1;
	 private Vector2 pos2;
	 private bool isdown ;
	 private bool isright;
	 private bool isup ;
	 void Awake()
	 {
	     gear.pixelInset = new Rect(0,-gear.pixelInset.height+0.1f, Screen.width/10,Screen.width/10);
	 }

	 void Update () 
	 {
	  // A difference over 80 pixels is a swipe; while isup is true horizontal swipes are ignored,
	  // and while isright is true vertical ones are.
	  if (pos1.x - pos2.x  >80 && isup==false)
	  {
	   print("left swipe");
	   gear.pixelInset = new Rect(-gear.pixelInset.height/18,-gear.pixelInset.height/1.5f ,Screen.width/10,Screen.width/10);
	   isright =false;
	  }

	  if (pos1.x - pos2.x  < -80 && isup==false)
	  {
	   print("right");
	   gear.pixelInset = new Rect(+gear.pixelInset.height/1,-gear.pixelInset.height/1.5f, Screen.width/10,Screen.width/10);
	   isright = true;
	  }
	  if (pos1.y - pos2.y  >80 && isright==false)
	  {
	   print("down swipe");
	   gear.pixelInset = new Rect(0,-gear.pixelInset.height/1.5f, Screen.width/10,Screen.width/10);
	   isdown = true;  
	   isup = false;
	  }
	  if (pos1.y - pos2.y  < -80 && isright==false )
	  {
	   print("up");
	   gear.pixelInset = new Rect(0, +gear.pixelInset.height/1, Screen.width/10,Screen.width/10);
	   isup = true;
	   isdown = false; 
	  }
	  print (" isdown "+isdown+" isup "+isup+" isright "+isright);
	 }
	 
	 void OnMouseDown()
	 {
	        isclicked = true;
	        pos1 = Input.mousePosition;
	        pos2 = Input.mousePosition;
	 }
	 
	 void OnMouseUp()
	 {
	        isclicked = false;
	        pos2 = Input.mousePosition;
	 }
}
