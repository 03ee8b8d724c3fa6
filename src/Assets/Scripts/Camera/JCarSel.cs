/*
 * Keeps the camera facing the car and easing toward a point offset by adjustX/Y/Z until a delayed
 * coroutine sets actives, after which it orbits the car around the world up axis at 20 degrees per
 * second.
 */
using UnityEngine;
using System.Collections;

public class JCarSel : MonoBehaviour 

{
	public float adjustX, adjustY, adjustZ;
	
	Transform rAround;

	public Transform carTransform;
	void Start () 
	{
		rAround = carTransform;
	}
	
	// Update is called once per frame
	
	bool actives;
	void Update () 
	{
		transform.LookAt (carTransform );
		
		// A new coroutine starts every frame; the first one completes one second in, and actives
		// stays true from then on.
		StartCoroutine("StartArounding");
				RotateAround();
	}
	
	
	IEnumerator StartArounding()
	{
		
		yield return new WaitForSeconds(1f);
			
		actives = true;
		
	}
	
	void RotateAround()
	{
		
		if (actives)
		{
			transform.LookAt (rAround);
   transform.RotateAround(carTransform.position, Vector3.up , 20 * Time.deltaTime);
    
		}else
		{
			
		 transform.position = Vector3.Lerp (transform.position, 
		new Vector3 ( 	carTransform.transform.position.x +adjustX, 
					carTransform.transform.position.y +adjustY, 
					carTransform.transform.position.z +adjustZ),
					Time.deltaTime * 2 );
		}
	}
}
