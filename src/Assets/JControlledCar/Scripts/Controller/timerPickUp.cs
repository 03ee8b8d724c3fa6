/*
 * Shows a timerP visual at this spot from Start; when "front" enters, plays timePickUp at the main
 * camera, destroys the visual and this object, adds time to timerClass and counts the bonus.
 */
using UnityEngine;
using System.Collections;

public class timerPickUp : MonoBehaviour {
	public GameObject timerP;

	private GameObject currencyInstance;

	public AudioClip timePickUp;


	
	void Start () {
		currencyInstance = Instantiate(timerP,transform.position,Quaternion.Euler(0,transform.localEulerAngles.y,0)) as GameObject;
		
	}
	
//Callback ran when object enters trigger
	void OnTriggerEnter (Collider obj){

		if (obj.gameObject.name == "front") {

			AudioSource.PlayClipAtPoint (timePickUp, GameObject.FindWithTag("MainCamera").transform.position);
		Destroy(currencyInstance);

			Debug.Log("timer event");
			// Example: 50 becomes 10 and minuteRemaining gains one; 30 becomes 50.
			if(timerClass.timeRemaining >= 40)
			{
				timerClass.minuteRemaining ++;
				timerClass.timeRemaining -= 40;
			}
			else
			{
				timerClass.timeRemaining += 20;
			}
			globalVar.timebonusCollected ++;


			Destroy (gameObject);

		}
		}

	/// <summary>
	/// Turns the collider off for ten seconds, recreates the visual if it is gone, then turns the
	/// collider back on.
	/// </summary>
	IEnumerator respawn () {
		gameObject.collider.enabled = false;
		yield return new WaitForSeconds (10);
		if (currencyInstance == null) {
			currencyInstance = Instantiate (timerP, transform.position, Quaternion.Euler (0, transform.localEulerAngles.y, 0)) as GameObject;
		}

		gameObject.collider.enabled = true;

		StopCoroutine ("respawn");

	}
	}
