using UnityEngine;

/// <summary>
/// All equals Front plus Back (1 + 2).
/// </summary>
public enum JWheelType:int{Front = 1,Back = 2,All = 3}

/// <summary>
/// Serializable so Unity can save and show it in the inspector.
/// </summary>
[System.Serializable]
public struct JCarPoint{
	public Vector3 pos;	// positiopn from start point
	public Quaternion rot;	// rotation
	public Vector3 vel;		// velocity
	public float accel;		// accelaaltion
	public float steer;		// steering wheel position
	public int gear;		// gear positiopn
}
