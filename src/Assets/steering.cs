using UnityEngine;

public class steering : MonoBehaviour {
 
 public Vector2 size = new Vector2(128f, 128f);
    public Texture2D texture;
   
    private Rect rect;
    private Vector2 pivot,pos;

    /// <summary>
    /// Static and in degrees, so it is shared by every steering instance.
    /// </summary>
    public static float angle=0;
    private bool rotating;

    private float initialMouseAngle;
    private bool nowLerp;

	// Use this for initialization
	void Start () {
		 UpdateSettings();
	}


    // This function gets called to update several settings of the solution 
    // but putting these in a function so we can call them later again, as if 
    // we just changed size!
    void UpdateSettings(){
    pos = new Vector2(transform.localPosition.x, transform.localPosition.y);
    // Rect is centred on the local position: pos (200,300) with size 128 gives a rect starting at
    // (136,236).
    rect = new Rect(pos.x-size.x*0.5f, pos.y-size.y*0.5f, size.x, size.y);
    pivot = new Vector2(rect.xMin+rect.width*0.5f, rect.yMin+rect.height*0.5f);
    }

    void OnGUI () {
    if(Application.isEditor){
    // Update our settings if we change size or position of local recttransform
    // This will only happen in edit mode
    UpdateSettings();
    }

    // we need all values to the top left of the screen!
    var point = Input.mousePosition;
    // Input.mousePosition starts at the bottom left but GUI rects start at the top left, so on a
    // 1080 high screen mouse y 100 becomes 980.
    point.y = Screen.height - point.y;
        
    if( Input.GetMouseButtonDown(0) && rect.Contains(point)){
        // We get the distance from our image pivot to the mouse position
        var mouselength = (Vector2)point - pivot;
        // We get the angle and SUBTRACT the current rotation
        initialMouseAngle = Mathf.Atan2(mouselength.y, mouselength.x) - angle*Mathf.Deg2Rad;
        rotating = true;
    } else if( Input.GetMouseButton(0) && rotating){
        // We get the distance from our image pivot to the mouse position
        var mouselength = (Vector2)point - pivot;
        // We get the angle and SUBTRACT initial angle to get correct rotation value!
        angle = (Mathf.Atan2(mouselength.y, mouselength.x) - initialMouseAngle)*Mathf.Rad2Deg;
		print("value of angle"+angle);
    } else if( Input.GetMouseButtonUp(0) ){
        // stop rotating and reset the wheel
		angle = 0.1f;
        rotating = false;
    }
    // Save the current matrix
    Matrix4x4 matrixBackup = GUI.matrix;    
    // Now we rotate the turnaround point
    GUIUtility.RotateAroundPivot(angle, pivot);
    
    // and draw our image
    GUI.DrawTexture(rect, texture);
    
   
    // Restore the matrix
    GUI.matrix = matrixBackup;
    
    }
        
        

	
	 void Update () {
    } 
}
