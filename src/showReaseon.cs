/*
 * Shows one of three reason textures by moving it into view and hides them all by moving them out
 * of the viewport; at start each one is sized from a 437x186 design on a 1280x720 layout.
 */
using UnityEngine;

public class showReaseon : MonoBehaviour {

	public GUITexture driverCGUi;
	public GUITexture outOfFuelGUi;
	public GUITexture timeOverGui;


	private Vector3 driverCGuiPos = new Vector3( 0.35f, 0.35f,  5f);

	private Vector3 outOfFuelGUiPos = new Vector3( 0.35f, 0.35f, 5f);

	private Vector3 timeOverGuiPos = new Vector3( 0.35f, 0.35f,  5f);

	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 720;

	void Start () 
	{
		GuiTextureSizer(driverCGUi, 437, 186);
		GuiTextureSizer(outOfFuelGUi, 437, 186);
		GuiTextureSizer(timeOverGui, 437, 186);		
	}
	/// <summary>
	/// On 1920x1080 the 437x186 textures come out at 655.5 by 279 pixels.
	/// </summary>
	private void GuiTextureSizer(GUITexture guitextureName, int textureWidth, int textureHeight)
	{
		guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));

	}
	void Update () {
	
	}

	/// <summary>
	/// Only the texture matching the key moves and the others stay where they are; an unmatched key
	/// changes nothing.
	/// </summary>
	private void ShowR(string s)
	{
		if(s == "driveC")
		{
			driverCGUi.transform.position = driverCGuiPos;
		}
		if(s == "outOfF")
		{
			outOfFuelGUi.transform.position = outOfFuelGUiPos;
		}
		if(s == "timeOver")
		{
			timeOverGui.transform.position = timeOverGuiPos;
		}
	}

	private void HideR()
	{
		// An x of -2 puts each texture outside the 0 to 1 viewport range.
		driverCGUi   	.transform.position = new Vector3(-2,0.35f,0);
		outOfFuelGUi	.transform.position = new Vector3(-2,0.35f,0);
		timeOverGui 	.transform.position = new Vector3(-2,0.35f,0);
	}
}
