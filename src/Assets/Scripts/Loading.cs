using UnityEngine;

public class Loading : MonoBehaviour {
	public static string levelName;

	void Start () {
		Application.LoadLevel(levelName);
	}
}
