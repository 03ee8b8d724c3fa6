using UnityEngine;

/// <summary>
/// On-screen wheel steered by one touch, clamped to ±150 degrees, returning to 0 at 300 degrees per
/// second once released.
/// </summary>
public class steerworking : MonoBehaviour {
	public Texture2D wheelTexture;
	
	/// <summary>
	/// Static, so other code can read it without a reference; Start resets it to 0.
	/// </summary>
	public static float wheelAngle;
	public float wheelSize = 150;
	
	public Vector2 deltaPivot = Vector2.zero;
	private float maximumAngle = 150;
	
	private bool wheelBeingHeld;
	private Rect wheelPosition;
	private Vector2 wheelCenter;
	private float wheelTempAngle;
	
	private Vector2 touchPosition;
	
	private float wheelFreeSpeed = 300;
	
	private int touchId = -1;
	
	void Start()
	{
		
		wheelBeingHeld = false;
		wheelPosition = new Rect(Screen.width / 12f, Screen.height / 2.1f, Screen.width/4.5f,Screen.width/4.5f);
		
		// Converted to touch space (origin bottom-left). At 1280x720 the rect is about 107, 343,
		// 284, 284, giving a center near (249, 235).
		wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * .5f, Screen.height - wheelPosition.y - wheelPosition.height * .5f);
		
		wheelAngle = 0f;
	}

	public float GetAngle(){
		return wheelAngle;
		
	}
	
	
	void Update()
	{
		// Set every frame, so touches beyond the first are always reported.
		Input.multiTouchEnabled = true;
		
		if(wheelBeingHeld)
		{
			// If the wheel is currently being dragged by the user
			
			foreach(Touch touch in Input.touches){ 
				// Only the finger that grabbed the wheel steers; other touches are ignored.
				if(touch.fingerId == touchId){ 
					// Find our touch we recorded in the last else if statement
					
					touchPosition = touch.position;
					
					if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
					{
						wheelBeingHeld = false;
						
					}
					// If the touch no longer exists then we'll just stop the wheel being dragged
				}
			}
			// Vector2.Angle is unsigned (0 to 180), so which side of the center the touch is on
			// decides the sign below. Touches within 20 px of the center are skipped, where the
			// angle swings sharply.
			float ang = Vector2.Angle(Vector2.up , (touchPosition - wheelCenter));
			// First we find a vector that is relative to the wheel. We do this by subtracting the position being touched
			// by the middle point of the wheel (wheelCenter). Then we find the angle of that relative vector when compared
			// to a directly up vector.
			
			
			
			if (Vector2.Distance(touchPosition, wheelCenter) > 20f) {
				
				if(touchPosition.x > wheelCenter.x)
				{
					//if the touch is passing to the right of the top of the screen then we do some subtraction
					
					wheelAngle -= ang - wheelTempAngle;
				} else{
					// Otherwise we do some addition
					
					wheelAngle += ang - wheelTempAngle;
				}
				
				
			}
			
			
			if(wheelAngle > maximumAngle){
				wheelAngle = maximumAngle;
				
			} else if(wheelAngle < -maximumAngle) {
				wheelAngle = -maximumAngle;
				
			}
			// Clamping to make sure the wheel stays within it's limits
			
			wheelTempAngle = ang;
			
		}else {
			// If the wheel isn't being held
			
			
			foreach(Touch touch in Input.touches){
				if(touch.phase == TouchPhase.Began)
				{
					// GUI rects use a top-left origin, so the touch y is flipped before testing.
					if(wheelPosition.Contains(new Vector2(touch.position.x,Screen.height -touch.position.y)))
					{
						wheelBeingHeld = true;
						wheelTempAngle = Vector2.Angle( Vector2.up , (touch.position - wheelCenter));
						touchId = touch.fingerId;
					}
				}
			}

			
			
			
			
			
			if(!Mathf.Approximately(0, wheelAngle)){
				
				// If the wheel isn't close to 0 degrees already
				
				float deltaAngle = wheelFreeSpeed * Time.deltaTime;
				// Snaps to 0 rather than overshooting; at 0.02 s per frame the step is 6 degrees,
				// so an angle of 4 becomes 0.
				if(Mathf.Abs(deltaAngle) > Mathf.Abs(wheelAngle)){
					
					// If the amount being changed this update is higher than the wheel's current turn amount
					
					wheelAngle = 0;
				} else if(wheelAngle > 0) {
					// Instead just change by the correct amount
					
					wheelAngle -= deltaAngle;
					
				} else {
					
					wheelAngle += deltaAngle;
					
				}
			}
		}
	}
	
	void OnGUI()
	{
		// Drawing depends on this object being active; the input handling in Update runs either
		// way.
		if (multitouch.controls.activeInHierarchy == true) {
			// The matrix is restored afterwards so the rotation does not affect later GUI drawing.
			Matrix4x4 oldGUIMatrix = GUI.matrix;
			GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center + deltaPivot);
			GUI.DrawTexture(wheelPosition, wheelTexture);
			GUI.matrix = oldGUIMatrix;
		}
	}
}
