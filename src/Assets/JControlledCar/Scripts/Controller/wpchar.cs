using UnityEngine;
using System.Collections;

public class wpchar : MonoBehaviour {
	public float waypointRadius = 1.0f;
	public Transform[] waypoints;
	public float speed = 2.0f;
	public bool loop = false;
	
	private Vector3 currentHeading;
	private Vector3 targetHeading;
	private int targetwaypoint;
	
	private Transform _transform;
	
	private bool isstart;
	
	void Start () {
		StartCoroutine(wait());

		_transform = transform;
		targetwaypoint = 0;
		isstart = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isstart && Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius) {
			// if we are, make the next waypoint the target
			targetwaypoint ++;
			// if that was the last waypoint in the array
			if (targetwaypoint >= waypoints.Length) { 
				targetwaypoint = 0; 
				// disable if you don't want to go back and forth
				if (!loop) this.enabled = false; 
			}
		}
		// move towards the target waypoint
		_transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * speed);
	
		if ( targetwaypoint == 2)
		{ gameObject.SetActive(false);
			speed = 0;
		}
		else{}

	}
	
	// This spits out some debug
	public void OnDrawGizmos() {
		
		// if we haven't set any waypoints, return
		if (waypoints == null) return;
		
		for (int i = 0; i < waypoints.Length; i++) {
			
			Gizmos.color = new Color(0.9f, 0.0f, 0.0f, 0.3f);
			Gizmos.DrawSphere(waypoints[i].position, waypointRadius);
			Gizmos.color = Color.red;
			Vector3 start =  waypoints[i].position;
			
			if (i > 0) {
				// retrieve the previous waypoint
				Vector3 previous = waypoints[i - 1].position;
				
				Gizmos.DrawLine(previous, start);
				
			}
		}
	}
	
		
	IEnumerator wait ()
		{
			yield return new WaitForSeconds(0);
		isstart = true;
		}
}
