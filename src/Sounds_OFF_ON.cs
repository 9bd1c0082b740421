/*
 * Applies the saved music and effects settings and volume, where a setting of 1 mutes and any
 * other value unmutes. The music source is found by name at Start, and ReCalcSound can be called
 * again after the settings change.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Sounds_OFF_ON : MonoBehaviour {

	public List<AudioSource> AudioSouces;


public GameObject FindGO;


public void ReCalcSound()
{

	float Volume = ObscuredPrefs.GetFloat ("Volume");

	// The music source takes the saved volume whether or not it is muted.
	if (ObscuredPrefs.GetInt ("MusicSettings") == 1) {
		if (FindGO) {
			FindGO.GetComponent<AudioSource> ().mute = true;
						FindGO.GetComponent<AudioSource> ().volume = Volume;
						
				} 
	} else {
		if (FindGO) {
			FindGO.GetComponent<AudioSource> ().mute = false;
			FindGO.GetComponent<AudioSource> ().volume = Volume;
				}
	}


		// Muted effect sources keep their old volume; only unmuted ones take the saved volume.
		if (ObscuredPrefs.GetInt ("EffectsSettings") == 1) {




			for (int i = 0; i < AudioSouces.Count; i++) {


				AudioSouces [i].GetComponent<AudioSource> ().mute = true;
			}

		} else {

			for (int i = 0; i < AudioSouces.Count; i++) {

				AudioSouces [i].GetComponent<AudioSource> ().mute = false;
				AudioSouces[i].volume = Volume ;
			}

	}


}


	// Use this for initialization
	void Start () {
		

			FindGO = GameObject.Find ("LoopSound(Clone)");

			ReCalcSound();
	}



}
