/*
 * Moves an obstacle along its waypoints after waittime seconds, but only while the static flag
 * matching its bus name is set; the two flight objects always move. Every instance's Start clears
 * all four shared flags. Passing the last waypoint wraps to zero and disables the script unless
 * loop is set; flight objects deactivate at waypoint index 3 or on reaching the final waypoint.
 * OnDrawGizmos draws the path.
 */
using UnityEngine;
using System.Collections;

public class wpobstacle : MonoBehaviour {


	public float waypointRadius = 1.0f;
	public Transform[] waypoints;
	public float speed = 2.0f;
	public bool loop = false;
	
	private Vector3 currentHeading;
	private Vector3 targetHeading;
	private int targetwaypoint;
	
	private Transform _transform;
	public int waittime;
	private bool isstart;
	public static bool bus1trigger;
	public static bool bus4trigger;
	public static bool bus3trigger;
	public static bool bus2trigger;

	void Start () {
		StartCoroutine(wait());
		_transform = transform; 
		targetwaypoint = 0;
		isstart = false;
		bus1trigger = false;
		bus2trigger = false;
		bus3trigger = false;
		bus4trigger = false;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		// Waypoints only advance after wait() sets isstart, and waypoints must not be empty, since
		// it is indexed every frame.
		if (isstart && Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius) {
			
			targetwaypoint ++;
			if (targetwaypoint >= waypoints.Length) { 
				targetwaypoint = 0; 
				if (!loop) this.enabled = false; 
			}
			
			
		}
			if (transform.name == "obstaclebus1"&& bus1trigger || transform.name =="obstaclebus2"&& bus2trigger || transform.name =="obstaclebus3"&& bus3trigger || transform.name =="obstaclebus4"&& bus4trigger || transform.name =="flyingflight" || transform.name =="Airflight")
			{
				_transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * speed);

			}	
		// MoveTowards returns the target itself once it is within one step, so this comparison can
		// become true.
		if (_transform.position == waypoints[waypoints.Length - 1].position) {
			if(transform.name =="flyingflight" || transform.name =="Airflight")
				gameObject.SetActive(false);	
			
		}

		if (transform.name =="flyingflight" ||transform.name =="Airflight" )
		{
				if (targetwaypoint == 3){
				gameObject.SetActive(false);
				
			}
		}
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
		yield return new WaitForSeconds(waittime);
		isstart = true;
	}
}
