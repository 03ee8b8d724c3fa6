/*
 * Runs the level camera. On Awake it spawns the chosen taxi prefab at Playerpos, using Bus1 when
 * none was chosen. It then follows the taxi's truck child in one of two views chosen by
 * JControlledCar.camview. For the first eight seconds, or until SkipIt is called, an intro drifts
 * the camera toward Introcam while it looks at the truck; SkipIt then sets view 1 and showbtns.
 * View 1 is a damped chase at distance 22 and height 7. View 2 parks the camera at Driverposition
 * and shows the full-screen driver texture. The static SkipIt reaches only the instance that woke
 * last.
 */
using UnityEngine;
using System.Collections;

public class newsmoothfollow : MonoBehaviour {
	
	private Transform Player1;
	GameObject intro;
	GameObject cam1,cam2;
	GameObject drivertex;
	GameObject truck;
	bool isintro;
	string selectedtruck;
	public static float angle = 179;
	public static bool showbtns;
	public static int levelNum;
	public static int roundedRestSeconds;
	static newsmoothfollow current;
	float startTime;
	bool driverview;
	GameObject playerpos;
	
	void Awake(){
		current = this;
		playerpos = GameObject.Find ("Playerpos");
		
		selectedtruck = selectedBikeData.selectedbike;
		
		if(selectedtruck==null)
		{
			
			selectedtruck= ("Bus1");
		}	
		truck = Instantiate( Resources.Load(selectedtruck)) as GameObject;
		truck.transform.position = playerpos.transform.position;
		truck.transform.rotation = playerpos.transform.rotation;
		Player1 =  GameObject.Find ("truck").transform;	
		intro = GameObject.Find("Introcam");
		cam1 = GameObject.Find("Camview2pos");
		cam2 = GameObject.Find("Driverposition");
		drivertex = GameObject.Find("driver");
		drivertex.guiTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		drivertex.gameObject.SetActive(false);

		
	}
	
	void Start () {
		showbtns = false;
		multitouch.controls.SetActive(false);
		startTime = Time.time;
		StartCoroutine(waitforintro());
	}
	IEnumerator waitforintro(){
		isintro = true;
		yield return new WaitForSeconds(8);
		SkipIt();
	}
	public static void SkipIt(){
		if(current==null || !current.isintro) return;
		current.isintro = false;
		JControlledCar.camview=1;
		showbtns = true;
	}
	void checkCam(){
		driverview = JControlledCar.camview==2;
		JControlledCar.camview=1;
	}
	void SwitchCamera(){
		if(driverview) JControlledCar.camview=2;
	}
	
	private float distance = 22f;
	private float height = 7.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	void Update() {	
		// Time left as the ceiling of startTime minus now, so it is zero or negative after Start:
		// 2.5 seconds in gives -2.
		roundedRestSeconds = Mathf.CeilToInt(startTime - Time.time);
		
		if(JControlledCar.camview==1)
		{
			// Clearing the parent each frame in view 1 undoes the parenting that view 2 sets.
			transform.parent = null;
			Cam();
			drivertex.SetActive(false);
		}
		if(JControlledCar.camview==2)
		{
			transform.position = cam2.transform.position;
			transform.parent = cam2.transform;
			drivertex.SetActive(true);
		}
		// Runs after the view steps in the same frame, so during the intro it pulls the already
		// placed camera deltaTime of the way toward Introcam and turns it to the truck.
		if(isintro==true){
			transform.position = Vector3.Lerp(transform.position,intro.transform.position, 1 * Time.deltaTime);
			transform.LookAt(Player1.transform);
		}
		
	}
	
	
	
	void Cam () {
		if (!Player1) {
			return;
		}
		
		// Only yaw and height are damped; x and z are rebuilt every frame from them. With the
		// truck at yaw 0 the wanted yaw is -179, whose forward is about (0, 0, -1), so the camera
		// settles about 22 units along +z from the truck, 7 above it.
		float wantedRotationAngle = Player1.eulerAngles.y - angle;
		float wantedHeight = Player1.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);	
		
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		transform.position = Player1.position;
		
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3 (transform.position.x, currentHeight, transform.position.z);
		transform.LookAt (Player1);
	}
}
