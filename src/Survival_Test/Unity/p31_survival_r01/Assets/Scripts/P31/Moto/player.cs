/*
 * Drives a four-wheeled body through WheelColliders using the flags from multitouch and the
 * steering value steerworking.wheelAngle. It also handles the pause screen, cycles the camera
 * view, and reacts to the level ending. FixedUpdate reads the inputs, adds extra gravity, and
 * derives engine rpm from the front wheels and the current gear ratio. It then shifts gears and
 * applies motor torque, giving the rear wheels half of the front. Finally it sets front-wheel grip
 * from the sign of the speed, steers, and publishes the driver position and level number. Pressing
 * the pause button stops time, and OnGUI resumes it on a click elsewhere.
 */
using UnityEngine;
using System.Collections;

public class player : MonoBehaviour
{
    public static int camview =1;
	
	public WheelCollider frontleft;
	public WheelCollider frontright;
	public WheelCollider rearleft;
	public WheelCollider rearright;
	public float steerstrength=30;
	public float speed;
	public float[] gearratio;
	public int currentgear = 0;
	float engtorque =250;
	public float maxengrpm=3000;
	public float minengrpm =1000;
	float engrpm;
	private float mass =1000;
	public Transform com;
	private bool isaccelarate;
	private bool isbrake;
	private float steeringangle;
	private bool isreverse;
	private string Gearvalue;
	private GameObject driver;
	public static Vector3 drivepos;
	public static Quaternion driverrotation;
	public static float timeseconds;
	public static int currentlevel;
	private string levelname;
	private GUITexture pausebg;
	private float accel;
	private int appropriategear;
    void Awake()
    {
       
        // The scene must contain objects named "pause" and "pausescreen", and MovementControl
        // relies on these references being set here.
        pausesymbol = GameObject.Find("pause").guiTexture;
        pausesymbol.pixelInset = new Rect(0, 0, Screen.width / 12, Screen.width / 12);
        pausebg = GameObject.Find("pausescreen").guiTexture;
        pausebg.pixelInset = new Rect(0, 0, Screen.width * 1.0f, Screen.height * 1.0f);
        pausebg.gameObject.SetActive(false);
    }
	void Start()
	{
		// Moves the centre of mass 1.5 units down, which makes the body harder to tip over.
		rigidbody.centerOfMass += new Vector3(0f, -1.5f, 0f);
		// The front-left stiffness values are kept as the normal grip that ReverseSlip restores
		// when the wheels turn forward again.
		myForwardFriction = frontleft.forwardFriction.stiffness;
		mySidewayFriction = frontleft.sidewaysFriction.stiffness;
	}
	
	float slipForwardFriction ;
	float slipSidewayFriction ;
	
