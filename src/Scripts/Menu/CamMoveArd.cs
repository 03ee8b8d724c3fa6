/*
 * Eases the camera toward the follows transform plus a fixed offset. Start also begins
 * StartFollow, which sets followMe after 12 seconds.
 */
using UnityEngine;
using System.Collections;

public class CamMoveArd : MonoBehaviour {
	public Transform point1,point2,follows;
	Transform moveTo;
	public bool followMe;
	
	public float adjustX, adjustY, adjustZ;
	// Use this for initialization
	void Start () 
	{
		moveTo = point1;
		StartCoroutine("StartFollow");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each frame moves 2% of the remaining distance: from 10 units away it moves 0.2, then
		// 0.196, so it approaches without arriving and its speed depends on frame rate.
		transform.position = Vector3.Lerp (transform.position, 
                              new Vector3 (follows.transform.position.x + adjustX
                                          , follows.transform.position.y + adjustY
                                          , follows.transform.position.z + adjustZ)
					,0.02f);
	}
	/// <summary>
	/// Swaps moveTo between point1 and point2 when the camera is within 0.1 units of one; if both
	/// are that close, point1 wins because it is checked last.
	/// </summary>
	void CheckPos()
	{
			print(".Equals...");
		Vector3 direction1 =  transform.position - point1.transform.position;
        Vector3 direction2 =  transform.position - point2.transform.position;
        
        if(direction1.magnitude <0.1f)
        {
        moveTo = point2;    
        
        }
        if(direction2.magnitude <0.1f)
        {
       	 	moveTo = point1;    
        
        }
		
	}
	
	
	IEnumerator DisableAnimator ()
	{
		yield return new WaitForSeconds(11f);
		StartCoroutine("StartFollow");
		
	}
	
	IEnumerator StartFollow()
	{
			yield return new WaitForSeconds(12f);
			followMe = true;
		
	}
	
	
}
