/*
 * Turns a texture into an on-screen wheel that a finger drags around its centre, and turns touches
 * on named scene colliders into the static flags isacc, isbrak and isrev. OnGUI follows a single
 * finger: a touch that begins on the GUI texture stores its starting angle, later moves of the
 * same finger update the static angle, and lifting it resets the angle. Each GUI pass then draws
 * the texture rotated by that angle about the pivot. Update raycasts every touch from the main
 * camera and sets the flags by collider name.
 */
using UnityEngine;

public class multi : MonoBehaviour
{
    public Texture2D texture;
    public static float angle;
    private Rect rect;

    private Vector2 pivot;
    public Vector2 guiMouse;

    private bool rotating;
    private float initialMouseAngle;
    public Vector2 size = new Vector2(128, 128);
    private Vector2 pos = new Vector2(0.0F, 0.0F);
    private bool istouch;
    private int fingerId;
    public static bool isacc, isbrak, isrev;
    public static  float tiltvalue = 0;

    void Start()
    {
        UpdateSettings();
    }
    void UpdateSettings()
    {
        pos = new Vector2(transform.localPosition.x, transform.localPosition.y);
        // The rect is centred on the object's local position, e.g. pos (100,200) and size 128x128
        // give a rect at (36,136) and a pivot back at (100,200).
        rect = new Rect(pos.x - (size.x * 0.5f), pos.y - (size.y * 0.5f), size.x, size.y);
        pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
    }

    void OnGUI()
    {
        if (Application.isEditor)
        {//applied to update in edit mode
            UpdateSettings();
        }
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                if (guiTexture.GetScreenRect().Contains(touch.position))
                {

                    Vector2 mouse = touch.position;
                    // Touch positions count y from the bottom of the screen, while GUI coordinates
                    // count from the top, so y is flipped before comparing with the pivot.
                    mouse.y = Screen.height - mouse.y;
                    Vector2 fromVector = mouse - pivot;
                    // The current angle is subtracted so that the first Moved event gives the same
                    // angle again and the wheel turns from where it is rather than snapping to the
                    // finger.
                    initialMouseAngle = Mathf.Atan2(fromVector.y, fromVector.x) - (angle * Mathf.Deg2Rad);
                    rotating = true;
                    fingerId = touch.fingerId;
                }
            }
            else if (touch.phase == TouchPhase.Moved && rotating && touch.fingerId == fingerId)
            {
                guiMouse = new Vector2(touch.position.x, Screen.height - touch.position.y);
                Vector2 toVector = guiMouse - pivot;
                angle = (Mathf.Atan2(toVector.y, toVector.x) - initialMouseAngle) * Mathf.Rad2Deg;
                print("value of angle" + angle);
            }

            else if (touch.phase == TouchPhase.Ended && touch.fingerId == fingerId)
            {
                // The Ended branch does not check rotating, so any touch that ends with the stored
                // fingerId resets the angle to 0.1 degrees.
                angle = 0.1f;
                rotating = false;
            }
        }
        // The rotation changes the shared GUI matrix, so the matrix is restored after drawing to
        // keep the rotation from affecting later GUI calls.
        Matrix4x4 matrixBackup = GUI.matrix;
        GUIUtility.RotateAroundPivot(angle, pivot);
        GUI.DrawTexture(rect, texture);
        GUI.matrix = matrixBackup;
    }

    void Update()
    {
        // The flags are cleared only when no finger is down, so while any touch remains, a flag
        // that was set stays true.
        if (Input.touches.Length <= 0)
        {
            isacc = false; isbrak = false; isrev = false;
        }
        else
        {


            for (int i = 0; i < Input.touchCount; i++)
            {
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.name == "Drive")
                    {
                        if (Input.GetTouch(i).phase == TouchPhase.Began)
                        {
                            isacc = true;
                        }
                    }
                }
                // If the raycast missed, hit keeps its default value with a null collider, which
                // this check guards against.
                if (hit.collider != null && hit.collider.name == "brake")
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        isbrak = true;
                    }
                }

                // Unlike drive and brake, the gear flag is set in any touch phase, not only when
                // the touch begins.
                if (hit.collider != null && hit.collider.name == "Gear")
                {
                    isrev = true;
                }
            }
        }
    }
}