	float myForwardFriction;
	float mySidewayFriction;
    bool levelfail, levelcomplete;
	void FixedUpdate()
	{
		slipForwardFriction = 0.05f;
		slipSidewayFriction = 0.022f;
		isaccelarate = multitouch.accelG;
		isbrake = multitouch.deAccelG;
		steeringangle = steerworking.wheelAngle;
		isreverse = multitouch.gearG;
		print("isaccc"+ isaccelarate);
		print ("isbrake" +isbrake);
		// Adds ten times Physics.gravity as an extra force every step, on top of normal gravity.
		rigidbody.AddForce(Physics.gravity * 10  );
		// Average front-wheel rpm times the gear ratio, e.g. 500 and 600 rpm in a gear of ratio 4
		// give 2200; gearratio must not be empty.
		engrpm = ((frontleft.rpm + frontright.rpm)/2f) *gearratio[currentgear];
		shiftgears();
        if(isaccelarate)
		{
            if (isreverse)
            {
                // In reverse each front wheel gets engtorque / ratio * -0.1, e.g. ratio 2 gives
                // -12.5, and each rear wheel gets half of that, -6.25.
                accel = -0.1f;
                frontleft.motorTorque = (engtorque / gearratio[currentgear]) * accel;
                frontright.motorTorque = (engtorque / gearratio[currentgear]) * accel;
                rearleft.motorTorque = ((engtorque / gearratio[currentgear]) * accel)/2;
                rearright.motorTorque = ((engtorque / gearratio[currentgear]) * accel)/2;

            }
            else
            {
                // Going forward with ratio 2 gives 250 / 2 * 0.25 = 31.25 on each front wheel and
                // 15.625 on each rear wheel.
                accel = 0.25f;
                frontleft.motorTorque = (engtorque / gearratio[currentgear]) * accel;
                frontright.motorTorque = (engtorque / gearratio[currentgear]) * accel;
                rearleft.motorTorque = ((engtorque / gearratio[currentgear]) * accel) / 2;
                rearright.motorTorque = ((engtorque / gearratio[currentgear]) * accel) / 2;
            }

			
		}
		else if( isbrake && accel>=0)
		{	float deaccel=accel;
			// Each braking step removes a tenth of accel, e.g. 0.25, 0.225, 0.2025. With a
			// negative accel left from reverse this branch and the next are both skipped, so the
			// last torque stays applied.
			accel-=(deaccel/10);
			frontleft.motorTorque = frontright.motorTorque = (engtorque / gearratio[currentgear]) * accel;
			rearleft.motorTorque = rearright.motorTorque = ((engtorque / gearratio[currentgear]) * accel) / 2;
		}else if (isbrake == false && isaccelarate == false)
		{	
			//stop the bike
			 rigidbody.velocity = Vector3.zero;
		}
		// The sign follows the front-left wheel rpm, so the value is negative while that wheel
		// turns backward, e.g. radius 0.5 at 100 rpm gives 6 * 0.5 * 100 * 60 / 1000 = 18.
		currentspeed = 6.0f*frontleft.radius*frontleft.rpm*60/1000;
		ReverseSlip();
        // Keyboard axis and touch wheel are combined, e.g. axis 0 and a wheel angle of 75 give 30
        // * (0 - 0.5) = -15 degrees.
        frontleft.steerAngle = steerstrength * (Input.GetAxis("Horizontal") - steeringangle / 150);
        frontright.steerAngle = steerstrength * (Input.GetAxis("Horizontal") - steeringangle / 150);

        driver = GameObject.Find("Driverpositionnew");
        drivepos = driver.transform.position;
        driverrotation = transform.rotation;

        levelname = Application.loadedLevelName;
        print ("levelname"+ levelname);
        // The level number is read from the scene name after its first five characters, e.g. a
        // name like "level3" gives 3, and int.Parse throws if the rest is not an integer.
        currentlevel=int.Parse(levelname.Substring(5));
        print("level :: " + currentlevel);
        // levelcomplete is set by touching "Destination", while hitting "obstacle" sets levelfail
        // and loads the fail scene at once.
        if (!levelfail && levelcomplete)
        {
            Application.LoadLevel("levelcomplete");
        }
        if ((Input.GetMouseButton(0)))
        {
            MovementControl(Input.mousePosition);
        }
    
    }
    void OnCollisionEnter(Collision col)
    {

        if (col.gameObject.name == "obstacle")
        {
            print("Level fail");
            levelfail = true;
            Application.LoadLevel("levelfail");

            print("collie" + col.gameObject);

        }
        if (col.gameObject.name == "Destination")
        {
            levelcomplete = true;
            print("Level clear");
        }
    }

    private Vector3 pausePos = new Vector3(0.21f, 0.3f, 1);
    public GUIStyle pauseStyle;
    private GUITexture pausesymbol;
    public Texture2D camsymbol;

