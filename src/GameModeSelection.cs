/*
 * Lets the player cycle through location objects, showing only the chosen one and saving its index
 * and a weather value on each swipe. Indices 4 to 7 set weather 1 and all others set 0. The unlock
 * banner shows for 4 to 7 at level 10 or below, and for 8 and up at level 20 or below. The index
 * is saved whether or not the banner shows.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameModeSelection : MonoBehaviour
{



	public int LocationInt;

	public GameObject[] Locations;

	//NEW
	public GameObject LocationUnlockGO;
	int CurrentLevel;
	public Text UnlockedText;

	// Use this for initialization
	void Start ()
	{
		LocationInt = ObscuredPrefs.GetInt ("LocationDesign");
		CurrentLevel = ObscuredPrefs.GetInt ("MyLevel");
		ObscuredPrefs.SetInt("Weather",0);
		// Stepping left then right lands back on the saved index and applies its display and
		// weather. A saved 0 wraps to the last location and back to 0.
		SwipeLeft ();
		SwipeRight ();
	}

	public void SwipeLeft ()
	{

		LocationInt--;
		if (LocationInt < 0) {
			// Wraps to the end, e.g. from 0 with ten locations to 9.
			LocationInt = Locations.Length - 1;
		}
		for (int i = 0; i < Locations.Length; i++) {
			Locations [i].SetActive (false);
			ObscuredPrefs.SetInt ("LocationDesign", LocationInt);
		}

		//Weather Condition
		if (LocationInt <= 3) {
			ObscuredPrefs.SetInt ("Weather", 0);
			LocationUnlockGO.SetActive (false);
		}

		if (LocationInt > 3 && LocationInt <= 7) {
			ObscuredPrefs.SetInt ("Weather", 1); 
			if (CurrentLevel <= 10) {
				LocationUnlockGO.SetActive (true);
				UnlockedText.text = "Unlocked with level 5";
			} else {
				LocationUnlockGO.SetActive (false);
			}

		}

		if (LocationInt > 7) {
			ObscuredPrefs.SetInt ("Weather", 0);
			if (CurrentLevel <= 20) {
				LocationUnlockGO.SetActive (true);
				UnlockedText.text = "Unlocked with level 10";
			} else {
				LocationUnlockGO.SetActive (false);
			}
		}

		Locations [LocationInt].SetActive (true);
	}

	public void SwipeRight ()
	{

		LocationInt++;
		if (LocationInt > Locations.Length - 1) {
			// Wraps to the start, e.g. from 9 with ten locations to 0.
			LocationInt = 0;
		}
		for (int i = 0; i < Locations.Length; i++) {
			Locations [i].SetActive (false);
			ObscuredPrefs.SetInt ("LocationDesign", LocationInt);
		}
		//Weather Condition
		if (LocationInt <= 3) {
			ObscuredPrefs.SetInt ("Weather", 0);
			LocationUnlockGO.SetActive (false);
		}
		
		if (LocationInt > 3 && LocationInt <= 7) {
			ObscuredPrefs.SetInt ("Weather", 1); 
			if (CurrentLevel <= 10) {
				LocationUnlockGO.SetActive (true);
				UnlockedText.text = "Unlocked with level 5";
			} else {
				LocationUnlockGO.SetActive (false);
			}
		}

		if (LocationInt > 7) {
			ObscuredPrefs.SetInt ("Weather", 0);
			if (CurrentLevel <= 20) {
				LocationUnlockGO.SetActive (true);
				UnlockedText.text = "Unlocked with level 10";
			} else {
				LocationUnlockGO.SetActive (false);
			}
		}

		Locations [LocationInt].SetActive (true);
	}
}
