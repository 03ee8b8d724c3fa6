using UnityEngine;

public class timerDecreament : MonoBehaviour {

	 float timeLeft=30;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
		 
        // Clamped at zero; 75.4 seconds left shows as 01:15.
        timeLeft = Mathf.Max(timeLeft - Time.deltaTime, 0);
        guiText.text =""+"0"+(int)(timeLeft/60)+":"+((int)(timeLeft%60)).ToString("00");
	}
}
