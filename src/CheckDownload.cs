using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;

/// <summary>
/// Shows a banner promoting another game every fifth launch and grants bonus gold once the player
/// follows it.
/// </summary>
public class CheckDownload : MonoBehaviour {	
	string PlayerDLString;

	string android_id;

	public GameObject ShowDownloadBannerGO;
	public GameObject ShowRewardBannerGO;

	int ClickCounterInt;

	public Text DontShowItAgainText;
	public bool BannerBool;

	public GameObject ShowBorderGOSHOW;

	void Start () {
		CheckIt();
	}

	public void ShowBorderGO(){
		ShowBorderGOSHOW.SetActive(true);
	}

	/// <summary>
	/// Toggles the opt-out flag. The counter starts at 0 for each instance, so the first click
	/// always sets the flag, whatever was stored before.
	/// </summary>
	public void DoNotShotItAgain(){
		if(ClickCounterInt%2 == 0){
		ObscuredPrefs.SetInt("DoNotShowItAgainBro2" , 1);
			DontShowItAgainText.text = ("X");
		}
		else{
			DontShowItAgainText.text = string.Empty;
			ObscuredPrefs.SetInt("DoNotShowItAgainBro2" , 0);
		
		}
		ClickCounterInt ++;
	}

	public void CheckIt(){

		// A stored 1 means the player opted out or already followed the banner, so the launch
		// counter stops advancing.
		int Block_Int = ObscuredPrefs.GetInt("DoNotShowItAgainBro2");
		if(Block_Int == 0){
			int AdCounter = ObscuredPrefs.GetInt("CheckItCounter1");
			AdCounter ++ ;
			ObscuredPrefs.SetInt("CheckItCounter1", AdCounter);
			// The counter is incremented and saved on every call, so the banner shows on calls 5,
			// 10, 15 and so on.
			if(AdCounter%5 == 0 && AdCounter !=0){

				ShowDownloadBannerGO.SetActive(true);
			}
		}
	}

	public void ClickOnDownload(){
	
		// The reward coroutine runs on this object and only completes if the object stays active
		// for the 1.25 s delay.
		// GetReward2 is 1 while the reward is pending and becomes 2 once the gold is added.
		if(ObscuredPrefs.GetInt("GetReward2") != 2){
			StartCoroutine(DelayOfDownload());
			ObscuredPrefs.SetInt("GetReward2" , 1);
		}
		ObscuredPrefs.SetInt("DoNotShowItAgainBro2", 1);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.fightingapp");

	}

	IEnumerator DelayOfDownload(){
	

		// After the delay, 1000 gold is added to the stored total, e.g. 250 becomes 1250.
		yield return new WaitForSeconds(1.25f);
		// A second tap's coroutine finds the gold already added.
		if(ObscuredPrefs.GetInt("GetReward2") == 2) yield break;
		ShowRewardBannerGO.SetActive(true);
		int getGold = ObscuredPrefs.GetInt ("Gold");
		getGold += 1000;
		ObscuredPrefs.SetInt ("Gold", getGold);	
		ObscuredPrefs.SetInt("DoNotShowItAgainBro2", 1);
		ObscuredPrefs.SetInt("GetReward2" , 2);
	}



}
