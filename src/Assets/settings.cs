using UnityEngine; 

public class settings : MonoBehaviour { 
//making texture variables 
public GUITexture tex1; 

//making texture variables 
private GUITexture settingsBg; 
private GUITexture production; 
private GUITexture title; 
private GUITexture twit; 
private GUITexture mGamesBtn; 
private GUITexture bribeviaLog; 
private GUITexture achivements; 
private GUITexture google; 
private GUITexture copyright; 
private GUITexture LCTitle; 
private GUITexture web; 
private GUITexture resetbutton; 
private GUITexture ShareonFB; 
private GUITexture homebtn; 
private GUITexture twitterbtn; 

private GUITexture stuntmania; 
private GUITexture mute; 
//making next label 
string nextLevel; 
public Color selectedOverColor; 


//making texture variables positions
private Vector3 _titlePos=new Vector3(.43f,0.68f,1); //y=.68f=550
private Vector3 _settingsPos=new Vector3(0.28f,.12f,0); //y=0.12f=90
private Vector3 _mGamesPos =new Vector3(.64f,.13f,0);//y=.13f=100
private Vector3 _stuntmaniaPos=new Vector3(.3f,.49f,1); //y=.49f=380
private Vector3 _lBoardPos=new Vector3(.3f,.12f,1);//y=.12f=90
private Vector3 _googlePos=new Vector3(.21f,.55f,1);//y=.55f=425
private Vector3 _fbPos=new Vector3(.21f,.63f,1); //y=.63f=490
private Vector3 _LCTitlePos=new Vector3(.33f,.8f,1); //y=.8f=620
private Vector3 _mutePos=new Vector3(.4f,.13f,1); //y=.13f=100
private Vector3 _webPos=new Vector3(.3f,.38f,1); //y=.38f=295
private Vector3 _resetButtonPos=new Vector3(.28f,.13f,1); //y=.13f=100
private Vector3 _homeBtnPos=new Vector3(.52f,.13f,1); //y=.13f=100
private Vector3 _FbPos=new Vector3(.21f,.63f,1); //y=.63f=490
private Vector3 _twitPos=new Vector3(.21f,.47f,1); //y=.47f=360
private Vector3 _productPos=new Vector3(.52f,.58f,1); //y=.58f=450
private Vector3 _copyPos=new Vector3(.4f,.3f,1);
private Vector3 _bribeviaPos=new Vector3(.458f,.34f,1); //y=.45185~.34f=265

//making lable counter 
int increment; 

//making font 
public Font myFont; 

//Function start from here 
void Start () 
{
     //Get empty GameObject on the hierarchy view $guiTexture$ 
     settingsBg=GameObject.Find("settingsBG").guiTexture; 
	 settingsBg.pixelInset=new Rect(0,0,Screen.width,Screen.height);
	 //making text image
     production=GameObject.Find("production").guiTexture;
     production.pixelInset=new Rect(0,0,(Screen.width/6.5f),(Screen.width/20)); //p.width = 800/6.5 = 123.07... height = 800/20 = 40 pixel
     //making view on games button
	 mGamesBtn=GameObject.Find("Mgames").guiTexture;
	 mGamesBtn.pixelInset=new Rect(0,0,Screen.width/10,Screen.width/18); // p.width = 800/10 = 80 height =  800/18= 44pixel
     //making title image 
	 title=GameObject.Find("settingsTitle").guiTexture;
	 title.pixelInset=new Rect(0,0,Screen.width/3,Screen.width/8.5f); // width = 800/3 = 266.6  height = 800/8.5f = 94
     //making bribevia logo image 
	 bribeviaLog=GameObject.Find("timuzlogo").guiTexture;
	 bribeviaLog.pixelInset=new Rect(0,0,Screen.width/3.8f,Screen.width/10);
     //making mystuntmania image
	 stuntmania=GameObject.Find("stuntmania").guiTexture;
	 stuntmania.pixelInset=new Rect(0,0,Screen.width/6,Screen.width/8);
     //making view on google+ image like facebook button
	 google=GameObject.Find("G+").guiTexture;
	 google.pixelInset=new Rect(0,0,Screen.width/20,Screen.width/20);
     
	 //making web button on bottom of the settings page
	 web=GameObject.Find("web").guiTexture;
	 web.pixelInset=new Rect(0,0,Screen.width/9f,Screen.width/28f);
     //making mute image 
     mute=GameObject.Find("mute").guiTexture;
	 mute.pixelInset=new Rect(0,0,Screen.width/10,Screen.width/18); //p.width=800/10=80 p.height=800/18=44
     //making copyright image
	 copyright=GameObject.Find("copyright").guiTexture;
	 copyright.pixelInset=new Rect(0,0,Screen.width/4,Screen.width/60); //width = 800/4 = 200 height = 800/60 = 13.33...
     //making reset level button  
     resetbutton=GameObject.Find("reset").guiTexture;
	 resetbutton.pixelInset=new Rect(0,0,Screen.width/10,Screen.width/18);
     //making view on Facebook button 
     ShareonFB=GameObject.Find("FB").guiTexture;
	 ShareonFB.pixelInset=new Rect(0,0,Screen.width/20,Screen.width/20);
     //making home button 
	 homebtn=GameObject.Find("home").guiTexture;
	 homebtn.pixelInset=new Rect(0,0,Screen.width/10,Screen.width/18);
	 //Making twit button on settings window 
     twit=GameObject.Find("twitter").guiTexture;
	 twit.pixelInset=new Rect(0,0,Screen.width/20,Screen.width/20);

     
     iTween.FadeTo(settingsBg.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0,"easetype","easeincubic"));
	
