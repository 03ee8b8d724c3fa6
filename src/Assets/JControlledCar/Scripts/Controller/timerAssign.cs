/*
 * When an object named "front" enters this trigger, spawns timerEffect here once; effectInstance
 * blocks further spawns while it exists.
 */
using UnityEngine;

public class timerAssign : MonoBehaviour {
	public GameObject timerEffect;
	private GameObject effectInstance;
	

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.name == "front") {
			Debug.Log("activated timer "+col.gameObject.name);
			if(effectInstance == null){
				effectInstance = Instantiate (timerEffect, transform.position, Quaternion.identity) as GameObject;
		}
	}

}
}
