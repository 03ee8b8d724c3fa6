/*
 * Waits 1.2 seconds, then loads the level named in the static levelName.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	public static string levelName;

	IEnumerator Start () {
		yield return new WaitForSeconds(1.2f);
		Application.LoadLevel(levelName);
	}
}