	 iTween.FadeTo(title.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0.5,"easetype","easeincubic"));
	 iTween.MoveTo(title.gameObject, iTween.Hash("y",_titlePos.y,"time",1,"delay",0.5,"easetype","easeOutElastic"));
	 
	 iTween.FadeTo(stuntmania.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0.8,"easetype","easeincubic"));
	 
     iTween.FadeTo(production.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",1,"easetype","easeincubic"));
	 
	 iTween.FadeTo(bribeviaLog.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",1.2,"easetype","easeincubic"));
	 
	 iTween.FadeTo(copyright.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",1.4,"easetype","easeincubic"));
	 
	 iTween.FadeTo(web.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",1.8,"easetype","easeincubic"));
	 
	 iTween.MoveTo(resetbutton.gameObject, iTween.Hash("y",_resetButtonPos.y,"time",1,"delay",2,"easetype","easeOutElastic"));
	 iTween.MoveTo(mute.gameObject, iTween.Hash("y",_mutePos.y,"time",1,"delay",2.2,"easetype","easeOutElastic"));
	 iTween.MoveTo(homebtn.gameObject,iTween.Hash("y",_homeBtnPos.y,"time",1,"delay",2.4,"easetype","easeOutElastic"));
	 iTween.MoveTo(mGamesBtn.gameObject,iTween.Hash("y",_mGamesPos.y,"time",1,"delay",2.6,"easetype","easeOutElastic"));
	 iTween.MoveTo(ShareonFB.gameObject, iTween.Hash("y",_fbPos.y,"time",1,"delay",2.7,"easetype","easeOutElastic"));
	 iTween.MoveTo(google.gameObject, iTween.Hash("y",_googlePos.y,"time",1,"delay",2.9,"easetype","easeOutElastic"));
	 iTween.MoveTo(twit.gameObject, iTween.Hash("y",_twitPos.y,"time",1,"delay",3.1,"easetype","easeOutElastic"));
	}

void Update () 
{

  if (Input.GetMouseButton(0)) 
  {
   MovementControl(Input.mousePosition); 
  } 

}

void MovementControl (Vector2 position) 
{

if (resetbutton.GetScreenRect().Contains( position)) 
{ 
} 

if (homebtn.GetScreenRect().Contains( position)) 
{ 

   homebtn.guiTexture.color=selectedOverColor; 
   Application.LoadLevel("Menu");
   

} 
} 

}
