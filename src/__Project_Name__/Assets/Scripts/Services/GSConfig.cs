using UnityEngine;


public class GSConfig : MonoBehaviour {
	
	
	public static bool isSignG;
	
	public static string LB_1 = "LEADERBOARD_ID_1";   //LB_1 ID
	
	public static string ACH_1 = "ACHIEVEMENT_ID_1"; //ACH_1 ID
	public static string ACH_2 = "ACHIEVEMENT_ID_2"; //ACH_2 ID
	public static string ACH_3 = "ACHIEVEMENT_ID_3"; //ACH_3 ID
	public static string ACH_4 = "ACHIEVEMENT_ID_4"; //ACH_4 ID
	public static string ACH_5 = "ACHIEVEMENT_ID_5"; //ACH_5 ID
	public static string ACH_6 = "ACHIEVEMENT_ID_6"; //ACH_6 ID
	public static string ACH_7 = "ACHIEVEMENT_ID_7"; //ACH_7 ID
	public static string ACH_8 = "ACHIEVEMENT_ID_8"; //ACH_8 ID
	public static string ACH_9 = "ACHIEVEMENT_ID_9"; //ACH_9 ID
	public static string ACH_10 = "ACHIEVEMENT_ID_10"; //ACH_10 ID
	public static string ACH_11 = "ACHIEVEMENT_ID_11"; //ACH_11 ID
	public static string ACH_12 = "ACHIEVEMENT_ID_12"; //ACH_12 ID
	public static string ACH_13 = "ACHIEVEMENT_ID_13"; //ACH_13 ID
	public static string ACH_14 = "ACHIEVEMENT_ID_14"; //ACH_14 ID
	public static string ACH_15 = "ACHIEVEMENT_ID_15"; //ACH_15 ID
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnDisable()
	{
		
		if (LoadXML.ForMobile) {
		}
	}
	
	void authenticationSucceededEvent( string param )
	{
		isSignG = true;
	}
	
	
	
	public static void checkAchievments(){
		if (LoadXML.ForMobile) {
			if ((JControlledCar.currentlevel)>=1){
			}
			if ((JControlledCar.currentlevel)>=3){
			}
			if ((JControlledCar.currentlevel)>=5){
			}
			if ((JControlledCar.currentlevel)>=7){
			}
			if ((JControlledCar.currentlevel)>=9){
			}
			if ((JControlledCar.currentlevel)>=11){
			}
			if ((globalVar.cashCollected)>=15){
			}
			if ((globalVar.cashCollected)>=25){
			}
			if ((globalVar.cashCollected)>=50){
			}
			if ((JControlledCar.currentlevel)>=15){
			}
			if ((JControlledCar.currentlevel)>=20){
			}
			if ((JControlledCar.currentlevel)>=25){
			}
			if ((JControlledCar.currentlevel)>=30){
			}
			if ((JControlledCar.currentlevel)>=50){
			}
			if ((globalVar.cashCollected)>=100){
			}

		}

	}
}
