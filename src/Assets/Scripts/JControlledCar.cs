using UnityEngine;
using System.Collections;

/// <summary>
/// Player-driven car built on JCar. Each frame it turns touch-control state read from other scripts
/// into motor and steering input and runs an optional automatic gearbox. It also drives a
/// three-passenger pick-up and drop-off sequence through coroutines that freeze the car, and stops
/// the level on damage, fuel or time running out.
/// </summary>
public class JControlledCar : JCar
{
    /// <summary>
    /// When true, Update shifts gears by itself using the two RPM thresholds below; the "g" key
    /// toggles it.
    /// </summary>
    public bool automatic = true;
    /// <summary>
    /// Update requests ShiftDown when MotorRPM falls below this while CurrentGear is above 1.
    /// </summary>
    public float shiftDownRPM = 1500;
    /// <summary>
    /// Update requests ShiftUp when MotorRPM rises above this while the drive input is positive.
    /// </summary>
    public float shiftUpRPM = 2700;

    /// <summary>
    /// Set true when passenger 1 starts boarding and back to false when waitforpassengers1
    /// finishes; it is static, so other scripts can read it without a reference.
    /// </summary>
    public static bool canLookAt = false;
    Texture2D takeLeft;
    private GUIText _score;
    private GUITexture timeBox, dollarBox;
    private GUIText speedDisplay;
    private GameObject passenger1_Parking;
    private GameObject passenger2_Parking;
    private GameObject passenger3_Parking;
    private GameObject passenger1_Drop;
    private GameObject passenger2_Drop;
    private GameObject passenger3_Drop;

    /// <summary>
    /// Counts finished drop-offs: wait, wait2 and wait3 each add one and then ask
    /// checkforLevelcomplete whether the level's quota is met.
    /// </summary>
    private int taskforLevelComplete;

    private GameObject char1out, char1in, char2out, char2in, char3in, char3out;
    private GUITexture reason_Box;
    private GUIText reason_Text;

    GameObject public_Script;
    GameObject charObjIn, charObjIn2, charObjIn3;
    GameObject charObj, charObj2, charObj3;
    GameObject carInst;

    bool isaccelarate, isbrake;
    float steeringangle;
    bool isreverse;
    public static bool levelfail;
    public static  bool levelcomplete;
    string Gearvalue;

    Vector3 pausePos = new Vector3(0.21f, 0.3f, 1);

    public static int camview;
    private bool ispark;
    private GameObject driver;
    public static Vector3 drivepos;
    public static Quaternion driverrotation;
    /// <summary>
    /// Hit points. Each counted collision removes 10, so from 90 the value passes exactly through
    /// 60 and 30, where Update swaps the damage bar texture. After nine hits it reaches 0, which
    /// fails the level.
    /// </summary>
    private int damagecount = 90;
    public static float timeseconds;
    public static int currentlevel;
    private string levelname;
    private GUITexture pausebg;
    public static bool gamepause;
    public GUIStyle pauseStyle;
    private GUITexture pausesymbol;
    private Texture2D camsymbol;
    public Texture2D startBtn;
    private Texture2D crotate, acrotate;
    public static GameObject HelpPop;
    public static GameObject instructions;

    private GameObject light1;
    private GameObject backfire;
    private GameObject dest1, dest2, dest3;
    private GameObject doorop, doorcl, takeoffpass;

    private GUITexture damage;
    private Camera rearcamera;

    bool fronthit, backhit;
    GameObject frontwheel, backwheel;
    GameObject char2;
    /// <summary>
    /// Reference resolution for GuiTextureSizer. A 320 x 72 texture on a 1920 x 1080 screen gets
    /// 1920 * (320 / 1280) = 480 by 1080 * (72 / 720) = 108 pixels.
    /// </summary>
    float buildTexPageWidth = 1280f;
    float buildTexPageHeight = 720f;
    GUITexture camborder, skip;

    public static bool isskip;
    private GameObject bus1obj, bus2obj, bus3obj, bus4obj;
    private GUIText _Timer;
    private GUIText health;
    private GUIText fuelText;
    private GUIText dollar_txt;

    int ctrl;
    int cntrl2;
    int cntrl3;
    public static bool passcamera;
    GameObject camObj;

    public static bool dest3move, dest2move, dest1move, destinaion1, destinaion2, destinaion3;
    GameObject arow, arow2, arow3;
    public static bool ispaused = false;

    bool started = false;
    GameObject carInstance;
    int ctrlf;
    int checkDay;
    GameObject dest;

    public static bool lvlcomplete;
    bool obsOnTruck, showStart;
    public static bool disableLoadDrag;

    public AudioClip dashAC;

    GUIStyle startBtnStyle;
    Texture2D startBtnTex;

