using UnityEngine;

public class DestroyEffect : MonoBehaviour {
	public float times;
	// Use this for initialization
	void Start () 
	{
		Destroy (this.gameObject, times );	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
