using UnityEngine;

	public class DisplayOurAd : MonoBehaviour {


	void Start () {
	

	}

	void Update () {

	}


}
