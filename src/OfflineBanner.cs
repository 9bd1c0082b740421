/*
 * Cycles a banner image every 10 seconds while the device is offline and the NoCommercial
 * preference is 0; otherwise the object deactivates itself. StartBannerLoop checks reachability,
 * waits, plays the transition animation, steps to the next sprite and restarts itself. ClickBanner
 * opens a link chosen by the current index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OfflineBanner : MonoBehaviour 
{
	public GameObject BannerGO;
	public Sprite[] Banners;
	public bool NoInternetBool;
	private int CommercialInt;


	void Awake () 
	{
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt (("NoCommercial")) == 0) {
			StartCoroutine (StartBannerLoop ());
		} else {
			gameObject.SetActive (false);
		}
	}


	IEnumerator StartBannerLoop()
	{
		TestInternetConnection ();
		if (NoInternetBool == true) {

		} else {
			// Deactivating the object stops its coroutines, so when the device is online the loop
			// ends here.
			gameObject.SetActive (false);
		}
		yield return new WaitForSeconds (10);

		gameObject.GetComponent<Animator> ().Play ("BannerTransition");
		CommercialInt++;
		// After the last banner the index starts over at the first.
		if (CommercialInt > Banners.Length - 1) CommercialInt = 0;
		gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = Banners [CommercialInt];
		StartCoroutine (StartBannerLoop ());
	}

	public void ClickBanner()
	{
		// Index 0, the first sprite, opens nothing.
		if (CommercialInt == 1) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.ObveFen.BoxingRoadToChampion");
		}
		if (CommercialInt == 2) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.GarmeTia.KickboxingRoadToChampionF");
		}
		if (CommercialInt == 3) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.GarmeTia.MuayThaiFightingOrigins");
		}
		if (CommercialInt == 4) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.GarmeTia.UrbanSoccerChallenge");
		}
	}

	public void TestInternetConnection () 
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) {

		} else {
			// The flag is only ever set here, never cleared, so once offline the banner keeps
			// cycling.
			NoInternetBool = true;
		}
	}
}
