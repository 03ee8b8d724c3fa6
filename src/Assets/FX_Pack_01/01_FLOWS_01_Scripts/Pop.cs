/*
 * Steps the material's texture offset along x while StartAnimation is true, using intTimer as a
 * countdown between steps.
 */
using UnityEngine;

public class Pop : MonoBehaviour {
	public bool StartAnimation = false;
	public float AnimationSpeed = 1f;
	public float intTimer = 1f;
	public bool ToLeft=false;
	public float offset=0;
	
	// Update is called once per frame
	void Update () {
		if(StartAnimation)
		{
			intTimer -= Time.deltaTime;
			if (intTimer <= 0) {
				// Resetting to AnimationSpeed sets the seconds between steps; the y offset is
				// kept.
				intTimer = AnimationSpeed;
				offset += 0.125f;
				renderer.material.mainTextureOffset = new Vector2 (offset, renderer.material.mainTextureOffset.y);					
			}
		}
	}
}
