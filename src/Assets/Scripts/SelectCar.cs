/*
 * Holds one static counter, clickCount, that any script can read or change.
 */
using UnityEngine;

public class SelectCar : MonoBehaviour {
	public static int clickCount;
}
