/*
 * Shows "pbox" until either JControlledCar.levelcomplete or lvlcomplete is true, then shows
 * "pbox1", rechecking every frame. Levels 3, 7 and 10 draw with "Self-Illumin/Diffuse"; every
 * other level uses "Transparent/Diffuse".
 */
using UnityEngine;

public class destcolor : MonoBehaviour {
	private Texture2D before;
	private Texture2D after;
	private Shader shader1;
	void Start () {
		
		before = Resources.Load ("pbox") as Texture2D;
		after = Resources.Load ("pbox1") as Texture2D;
		   if(JControlledCar.currentlevel != 3  && JControlledCar.currentlevel != 7 && JControlledCar.currentlevel != 10) {
	        shader1 = Shader.Find ("Transparent/Diffuse");
	        }
	       
	        else {
	        shader1 = Shader.Find ("Self-Illumin/Diffuse");
	        }
	     renderer.material.shader = shader1;
	     renderer.material.mainTexture = before;
	}

	void Update () {
	if(JControlledCar.levelcomplete==true||JControlledCar.lvlcomplete==true)
	{
	renderer.material.mainTexture = after;
	}
	else
	{
	renderer.material.mainTexture = before;
	}
	}
}
