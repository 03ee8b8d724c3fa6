/*
 * Runs a six-vehicle selection screen built from GUITexture and GUIText objects that it finds by
 * scene name and sizes as fractions of the screen. Start shows only the first vehicle, reads saved
 * money and the "carBuyN" purchase flags from PlayerPrefs, and hides the buy texture of any
 * vehicle already owned. Each frame, Update works out again which equip or equipped texture each
 * owned vehicle shows, using the shared selectedBikeData.selectedbike string. It then sends mouse
 * releases to Mouseclicked and, after an arrow click clears loadIndex, lets CheckIndex swap the
 * displayed vehicle once. A purchase subtracts a fixed price from the "AllDaysEarning" float and
 * stores "true" under that vehicle's flag; Continue hands off to CheckLevelNumber, which chooses a
 * level and loads the "Loading" scene.
 */
using UnityEngine;

public class car_selection : MonoBehaviour
{
    /// <summary>
    /// The first vehicle counts as owned from the start. Update and the equip_1 click both test
    /// this flag, and no code in this class sets it to false.
    /// </summary>
    private bool car1B = true;
    private GUITexture _homeBtn;
    private GUITexture store;
    private GUITexture available;
    private GUITexture moneyBox;
    private GUITexture priceBox;
    //Non Active
    private GUITexture no1;
    /// <summary>
    /// Together with no1, these textures are enabled by checkForActive only for the vehicle at
    /// currentIndex.
    /// </summary>
    private GUITexture no2;
    private GUITexture no3;
    private GUITexture no4;
    private GUITexture no5;
    private GUITexture no6;

    //Active
    private GUIText r_1;
    /// <summary>
    /// Together with r_1, these texts follow the same rule as the no textures: only the text for
    /// currentIndex is enabled. Their font size is a fraction of screen width, set in Start.
    /// </summary>
    private GUIText r_2;
    private GUIText r_3;
    private GUIText r_4;
    private GUIText r_5;
    private GUIText r_6;
    private GUITexture continue_Btn;
    private GUITexture bar;

    //Money
    private GUIText money_Txt;

    //Buy GameOBJS

    private GameObject buy_B_1 = null;
    /// <summary>
    /// These are the per-vehicle groups of buy and equip controls. Mouseclicked acts on a vehicle's
    /// buttons only while that vehicle's group is activeInHierarchy, so only the group for
    /// currentIndex responds.
    /// </summary>
    private GameObject buy_B_2 = null;
    private GameObject buy_B_3 = null;
    private GameObject buy_B_4 = null;
    private GameObject buy_B_5 = null;
    private GameObject buy_B_6 = null;
    //Buy Btns
    //CAR 1
    private GUITexture equip_1;
    private GUITexture equiped_1;
    //CAR 2
    private GUITexture buy_2;
    private GUITexture equip_2;
    private GUITexture equiped_2;
    //CAR 3
    private GUITexture buy_3;
    private GUITexture equip_3;
    private GUITexture equiped_3;
    //CAR 4
    private GUITexture buy_4;
    private GUITexture equip_4;
    private GUITexture equiped_4;

    //Car 5
    private GUITexture buy_5;
    private GUITexture equip_5;
    private GUITexture equiped_5;

    //Car 6
    private GUITexture buy_6;
    private GUITexture equip_6;
    private GUITexture equiped_6;

    //Buy Booleans


    private bool car2B;
    /// <summary>
    /// Each of these is set to true after a successful purchase. Update and CheckBuyBtn read
    /// ownership from the "carBuyN" PlayerPrefs strings, not from these fields.
    /// </summary>
    private bool car3B;
    private bool car4B;
    private bool car5B;
    private bool car6B;

    /// <summary>
    /// This is a 1-based index over the six vehicles and always stays in 1..6. The arrow handlers
    /// in Mouseclicked wrap it around at both ends.
    /// </summary>
    private int currentIndex = 1;

    /// <summary>
    /// These hold the scene objects B1..B6, one per vehicle. CheckIndex keeps only the one matching
    /// currentIndex active.
    /// </summary>
    private GameObject taxi_new_1;
    private GameObject taxi_new_2;
    private GameObject taxi_new_3;
    private GameObject taxi_new_4;
    private GameObject taxi_new_5;
    private GameObject taxi_new_6;

    /// <summary>
    /// CheckLevelNumber sets this to "LEVEL" plus the day number, but only on its branch for day 5
    /// or below.
    /// </summary>
    public static string currentLevel;
    private GUITexture leftArrow;
    private GUITexture rightArrow;
    public GameObject car1;
    public GameObject car2;
    public GameObject car3;
    public GameObject car4;
    public GameObject car5;
    public GameObject car6;

