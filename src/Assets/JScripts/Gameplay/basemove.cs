/*
 * Lifts the object named "base" by 10 units over three seconds the first time this object enters a
 * trigger named "front".
 */
using UnityEngine;

public class basemove : MonoBehaviour {
	private GameObject baseobj;	
	private bool triggered;

	void Start () {
		baseobj = GameObject.Find ("base");
		triggered=false;
	}

	void Update () {
	 }
	 
	 void OnTriggerEnter (Collider col)
	 {
		print("tick is triggered"+col.gameObject.name);
	    if(col.gameObject.name=="front" && triggered ==false)
		{
			print("tick is triggered");
			iTween.MoveTo(baseobj, iTween.Hash("y", baseobj.transform.position.y+10f, "time", 3, "delay", 0, "easetype", "easeIn"));
			// Setting the flag makes later entries do nothing.
			triggered=true;
		}
	}
}
