/*
 * Runs a loading screen: fades the logo in, spins this object each frame, turns the camera white
 * after 0.2 seconds and cycles dots in the text.
 */
using UnityEngine;

public class PromiseLoading : MonoBehaviour {
	
	public GameObject timuzlogo;
	public TextMesh loadingTxt;
	public Camera thisCam;
	
	private void Awake ()
	{
		loadingTxt.text = "Loading.";
		iTween.FadeFrom(timuzlogo, iTween.Hash("a", 0, "time", 0.5, "delay", 0.1f));
		InvokeRepeating("loadingprogress", 1, 0.5f);
		Invoke("changeCamColor", 0.2f);
	}
	
	void changeCamColor(){
		thisCam.backgroundColor = Color.white;
		loadingTxt.color = Color.black;
	}
	
	void Update(){
		transform.Rotate(Vector3.back * 3);
	}
	
	void loadingprogress(){
		loadingTxt.text +=".";
		// "Loading." has 8 characters, so the text grows to three dots and resets when a fourth is
		// added.
		if (loadingTxt.text.Length > 10){
			loadingTxt.text = "Loading.";
		}
	}
}
