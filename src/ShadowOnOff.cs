/*
 * Shows ShadowOnGO when the stored ShadowsSettings value is 0, and ShadowOffGO for any other
 * value.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ShadowOnOff : MonoBehaviour {

	public GameObject ShadowOnGO;
	public GameObject ShadowOffGO;

	void Awake () {
		int settings = ObscuredPrefs.GetInt("ShadowsSettings");
		if(settings == 0)
		{
			ShadowOnGO.SetActive(true);
			ShadowOffGO.SetActive(false);
		}
		else
		{
			ShadowOnGO.SetActive(false);
			ShadowOffGO.SetActive(true);
		}



	}


}
