using UnityEngine;

public class backcheck : MonoBehaviour {
	public static string isback;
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
