/*
 * Each frame it places and spins a wheel mesh to match its WheelCollider's contact point, rpm and
 * steerAngle.
 */
using UnityEngine;

public class wheelalign : MonoBehaviour {

public WheelCollider corresponding;
private float rotationvalue=0f;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	RaycastHit wheelHit;
	Vector3 position = corresponding.transform.TransformPoint(corresponding.center);

	// On a hit the mesh sits one radius above the ground; otherwise it hangs at full suspension
	// extension.
	if(Physics.Raycast(position, -corresponding.transform.up, out wheelHit, corresponding.suspensionDistance + corresponding.radius)) 
		{
  		transform.position = wheelHit.point + corresponding.transform.up * corresponding.radius;
  		}
	else 
		{
     	transform.position = position - (corresponding.transform.up * corresponding.suspensionDistance);
  		}

  	// rpm times 6 gives degrees per second (360 degrees per turn over 60 seconds).
  	rotationvalue += corresponding.rpm * 6.0f * Time.deltaTime;
 	 	transform.rotation = corresponding.transform.rotation * Quaternion.Euler(rotationvalue, corresponding.steerAngle, 0.0f);
	}

void OnCollisionEnter ( Collision col  ) {
        if (col.gameObject) {
            col.transform.parent = this.transform; }
    }


}
