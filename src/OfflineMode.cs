/*
 * Toggles an online group and an offline group of objects, plus a no-connection panel, according
 * to network reachability. At Start, and only when the NoCommercial preference is 0, a player who
 * has not chosen offline mode gets TestInternetConnection, which also shows the panel when
 * unreachable. Once OfflineMode is stored as 1, the groups follow reachability and the panel is
 * left untouched. PlayOfflineMode hides the online group and the panel and stores that choice.
 */
using UnityEngine;

public class OfflineMode : MonoBehaviour  {
	
	public GameObject InternetConnectionGO;
	public GameObject[] OnlineGO;
	public GameObject[] OfflineGO; 

	// Use this for initialization
	void Start () {
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt (("NoCommercial")) == 0) {
			if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("OfflineMode") == 0) {
				TestInternetConnection ();
			} else {
				if (Application.internetReachability != NetworkReachability.NotReachable) {
					for (int i = 0; i < OnlineGO.Length; i++) {
						OnlineGO [i].SetActive (true); 
					}
					for (int y = 0; y < OfflineGO.Length; y++) {
						OfflineGO [y].SetActive (false); 
					}
				} else {
					for (int i = 0; i < OnlineGO.Length; i++) {
						OnlineGO [i].SetActive (false); 
					}
					for (int y = 0; y < OfflineGO.Length; y++) {
						OfflineGO [y].SetActive (true); 
					}
				}
			}
		}
	}

	public void RetryInternetConnection()
	{
		TestInternetConnection ();
	}

	public void TestInternetConnection()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			
			InternetConnectionGO.SetActive (false);

			for (int i = 0; i < OnlineGO.Length; i++) {
				OnlineGO [i].SetActive (true); 
			}
			for (int y = 0; y < OfflineGO.Length; y++) {
				OfflineGO [y].SetActive (false); 
			}
		} else {
			
			InternetConnectionGO.SetActive (true);

			for (int i = 0; i < OnlineGO.Length; i++) {
				OnlineGO [i].SetActive (false); 
			}
			for (int y = 0; y < OfflineGO.Length; y++) {
				OfflineGO [y].SetActive (true); 
			}
		}
	}

	public void OpenUrlProVersion()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.GarmeTia.StreetSoccerFlickPro");
	}

	public void PlayOfflineMode()
	{
		for (int i = 0; i < OnlineGO.Length; i++) {
			OnlineGO [i].SetActive (false); 
		}
		InternetConnectionGO.SetActive (false);
		// This is stored as 1 so later runs of Start skip the panel.
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("OfflineMode", 1);
	}
}
