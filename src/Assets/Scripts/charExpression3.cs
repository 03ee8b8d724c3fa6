/*
 * Moves its object forward at 2 units a second while canMove or canMoveOn is set; changeAnim plays
 * the static anim clip.
 */
using UnityEngine;

public class charExpression3 : MonoBehaviour {
	public static string anim;
	public static bool canMove;
	public static bool canMoveOn;
	float speed = 2.0f;

	void changeAnim () {
		if (animation) {
			animation.Play(anim);
		}
	}

	void Update () {
		if (canMove || canMoveOn) {
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
		}
	}
}
