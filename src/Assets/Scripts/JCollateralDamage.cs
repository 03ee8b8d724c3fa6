/*
 * Makes the object physics-driven when it is hit faster than impactFactor: it lifts the object by
 * yOffset, pushes it along the impact at the contact point, then removes this component so this
 * happens once.
 */
using UnityEngine;

public class JCollateralDamage : MonoBehaviour {
	
	public float forceFactor = 20f;
	public float yOffset = 0.5f;
	public float impactFactor = 5;

	void OnCollisionEnter(Collision col) {
		if(col.relativeVelocity.magnitude > impactFactor)
		{
			Vector3 newPosition = transform.position;
			newPosition.y += yOffset;
			
			Vector3 attackDirection = col.contacts[0].point;
			attackDirection.y += yOffset;
				
			transform.position = newPosition;
			
			rigidbody.isKinematic = false;
			rigidbody.AddForceAtPosition(col.relativeVelocity * forceFactor, attackDirection);
			rigidbody.AddForce(Vector3.up * col.relativeVelocity.magnitude);
			
			Destroy(this);
		}
	}
}
