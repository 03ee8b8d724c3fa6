/*
 * Hides dollarPickup at start; when "front" enters, adds 100 to globalVar.dollar, refreshes
 * dollar_txt, shows dollarPickup and destroys this object one second later.
 */
using UnityEngine;

public class triggerHit : MonoBehaviour {
	private GameObject dollarPick;
	private GUIText dollarTxt;
	void Start () {

		dollarPick = GameObject.Find ("dollarPickup").gameObject;
		dollarPick.SetActive (false);

		dollarTxt = GameObject.Find ("dollar_txt").guiText;
	}
	
	void OnTriggerEnter(Collider col)
	{

		if (col.gameObject.name == "front") {

			globalVar.dollar += 100;
			dollarTxt.text = string.Empty + globalVar.dollar.ToString();
			Destroy(gameObject,1f);
			dollarPick.SetActive (true);
		}
		
	}
}
