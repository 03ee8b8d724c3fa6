/*
 * On any trigger entry, finds the object named messageTo and sends it the MessageWhat message.
 */
using UnityEngine;

public class OnCrash : MonoBehaviour 
{
	public string messageTo;
	public string MessageWhat;

	void Start () 
	{
		
	}
		void Update()
	{
	
	}
	
	void OnTriggerEnter(Collider collision)
	{

			GameObject.Find (messageTo).SendMessage (MessageWhat);
	}
	
}
