/*
 * Lets the player pick a vehicle: dragging the pointer over GUI textures f1 or f2 shows truck1 or
 * truck3, and clicking a collider named flight1 or flight3 stores that name in the static
 * selectedflight and loads the Loading scene with world1 set as Loading.levelName. Start needs f1
 * to f5, truck1 and truck3 to exist in the scene, since Update and move use them directly.
 */
using UnityEngine;

public class flightselection : MonoBehaviour {
	public static string selectedflight;
	private Ray ray;
	private RaycastHit hit;
	private GameObject flight1;
	private GameObject flight2;
	private GUITexture f1;
	private GUITexture f2;
	private GUITexture f3;
	private GUITexture f4;
	private GUITexture f5;

	void Start () 
	{
	 f1 = GameObject.Find("f1").guiTexture;
	 // Buttons are square, an eighth of the screen width each (an 800 px wide screen gives 100
	 // px), and y steps down by 0.1 per button.
	 f1.pixelInset=new Rect(0.79f,0.71f,(Screen.width/8),(Screen.width/8));
	 f2 = GameObject.Find("f2").guiTexture;
	 f2.pixelInset=new Rect(0.79f,0.61f,(Screen.width/8),(Screen.width/8));
	 f3 = GameObject.Find("f3").guiTexture;
	 f3.pixelInset=new Rect(0.79f,0.51f,(Screen.width/8),(Screen.width/8));
	 f4 = GameObject.Find("f4").guiTexture;
	 f4.pixelInset=new Rect(0.79f,0.41f,(Screen.width/8),(Screen.width/8));
	 f5 = GameObject.Find("f5").guiTexture;
	 f5.pixelInset=new Rect(0.79f,0.31f,(Screen.width/8),(Screen.width/8));
	 flight1 = GameObject.Find ("truck1");
	 flight2 = GameObject.Find ("truck3");
	 flight1.gameObject.SetActive(true);
	 flight2.gameObject.SetActive(false);
	}

	void Update () {
	if(Input.GetMouseButton(0))
	{
	 // Runs every frame the button is held, so dragging across the buttons switches the shown
	 // truck.
	 move(Input.mousePosition);
	}

	if(Input.GetMouseButtonDown(0))
	{
	ray=Camera.main.ScreenPointToRay(Input.mousePosition);
	 if(Physics.Raycast(ray,out hit,100))
	 {
	  if (hit.collider.name=="flight1")
	  {
	   selectedflight="flight1";
	   gotolevel();
	   print ("truck1 hitted");   
	  }
	  
	   if (hit.collider.name=="flight3")
	  {
	   selectedflight="flight3";
	   gotolevel();
	   print ("truck1 hitted");   
	  }
	 
	  print("colname"+hit.collider.name);
	 }
	 
	 }
	}

	void move(Vector2 position)
	{
	if(f1.GetScreenRect().Contains(position) )
	    {
	      flight1.SetActive(true);
	      flight2.SetActive(false);
	    }
	if(f2.GetScreenRect().Contains(position) )
	    {
	flight1.gameObject.SetActive(false);
	flight2.gameObject.SetActive(true);
	}
	}

	void gotolevel()
	{
	Loading.levelName="world1";
	Application.LoadLevel("Loading");
	}
}
