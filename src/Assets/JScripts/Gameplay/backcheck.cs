/*
 * Stores this object's name in static isback on touching "back"; any other trigger clears it.
 */
using UnityEngine;

public class backcheck : MonoBehaviour {
	public static string isback;
	void Start () {
	 isback =string.Empty;
	}

	void OnTriggerEnter(Collider col) {
		if(col.gameObject.name=="back")
		{
			isback=gameObject.name;
		}
		else
		{
			isback=string.Empty;
		}
	}
}
