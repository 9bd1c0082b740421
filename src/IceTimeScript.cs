/*
 * Runs an ice-time phase: it plays its sound through GameSounds and shows IceTimeUIGO. After 9
 * seconds it sets StartBool on StartGameGO's StartScript and hides the UI again.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class IceTimeScript : MonoBehaviour
{
	
	public GameObject IceTimeUIGO;
	
	public GameObject StartGameGO;
	
	public void StartIceTime ()
	{
		GetComponent<GameSounds> ().PlayIceTimeSoundF ();
		IceTimeUIGO.SetActive (true);
		StartCoroutine (StartIce (9f));
	}

	IEnumerator StartIce (float waitTime)
	{

		// WaitForSeconds counts scaled time, so the wait lengthens or shortens with
		// Time.timeScale.
		yield return new WaitForSeconds (waitTime);
		
		StartGameGO.GetComponent<StartScript>().StartBool = true;
		IceTimeUIGO.SetActive(false);
	}
}
