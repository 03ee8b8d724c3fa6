using UnityEngine;

public class lookingAt : MonoBehaviour {
	public Transform target1, target2, target3;
	private GameObject targetInstance;
	// Use this for initialization
	void Start () {
		targetInstance = GameObject.Find("Driverposition");
	}
	
	// Update is called once per frame
	void Update () {
		if(JControlledCar.canLookAt==true)
		{
		transform.LookAt (target1);
				}
	}
}
