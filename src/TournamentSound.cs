/*
 * Plays the win or loss clip once on Start, chosen by YouWonBool; after a win, the current
 * player's voice clip follows when the win clip ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using CodeStage.AntiCheat.ObscuredTypes;

public class TournamentSound : MonoBehaviour {
	public AudioClip WinTournamentSound;
	public AudioClip LooseTournamentSound;
	
	public AudioClip NameClip;
	float LengthF;
	public bool YouWonBool;
	
	void Start () {
		if(YouWonBool){
			WinTournamentSoundFunc();
		}
		else{
			LooseTournamentSoundFunc();
		}
	}
	
	public void WinTournamentSoundFunc(){
			
		LengthF = WinTournamentSound.length;
		
		GetComponent<AudioSource>().PlayOneShot(WinTournamentSound, 1.0f);
		
		StartCoroutine(DelayPlayName());
	}
	
	public void LooseTournamentSoundFunc(){
		
		GetComponent<AudioSource>().PlayOneShot(LooseTournamentSound, 1.0f);
		
	}
	
	/// <summary>
	/// Waits the win clip's length, then loads the prefab named by the stored "CurrentPlayer" and
	/// plays the clip under Voices named by its PlayerInfo.Name.
	/// </summary>
	IEnumerator DelayPlayName() {
		yield return new WaitForSeconds(LengthF);
		GameObject Player1GO = Resources.Load ("PlayerPrefabs/" + ObscuredPrefs.GetString ("CurrentPlayer")) as GameObject;
		NameClip = Resources.Load ("Voices/" + Player1GO.GetComponent<PlayerInfo>().Name, typeof(AudioClip)) as AudioClip;
		GetComponent<AudioSource>().PlayOneShot(NameClip, 1.0f);
	}
}
