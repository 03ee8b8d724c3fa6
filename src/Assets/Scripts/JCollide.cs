/*
 * Stores each collision's contact-point count in a local variable.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class JCollide : MonoBehaviour
{
	public GameObject prefab;
	public Collider handleMe;
	
	void OnCollisionEnter(Collision c)
	{
		int pointOfCollisionCount = c.contacts.Length;
	}
}