    /// <summary>
    /// Caches scene objects by name, sizes GUI elements from the screen size and resets static
    /// flags. Static fields outlive a scene load, so without these resets a reloaded level would
    /// start with the previous run's pause, skip and level-complete state.
    /// </summary>
    void Awake()
    {
        // will be zero at initial level
        Debug.Log(taskforLevelComplete + " taskforLevelComplete at starting");

        // This value is replaced a few lines down by the number parsed from the scene name; only
        // the PlayerPrefs checks elsewhere keep using this key.
        checkDay = PlayerPrefs.GetInt("CurbtnDay" + PlayerPrefs.GetString("CurbtnDayText"));

        currentlevel = checkDay;

        _score = GameObject.Find("score").guiText;
        timeBox = GameObject.Find("timebox").guiTexture;
        // Both sides scale with Screen.width, so the box keeps its shape on any aspect ratio. On a
        // 1280-wide screen: 1280 / 5.5f = 232.7 wide, and 1280 / 14 = 91 high (integer division).
        timeBox.pixelInset = new Rect(0, 0, Screen.width / 5.5f, Screen.width/14);

        dollarBox = GameObject.Find("dollar_box").guiTexture;

        dollarBox.pixelInset = new Rect(0, 0, Screen.width / 5.5f, Screen.width/14);

        speedDisplay = GameObject.Find("speedTxt").guiText;

        reason_Box = GameObject.Find("reasonBox").guiTexture;
        reason_Box.pixelInset = new Rect(0, 0,Screen.width*0.6f,Screen.height*0.35f);
        reason_Box.enabled = false;
        reason_Text = GameObject.Find("reasonText").guiText;
        // Integer division, so a 1280-wide screen gives a font size of 64.
        reason_Text.fontSize = Screen.width / 20;
        reason_Text.text = string.Empty;

        passenger1_Parking = GameObject.Find("passenger1_parking");
        passenger2_Parking = GameObject.Find("passenger2_parking");
        passenger1_Drop = GameObject.Find("passenger1_drop");
        passenger2_Drop = GameObject.Find("passenger2_drop");
        passenger3_Parking = GameObject.Find("passenger3_parking");
        passenger3_Drop = GameObject.Find("passenger3_drop");

        carInstance = GameObject.Find("car_anim");

        charObj = GameObject.Find("charecter1Out").gameObject;
        charObj2 = GameObject.Find("charecter2Out").gameObject;
        charObj3 = GameObject.Find("charecter3Out").gameObject;
        charObjIn = GameObject.Find("charecter1_in").gameObject;
        charObjIn2 = GameObject.Find("charecter2_in").gameObject;
        charObjIn3 = GameObject.Find("charecter3_in").gameObject;

        // Passengers shown inside the car stay hidden until their drop-off starts; the waiting
        // passengers below start visible.
        char1in = GameObject.Find("charecter1_in");
        char1in.SetActive(false);
        char2in = GameObject.Find("charecter2_in");
        char2in.SetActive(false);
        char3in = GameObject.Find("charecter3_in");
        char3in.SetActive(false);

        char1out = GameObject.Find("charecter1Out");
        char2out = GameObject.Find("charecter2Out");
        char3out = GameObject.Find("charecter3Out");
        char1out.SetActive(true);
        char2out.SetActive(true);
        char3out.SetActive(true);

        // Each guide arrow is switched on only once its passenger has boarded, in
        // waitforpassengers1/2/3, and switched off again at the drop-off.
        arow = GameObject.Find("Arrow");
        arow2 = GameObject.Find("Arrow2");
        arow3 = GameObject.Find("Arrow3");
        arow.SetActive(false);
        arow2.SetActive(false);
        arow3.SetActive(false);

        carInst = GameObject.Find("car_anim");
        public_Script = GameObject.Find("publicScript").gameObject;
        camObj = GameObject.Find("Main Camera");
       ispaused = false;
        health = GameObject.Find("Health").guiText;
        health.fontSize = Screen.width / 45;
        _Timer = GameObject.Find("_timer").guiText;
        _Timer.fontSize = Screen.width / 40;

        fuelText = GameObject.Find("fuelT").guiText;
        fuelText.fontSize = Screen.width / 45;
 
        isskip = false;
        skip = GameObject.Find("skip").guiTexture;
        skip.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        camborder = GameObject.Find("cameraborder").guiTexture;
        camborder.guiTexture.texture = Resources.Load("frame") as Texture2D;
        camborder.gameObject.SetActive(false);
        rearcamera = GameObject.Find("Rearcamera").camera;
        rearcamera.gameObject.SetActive(false);
        isreverse = false;
        backfire = GameObject.Find("BackFire");
        camview = 5;
        pausesymbol = GameObject.Find("pause").guiTexture;
        pausesymbol.pixelInset = new Rect(0, 0, Screen.width/15, Screen.width/14);
        pausebg = GameObject.Find("pausescreen").guiTexture;
        pausebg.pixelInset = new Rect(0, 0, Screen.width * 1, Screen.height * 1);
        pausebg.gameObject.SetActive(false);
        ispark = false;
        disableLoadDrag = false;

        levelname = Application.loadedLevelName;
        // Skips the first five characters of the scene name and parses the rest. A name such as
        // "Stage7" gives 7; a remainder that is not an integer makes int.Parse throw a
        // FormatException.
        currentlevel = int.Parse(levelname.Substring(5));

        // The help popup and instructions are looked up only on level 1. On other levels HelpPop
        // keeps whatever its static field already held, which the guard at the end of Awake allows
        // for.
        if (currentlevel == 1)
        {
            HelpPop = GameObject.Find("helpPop");
            HelpPop.guiTexture.pixelInset = new Rect(0, 0, Screen.width / 1.6f, Screen.width / 4);
            // iTween slides the popup to viewport y 0.35 over half a second, after a 0.1 second
            // delay, with a quint ease-out.
            iTween.MoveTo(HelpPop.gameObject, iTween.Hash("y", 0.35f, "time", 0.5, "delay", 0.1, "easetype", "easeOutQuint"));

            instructions = GameObject.Find("instructions");
            instructions.guiTexture.pixelInset = new Rect(0, 0, Screen.width / 1.6f, Screen.width / 4);
        }
        startBtnTex = Resources.Load("startBtn") as Texture2D;

        light1 = GameObject.Find("buslights");

        
        levelcomplete = false;
        lvlcomplete = false;
        dest = GameObject.Find("Destination8");

        // Levels 3, 7 and 10 use the night texture set; Update also turns the bus lights on only
        // for these levels.
        if (currentlevel == 3 || currentlevel == 7 || currentlevel == 10)
        {
            camsymbol = Resources.Load("camera") as Texture2D;
            crotate = Resources.Load("rotatenight") as Texture2D;
            acrotate = Resources.Load("rotate1night") as Texture2D;
            pausesymbol.guiTexture.texture = Resources.Load("pausenight") as Texture2D;
        }
        else
        {
            camsymbol = Resources.Load("camera") as Texture2D;
            crotate = Resources.Load("rotate") as Texture2D;
            acrotate = Resources.Load("rotate1") as Texture2D;
            pausesymbol.guiTexture.texture = Resources.Load("pause1") as Texture2D;
        }


        doorop = GameObject.Find("dooropen");
        doorcl = GameObject.Find("doorclose");

        bus1obj = GameObject.Find("bus1trig");
        bus2obj = GameObject.Find("bus2trig");
        bus3obj = GameObject.Find("bus3trig");
        bus4obj = GameObject.Find("bus4trig");

        // Exactly one of the two door objects is active at a time; dooropen and doorclose swap
        // them.
        doorcl.gameObject.SetActive(true);
        doorop.gameObject.SetActive(false);
        dest1move = false;
        dest2move = false;
        dest3move = false;

        takeoffpass = GameObject.Find("Takeoffpass");
        takeoffpass.gameObject.SetActive(false);
        damage = GameObject.Find("damagebar").guiTexture;
        damage.guiTexture.texture = Resources.Load("d1") as Texture2D;
        damage.guiTexture.pixelInset = new Rect(0, 0, Screen.width / 6.5f, Screen.height / 15);
        char2 = GameObject.Find("characters2");

        charExpression.canMove = false;
        charExpression.canMoveOn = false;
        charExpression2.canMove = false;
        charExpression2.canMoveOn = false;
        charExpression3.canMove = false;
        charExpression3.canMoveOn = false;
        // Every passenger starts with both flags true. A pick-up needs both flags true and clears
        // pickUpN; a drop-off needs dropN true and pickUpN false, and then clears dropN. This
        // makes each passenger go pick-up, then drop-off, once each.
        globalVar.pickUp1 = globalVar.drop1 = globalVar.pickUp2 = globalVar.drop2 = globalVar.pickUp3 = globalVar.drop3 = true;

        // The popup stays visible only when the stored day value is 1.
        if (HelpPop && PlayerPrefs.GetInt("CurbtnDay" + PlayerPrefs.GetString("CurbtnDayText")) != 1)
        {
            HelpPop.SetActive(false);
        }
    }

