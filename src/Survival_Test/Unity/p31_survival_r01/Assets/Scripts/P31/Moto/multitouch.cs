/*
 * Builds the driving inputs each frame from touches, the left mouse button and the arrow keys. It
 * publishes them as static flags: accelG and deAccelG for drive and brake, and gearG as a reverse
 * toggle. Update first clears the per-frame flags, then passes every touch position and the mouse
 * position to MovementControl. That method tests each position against the drive, brake and gear
 * GUI textures and the steering rect. OnDisable clears the drive and brake flags.
 */
using UnityEngine;

public class multitouch : MonoBehaviour
{
    public GUITexture Gbrake;
    public GUITexture GDrivee;
    public GUITexture Ggear;
    public static GameObject controls;
    public static bool accelG = false;
    public static bool deAccelG = false;
	public static bool gearG;
	
	public bool DriveBackwards;
	public bool Drive;
	int BTouchCount=0;
	bool Released=false;
    public GUITexture texture;
    public static float angle;
    private Rect rect;
    private Vector2 pivot;
    private bool rotating;
    private float initialMouseAngle;
    public Vector2 size = new Vector2(128, 128);
    private Vector2 pos = new Vector2(0.0F, 0.0F);
    private bool steertouch;
    void MovementControl(Vector2 position)
    {
        if (GDrivee.GetScreenRect().Contains(position))
        {
            accelG = true;
            print("accelaration");
        }
        if (Gbrake.GetScreenRect().Contains(position))
        {
            deAccelG = true;
            print("deaccelaration");
        }
        // BTouchCount counts positions inside the gear button this frame, and Released is true
        // when the last frame had none. So only the first position in a new press flips gearG, and
        // holding the button does not keep toggling it.
        if (Ggear.GetScreenRect().Contains(position) && BTouchCount++ == 0 && Released)
        {
			if(gearG ==false){
				gearG = true;
			}else if(gearG ==true){
				gearG = false;
			}
			
        }
       
        
        if (rect.Contains(position))
        {

            steertouch = true;
            print("steer touch" + steertouch);
        }
    }
    void Awake()
    {
        // The static reference lets other scripts reach this controls object without searching for
        // it.
        controls = gameObject;
    }
    void OnDisable()
    {
        // The flags are static, so they are cleared here to keep them from staying true while the
        // controls are off.
        accelG = false;
        deAccelG = false;
    }
    void Start()
    {
        gearG = false;
        UpdateSettings();
        // Each button is a square a twelfth of the screen width on a side, e.g. 100x100 pixels on
        // a 1200-pixel-wide screen.
        GDrivee.pixelInset = new Rect(0, 0, Screen.width / 12, Screen.width / 12);
        Gbrake.pixelInset = new Rect(0, 0, Screen.width / 12, Screen.width / 12);
        Ggear.pixelInset = new Rect(0, 0, Screen.width / 12, Screen.width / 12);
    }
    void UpdateSettings()
    {
        // The steering area is centred an eighth of the way across and halfway down, e.g. on
        // 800x480 it sits at (100,240) with a rect at (36,176,128,128).
        pos = new Vector2(Screen.width / 8, Screen.height / 2);
        rect = new Rect(pos.x - (size.x * 0.5f), pos.y - (size.y * 0.5f), size.x, size.y);
        pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);

    }
    void OnGUI()
    {
        if (Application.isEditor)
        {//applied to update in edit mode
            UpdateSettings();
        }
        if (steertouch)
        {
            Matrix4x4 matrixBackup = GUI.matrix;

            GUIUtility.RotateAroundPivot(angle, pivot);
            GUI.matrix = matrixBackup;
        }
    }
    void Update()
    {
        print("value of gear"+gearG);

        // These flags are recomputed from scratch every frame, so they are true only while a
        // touch, click or key is holding them.
        accelG = false;
        deAccelG = false;
        steertouch = false;
        Released = BTouchCount == 0;
        BTouchCount = 0;
        Input.multiTouchEnabled = true;
        for (var i = 0; i < Input.touchCount; i++)
        {
            MovementControl(Input.touches[i].position);
        }
        if (Input.GetMouseButton(0))
        {
            MovementControl(Input.mousePosition);
        }
        if (Input.GetKey(KeyCode.UpArrow))
        {
            accelG = true;
            print("SpaceGotPressed");
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            deAccelG = true;
            print("SpaceGotPressed");
        }
    }
}
