/*
 * Entering a trigger named "front" stores this object's name in isfront and adds 50 to
 * globalVar.dollar; other triggers clear isfront.
 */
using UnityEngine;

public class frontcheck : MonoBehaviour {
	public static string isfront;
	private GUIText dollar;
	void Start () {
	 isfront =string.Empty;
	}

	void Update () {

	}

	void OnTriggerEnter(Collider col) {
		if(col.gameObject.name=="front")
		{
			isfront=gameObject.name;
			Debug.Log("collided");
			globalVar.dollar+=50;
		}
		else
		{
			isfront=string.Empty;
		}
	}
}