    /// <summary>
    /// Runs once per frame, in this order: refresh destination references, handle debug keys, read
    /// the touch controls, compute and apply the drive input, handle taps, check the six parking
    /// zones, then test the fail conditions. Reading the controls before HandleMotor means the car
    /// always reacts to the current frame's input.
    /// </summary>
    void Update()
    {
        checkdestinations();
 
        if (Input.GetKeyDown("page up"))
        {
            ShiftUp();
        }
        if (Input.GetKeyDown("page down"))
        {
            ShiftDown();
        }
        if (Input.GetKeyDown("g"))
        {
            automatic = !automatic;
        }
        if (Input.GetKeyDown("t"))
        {
            // "t" cycles the drive layout Front -> All -> Back -> Front.
            switch (wheelDrive)
            {
                case JWheelType.Front:
                    wheelDrive = JWheelType.All;
                    break;
                case JWheelType.Back:
                    wheelDrive = JWheelType.Front;
                    break;
                case JWheelType.All:
                    wheelDrive = JWheelType.Back;
                    break;
            }

            // Torque on every wheel is cleared so that a wheel no longer driven under the new
            // layout does not keep its last motor or brake torque.
            foreach (WheelData w in wheels)
            {
                WheelCollider col = w.col;
                col.motorTorque = 0;
                col.brakeTorque = 0;
            }
        }
        driver = GameObject.Find("Driverposition");
        drivepos = driver.transform.position;
        levelname = Application.loadedLevelName;

        // For the night levels this reloads the night textures every frame and keeps the bus
        // lights on; all other levels keep the lights off.
        if (currentlevel == 3 || currentlevel == 7 || currentlevel == 10)
        {
            camsymbol = Resources.Load("camera") as Texture2D;
            crotate = Resources.Load("rotatenight") as Texture2D;
            acrotate = Resources.Load("rotate1night") as Texture2D;
            pausesymbol.guiTexture.texture = Resources.Load("pausenight") as Texture2D;
            light1.gameObject.SetActive(true);
        }
        else
        {
            light1.gameObject.SetActive(false);
        }



        // Input comes from static fields of the touch-control scripts rather than from the Input
        // API.
        isaccelarate = multitouch.accelG;
        isbrake = multitouch.deAccelG;
        steeringangle = steerworking.wheelAngle;
        isreverse = changetexture.swipegear;
        ispark = changetexture.park;
        timeseconds = -newsmoothfollow.roundedRestSeconds;
        // finalmovement is reset to 0 every frame, so the ">= 0" checks below always pass. Fuel
        // therefore drops by fuelDecrement on every frame the accelerator is held.
        float movement = 0;
        float finalmovement = 0;

        if (camview == 2)
        {
            rearcamera.gameObject.SetActive(false);
            camborder.gameObject.SetActive(false);
        }



        if (isaccelarate)
        {
            if (finalmovement >= 0)
            {
                globalVar.curFuel -= globalVar.fuelDecrement;
            }

            // The swipe-gear state gives +6 and shows the rear camera with its frame, unless
            // camera view 2 is active or the pause screen is up. Otherwise the input is -8.5 when
            // changetexture.isright is set and -12.5 when it is not.
            if (isreverse)
            {
                if (camview != 2 && !pausebg.gameObject.activeInHierarchy)
                {
                    camborder.gameObject.SetActive(true);
                    camborder.guiTexture.pixelInset = new Rect(-Screen.width / 30, 0, Screen.width / 3, Screen.width / 4.1f);
                    rearcamera.gameObject.SetActive(true);
                }
                    finalmovement = 6;
                speedDisplay.text = "Speed 1 " + finalmovement.ToString();
            }
            else
            {
                rearcamera.gameObject.SetActive(false);
                camborder.gameObject.SetActive(false);
                if (changetexture.isright)
                {
                    finalmovement = -8.5f;
                    speedDisplay.text = "Speed 2 " + finalmovement.ToString();
                }
                else
                {
                    finalmovement = -12.5f;
                    speedDisplay.text = "Speed 3 " + finalmovement.ToString();
                }
                
            }
        }
        else if (isbrake)
        {
            if (finalmovement >= 0)
            {
                Debug.Log("deaccelating accel" + finalmovement);
                finalmovement = 0;
            }

        }

        // Steering is clamped to +/-100, then divided by 150 and negated. An angle of 60 gives
        // -0.4, and 150 is clamped to 100, giving about -0.667, so the value passed on stays
        // within +/-2/3.
        movement = -(Mathf.Clamp(steeringangle, -100, 100) / 150);

        // The else-if chain allows at most one shift per frame. A negative input in gear 1
        // requests ShiftDown and a positive one in gear 0 requests ShiftUp; the RPM rules apply
        // only when neither gear-0/1 rule matched.
        if (automatic && CurrentGear == 1 && finalmovement < 0)
        {
            ShiftDown();
        }
        else if (automatic && CurrentGear == 0 && finalmovement > 0)
        {
            ShiftUp();
        }
        else if (automatic && MotorRPM > shiftUpRPM && finalmovement > 0)
        {
            ShiftUp();
        }
        else if (automatic && MotorRPM < shiftDownRPM && CurrentGear > 1)
        {
            ShiftDown();
        }

        // While in gear 0 the sign of the input is flipped, so -12.5 reaches HandleMotor as 12.5
        // and +6 as -6.
        if (automatic == true && CurrentGear == 0)
        {
            finalmovement = -finalmovement;
        }

        HandleMotor(movement, finalmovement);


        // Called on every frame the button is held; MovementControl itself uses GetMouseButtonDown
        // where only a fresh press should count.
        if (Input.GetMouseButton(0))
        {
            MovementControl(Input.mousePosition);
        }
        // Both halves of the condition test the same pair. The front sensor must report the zone's
        // front tag and the back sensor its back tag at the same time before the stop counts.
        if (frontcheck.isfront == "checkfront1" && backcheck.isback == "checkback1" || backcheck.isback == "checkback1" && frontcheck.isfront == "checkfront1")
        {
            // The flag check keeps this pick-up from running again on later frames while the car
            // is still in the zone.
            if (globalVar.pickUp1 && globalVar.drop1)
            {
                passenger1_Parking.SetActive(false);
                
                globalVar.dropping = true;
                globalVar.pickUp1 = false;
                charExpression.anim = "walk";
                charObj.SendMessage("changeAnim");
                charExpression.canMove = true;
                // Freezes the car for 4 seconds while passenger 1 walks over; the coroutine then
                // restores control and shows the arrow.
                StartCoroutine (waitforpassengers1(4));

                camObj.SendMessage("checkCam");

                canLookAt = true;
            }

        }
        // The drop-off is accepted only after the matching pick-up has cleared pickUp1.
        if (frontcheck.isfront == "checkfrontfinal" && backcheck.isback == "checkbackfinal" || backcheck.isback == "checkbackfinal" && frontcheck.isfront == "checkfrontfinal")
        {
            if (globalVar.drop1 && !globalVar.pickUp1)
            {
                passenger1_Drop.SetActive(false);
                globalVar.dropping = true;
                camObj.SendMessage("checkCam");
                globalVar.drop1 = false;
                char1in.SetActive(true);
                charExpression.anim = "walk";
                charObjIn.SendMessage("changeAnim");
                carInstance.SendMessage("openDoor");
                charExpression.canMoveOn = true;

                rearcamera.gameObject.SetActive(false);
                camborder.gameObject.SetActive(false);
                globalVar.passengerCount++;
                arow.SetActive(false);

                // After 3 seconds wait counts this drop-off toward level completion and closes the
                // door.
                StartCoroutine (wait(3.0f));
            }

        }
        if (frontcheck.isfront == "checkfront2" && backcheck.isback == "checkback2" || backcheck.isback == "checkback2" && frontcheck.isfront == "checkfront2")
        {
            if (globalVar.pickUp2 && globalVar.drop2)
            {
                passenger2_Parking.SetActive(false);
                globalVar.pickUp2 = false;
                globalVar.dropping = true;
                charExpression2.anim = "walk";
                charObj2.SendMessage("changeAnim");
                globalVar.dropping = true;
                StartCoroutine(waitforpassengers2(4));

                charExpression2.canMove = true;
                camObj.SendMessage("checkCam");
            }
        }
        if (frontcheck.isfront == "checkfrontfinal2" && backcheck.isback == "checkbackfinal2" || backcheck.isback == "checkbackfinal2" && frontcheck.isfront == "checkfrontfinal2")
        {
            if (globalVar.drop2 && !globalVar.pickUp2)
            {
                passenger2_Drop.SetActive(false);
               globalVar.dropping = true;
                camObj.SendMessage("checkCam");
                globalVar.drop2 = false;
                char2in.SetActive(true);
                charExpression2.anim = "walk";
                charObjIn2.SendMessage("changeAnim");
                carInstance.SendMessage("openDoor");
                charExpression2.canMoveOn = true;

                rearcamera.gameObject.SetActive(false);
                camborder.gameObject.SetActive(false);
                arow2.SetActive(false);
                globalVar.passengerCount++;
                StartCoroutine (wait2(3.0f));
            }

        }
        if (frontcheck.isfront == "checkfront3" && backcheck.isback == "checkback3" || backcheck.isback == "checkback3" && frontcheck.isfront == "checkfront3")
        {
            if (globalVar.pickUp3 && globalVar.drop3)
            {
                passenger3_Parking.SetActive(false);
                globalVar.pickUp3 = false;
                globalVar.dropping = true;
                charExpression3.anim = "walk";
                charObj3.SendMessage("changeAnim");
                globalVar.dropping = true;
                StartCoroutine(waitforpassengers3(4));

                charExpression3.canMove = true;
                camObj.SendMessage("checkCam");
            }
        }
        if (frontcheck.isfront == "checkfrontfinal3" && backcheck.isback == "checkbackfinal3" || backcheck.isback == "checkbackfinal3" && frontcheck.isfront == "checkfrontfinal3")
        {
            if (globalVar.drop3 && !globalVar.pickUp3)
            {
                passenger3_Drop.SetActive(false);
                
                globalVar.dropping = true;
                camObj.SendMessage("checkCam");
            
                globalVar.drop3 = false;
                char3in.SetActive(true);
                charExpression3.anim = "walk";
                charObjIn3.SendMessage("changeAnim");
                carInstance.SendMessage("openDoor");
                charExpression3.canMoveOn = true;

                rearcamera.gameObject.SetActive(false);
                camborder.gameObject.SetActive(false);
                arow3.SetActive(false);
                globalVar.passengerCount++;
                StartCoroutine(wait3(3.0f));
            }

            
        }
        // Setting timerstop before starting showReason makes the check false on later frames, so
        // the fail coroutine is started once. The timer counts as expired only when both seconds
        // and minutes are at or below 0.
        if (!timerClass.timerstop && (damagecount <= 0 || globalVar.curFuel <= 0 || (timerClass.timeRemaining <= 0 && timerClass.minuteRemaining <= 0)))
        {
             timerClass.timerstop = true;
             camview = 1;
             camborder.gameObject.SetActive(false);
             rearcamera.gameObject.SetActive(false);
            // Started by name, so StopCoroutine("showReason") could cancel it.
            StartCoroutine("showReason");
        }
        // Equality works because damage falls in steps of 10 from 90; see damagecount.
        if (damagecount == 60)
        {
            damage.guiTexture.texture = Resources.Load("d2") as Texture2D;
        }
        if (damagecount == 30)
        {
            damage.guiTexture.texture = Resources.Load("d3") as Texture2D;
        }
               
    }

