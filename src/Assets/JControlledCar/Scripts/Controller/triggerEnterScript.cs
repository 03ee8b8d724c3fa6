/*
 * Destroys any colliding object named prop_powerCube and ignores all other collisions.
 */
using UnityEngine;

public class triggerEnterScript : MonoBehaviour {
	
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.name == "prop_powerCube") {
			Destroy (col.gameObject);
		}
	}
	
}
