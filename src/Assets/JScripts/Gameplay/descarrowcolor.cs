/*
 * Swaps the object's texture every frame: "arrowtex" while JControlledCar.levelcomplete is false,
 * and "pbox1" once it is true. Both level branches in Start choose the "Self-Illumin/Diffuse"
 * shader.
 */
using UnityEngine;

public class descarrowcolor : MonoBehaviour {
	private Texture2D before;
	private Texture2D after;
	private Shader shader1;
	void Start () {
		
		before = Resources.Load ("arrowtex") as Texture2D;
		after = Resources.Load ("pbox1") as Texture2D;
		   if(JControlledCar.currentlevel != 5  && JControlledCar.currentlevel != 9) {
	        shader1 = Shader.Find ("Self-Illumin/Diffuse");
	        }
	       
	        else {
	        shader1 = Shader.Find ("Self-Illumin/Diffuse");
	        }
	     renderer.material.shader = shader1;
	     renderer.material.mainTexture = before;
	}

	void Update () {
	if(JControlledCar.levelcomplete==true)
	{
	renderer.material.mainTexture = after;
	}
	else
	{
	renderer.material.mainTexture = before;
	}
	}
}
