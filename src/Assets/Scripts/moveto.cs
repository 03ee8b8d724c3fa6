/*
 * Holds one static flag, dest1crowd, for other scripts to set and read.
 */
using UnityEngine;

public class moveto : MonoBehaviour {
	public static bool dest1crowd;
}
