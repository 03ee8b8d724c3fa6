/*
 * On start, calls showOurAd on the static GameConfigs.mee instance.
 */
using UnityEngine;

	public class DisplayOurAd : MonoBehaviour {


	void Start () {
		GameConfigs.mee.showOurAd();

	}

	void Update () {

	}


}
