using UnityEngine;

public class standby : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		audio.PlayDelayed (9f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