    public GUISkin guiskin;
    public Font f;
    /// <summary>
    /// Start sets this to true. Update calls Swipe and CheckIndex only while it is true.
    /// </summary>
    private bool swipe;
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
    /// <summary>
    /// While this is false, CheckIndex refreshes the displayed vehicle once and then sets it to
    /// true. Because it starts false, the first Update shows vehicle 1 and plays the selection
    /// clip. Arrow clicks set it back to false.
    /// </summary>
    private bool loadIndex;
    /// <summary>
    /// This is true when the horizontal distance between press and release is within ±4.5 pixels,
    /// which counts the gesture as a tap.
    /// </summary>
    private bool clickT;
    /// <summary>
    /// This is static, so CheckLevelNumber can set it before a scene load and other code can read
    /// it afterwards.
    /// </summary>
    public static int LEVELNUMBER;

    /// <summary>
    /// CheckIndex plays this clip at the main camera each time the displayed vehicle changes.
    /// </summary>
    public AudioClip selectionAC;
    public GameObject pos;

    void Start()
    {

        // Every pixelInset is sized as a fraction of the current screen. For example, on a
        // 1920x1080 screen, available becomes 307.2 by 17.28 pixels.
        available = GameObject.Find("available").guiTexture;
        available.pixelInset = new Rect(0, 0, Screen.width * 0.16f, Screen.height * 0.016f);
        store = GameObject.Find("storebtn").guiTexture;
        store.pixelInset = new Rect(0, 0, Screen.width * 0.09f, Screen.height * 0.04f);
        // The store button slides to viewport height 0.848 over one second, after a half-second
        // delay.
        iTween.MoveTo(store.gameObject, iTween.Hash("y", 0.848, "time", 1f, "delay", 0.5, "easetype", "easeInStrong"));
        _homeBtn = GameObject.Find("homeBtn").guiTexture;
        _homeBtn.pixelInset = new Rect(0, 0, Screen.width * 0.09f, Screen.height * 0.04f);
        moneyBox = GameObject.Find("money_box").guiTexture;
        moneyBox.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.height * 0.09f);
        priceBox = GameObject.Find("pricebox").guiTexture;
        priceBox.pixelInset = new Rect(0, 0, Screen.width * 0.1275f, Screen.height * 0.09f);

        // This font size uses integer division. For example, a width of 1280 gives 1280 / 40 = 32.
        r_1 = GameObject.Find("R1").guiText;
        r_1.fontSize = Screen.width / 40;
        r_2 = GameObject.Find("R2").guiText;
        r_2.fontSize = Screen.width / 40;
        r_3 = GameObject.Find("R3").guiText;
        r_3.fontSize = Screen.width / 40;
        r_4 = GameObject.Find("R4").guiText;
        r_4.fontSize = Screen.width / 40;
        r_5 = GameObject.Find("R5").guiText;
        r_5.fontSize = Screen.width / 40;
        r_6 = GameObject.Find("R6").guiText;
        r_6.fontSize = Screen.width / 40;