    /// <summary>
    /// Only collisions count. Trigger overlaps go to OnTriggerEnter instead.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "obstacle")
        {
            AudioSource.PlayClipAtPoint(dashAC, GameObject.FindWithTag("MainCamera").transform.position);
            // The spark effect is placed on this car's own collider at the first contact, not on
            // the obstacle.
            backfire.transform.position = col.contacts[0].thisCollider.transform.position;
            backfire.gameObject.SetActive(true);
            damagecount = damagecount - 10;
        }
        // Hitting any tagged character also costs 10. An object named "obstacle" that also carries
        // one of these tags costs 20 in one hit.
        if (col.gameObject.tag == "character1" || col.gameObject.tag == "wpcharacter" || col.gameObject.tag == "character2" || col.gameObject.tag == "character3")
        {
            damagecount = damagecount - 10;
        }
        
    }
    void OnCollisionExit(Collision colex)
    {
        if (colex.gameObject.name == "obstacle")
        {
            // The effect is parked at the world origin while hidden.
            backfire.transform.position = new Vector3(0, 0, 0);
            backfire.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Static so that any script can end the level. The statements after LoadLevel still run in
    /// this call.
    /// </summary>
    public static void LevelFail()
    {
        levelfail = true;
        print("levelFailed");
        Application.LoadLevel("levelfail");
        waypoints.islanded = false;
        disableLoadDrag = false;
    }

    /// <summary>
    /// Objects are matched by name, so renaming a trigger in the scene silently disables its
    /// branch.
    /// </summary>
    void OnTriggerEnter(Collider cold)

    {
        if (cold.gameObject.name == "front")
        {
            fronthit = true;
            print("collided on front " + fronthit);
        }
        if (cold.gameObject.name == "back")
        {
            backhit = true;
            print("collided on back");
        }

        if (cold.gameObject.name == "bus1trig")
        {
            // The help note is hidden again 3 seconds later by noteDisable. It is shown only when
            // the stored day value is 1, but the hide coroutine starts every time.
            StartCoroutine("noteDisable");
            wpobstacle.bus1trigger = true;
            if (PlayerPrefs.GetInt("CurbtnDay" + PlayerPrefs.GetString("CurbtnDayText")) == 1)
            {
                globalVar.helpNote.enabled = true;
            }
        }

        if (cold.gameObject.name == "bus2trig")
        {
            StartCoroutine("note2Disable");
            globalVar.helpNote2.enabled = true;
            wpobstacle.bus2trigger = true;
        }
        if (cold.gameObject.name == "bus3trig")
        {
            
            wpobstacle.bus3trigger = true;
            // The third and fourth bus triggers deactivate themselves so they fire once; the first
            // two stay active and can fire again.
            bus3obj.gameObject.SetActive(false);
        }
        if (cold.gameObject.name == "bus4trig")
        {

            wpobstacle.bus4trigger = true;
            bus4obj.gameObject.SetActive(false);
        }
    }
    void dooropen()
    {
        doorop.gameObject.SetActive(true);
        doorcl.gameObject.SetActive(false);
    }
    void doorclose()
    {

        doorop.gameObject.SetActive(false);
        doorcl.gameObject.SetActive(true);
    }

    /// <summary>
    /// Halts the car with a very high drag and hides the on-screen buttons. It then picks the
    /// reason in the same priority as the fail check in Update: damage, then fuel, then time.
    /// </summary>
    IEnumerator showReason()
    {
        rigidbody.drag = 1000;
        newsmoothfollow.showbtns = false;
        if (damagecount <= 0)
        {
            GameObject.Find("showReason").SendMessage("ShowR","driveC");
            Debug.Log("Drive Carefully");
        }

        else if (globalVar.curFuel <= 0)
        {
            Debug.Log("not enough fuel");

            GameObject.Find("showReason").SendMessage("ShowR","outOfF");
        }

        else if (timerClass.timeRemaining <= 0 && timerClass.minuteRemaining <= 0)
        {
            Debug.Log("time over");
            GameObject.Find("showReason").SendMessage("ShowR","timeOver");
        }

        // WaitForSeconds uses scaled time, so while the game is paused (timeScale 0) the
        // level-fail load is held back.
        yield return new WaitForSeconds(4);
      LevelFail();
    }
    /// <summary>
    /// Scales a texture authored for a 1280 x 720 page to the current screen; see the worked
    /// numbers at buildTexPageWidth.
    /// </summary>
    void GuiTextureSizer(GUITexture guitextureName, int textureWidth, int textureHeight)
    {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }

    IEnumerator noteDisable()
    {
        yield return new WaitForSeconds(3);
        globalVar.helpNote.enabled = false;
    }
    IEnumerator note2Disable()
    {
        yield return new WaitForSeconds(3);
        globalVar.helpNote2.enabled = false;

    }

    /// <summary>
    /// Disables the touch controls and sets drag to 1000, so the car stands still while the
    /// passenger boards. After the delay it closes the door, hides the waiting passenger, shows the
    /// arrow, switches the camera and restores drag 0.5 with controls on. Unlike the other two
    /// versions it also toggles the on-screen buttons, canLookAt, dest1 and the destination crowd.
    /// </summary>
    IEnumerator waitforpassengers1( float sec)
    {
        newsmoothfollow.showbtns = false;
        multitouch.controls.gameObject.SetActive(false);
        rigidbody.drag = 1000;
         yield return new WaitForSeconds(sec);
        globalVar.dropping = false;
        carInst.SendMessage("closeDoor");
        char1out.SetActive(false);
        arow.SetActive(true);
        canLookAt = false;
        GameObject.FindWithTag("MainCamera").SendMessage("SwitchCamera");
        dest1.gameObject.SetActive(false);
        multitouch.controls.gameObject.SetActive(true);
        rigidbody.drag = 0.5f;
        newsmoothfollow.showbtns = true;
        moveto.dest1crowd = false;
    }
    IEnumerator waitforpassengers2(float sec)
    {
        multitouch.controls.gameObject.SetActive(false);
        rigidbody.drag = 1000;
        yield return new WaitForSeconds(sec);
        globalVar.dropping = false;
        carInst.SendMessage("closeDoor");
        char2out.SetActive(false);
        arow2.SetActive(true);
        GameObject.FindWithTag("MainCamera").SendMessage("SwitchCamera");
        multitouch.controls.gameObject.SetActive(true);
        rigidbody.drag = 0.5f;
    }
    IEnumerator waitforpassengers3(float sec)
    {
        multitouch.controls.gameObject.SetActive(false);
        rigidbody.drag = 1000;
        yield return new WaitForSeconds(sec);
        globalVar.dropping = false;
        carInst.SendMessage("closeDoor");
        char3out.SetActive(false);
        arow3.SetActive(true);
        GameObject.FindWithTag("MainCamera").SendMessage("SwitchCamera");
        multitouch.controls.gameObject.SetActive(true);
        rigidbody.drag = 0.5f;
    }
    

    /// <summary>
    /// GameObject.Find sees only active objects. A destination that has been deactivated reads as
    /// missing and its flag goes false, while the dest field keeps the last object it found.
    /// </summary>
    private void checkdestinations()
    {
        if (GameObject.Find("destinationpoint1") != null)
        {
            dest1 = GameObject.Find("destinationpoint1");
            destinaion1 = true;
        }
        else
        {
            destinaion1 = false;
        }
        if (GameObject.Find("destinationpoint2") != null)
        {
            dest2 = GameObject.Find("destinationpoint2");
            destinaion2 = true;
        }
        else
        {
            destinaion2 = false;
        }
        if (GameObject.Find("destinationpoint3") != null)
        {
            dest3 = GameObject.Find("destinationpoint3");
            destinaion3 = true;
        }
        else
        {
            destinaion3 = false;
        }
    }
    /// <summary>
    /// Handles one tap position. Tapping the pause icon sets timeScale to 0 and mutes audio. A
    /// fresh press elsewhere while paused restores both. The pause test comes first, so pressing
    /// the icon again while paused stays paused.
    /// </summary>
    void MovementControl(Vector2 position)
    {

        if (pausesymbol.GetScreenRect().Contains(position))
        {
            fuelProgress.fuelBar.gameObject.SetActive(false);
            multitouch.controls.SetActive(false);
            rearcamera.gameObject.SetActive(false);
            camborder.gameObject.SetActive(false);
            pausebg.gameObject.SetActive(true);
            Time.timeScale = 0;
            if (AudioListener.volume != 0)
            {
                AudioListener.volume = 0f;
            }
            newsmoothfollow.showbtns = false;
        }
        else if (pausebg.gameObject.activeInHierarchy && Input.GetMouseButtonDown(0))
        {
            fuelProgress.fuelBar.gameObject.SetActive(true);
            pausebg.gameObject.SetActive(false);
            Time.timeScale = 1;
            AudioListener.volume = 1f;
            newsmoothfollow.showbtns = true;
        }

        // The skip overlay covers the whole screen (see Awake), so while it is active any tap
        // skips.
        if (skip.GetScreenRect().Contains(position) && skip.gameObject.activeInHierarchy)
        {
            newsmoothfollow.SkipIt();
            skip.gameObject.SetActive(false);
        }

        // On day 1 the first fresh press anywhere closes the help popup, enables the public script
        // and starts the timer. timeStarted makes ResetTime run only once.
        if (PlayerPrefs.GetInt("CurbtnDay" + PlayerPrefs.GetString("CurbtnDayText")) == 1 && Input.GetMouseButtonDown(0))
        {
            HelpPop.gameObject.SetActive(false);
            public_Script.SetActive(true);

            if (!timerClass.timeStarted)
            {
                timerClass.timeStarted = true;
                public_Script.SendMessage("ResetTime");
            }
        }

    }

    /// <summary>
    /// Compares finished drop-offs with the level's quota: level 1 needs exactly 1, level 2 at
    /// least 2, level 3 and above at least 3, so level 5 also needs 3. A LEVELNUMBER of 0 is
    /// treated as 1.
    /// </summary>
    private void checkforLevelcomplete()
    {
        if (car_selection.LEVELNUMBER == 0)
            car_selection.LEVELNUMBER = 1;
        Debug.Log(car_selection.LEVELNUMBER + " car_selection.LEVELNUMBER");
        Debug.Log(taskforLevelComplete +  "task for level complete after check");
        if (car_selection.LEVELNUMBER == 1)
        {
            if (taskforLevelComplete == 1)
            {
                Application.LoadLevel("levelcomplete");
               
            }
        }
        else if (car_selection.LEVELNUMBER == 2)
        {
            if (taskforLevelComplete >= 2)
            {
                
                Application.LoadLevel("levelcomplete");
               
            }
        }
        else if (car_selection.LEVELNUMBER >= 3)
        {
            if (taskforLevelComplete >= 3)
            {
                
                Application.LoadLevel("levelcomplete");
              
            }
        }
        

    }

    /// <summary>
    /// Holds the car for sec seconds during drop-off 1, then counts it. If that meets the quota,
    /// LoadLevel is called, but the remaining statements of this step still run.
    /// </summary>
    IEnumerator wait (float sec)
    {
        rigidbody.drag = 1000;
        yield return new WaitForSeconds(sec);
        GameObject.FindWithTag("MainCamera").SendMessage("SwitchCamera");
        taskforLevelComplete++;
        checkforLevelcomplete();
        rigidbody.drag = 0.5f;
         globalVar.dropping = false;
        carInstance.SendMessage("closeDoor");
        char1in.SetActive(false);
    }
    /// <summary>
    /// Same sequence as wait for passenger 3; here drag is restored before the completion check,
    /// and globalVar.dropping is not cleared.
    /// </summary>
    IEnumerator wait3(float sec)
    {
        rigidbody.drag = 1000;
        yield return new WaitForSeconds(sec);
        GameObject.FindWithTag("MainCamera").SendMessage("SwitchCamera");
        rigidbody.drag = 0.5f;
        taskforLevelComplete++;
        checkforLevelcomplete();
        carInstance.SendMessage("closeDoor");
        char3in.SetActive(false);
    }
    /// <summary>
    /// Same sequence as wait3 for passenger 2.
    /// </summary>
    IEnumerator wait2(float sec)
    {
        rigidbody.drag = 1000;
        yield return new WaitForSeconds(sec);
        GameObject.FindWithTag("MainCamera").SendMessage("SwitchCamera");
        rigidbody.drag = 0.5f;
        taskforLevelComplete++;
        checkforLevelcomplete();
        carInstance.SendMessage("closeDoor");
        char2in.SetActive(false);
    }



    /// <summary>
    /// Loads the level-complete scene after sec seconds of scaled time.
    /// </summary>
    IEnumerator wait1(float sec)
    {

        yield return new WaitForSeconds(sec);
        Application.LoadLevel("levelcomplete");
    }
    /// <summary>
    /// Unity can call OnGUI several times per frame, once per GUI event, so everything here may run
    /// more than once per frame.
    /// </summary>
    void OnGUI()
    {


        // Zero padding makes each button texture fill its whole rectangle.
        GUIStyle btnstyle = new GUIStyle();
        btnstyle.padding = new RectOffset(0, 0, 0, 0);
        if (newsmoothfollow.showbtns && !levelcomplete && (!pausebg.gameObject.activeInHierarchy))
        {
            // The camera button cycles camview between 1 and 2. From the 5 set in Awake, the first
            // press gives 1.
            if (GUI.Button(new Rect(Screen.width / 1.23f, Screen.height / 43,  Screen.width / 13,  Screen.height / 13), camsymbol, btnstyle))
            {
                if (camview < 2)
                {
                    camview = camview + 1;
                }
                else
                {
                    camview = 1;
                    Debug.Log("in 1");
                }
                print("bcam" + camview);
            }
        }

        // While the buttons are shown, the controls and physics are switched back on during every
        // OnGUI call; the level-complete check right after can switch the controls off again in
        // the same pass.
        if (newsmoothfollow.showbtns)
        {
            multitouch.controls.SetActive(true);
            rigidbody.isKinematic = false;
            disableLoadDrag = true;
            showStart = false;
            started = true;
        }
        if (levelcomplete || lvlcomplete)
        {
            multitouch.controls.SetActive(false);
        }

        if (camview == 3)
        {
            // The condition passes unless levelcomplete is true while lvlcomplete is false.
            if (!levelcomplete || lvlcomplete)
            {
                if (newsmoothfollow.showbtns && (!pausebg.gameObject.activeInHierarchy))
                {
                    // RepeatButton returns true on each GUI event while held, so the 2-degree step
                    // repeats per event rather than at a fixed rate per second. This button raises
                    // newsmoothfollow.angle.
                    if (GUI.RepeatButton(new Rect(Screen.width / 5, Screen.width / 50 ,  Screen.width / 20,  Screen.width / 20), crotate, btnstyle))
                    {

                        newsmoothfollow.angle = newsmoothfollow.angle + 2;
                    }

                    // The same repeat behaviour, lowering the angle by 2 per event.
                    if (GUI.RepeatButton(new Rect(Screen.width / 8, Screen.width / 50 , Screen.width / 20 , Screen.width / 20 ), acrotate, btnstyle))
                    {

                        newsmoothfollow.angle = newsmoothfollow.angle - 2;
                    }

                }
            }
        }
    }
}
