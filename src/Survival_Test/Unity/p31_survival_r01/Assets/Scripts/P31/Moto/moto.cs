/*
 * Drives a two-wheeled rigidbody vehicle. Update reads input, converts speed into `CurSpeed`,
 * applies rear-wheel torque and front steering, and picks a steering limit that shrinks as speed
 * rises. FixedUpdate adds angular drag at speed and gives pitch and roll control while a wheel is
 * off the ground. It also places and spins each visible wheel mesh so it matches its
 * `WheelCollider`.
 */
using UnityEngine;

public class moto : MonoBehaviour
{

	public Transform CoM;
	float CurSpeed;
	private float MinSpeed;
	private int CurGear;

	public WheelCollider WheelF;
	public WheelCollider WheelR;

	public Transform WFmesh;
	public Transform WRmesh;

	float SteerAngle;

	float RotVal1;
	float RotVal2;

	/// <summary>
	/// Of these tuning values, only `Torque` is read below; it scales the rear motor torque.
	/// </summary>
	float MaxSpeed = 400;
	int[] Gears = { 15, 30, 60, 120, 240, 350, 400 };
	
	float Torque = 500;
	float MaxTorque = 1000;

	float Freno = -20f;

	void OnGUI()
	{

	}

	void Start()
	{
		// Lowers the rigidbody's local centre of mass by 0.5 units on the y axis.
		rigidbody.centerOfMass += new Vector3(0f, -0.5f, 0f);
	}

	void FixedUpdate()
	{

		// Drag is only changed above 50; at or below 50 it keeps whatever value was last set.
		if (CurSpeed > 50 && WheelF.isGrounded) {
			rigidbody.angularDrag = 8;
		} else if (CurSpeed > 50 && !WheelF.isGrounded) {
			rigidbody.angularDrag = 3;
		}

		// Air control applies only while at least one wheel is off the ground. Both pitch branches
		// work out to torque about local right times Vertical, so the axis sign sets the
		// direction.
		if (WheelF.isGrounded && WheelR.isGrounded) {
		} else {
			if (Input.GetKey (KeyCode.W)) {
				rigidbody.AddRelativeTorque (Vector3.right * 1500 * Input.GetAxis ("Vertical"));
			}

			if (Input.GetKey (KeyCode.S)) {
				rigidbody.AddRelativeTorque (Vector3.left * -1500 * Input.GetAxis ("Vertical"));
			}

			if (Input.GetKey (KeyCode.D)) {
				rigidbody.AddRelativeTorque (Vector3.back * 550 * Input.GetAxis ("Horizontal"));
			}
			
			if (Input.GetKey (KeyCode.A)) {
				rigidbody.AddRelativeTorque (Vector3.forward * -550 * Input.GetAxis ("Horizontal"));
			}
		}
		// Frente Corrección Física
		RaycastHit hit;
		Vector3 wp = WheelF.transform.TransformPoint (WheelF.center);
		// Casts from the wheel centre down to the length of suspension plus radius. On a hit, the
		// mesh sits one radius above the contact point; otherwise it hangs at full suspension
		// extension.
		if (Physics.Raycast (wp, -WheelF.transform.up, out hit, WheelF.suspensionDistance + WheelF.radius)) {
			WFmesh.transform.position = hit.point + (WheelF.transform.up * WheelF.radius);
		} else {
			WFmesh.transform.position = wp - (WheelF.transform.up * WheelF.suspensionDistance);
		}
		
		WFmesh.transform.rotation = WheelF.transform.rotation * Quaternion.Euler (RotVal1, WheelF.steerAngle, 0);
		// rpm × 360 / 60 gives rpm × 6 degrees per second. Multiplying by the step time adds that
		// step's spin angle.
		RotVal1 += WheelF.rpm * 6 * Time.deltaTime;
		WheelHit ghit;
		WheelF.GetGroundHit (out ghit);
		
		// Trasero Fisica Corrección
		RaycastHit hit2;
		Vector3 wp2 = WheelR.transform.TransformPoint (WheelR.center);
		if (Physics.Raycast (wp2, -WheelR.transform.up, out hit2, WheelR.suspensionDistance + WheelR.radius)) {
			WRmesh.transform.position = hit2.point + (WheelR.transform.up * WheelR.radius);
		} else {
			WRmesh.transform.position = wp2 - (WheelR.transform.up * WheelR.suspensionDistance);
		}
		
		WRmesh.transform.rotation = WheelR.transform.rotation * Quaternion.Euler (RotVal2, WheelR.steerAngle, 0);
		RotVal2 += WheelR.rpm * 6 * Time.deltaTime;
		WheelHit ghit2;
		WheelR.GetGroundHit (out ghit2);
	}

	void Update()
	{
		// For example, 20 m/s gives 60.
		CurSpeed = rigidbody.velocity.magnitude * 3;

		WheelR.motorTorque = Torque * Input.GetAxis ("Vertical");

		// This uses the `SteerAngle` left by the previous Update, because the table below runs
		// afterwards.
		WheelF.steerAngle = SteerAngle * Input.GetAxis ("Horizontal");

		// These are separate ifs, so the last true one wins. At 120, 8 becomes 4 and then 2. At
		// exactly 30, no branch runs and the old value stays.
		if (CurSpeed > 30) {
			SteerAngle = 8f;
		} if (CurSpeed > 60) {
			SteerAngle = 4f;
		} if (CurSpeed > 100) {
			SteerAngle = 2f;
		} if (CurSpeed > 150) {
			SteerAngle = 1f;
		} if (CurSpeed < 30) {
			SteerAngle = 30f;
		}
	}
}
