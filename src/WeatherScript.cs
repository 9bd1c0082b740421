/*
 * Sets up the scene's day or night look on wake from the saved Weather, GameMode and
 * TargetScoreStage values. Night greys the selected player's cloth and may add rain or a looping
 * lightning sequence. MultiplayerWeather separately switches among the sun, snow and rain objects.
 */
using UnityEngine;
using System.Collections;

public class WeatherScript : MonoBehaviour {

	public GameObject[] DayGOs;
	public GameObject[] NightGOs;
	public GameObject[] LightningBoltGOs;
	public GameObject[] LightsOfBolGO;
	public GameObject[] End_Start_GO_NIGHT;
	public GameObject[] End_Start_GO_DAY;
	public Material[] Cloth_Material;
	public GameObject BallGO;
	public GameObject PlayerGO;
	public GameObject Normal_Rain_GO;
	public GameObject SunGO, SnowGO, RainGO;

	void Awake () {
		int Weather = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Weather");
		int GameModeInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("GameMode");
		int TargetScoreLevel = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("TargetScoreStage");
		// GameModeInt 100 leaves the scene untouched, including the End_Start objects below, which
		// are switched off only inside this branch.
		if(GameModeInt != 100) {
			if(GameModeInt == 2) {
				// For mode 2, stages 50 to 69 force night and stages below 50 or above 70 force
				// day. Stage 70 matches neither test and keeps the saved Weather.
				if(TargetScoreLevel >= 50 && TargetScoreLevel < 70) {
					Weather = 1;
				}
				if(TargetScoreLevel < 50 || TargetScoreLevel > 70 && GameModeInt == 2) {
					Weather = 0;
				}
			}

		if(Weather == 0) {
				
			// Night objects are destroyed, not hidden, and null or already destroyed entries are
			// skipped. DayGOs below has no such check, so every entry must be set.
			for (int i = 0; i < NightGOs.Length; i++) {
				if(NightGOs[i])
				Destroy(NightGOs[i]);
			}
			int YourPlayerInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("YourPlayer");
			for (int i = 0; i < DayGOs.Length; i++) {
				DayGOs[i].SetActive(true);
			}
		}else {
			for (int i = 0; i < DayGOs.Length; i++) {
				if(DayGOs[i])
				Destroy(DayGOs[i]);
			}
			for (int i = 0; i < NightGOs.Length; i++) {
				NightGOs[i].SetActive(true);
			}
			// Outside mode 2 every night starts the lightning loop. In mode 2, stages 50 to 89
			// turn on rain, stages 70 to 89 also destroy the night objects again, and stage 90 and
			// above start lightning.
			if(GameModeInt != 2) {
				StartCoroutine(Weather_Blizzard(4.0F));
			}else {
				if(TargetScoreLevel >= 50 && TargetScoreLevel < 60) {
					Normal_Rain_GO.SetActive(true);

				}
				if(TargetScoreLevel >= 60 && TargetScoreLevel < 70) {
					Normal_Rain_GO.SetActive(true);
					
				}
				if(TargetScoreLevel >= 70 && TargetScoreLevel < 90) {
					Normal_Rain_GO.SetActive(true);
					for (int i = 0; i < NightGOs.Length; i++) {
						if(NightGOs[i])
							Destroy(NightGOs[i]);
					}
					
				}
				if( TargetScoreLevel >= 90) {
					StartCoroutine(Weather_Blizzard(4.0F));
				}
				
			}
			int YourPlayerInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("YourPlayer");
			// The saved YourPlayer value indexes Cloth_Material directly, so the array needs an
			// entry for every player index in use.
			Cloth_Material[YourPlayerInt].color = Color.grey;
			}
		for (int i = 0; i < End_Start_GO_NIGHT.Length; i++) {
			if(End_Start_GO_NIGHT[i])
			End_Start_GO_NIGHT[i].SetActive(false);
		
		}
		for (int i = 0; i < End_Start_GO_DAY.Length; i++) {
			if(End_Start_GO_DAY[i])
			End_Start_GO_DAY[i].SetActive(false);
			
		}
	}
	}

	/// <summary>
	/// Turns all three off, then turns on the sun for 0, the snow for 1 and the rain for 2. Any
	/// other value leaves all three off.
	/// </summary>
	public void MultiplayerWeather(int WeatherInt) {
		SunGO.SetActive(false);
		SnowGO.SetActive(false);
		RainGO.SetActive(false);
		if(WeatherInt == 0) {
			SunGO.SetActive(true);
		}
		if(WeatherInt == 1) {
			SnowGO.SetActive(true);
		}
		if(WeatherInt == 2) {
			RainGO.SetActive(true);
		}
	}

	

	/// <summary>
	/// Plays a fixed pattern of lightning and light animations over about 17.95 seconds (3.5 + 0.15
	/// + 3.5 + 0.15 + 2.5 + 1.6 + 4.0 + 0.15 + 2.25 + 0.15), then starts itself again.
	/// LightningBoltGOs needs two entries and LightsOfBolGO four, each with an Animator holding
	/// LightinBlizzard.
	/// </summary>
	IEnumerator Weather_Blizzard(float waitTime) {
				yield return new WaitForSeconds(3.5F);
				LightningBoltGOs[0].SetActive(true);
				LightningBoltGOs[0].GetComponent<ParticleSystem>().Play();
				
				yield return new WaitForSeconds(0.15F);
				LightsOfBolGO[0].GetComponent<Animator>().gameObject.SetActive(true);
				LightsOfBolGO[0].GetComponent<Animator>().Play("LightinBlizzard");
		
				yield return new WaitForSeconds(3.5F);
				LightningBoltGOs[1].SetActive(true);
				LightningBoltGOs[1].GetComponent<ParticleSystem>().Play();
				yield return new WaitForSeconds(0.15F);
				LightsOfBolGO[1].GetComponent<Animator>().gameObject.SetActive(true);
				LightsOfBolGO[1].GetComponent<Animator>().Play("LightinBlizzard");
				yield return new WaitForSeconds(2.5F);
				LightsOfBolGO[2].GetComponent<Animator>().gameObject.SetActive(true);
				LightsOfBolGO[2].GetComponent<Animator>().Play("LightinBlizzard");
				yield return new WaitForSeconds(1.6F);
				LightsOfBolGO[3].GetComponent<Animator>().gameObject.SetActive(true);
				LightsOfBolGO[3].GetComponent<Animator>().Play("LightinBlizzard");
				yield return new WaitForSeconds(4.0F);
				LightningBoltGOs[0].SetActive(true);
				LightningBoltGOs[0].GetComponent<ParticleSystem>().Play();
				yield return new WaitForSeconds(0.15F);
				LightsOfBolGO[1].GetComponent<Animator>().Play("LightinBlizzard");
				LightsOfBolGO[1].GetComponent<Animator>().gameObject.SetActive(true);
				yield return new WaitForSeconds(2.25F);
				LightningBoltGOs[1].SetActive(true);
				LightningBoltGOs[1].GetComponent<ParticleSystem>().Play();
				yield return new WaitForSeconds(0.15F);
				LightsOfBolGO[2].GetComponent<Animator>().Play("LightinBlizzard");
				LightsOfBolGO[2].GetComponent<Animator>().gameObject.SetActive(true);
		
		
		StartCoroutine(Weather_Blizzard(4.0F));
	}
	
}
