/*
 * Each frame, picks one of two Resources textures for the material, depending on the static
 * multitouch.deAccelG flag, so the look follows the flag as it changes.
 */
using UnityEngine;

public class backlight : MonoBehaviour {
	private Shader shader1;
	void Start () {
	   shader1 = Shader.Find ("Self-Illumin/Diffuse");
	}

	void Update () {
	    if(multitouch.deAccelG)
	    {
	        transform.renderer.material.mainTexture = Resources.Load ("colors/f11") as Texture2D;
	    }
	    else
	    {
	        transform.renderer.material.mainTexture = Resources.Load ("colors/451") as Texture2D;
	    }
	}
}
