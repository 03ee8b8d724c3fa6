using UnityEngine;

public class fan : MonoBehaviour {
	// Use this for initialization
	void  Start (){
	
	}
	
	// Update is called once per frame
	void  Update (){
		print ("rotatie" + multitouch.accelG);
		if (JControlledCar.levelcomplete == false) {
			transform.Rotate(0,500 * Time.deltaTime,0);						
		}else{
			transform.Rotate(0,1500 * Time.deltaTime,0);					
			}
	}
}