    void MovementControl(Vector2 position)
    {
        if (pausesymbol.GetScreenRect().Contains(position))
        {
            pausebg.gameObject.SetActive(true);
            Time.timeScale = 0;
        }
    }
    float currentspeed;
    void OnGUI()
    {
        // Time.timeScale 0 stops FixedUpdate, so the resume click is detected here in OnGUI, where
        // it only counts if it lands outside the pause button.
        if (pausebg.gameObject.activeInHierarchy && Input.GetMouseButtonDown(0) && !pausesymbol.GetScreenRect().Contains(Input.mousePosition))
        {
            pausebg.gameObject.SetActive(false);
            Time.timeScale = 1;
        }
        GUIStyle customStyle = new GUIStyle();
        customStyle.padding = new RectOffset(0, 0, 0, 0);
        if (GUI.Button(new Rect(Screen.width / 16, Screen.height / 16, Screen.width / 8, Screen.height / 8), camsymbol, customStyle))
        {

            // Each press moves the camera view through 1, 2, 3 and back to 1.
            if (camview < 3)
            {
                camview++;
            }
            else
            {

                camview = 1;
            }
        }
		GUI.Label(new Rect(Screen.width / 3, Screen.height / 32, Screen.width / 4, Screen.height / 4),
		string.Empty + camview.ToString());
    }
    public static bool gamepause;
	IEnumerator wait(float sec){
		yield return new WaitForSeconds(sec);
	}
	void shiftgears()
	{
		// Picks the lowest-index gear that keeps front-left rpm times ratio below the maximum,
		// e.g. ratios [4,3,2] at 900 rpm give 3600 then 2700, so gear 1; if none qualifies the
		// gear stays.
		if(engrpm>=maxengrpm)
		{
			int nextgear=currentgear;
			for (int i=0; i<gearratio.Length;i++)
			{
				if(frontleft.rpm*gearratio[i]<maxengrpm)
				{
					nextgear=i;
					break;
				}
			}
			
			currentgear= nextgear;
			
		}
		// This check still uses engrpm from before any upshift. It scans from the highest index
		// down for the first gear whose product exceeds the minimum, e.g. ratios [4,3,2] at 300
		// rpm give 600, 900 and then 1200, so gear 0.
		if (engrpm<=minengrpm)
		{
			appropriategear=currentgear;
			for (int j =gearratio.Length-1;j>=0;j--)
			{
				if(frontleft.rpm * gearratio[j] > minengrpm)
				{
					appropriategear=j;	
					break;
				}
			}
			currentgear=appropriategear;
			
			
		}
	}
	
	/// <summary>
	/// Front grip drops to the slip values only while currentspeed is negative.
	/// </summary>
	void ReverseSlip(){
		if(currentspeed<0){
			
			SetFrontSlip( slipForwardFriction ,  slipSidewayFriction ) ;
		}
		else{
			SetFrontSlip(  myForwardFriction ,  mySidewayFriction ) ;
		}
	}
	
	void SetRearSlip(float currentForwardFriction, float currentSidewayFriction ){
		float currfriction 		= currentForwardFriction;
		float currSidewayfriction 	= currentSidewayFriction;
		
		float forwardleft			= rearleft.forwardFriction.stiffness;
		float forwardright			= rearright.forwardFriction.stiffness;
		float sidewayleft			= rearleft.sidewaysFriction.stiffness;
		float sidewayright			= rearright.sidewaysFriction.stiffness;
		
		forwardleft					= currfriction;
		forwardright				= currfriction ;
		
		sidewayleft					= currSidewayfriction;
		sidewayright				= currSidewayfriction;
	}
	
	void SetFrontSlip(float currentForwardFriction, float currentSidewayFriction) {
		
		float currSidewayfriction 	= currentSidewayFriction;
		float currfriction 		= currentForwardFriction;
		
		// WheelFrictionCurve is a struct, so these are copies; the edited curves only take effect
		// when they are assigned back to the colliders below.
		WheelFrictionCurve forwardleft	= frontleft.forwardFriction;
		WheelFrictionCurve forwardright	= frontright.forwardFriction;
		WheelFrictionCurve sidewayleft	= frontleft.sidewaysFriction;
		WheelFrictionCurve sidewayright	= frontright.sidewaysFriction;
		
		forwardleft.stiffness		= currfriction ;
		forwardright.stiffness		= currfriction ;
		
		sidewayright.stiffness		= currSidewayfriction ;
		sidewayleft.stiffness		= currSidewayfriction ;
		
		frontleft.forwardFriction	= forwardleft;
		frontright.forwardFriction	= forwardright;
		frontleft.sidewaysFriction	= sidewayleft;
		frontright.sidewaysFriction	= sidewayright;
	}
}
