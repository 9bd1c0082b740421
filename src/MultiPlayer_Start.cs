/*
 * Starts and restarts online matches by switching on and driving the Matchmaker and opponent
 * components on this GameObject. RestartGame asks for a rematch only if the saved gold covers the
 * entry fee. StartRematch waits 1.5 s, clears the rematch flags and calls RematchJOW. RematchJOW
 * hides the win board, clears CalcOnce so the next board is worked out again, restarts the game
 * and zeroes the score state in StartScript and ShootScript.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class MultiPlayer_Start : MonoBehaviour {

	public GameObject NotEnoughGOldGO;
	public bool RematchBool;
	public GameObject WinboardGO;
	public GameObject IngameBorderGO;
	public GameObject MainScriptsGO;
	bool SendOnce;

	public void StartQuickmatch () {
		GetComponent <ShowGameObject> ().Show ();
		GetComponent <Matchmaker> ().enabled = true;
		GetComponent <MultiPlayer_Opponent> ().enabled = true;

		// The components are switched on above, before the search begins.
		GetComponent <Matchmaker> ().BeginnSearching ();
	}
	
	public void RestartGame () {
		// Only compares gold with the fee; no gold is taken here.
		if (ObscuredPrefs.GetInt("Gold") >= ObscuredPrefs.GetInt("EntyFee")) {
			GetComponent <Matchmaker> ().enabled = true;
			GetComponent <Matchmaker> ().RematchInt = 1;
			GetComponent <Matchmaker> ().NoMoreUpdate2 = false;
		} else {
			GetComponent<PlaySingleSound>().PlaySound ();
			NotEnoughGOldGO.SetActive(true);
		}
	}
		
	public void StartRematch () {
		// SendOnce is cleared at the end of RematchJOW, so calls made before then are ignored.
		if (!SendOnce) {
			StartCoroutine (StartRematchDelay ());
			SendOnce = true;
		}
	}
		
	IEnumerator StartRematchDelay () {
		MainScriptsGO.GetComponent <StartScript> ().RandomInteger = 0;
		yield return new WaitForSeconds (1.5f);
		GetComponent <Matchmaker> ().StartDelayF = 3f;
		GetComponent <Matchmaker> ().RematchReset ();
		GetComponent <Matchmaker> ().RematchInt= 0;
		MultiplayerController.Instance.RematchInt = 0;
		RematchJOW ();
	}

	public void RematchJOW () {
		WinboardGO.SetActive (false);
		WinboardGO.GetComponent <MultiPlayer_winBoard> ().CalcOnce = false;
		IngameBorderGO.SetActive (false);
		GetComponent <Matchmaker> ().Start_MultiPlayer_Game ();

		MainScriptsGO.GetComponent <StartScript> ().ScoreInt = 0;
		MainScriptsGO.GetComponent <StartScript> ().MultiPlayer = 0;

		MainScriptsGO.GetComponent <StartScript> ().MultiplierCounter = 0;



		MainScriptsGO.GetComponent <ShootScript> ().RematchFunc ();
		MainScriptsGO.GetComponent <StartScript> ().RematchFunction2 ();
		GetComponent <Matchmaker> ().RematchInt = 0;
		MultiplayerController.Instance.RematchInt = 0;

		SendOnce = false;
	}

}
