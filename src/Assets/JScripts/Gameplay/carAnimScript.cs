/*
 * Exposes openDoor and closeDoor, each playing its door animation clip and a one-shot sound at the
 * position of the object tagged MainCamera.
 */
using UnityEngine;

public class carAnimScript : MonoBehaviour {
	public AudioClip doorOpenAC;
	public AudioClip doorCloseAC;

	void Start () {

	}

	public void openDoor () {

		animation.Play("carDoorOpen");
		AudioSource.PlayClipAtPoint(doorOpenAC, GameObject.FindWithTag("MainCamera").transform.position);
	}

	public void closeDoor () {

		animation.Play("carDoorClosed");
		AudioSource.PlayClipAtPoint(doorCloseAC, GameObject.FindWithTag("MainCamera").transform.position);
		
	}
}
