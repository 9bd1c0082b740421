/*
 * Shows the stored gold count on this object's Text with a dot between each group of three digits,
 * and lets other code spend gold. Start formats the saved "Gold" value once. CalcGold subtracts a
 * cost, writes the new total back to ObscuredPrefs and formats it again. Both methods reuse
 * GoldString, StringINt and showGold as scratch fields.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat;
using CodeStage.AntiCheat.ObscuredTypes;

public class GlobalGoldScript : MonoBehaviour
{
	
	public string GoldString;
	public ObscuredInt StringINt;
	public string showGold;

	void Start ()
	{

		var myGold = ObscuredPrefs.GetInt("Gold");
		
		GoldString=myGold.ToString();
		
		StringINt=GoldString.Length;
		
		// Copies the digits one at a time and adds a dot after each digit that still has a
		// multiple of three digits after it. For example, 1234567 has length 7, so dots go after
		// index 0 and index 3, giving 1.234.567. Strings shorter than 4 or longer than 8 get no
		// dots.
		for (int i = 0; i < GoldString.Length; i++) {
			showGold += GoldString [i];
			if (StringINt == 4) {

				if (i == 0) {
					showGold += ".";
				}
			}
			if (StringINt == 5) {
				if (i == 1) {
					showGold += ".";
				}
			}
			if (StringINt == 6) {
				if (i == 2) {
					showGold += ".";
				}
			}
			if (StringINt == 7) {
				if (i == 0) {
					showGold += ".";
				}
				if (i == 3) {
					showGold += ".";
				}
			}
			if (StringINt == 8) {
				if (i == 1) {
					showGold += ".";
				}
				if (i == 4) {
					showGold += ".";
				}
			}
		}
		GetComponent<Text>().text=showGold;
	}
	
	public void CalcGold(int Gold_Cost){
		// Both strings are cleared first because the loop appends to showGold, and the previous
		// text would otherwise stay in front.
		GoldString=string.Empty;
		showGold=string.Empty;
		int Gold_Total=ObscuredPrefs.GetInt("Gold");
		Gold_Total-=Gold_Cost;
		
		ObscuredPrefs.SetInt("Gold",Gold_Total);
		
		GoldString=Gold_Total.ToString();
		
		StringINt=GoldString.Length;
		
		for (int i = 0; i < GoldString.Length; i++) {
			showGold += GoldString [i];
			if (StringINt == 4) {
				
				if (i == 0) {
					showGold += ".";
				}
			}
			if (StringINt == 5) {
				if (i == 1) {
					showGold += ".";
				}
			}
			if (StringINt == 6) {
				if (i == 2) {
					showGold += ".";
				}
			}
			if (StringINt == 7) {
				if (i == 0) {
					showGold += ".";
				}
				if (i == 3) {
					showGold += ".";
				}
			}
			if (StringINt == 8) {
				if (i == 1) {
					showGold += ".";
				}
				if (i == 4) {
					showGold += ".";
				}
			}
		}
		
		GetComponent<Text>().text=showGold;
	}
}
