/*
 * Downloads a menu ad image and shows it full screen as a GUITexture, with a close button and a
 * tap that opens GameConfigs.menuAdClickLink. loadImageForMenuAd enables the component and starts
 * the download only when its flag string parses to 1. While the image exists, OnGUI draws the
 * close button and Update treats a left-button release as a tap on the ad. Closing or tapping
 * destroys the image.
 */
using UnityEngine;
using System.Collections;

public class ImageLoader : MonoBehaviour 
{

    GameObject menuImg;
	public bool isPortraitGame;

	public GUIStyle closeBtn;// add the close button background image to this status in inspector!
	public static ImageLoader mee;
	public bool closeButtonIsLeftSide;
	[HideInInspector]
	public AsyncOperation AsyncOperationObj;
	Vector3 progressBarLocalScale;
    WWW www2;
    bool isShowingMenuAd;
	void Awake()
	{
	

	}


    public void loadImageForMenuAd(string menuAdVal, string imageToLoad)
    {
        enabled = true;
        int tempValueHolder;
        // TryParse leaves 0 for null or non-numeric text, so only a value parsing to 1, with a URL
        // longer than two characters, starts a download.
        int.TryParse(menuAdVal, out tempValueHolder);
        if (tempValueHolder == 1)
        {
            if (imageToLoad != null && imageToLoad.Length > 2)
                StartCoroutine(LoadImage(imageToLoad));
        }
       


    }


   
    IEnumerator LoadImage(string imgg)
    {
        isShowingMenuAd = true;
        www2 = new WWW(imgg);
        // If the request fails, no image object is made, so the close button and tap handling stay
        // inactive.
        yield return www2;
		if (www2.error == null)
		{
			menuImg = new GameObject();
		
		menuImg.AddComponent<GUITexture>();
        // Zero scale lets pixelInset alone size the texture, here to the whole screen.
        menuImg.transform.localScale = Vector3.zero;
        menuImg.GetComponent<GUITexture>().pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
        menuImg.transform.position = new Vector3(0,0,11);
        menuImg.GetComponent<GUITexture>().texture = www2.texture;
		}
    }


    void Start()
    {
        // mee is null until this Start has run.
        mee = this;
        if (closeBtn == null || closeBtn.normal.background == null)
        {
            Debug.LogWarning("Hello...Pls add Close button image to the CloseBtn style in ImageLoader.cs");
        }
         

    }


    void OnGUI()
    {

        {
            if (menuImg != null )
			if (!closeButtonIsLeftSide && GUI.Button(new Rect(Screen.width-Screen.width/12, 10, Screen.width/15, Screen.width/15), string.Empty, closeBtn))
            {
                menuClickFun();
               

            }
			
			
			
			
			 if ( menuImg != null)
			if (closeButtonIsLeftSide && GUI.Button(new Rect(Screen.width/12, 10, Screen.width/15, Screen.width/15), string.Empty, closeBtn))
            {
                menuClickFun();
               

            }
        }
    }
    void menuClickFun()
    {
         
                Destroy(menuImg);
                // Disabling stops Update and OnGUI until loadImageForMenuAd enables the component
                // again.
                enabled = false;
           
    }
    


	void Update () 
	{

		if (Input.GetMouseButtonUp(0))
		{
			MovementControl( Input.mousePosition);
		}
		
		
	}


		void MovementControl( Vector2 position  ) {
			 
			 print("printing in moment control");
			// The image covers the whole screen, so any release while it exists counts as a tap.
			if (menuImg && menuImg.GetComponent<GUITexture>() )
		   if (menuImg.GetComponent<GUITexture>().GetScreenRect().Contains(position)  )
			{
				// Links of two characters or fewer count as none: the image goes but the component
				// stays enabled.
				if (GameConfigs.menuAdClickLink.Length > 2)
				{
					enabled = false;
					Destroy(menuImg);
					if (GameConfigs.menuAdClickLink.Contains("referrer"))
						Application.OpenURL(GameConfigs.menuAdClickLink);
					else
						Application.OpenURL(GameConfigs.menuAdClickLink);
				}
				else
				{
					print("no link with menu page add.");
					Destroy(menuImg);
				}
			}
		}
}
