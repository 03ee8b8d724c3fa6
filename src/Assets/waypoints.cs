/*
 * Each frame it copies the rotation of the current target waypoint, moves on to the next target
 * once the object is within waypointRadius of it, and sets static flags that other scripts read.
 * Movement toward the target happens only in the wait coroutine, started while
 * JControlledCar.levelcomplete is true. Start finds w1 to w4 by name, so the array needs at least
 * four slots.
 */
using UnityEngine;
using System.Collections;

public class waypoints : MonoBehaviour {

public Transform[] waypoints1;

public float waypointRadius=1;

bool loop;

float speed;

Vector3 currentHeading;
	Vector3 targetHeading;

int targetwaypoint;

Transform _transform;

public static bool islanded;
public static bool camerachange;
public static bool cam8;
public static bool tyrestraight;

	// Use this for initialization
	void Start () 
	{
		waypoints1[0]=GameObject.Find("w1").transform;
		waypoints1[1]=GameObject.Find("w2").transform;
		waypoints1[2]=GameObject.Find("w3").transform;
		waypoints1[3]=GameObject.Find("w4").transform;
		_transform=transform;
		targetwaypoint=0;
		islanded=false;
		camerachange=false;
		cam8=false;
		tyrestraight=false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		speed=40;
		 _transform.rotation=waypoints1[targetwaypoint].rotation;


		if(Vector3.Distance(_transform.position,waypoints1[targetwaypoint].position)<=waypointRadius)
		{
			targetwaypoint++;

			if(targetwaypoint>=waypoints1.Length)
			{
			   
				// Going past the end keeps the last waypoint as the target: with four waypoints,
				// reaching w4 makes the index 4, which is set back to 3.
				targetwaypoint = 3;
			}
		}

		if(targetwaypoint==1)
		{
			cam8=true;
		}
		if(targetwaypoint==2)
		{
		}
		if(targetwaypoint==3)
		{
		}


		if(JControlledCar.levelcomplete)
		{
			StartCoroutine(wait());
		}


	if(_transform.position==waypoints1[3].position)
	{
		camerachange=false;
		islanded=true;
		print("speed decrease");
	}
	else{
		islanded=false;
	}
	}


	IEnumerator wait ()
	{
		yield return new WaitForSeconds(10);
		_transform.position=Vector3.MoveTowards(_transform.position,waypoints1[targetwaypoint].position,Time.deltaTime*speed);
		
	}

}
