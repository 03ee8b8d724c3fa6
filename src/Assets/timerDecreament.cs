using UnityEngine;

public class timerDecreament : MonoBehaviour {

	 float timeLeft=30;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
		 
        timeLeft -= Time.deltaTime;
        guiText.text =""+"0"+timeLeft+":"+timeLeft;
	}
}
