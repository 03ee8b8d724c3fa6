using UnityEngine;

public class taximove : MonoBehaviour {

	public GameObject taxi;

	// Use this for initialization
	void Start () {
		iTween.MoveTo(taxi.gameObject, iTween.Hash("x", 522.5302f, "time",100,  "delay", 0));
		Invoke("stopp",2.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	 void stopp (){
		iTween.Stop ();
	}
}
