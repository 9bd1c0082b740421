/*
 * Plays btnSound through this object's AudioSource when PlaySound is called, replacing its clip.
 */
using UnityEngine;

public class PlaySingleSound : MonoBehaviour {

	public AudioClip btnSound;
	
	public void PlaySound(){
		GetComponent<AudioSource>().clip = btnSound; 
		GetComponent<AudioSource>().Play();
	}

	void Start () {
	}
}