        no1 = GameObject.Find("no1").guiTexture;
        no1.pixelInset = new Rect(0, 0, Screen.width * 0.2f, Screen.height * 0.075f);
        no2 = GameObject.Find("no2").guiTexture;
        no2.pixelInset = new Rect(0, 0, Screen.width * 0.2f, Screen.height * 0.075f);
        no3 = GameObject.Find("no3").guiTexture;
        no3.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.height * 0.075f);
        no4 = GameObject.Find("no4").guiTexture;
        no4.pixelInset = new Rect(0, 0, Screen.width * 0.2f, Screen.height * 0.075f);
        no5 = GameObject.Find("no5").guiTexture;
        no5.pixelInset = new Rect(0, 0, Screen.width * 0.2f, Screen.height * 0.075f);
        no6 = GameObject.Find("no6").guiTexture;
        no6.pixelInset = new Rect(0, 0, Screen.width * 0.22f, Screen.height * 0.075f);

        bar = GameObject.Find("_bar").guiTexture;
        bar.pixelInset = new Rect(0, 0, Screen.width, Screen.height * 0.12f);

        continue_Btn = GameObject.Find("continueBtn").guiTexture;
        continue_Btn.pixelInset = new Rect(0, 0, Screen.width * 0.15f, Screen.height * 0.09f);


        // GameObject.Find returns only active objects, so all six must be looked up before any of
        // them is deactivated below.
        taxi_new_1 = GameObject.Find("B1");
        taxi_new_2 = GameObject.Find("B2");
        taxi_new_3 = GameObject.Find("B3");
        taxi_new_4 = GameObject.Find("B4");
        taxi_new_5 = GameObject.Find("B5");
        taxi_new_6 = GameObject.Find("B6");

        // Only B1 stays active, which matches currentIndex starting at 1.
        taxi_new_2.SetActive(false);
        taxi_new_3.SetActive(false);
        taxi_new_4.SetActive(false);
        taxi_new_5.SetActive(false);
        taxi_new_6.SetActive(false);

        leftArrow = GameObject.Find("left_arrow").guiTexture;
        leftArrow.pixelInset = new Rect(0, 0, Screen.width * 0.05f, Screen.height * 0.11f);

        rightArrow = GameObject.Find("right_arrow").guiTexture;
        rightArrow.pixelInset = new Rect(0, 0, Screen.width * 0.05f, Screen.height * 0.11f);

        swipe = true;

        // Every visit to this screen sets the globalVar earning and bonus counters back to zero.
        resetValues();

        //CAR 1
        equip_1 = GameObject.Find("equip1").guiTexture;
        equip_1.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.height * 0.105f);
        equiped_1 = GameObject.Find("equiped1").guiTexture;
        equiped_1.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.height * 0.105f);
        // This starts hidden. Since car1B is true, the first Update shows either equip_1 or
        // equiped_1, depending on the current selection.
        equip_1.enabled = false;

        //CAR 2
        buy_2 = GameObject.Find("buy2").guiTexture;
        // For vehicles 2 to 6, the buy texture starts visible while equip and equipped start
        // hidden. The purchase flags and CheckBuyBtn then adjust them.
        buy_2.pixelInset = new Rect(0, 0, Screen.width * 0.1275f, Screen.height * 0.09f);
        equip_2 = GameObject.Find("equip2").guiTexture;
        equip_2.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.height * 0.105f);
        equip_2.enabled = false;
        equiped_2 = GameObject.Find("equiped2").guiTexture;
        equiped_2.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.height * 0.105f);
        equiped_2.enabled = false;
        //CAR 3
        buy_3 = GameObject.Find("buy3").guiTexture;
        buy_3.pixelInset = new Rect(0, 0, Screen.width * 0.1275f, Screen.height * 0.09f);
        equip_3 = GameObject.Find("equip3").guiTexture;
        equip_3.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.height * 0.105f);
        equip_3.enabled = false;
        equiped_3 = GameObject.Find("equiped3").guiTexture;
        equiped_3.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.height * 0.105f);
        equiped_3.enabled = false;
        //CAR 4
        buy_4 = GameObject.Find("buy4").guiTexture;
        buy_4.pixelInset = new Rect(0, 0, Screen.width * 0.1275f, Screen.height * 0.09f);
        equip_4 = GameObject.Find("equip4").guiTexture;
        equip_4.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.height * 0.105f);
        equip_4.enabled = false;
        equiped_4 = GameObject.Find("equiped4").guiTexture;
        equiped_4.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.height * 0.105f);
        equiped_4.enabled = false;

        //CAR 5
        buy_5 = GameObject.Find("buy5").guiTexture;
        buy_5.pixelInset = new Rect(0, 0, Screen.width * 0.1275f, Screen.height * 0.09f);
        equip_5 = GameObject.Find("equip5").guiTexture;
        equip_5.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.height * 0.105f);
        equip_5.enabled = false;
        equiped_5 = GameObject.Find("equiped5").guiTexture;
        equiped_5.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.height * 0.105f);
        equiped_5.enabled = false;

        //CAR 6
        buy_6 = GameObject.Find("buy6").guiTexture;
        buy_6.pixelInset = new Rect(0, 0, Screen.width * 0.1275f, Screen.height * 0.09f);
        equip_6 = GameObject.Find("equip6").guiTexture;
        equip_6.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.height * 0.105f);
        equip_6.enabled = false;
        equiped_6 = GameObject.Find("equiped6").guiTexture;
        equiped_6.pixelInset = new Rect(0, 0, Screen.width * 0.17f, Screen.height * 0.105f);
        equiped_6.enabled = false;





        //Money
        money_Txt = GameObject.Find("moneyTxt").guiText;
        // PlayerPrefs.GetFloat returns 0 when the key is missing, so a new player sees "$ 0".
        money_Txt.text = "$ " + PlayerPrefs.GetFloat("AllDaysEarning");
        Debug.Log(PlayerPrefs.GetFloat("AllDaysEarning") + "all day earn");
        money_Txt.fontSize = Screen.width / 35;

        if (PlayerPrefs.GetString("carBuy1") == "true")
        {
        }
        else
        {
        }

        // Only the exact string "true" counts as bought. Any other stored value, or a missing key,
        // leaves the buy texture showing.
        if (PlayerPrefs.GetString("carBuy2") == "true")
        {
            buy_2.enabled = false;

        }
        else
        {
            equip_2.enabled = false;
        }
        if (PlayerPrefs.GetString("carBuy3") == "true")
        {
            buy_3.enabled = false;

        }
        else
        {
            equip_3.enabled = false;
        }
        if (PlayerPrefs.GetString("carBuy4") == "true")
        {
            buy_4.enabled = false;

        }
        else
        {
            equip_4.enabled = false;
        }
        if (PlayerPrefs.GetString("carBuy5") == "true")
        {
            buy_5.enabled = false;

        }
        else
        {
            equip_5.enabled = false;
        }
        if (PlayerPrefs.GetString("carBuy6") == "true")
        {
            buy_6.enabled = false;

        }
        else
        {
            equip_6.enabled = false;
        }


        //Buy Gameobjs

        buy_B_1 = GameObject.Find("buyB_1");
        // Each group must be found while it is still active, because GameObject.Find cannot see
        // inactive objects. Only buyB_1 stays active, which matches currentIndex 1.
        buy_B_2 = GameObject.Find("buyB_2");
        buy_B_2.SetActive(false);
        buy_B_3 = GameObject.Find("buyB_3");
        buy_B_3.SetActive(false);
        buy_B_4 = GameObject.Find("buyB_4");
        buy_B_4.SetActive(false);
        buy_B_5 = GameObject.Find("buyB_5");
        buy_B_5.SetActive(false);
        buy_B_6 = GameObject.Find("buyB_6");
        buy_B_6.SetActive(false);

        // For owned vehicles this runs after the flag checks above hid the buy textures, and it
        // turns the equip textures on.
        CheckBuyBtn();
        // Invoke calls the method by its string name, so renaming ShowAdd without updating this
        // string stops the call without a compile error.
        Invoke("ShowAdd", 1);


    }
    private void ShowAdd()
    {
    }
    /// <summary>
    /// The skin's label font follows screen width; for example, 1920 / 50 gives 38. Each frame this
    /// draws two labels whose text is a single space.
    /// </summary>
    void OnGUI()
    {
        GUI.skin = guiskin;
        GUIStyle gsLabel = new GUIStyle();
        guiskin.label.fontSize = Screen.width / 50;
        GUI.Label(new Rect(Screen.width * 0.16f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.4f), " ");
        GUI.Label(new Rect(Screen.width * 0.19f, Screen.height * 0.2f, Screen.width * 0.8f, Screen.height * 0.4f), " ");
    }

    /// <summary>
    /// Each frame runs in this order: it syncs the equip textures, handles any click on a
    /// screen-space button, raycasts a tap, and then updates the displayed vehicle if needed.
    /// </summary>
    void Update()
    {

        if (car1B)
        {
            if (selectedBikeData.selectedbike == "Bus1")
            {
                equip_1.enabled = false;
                equiped_1.enabled = true;
            }
            else
            {
                equip_1.enabled = true;
                equiped_1.enabled = false;
            }
        }
        // For an owned vehicle, exactly one of equip and equipped is shown, depending on whether
        // its "BusN" name is the current selection. Unowned vehicles are left alone, so their buy
        // texture stays visible. Because this runs every frame, it overrides any other toggle of
        // these textures on the next frame.
        if (PlayerPrefs.GetString("carBuy2") == "true")
        {
            if (selectedBikeData.selectedbike == "Bus2")
            {
                equip_2.enabled = false;
                equiped_2.enabled = true;
            }
            else
            {
                equip_2.enabled = true;
                equiped_2.enabled = false;
            }


        }
        if (PlayerPrefs.GetString("carBuy3") == "true")
        {
            if (selectedBikeData.selectedbike == "Bus3")
            {
                equip_3.enabled = false;
                equiped_3.enabled = true;
            }
            else
            {
                equip_3.enabled = true;
                equiped_3.enabled = false;
            }
        }
        if (PlayerPrefs.GetString("carBuy4") == "true")
        {
            if (selectedBikeData.selectedbike == "Bus4")
            {
                equip_4.enabled = false;
                equiped_4.enabled = true;
            }
            else
            {
                equip_4.enabled = true;
                equiped_4.enabled = false;
            }
        }
        if (PlayerPrefs.GetString("carBuy5") == "true")
        {
            if (selectedBikeData.selectedbike == "Bus5")
            {
                equip_5.enabled = false;
                equiped_5.enabled = true;
            }
            else
            {
                equip_5.enabled = true;
                equiped_5.enabled = false;
            }
        }
        if (PlayerPrefs.GetString("carBuy6") == "true")
        {
            if (selectedBikeData.selectedbike == "Bus6")
            {
                equip_6.enabled = false;
                equiped_6.enabled = true;
            }
            else
            {
                equip_6.enabled = true;
                equiped_6.enabled = false;
            }
        }

        // This fires only on the frame the left button is released. The position passed is in
        // screen pixels, which is what GetScreenRect in Mouseclicked compares against.
        if (Input.GetKeyUp(KeyCode.Mouse0))
            Mouseclicked(Input.mousePosition);

        CheckButtonEvent();
        if (swipe)
        {
            Swipe();
            CheckIndex();
        }
    }
    /// <summary>
    /// Clears every per-run earning and bonus counter held in the static globalVar class.
    /// </summary>
    private void resetValues()
    {
        globalVar.dollarValue = 0;
        globalVar.passengerCount = 0;
        globalVar.totalCash = 0;
        globalVar.bonusValue = 0;
        globalVar.cashCollected = 0;
        globalVar.totalBonus = 0;
        globalVar.timeBonusValue = 0;
        globalVar.timebonusCollected = 0;
        globalVar.totaltimeBonus = 0;
        globalVar.dayEarningTotal = 0;
    }
    /// <summary>
    /// Shows the no texture, the text and the buy group for the vehicle at currentIndex and hides
    /// those of the other five. For example, with currentIndex 3, only no3, r_3 and buyB_3 are on.
    /// </summary>
    private void checkForActive()
    {

        if (currentIndex == 1)
        {
            buy_B_1.SetActive(true);
            no1.enabled = true;
            r_1.enabled = true;
        }
        else {
            buy_B_1.SetActive(false);
            no1.enabled = false;
            r_1.enabled = false;

        }
        if (currentIndex == 2)
        {
            buy_B_2.SetActive(true);
            r_2.enabled = true;
            no2.enabled = true;
        }
        else {
            buy_B_2.SetActive(false);
            no2.enabled = false;
            r_2.enabled = false;
        }
        if (currentIndex == 3)
        {
            no3.enabled = true;
            buy_B_3.SetActive(true);
            r_3.enabled = true;
        }
        else {
            no3.enabled = false;
            buy_B_3.SetActive(false);
            r_3.enabled = false;
        }
        if ((currentIndex == 4))
        {
            no4.enabled = true;
            buy_B_4.SetActive(true);
            r_4.enabled = true;
        }
        else {

            buy_B_4.SetActive(false);
            no4.enabled = false;
            r_4.enabled = false;
        }
        if (currentIndex == 5)
        {
            buy_B_5.SetActive(true);
            no5.enabled = true;
            r_5.enabled = true;
        }
        else {
            buy_B_5.SetActive(false);
            no5.enabled = false;
            r_5.enabled = false;
        }
        if (currentIndex == 6)
        {
            buy_B_6.SetActive(true);
            no6.enabled = true;
            r_6.enabled = true;
        }
        else {
            buy_B_6.SetActive(false);
            no6.enabled = false;
            r_6.enabled = false;
        }
    }

    public void Swipe()
    {
    }


    /// <summary>
    /// Stores the press position on mouse down. On mouse up it measures the horizontal movement
    /// only. For example, a press at x 100 released at x 103 moves 3 pixels, which counts as a tap
    /// and raycasts; released at x 110 it moves 10 pixels and does not. Vertical movement is
    /// ignored.
    /// </summary>
    private void CheckButtonEvent()
    {

        if (Input.GetMouseButtonDown(0))
        {
            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            clickT = false;
        }

        if (Input.GetMouseButtonUp(0))
        {
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

            currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
            if (currentSwipe.x <= 4.5f && currentSwipe.x >= -4.5f)
            {
                clickT = true;
                ButtonAction("Table");
            }
            else
                clickT = false;

        }
    }
    /// <summary>
    /// Stores "false" for vehicles 2 to 6. Vehicle 1 has no purchase flag, because car1B treats it
    /// as always owned.
    /// </summary>
    private void ResetBuyBtn()
    {
        PlayerPrefs.SetString("carBuy2", "false");
        PlayerPrefs.SetString("carBuy3", "false");
        PlayerPrefs.SetString("carBuy4", "false");
        PlayerPrefs.SetString("carBuy5", "false");
        PlayerPrefs.SetString("carBuy6", "false");
    }
    /// <summary>
    /// Swaps buy for equip on every vehicle whose flag reads "true". Vehicles that are not owned
    /// keep whatever state Start gave them.
    /// </summary>
    private void CheckBuyBtn()
    {
        if (PlayerPrefs.GetString("carBuy2") == "true")
        {
            buy_2.enabled = false;
            equip_2.enabled = true;
        }
        if (PlayerPrefs.GetString("carBuy3") == "true")
        {
            buy_3.enabled = false;
            equip_3.enabled = true;
        }
        if (PlayerPrefs.GetString("carBuy4") == "true")
        {
            buy_4.enabled = false;
            equip_4.enabled = true;
        }
        if (PlayerPrefs.GetString("carBuy5") == "true")
        {
            buy_5.enabled = false;
            equip_5.enabled = true;
        }
        if (PlayerPrefs.GetString("carBuy6") == "true")
        {
            buy_6.enabled = false;
            equip_6.enabled = true;
        }
    }

    /// <summary>
    /// Casts a ray from the main camera through the mouse position, up to 5000 units. Only
    /// colliders tagged "CarSel" whose object is named taxi_new1 to taxi_new6 pass the filters.
    /// </summary>
    private void ButtonAction(string s)
    {
        Vector3 v3;
        Ray ray;
        RaycastHit hit;
        // Reads the mouse position itself, not a stored value, so the ray uses the position on the
        // release frame.
        v3 = Input.mousePosition;

        ray = Camera.main.ScreenPointToRay(v3);
        if (Physics.Raycast(ray, out hit, 5000))
        {
            if (hit.transform.tag == "CarSel") {
                if (Input.GetMouseButtonDown (0) || clickT == true) {
                    if (hit.transform.name == "taxi_new1") {

                    } else if (hit.transform.name == "taxi_new2") {

                    } else if (hit.transform.name == "taxi_new3") {

                    } else if (hit.transform.name == "taxi_new4") {

                    } else if (hit.transform.name == "taxi_new5") {

                    } else if (hit.transform.name == "taxi_new6") {

                    }
                }
            }
        }
    }



    /// <summary>
    /// This is static, so it can be called without an instance and changes only static state before
    /// loading the "Loading" scene. The "CarNOpen" test compares against "True" with a capital T,
    /// unlike the "carBuyN" flags.
    /// </summary>
    public static void CheckLevelNumber()
    {

        if (PlayerPrefs.GetString("CarNOpen") == "True")
        {
            Loading.levelName = "savedDays";
            Application.LoadLevel("Loading");
        }
        else
        {
            // The day number is read from the key "CurbtnDay" plus whatever string is stored under
            // "CurbtnDayText". A missing key gives 0, which takes this branch with LEVELNUMBER 0.
            if (PlayerPrefs.GetInt("CurbtnDay" + PlayerPrefs.GetString("CurbtnDayText")) <= 5)
            {
                // For example, day 3 gives currentLevel "LEVEL3" and LEVELNUMBER 3, while
                // Loading.levelName is "LEVEL1" on every branch.
                currentLevel = "LEVEL" + PlayerPrefs.GetInt("CurbtnDay" + PlayerPrefs.GetString("CurbtnDayText"));
                LEVELNUMBER = PlayerPrefs.GetInt("CurbtnDay" + PlayerPrefs.GetString("CurbtnDayText"));
                Debug.Log(LEVELNUMBER + "LEVELNUMBER before day 5");
                Loading.levelName = "LEVEL1";
                Application.LoadLevel("Loading");
            }
            else
            {
                // Random.Range with int arguments excludes the maximum, so days after 5 get
                // LEVELNUMBER 3 or 4. That value is also copied to newsmoothfollow.levelNum.
                LEVELNUMBER = Random.Range(3, 5);
                Debug.Log(LEVELNUMBER + "lname in car selection");
                Loading.levelName = "LEVEL1";
                newsmoothfollow.levelNum = LEVELNUMBER;
                Debug.Log(LEVELNUMBER + "level number in random");
                Application.LoadLevel("Loading");
                Debug.Log(Loading.levelName + " lname");
            }
        }

    }
    /// <summary>
    /// Plays the selection clip at the camera tagged "MainCamera". Each case then deactivates only
    /// the two neighbours of the new index, wrapping between 1 and 6. That is enough because an
    /// arrow click moves one step, so the vehicle shown before is always a neighbour. For example,
    /// going right from 6 to 1 hides B6 and B2.
    /// </summary>
    private void CheckIndex()
    {
        if (!loadIndex)
        {

            AudioSource.PlayClipAtPoint(selectionAC, GameObject.FindWithTag("MainCamera").transform.position);
            switch (currentIndex)
            {
                case 1:
                    print("........1");
                    taxi_new_1.SetActive(true);
                    taxi_new_2.SetActive(false);
                    taxi_new_6.SetActive(false);
                    checkForActive();
                    break;
                case 2:
                    taxi_new_1.SetActive(false);
                    taxi_new_2.SetActive(true);
                    taxi_new_3.SetActive(false);
                    checkForActive();
                    break;
                case 3:
                    taxi_new_2.SetActive(false);
                    taxi_new_3.SetActive(true);
                    taxi_new_4.SetActive(false);
                    checkForActive();
                    break;
                case 4:
                    taxi_new_3.SetActive(false);
                    taxi_new_4.SetActive(true);
                    taxi_new_5.SetActive(false);
                    checkForActive();
                    break;
                case 5:
                    taxi_new_4.SetActive(false);
                    taxi_new_5.SetActive(true);
                    taxi_new_6.SetActive(false);
                    checkForActive();
                    break;
                case 6:
                    taxi_new_6.SetActive(true);
                    taxi_new_5.SetActive(false);
                    taxi_new_1.SetActive(false);
                    checkForActive();
                    break;

            }
            // Setting this stops the refresh and sound from repeating every frame until the next
            // arrow click.
            loadIndex = true;
        }
    }

    /// <summary>
    /// These loaders are called through Invoke with a 0.6 second delay, which lets the 0.5 second
    /// punch-scale animation finish first. They are matched by string name.
    /// </summary>
    void homeload()
    {
        Application.LoadLevel("JMenu");
    }
    void storeload()
    {
        Application.LoadLevel("Store");
    }
    void continueload()
    {

        CheckLevelNumber();
    }


    /// <summary>
    /// Each button is tested in its own if, not an else-if chain, so a click inside several
    /// overlapping screen rects triggers all of them.
    /// </summary>
    void Mouseclicked(Vector3 pos)
    {
        if (_homeBtn.GetScreenRect().Contains(pos))
        {
            iTween.PunchScale(_homeBtn.gameObject, iTween.Hash("x", 0.05f, "y", 0.06f, "time", 0.5, "delay", 0));
            Invoke("homeload", 0.6f);
        }
        if (store.GetScreenRect().Contains(pos))
        {
            iTween.PunchScale(store.gameObject, iTween.Hash("x", 0.05f, "y", 0.06f, "time", 0.5, "delay", 0));
            Invoke("storeload", 0.6f);
        }
        if (leftArrow.GetScreenRect().Contains(pos))
        {
            // The index wraps around: left from 1 goes to 6, and right from 6 goes to 1. Clearing
            // loadIndex makes CheckIndex refresh on this same frame, because Update calls it after
            // Mouseclicked.
            if (currentIndex <= 1)
            {
                currentIndex = 6;
            }
            else
            {
                currentIndex--;

            }
            loadIndex = false;

        }
        if (rightArrow.GetScreenRect().Contains(pos))
        {
            if (currentIndex >= 6)
            {
                currentIndex = 1;
            }
            else
            {
                currentIndex++;

            }
            loadIndex = false;

        }
        if (equip_1.GetScreenRect().Contains(pos))
        {
            // Equipping works only while vehicle 1's buy group is the one displayed.
            if (buy_B_1.gameObject.activeInHierarchy && car1B)
            {
                equip_1.enabled = false;
                equiped_1.enabled = true;
                selectedBikeData.selectedbike = "Bus1";
            }
        }
        if (buy_2.GetScreenRect().Contains(pos))
        {
            // The purchase runs only while this vehicle's group is displayed and its buy texture
            // is enabled, so an owned vehicle cannot be bought twice.
            if (buy_B_2.gameObject.activeInHierarchy && buy_2.enabled  )
            {
                Debug.Log(PlayerPrefs.GetString("carBuy2") + " can buy");
                Debug.Log(PlayerPrefs.GetFloat("AllDaysEarning") + " allday earning");

                // The flag is written "false" before the test, so the test that follows depends on
                // money alone.
                PlayerPrefs.SetString("carBuy2", "false");
                // Prices are 1500, 5000, 20000, 25000 and 40000 for vehicles 2 to 6. For example,
                // a balance of 1800 buying vehicle 2 leaves 300, selects "Bus2" and stores the
                // flag "true". A balance of 1400 only logs a message and changes nothing else.
                if (PlayerPrefs.GetString("carBuy2") != "true" && PlayerPrefs.GetFloat("AllDaysEarning") >= 1500)
                {
                    PlayerPrefs.SetFloat("AllDaysEarning", PlayerPrefs.GetFloat("AllDaysEarning") - 1500);

                    selectedBikeData.selectedbike = "Bus2";

                    money_Txt.text = "$ " + PlayerPrefs.GetFloat("AllDaysEarning");
                    car2B = true;
                    PlayerPrefs.SetString("carBuy2", "true");
                    buy_2.enabled = false;
                    // Update shows equiped_2 on the next frame anyway, because the flag is now
                    // "true" and "Bus2" is selected.
                    equiped_2.enabled = true;

                }
                else
                {
                    Debug.Log("not enough money");
                }




            }
        }
        if (buy_3.GetScreenRect().Contains(pos))
        {
            if (buy_B_3.gameObject.activeInHierarchy && buy_3.enabled)
            {

                PlayerPrefs.SetString("carBuy3", "false");
                if (PlayerPrefs.GetString("carBuy3") != "true" && PlayerPrefs.GetFloat("AllDaysEarning") >= 5000)
                {

                    PlayerPrefs.SetFloat("AllDaysEarning", PlayerPrefs.GetFloat("AllDaysEarning") - 5000);
                    selectedBikeData.selectedbike = "Bus3";

                    money_Txt.text = "$ " + PlayerPrefs.GetFloat("AllDaysEarning");
                    car3B = true;
                    PlayerPrefs.SetString("carBuy3", "true");
                    buy_3.enabled = false;
                    equiped_3.enabled = true;
                }
                else
                {
                    Debug.Log("not enough money");
                }

            }
        }
        if (buy_4.GetScreenRect().Contains(pos))
        {
            if (buy_B_4.gameObject.activeInHierarchy && buy_4.enabled)
            {

                PlayerPrefs.SetString("carBuy4", "false");
                if (PlayerPrefs.GetString("carBuy4") != "true" && PlayerPrefs.GetFloat("AllDaysEarning") >= 20000)
                {

                    PlayerPrefs.SetFloat("AllDaysEarning", PlayerPrefs.GetFloat("AllDaysEarning") - 20000);
                    selectedBikeData.selectedbike = "Bus4";

                    money_Txt.text = "" + PlayerPrefs.GetFloat("AllDaysEarning");
                    car4B = true;
                    PlayerPrefs.SetString("carBuy4", "true");
                    buy_4.enabled = false;
                    equiped_4.enabled = true;
                }
                else
                {
                    Debug.Log("not enough money");
                }

            }
        }
        if (buy_5.GetScreenRect().Contains(pos))
        {
            if (buy_B_5.gameObject.activeInHierarchy && buy_5.enabled)
            {

                PlayerPrefs.SetString("carBuy5", "false");
                if (PlayerPrefs.GetString("carBuy5") != "true" && PlayerPrefs.GetFloat("AllDaysEarning") >= 25000)
                {

                    PlayerPrefs.SetFloat("AllDaysEarning", PlayerPrefs.GetFloat("AllDaysEarning") - 25000);
                    selectedBikeData.selectedbike = "Bus5";

                    money_Txt.text = "" + PlayerPrefs.GetFloat("AllDaysEarning");
                    car5B = true;
                    PlayerPrefs.SetString("carBuy5", "true");
                    buy_5.enabled = false;
                    equiped_5.enabled = true;
                }
                else
                {
                    Debug.Log("not enough money");
                }

            }
        }
        if (buy_6.GetScreenRect().Contains(pos))
        {
            if (buy_B_6.gameObject.activeInHierarchy && buy_6.enabled)
            {

                PlayerPrefs.SetString("carBuy6", "false");
                if (PlayerPrefs.GetString("carBuy6") != "true" && PlayerPrefs.GetFloat("AllDaysEarning") >= 40000)
                {

                    PlayerPrefs.SetFloat("AllDaysEarning", PlayerPrefs.GetFloat("AllDaysEarning") - 40000);
                    selectedBikeData.selectedbike = "Bus6";

                    money_Txt.text = "" + PlayerPrefs.GetFloat("AllDaysEarning");
                    car6B = true;
                    PlayerPrefs.SetString("carBuy6", "true");
                    buy_6.enabled = false;
                    equiped_6.enabled = true;
                }
                else
                {
                    Debug.Log("not enough money");
                }

            }
        }
        // equip_2 is enabled only for an owned vehicle, since Update and CheckBuyBtn enable it
        // only when its flag is "true", so this cannot select a vehicle that has not been bought.
        if (equip_2.GetScreenRect().Contains(pos))
        {
            if (buy_B_2.gameObject.activeInHierarchy && equip_2.enabled)
            {


                equip_2.enabled = false;
                equiped_2.enabled = true;
                selectedBikeData.selectedbike = "Bus2";
            }

        }
        if (equip_3.GetScreenRect().Contains(pos))
        {
            if (buy_B_3.gameObject.activeInHierarchy && equip_3.enabled)
            {

                equip_3.enabled = false;
                equiped_3.enabled = true;
                selectedBikeData.selectedbike = "Bus3";
            }
        }
        if (equip_4.GetScreenRect().Contains(pos))
        {
            if (buy_B_4.gameObject.activeInHierarchy && equip_4.enabled)
            {

                equip_4.enabled = false;
                equiped_4.enabled = true;
                selectedBikeData.selectedbike = "Bus4";
            }
        }
        if (equip_5.GetScreenRect().Contains(pos))
        {
            if (buy_B_5.gameObject.activeInHierarchy && equip_5.enabled)
            {

                equip_5.enabled = false;
                equiped_5.enabled = true;
                selectedBikeData.selectedbike = "Bus5";
            }
        }
        if (equip_6.GetScreenRect().Contains(pos))
        {
            if (buy_B_6.gameObject.activeInHierarchy && equip_6.enabled)
            {
                equip_6.enabled = false;
                equiped_6.enabled = true;
                selectedBikeData.selectedbike = "Bus6";
            }

        }
        // Continue plays the same punch animation and then calls CheckLevelNumber after 0.6
        // seconds.
        if (continue_Btn.GetScreenRect().Contains(pos))
        {
            iTween.PunchScale(continue_Btn.gameObject, iTween.Hash("x", 0.05f, "y", 0.06f, "time", 0.5, "delay", 0));
            Invoke("continueload", 0.6f);
        }
    }


    /// <summary>
    /// Maps the saved integer "carType" from 1 to 6 onto the selection names "Bus1" to "Bus6". Any
    /// other value, including a missing key, leaves the current selection unchanged.
    /// </summary>
    void LoadCurrentCar()
    {

        if (PlayerPrefs.GetInt("carType") == 1)
        {
            selectedBikeData.selectedbike = "Bus1";
        }
        else if (PlayerPrefs.GetInt("carType") == 2)
        {
            selectedBikeData.selectedbike = "Bus2";
        }
        else if (PlayerPrefs.GetInt("carType") == 3)
        {
            selectedBikeData.selectedbike = "Bus3";
        }
        else if (PlayerPrefs.GetInt("carType") == 4)
        {
            selectedBikeData.selectedbike = "Bus4";
        }
        else if (PlayerPrefs.GetInt("carType") == 5)
        {
            selectedBikeData.selectedbike = "Bus5";
        }
        else if (PlayerPrefs.GetInt("carType") == 6)
        {
            selectedBikeData.selectedbike = "Bus6";
        }
    }



}
