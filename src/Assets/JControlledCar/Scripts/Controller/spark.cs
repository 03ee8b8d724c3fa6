using UnityEngine;

public class spark : MonoBehaviour {
	private GameObject parent;
	private int n;
	// Use this for initialization
	void Start () {
		parent = GameObject.Find ("truck");
		
		n = parent.transform.childCount;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnCollisionEnter(Collision col){
		for (int i = 0; i < n; i++) {
			if(col.gameObject.name == "truck")
			{
				print ("spark hit"+col.gameObject.name);
				print ("spark"+ col.gameObject.transform.GetChild(i).name);
			}
	}
}
}
