/*
 * Drives a car through its WheelColliders. Each WheelData marks a collider's axle with JWheelType
 * values tested as bit flags, and wheelDrive picks which wheels get engine torque. HandleMotor
 * steers front wheels by steer times 35 degrees and gives driven wheels throttle times 25 times
 * the current gear's ratio, with non-driven wheels getting none. All wheels brake at 500 when
 * throttle is exactly zero. Gear starts at 1 (ratio 10), and ShiftUp and ShiftDown keep it inside
 * the gears array. MotorRPM gives the driven wheels' average rpm times that ratio, or 0 with no
 * driven wheel.
 */
using UnityEngine;

[System.Serializable]
public class WheelData {
	public WheelCollider col;
	public JWheelType axle = JWheelType.Front;	// Front or Back
}

public class JCar : MonoBehaviour {
	public WheelData[] wheels = new WheelData[0];
	public JWheelType wheelDrive = JWheelType.Back;
	public float[] gears = { -10f, 10f, 7f, 5f, 3.8f, 3f };	// overall ratios, gear 0 is reverse
	float torque = 25f;
	float brakeTorque = 500f;
	float maxSteerAngle = 35f;

	int gear = 1;

	public int CurrentGear {
		get { return gear; }
	}

	public float MotorRPM {
		get {
			float rpm = 0;
			int driven = 0;
			foreach (WheelData w in wheels) {
				if ((w.axle & wheelDrive) != 0) {
					rpm += w.col.rpm;
					driven++;
				}
			}
			if (driven == 0) {
				return 0;
			}
			return rpm / driven * gears[gear];
		}
	}

	public void ShiftUp () {
		if (gear < gears.Length - 1) {
			gear++;
		}
	}

	public void ShiftDown () {
		if (gear > 0) {
			gear--;
		}
	}

	public void HandleMotor (float steer, float throttle) {
		foreach (WheelData w in wheels) {
			WheelCollider col = w.col;
			if ((w.axle & JWheelType.Front) != 0) {
				col.steerAngle = steer * maxSteerAngle;
			}
			if ((w.axle & wheelDrive) != 0) {
				col.motorTorque = throttle * torque * gears[gear];
			} else {
				col.motorTorque = 0;
			}
			if (throttle == 0) {
				col.brakeTorque = brakeTorque;
			} else {
				col.brakeTorque = 0;
			}
		}
	}
}
