/*
 * Spawns a currency model at this trigger and resets the score display; when the object named
 * "taxi_new" enters, it removes the model, raises the global cash counters, recomputes and shows
 * the day score, then destroys itself after two seconds.
 */
using UnityEngine;
using System.Collections;

public class currencyPickUp : MonoBehaviour {

	public GameObject currency;
	GameObject currencyInstance;
	float cnt=0;
	GUIText _score;

	//pickup audio clip
	public AudioClip currencePicAC;

	// Use this for initialization
	void Start () {
		_score = GameObject.Find("score").guiText;
		// Font size follows screen width, e.g. 900 pixels gives 20.
		_score.fontSize = Screen.width / 45;
		currencyInstance = Instantiate(currency, transform.position, Quaternion.Euler(0, transform.localEulerAngles.y, 0)) as GameObject;
		_score.text = "0";
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider obj){
		if(obj.gameObject.name == "taxi_new"){
			Destroy(currencyInstance);
			globalVar.dollar += globalVar.dollarValue * 1;
			AudioSource.PlayClipAtPoint(currencePicAC, GameObject.FindWithTag("MainCamera").transform.position);
			globalVar.cashCollected ++;
			// Rebuilt from all counters, e.g. bonusValue 5, cashCollected 2, passengerCount 3,
			// dollarValue 10, no time bonus: 10 + 30 = 40.
			globalVar.daysScore = globalVar.bonusValue * globalVar.cashCollected + globalVar.passengerCount * globalVar.dollarValue + globalVar.timeBonusValue * globalVar.timebonusCollected;
			_score.text = globalVar.daysScore.ToString();
			cnt++;
			Destroy(gameObject, 2f);
			Instantiate(Resources.Load("dollarAnim"), transform.position, Quaternion.Euler(0,180,0));
		}

	}

	/// <summary>
	/// Keeps the trigger off for ten seconds, then recreates the model only if it is gone.
	/// </summary>
	IEnumerator respawn(){
		gameObject.collider.enabled = false;
		yield return new WaitForSeconds(10);
		if(currencyInstance == null){
			currencyInstance = Instantiate(currency, transform.position, Quaternion.Euler(0, transform.localEulerAngles.y, 0)) as GameObject;
		}
		gameObject.collider.enabled = true;
		StopCoroutine("respawn");
	}
}
