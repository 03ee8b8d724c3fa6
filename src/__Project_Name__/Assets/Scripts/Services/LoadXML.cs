/*
 * Only a static ForMobile flag, shared across every scene and instance.
 */
using UnityEngine;

public class LoadXML : MonoBehaviour {
	public static bool ForMobile;
}
