/*
 * Draws a ten-button level-select grid with Unity's immediate-mode GUI and loads a level scene
 * when a button is pressed. Start reads the saved unlocked count once; level 1 always loads, level
 * N loads only when that count is N or more, and a locked press does nothing.
 */
using UnityEngine;

public class levels : MonoBehaviour {
	
	int levelcompletecheck1;
	
	
	// Use this for initialization
	void Start () {
		// Read once, so a change to the saved value during this scene is not seen; with no saved
		// value GetInt returns 0 and only level 1 opens.
		levelcompletecheck1 = PlayerPrefs.GetInt(gameEnum.LevelsUnlocked);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnGUI()
	{
		// Rects are rebuilt on each OnGUI call from the current screen size. Columns sit at
		// width/6, /3 and /2 and rows at height/8, /3.5 and /2.25, with level 10 alone under the
		// middle column. On 1280x720, level 1 is at (213, 90) with size 160 by 90.
		Rect level1 = new Rect (Screen.width/6,Screen.height/8,Screen.width/8,Screen.height/8);
		Rect level2 = new Rect (Screen.width/3,Screen.height/8,Screen.width/8,Screen.height/8);
		Rect level3 = new Rect (Screen.width/2,Screen.height/8,Screen.width/8,Screen.height/8);
		Rect level4 = new Rect (Screen.width/6,Screen.height/3.5f,Screen.width/8,Screen.height/8);
		Rect level5 = new Rect (Screen.width/3,Screen.height/3.5f,Screen.width/8,Screen.height/8);
		Rect level6 = new Rect (Screen.width/2,Screen.height/3.5f,Screen.width/8,Screen.height/8);
		Rect level7 = new Rect (Screen.width/6,Screen.height/2.25f,Screen.width/8,Screen.height/8);
		Rect level8 = new Rect (Screen.width/3,Screen.height/2.25f,Screen.width/8,Screen.height/8);
		Rect level9 = new Rect (Screen.width/2,Screen.height/2.25f,Screen.width/8,Screen.height/8);
		Rect level10 = new Rect (Screen.width/3 ,Screen.height/1.6f,Screen.width/8,Screen.height/8);


		if (GUI.Button(level1,"LEVEL 1"))
		{	
			
			Application.LoadLevel("LEVEL1");	
			
		}
		if (GUI.Button(level2,"LEVEL 2"))
		{	
			// True exactly when the count is at least 2; each later level follows the same pattern
			// with its own number.
			if (levelcompletecheck1 > 1 || levelcompletecheck1 == 2)
			{	
				Application.LoadLevel("LEVEL2");		
			}
			
			
		}
		if (GUI.Button(level3,"LEVEL 3"))
		{	
			if (levelcompletecheck1 > 2 || levelcompletecheck1 == 3)
			{
				Application.LoadLevel("LEVEL3");
			}
			
		}
		if (GUI.Button(level4,"LEVEL 4"))
		{	
			if (levelcompletecheck1 > 3|| levelcompletecheck1 == 4)
			{
				Application.LoadLevel("LEVEL4");
			}
		}
		
		if (GUI.Button(level5,"LEVEL 5"))
		{	
			
			if (levelcompletecheck1 > 4|| levelcompletecheck1 == 5)
			{
				Application.LoadLevel("LEVEL5");
			}
		}
		if (GUI.Button(level6,"LEVEL 6"))
		{	
			if (levelcompletecheck1 > 5|| levelcompletecheck1 == 6)
			{
				Application.LoadLevel("LEVEL6");
			}
		}
		if (GUI.Button(level7,"LEVEL 7"))
		{	if (levelcompletecheck1 > 6|| levelcompletecheck1 == 7)
			{	Application.LoadLevel("LEVEL7");
			}
		}
		if (GUI.Button(level8,"LEVEL 8"))
		{	if (levelcompletecheck1 > 7|| levelcompletecheck1 == 8)
			{	
				Application.LoadLevel("LEVEL8");
			}
		}
		if (GUI.Button(level9,"LEVEL 9"))
		{	if (levelcompletecheck1 > 8|| levelcompletecheck1 == 9)
			{	
				Application.LoadLevel("LEVEL9");
			}
		}
		if (GUI.Button(level10,"LEVEL 10"))
		{	
			if (levelcompletecheck1 > 9|| levelcompletecheck1 == 10)
			{
				
				Application.LoadLevel("LEVEL10");
		
			}
		}
	}
}
