using UnityEngine;

public class setupscript : MonoBehaviour {
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
