/*
 * Lets the Animator drive the camera for 12.5 seconds, then disables it and enables CamMoveArd.
 */
using UnityEngine;
using System.Collections;

	public class CamAnim : MonoBehaviour {
	
	Animator animator;
	void Start () 
	{
		animator = GetComponent<Animator>(); 
		StartCoroutine("DisableAnim");
	}
	IEnumerator DisableAnim()
	{
		yield return new WaitForSeconds(12.5f);
		GetComponent<CamMoveArd>().enabled = true;
		animator.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
