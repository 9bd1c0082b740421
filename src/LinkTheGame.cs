/*
 * A banner click stores NotRateAgain as 1 and opens the game's Play Store page.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class LinkTheGame : MonoBehaviour {

	public void ClickBanner()
	{
		 ObscuredPrefs.SetInt("NotRateAgain",1);
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.GarmeTia.SoccerKids");
	}
	
}
