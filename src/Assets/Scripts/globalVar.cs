/*
 * Keeps the day's fares, earnings, fuel and passenger flags in static fields, so any script reads
 * and writes them without a reference and they outlive scene loads. Awake resets the fares to 100,
 * 50 and 25 and fuel to 100 with a 0.01 decrement. It also hides both help notes, which must exist
 * under those names. The earnings and passenger flags are not reset there.
 */
using UnityEngine;

public class globalVar : MonoBehaviour {
	// the day's fares
	public static int dollarValue;
	public static int bonusValue;
	public static int timeBonusValue;

	// what the day has earned
	public static int dollar;
	public static int passengerCount;
	public static int cashCollected;
	public static int timebonusCollected;
	public static int daysScore;
	public static int totalCash;
	public static int totalBonus;
	public static int totaltimeBonus;
	public static int dayEarningTotal;
	public static int totalScore;
	public static int dayCount;

	// fuel
	public static float curFuel = 100;
	public static float fuelDecrement;

	// passengers
	public static bool pickUp1, drop1, pickUp2, drop2, pickUp3, drop3;
	public static bool dropping;

	public static GUITexture helpNote;
	public static GUITexture helpNote2;

	void Awake () {
		dollarValue = 100;
		bonusValue = 50;
		timeBonusValue = 25;
		curFuel = 100;
		fuelDecrement = 0.01f;

		helpNote = GameObject.Find("helpNote").guiTexture;
		helpNote2 = GameObject.Find("helpNote2").guiTexture;
		helpNote.enabled = false;
		helpNote2.enabled = false;
	}
}
