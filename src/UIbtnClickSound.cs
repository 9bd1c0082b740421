using UnityEngine;

public class UIbtnClickSound : MonoBehaviour {

	public AudioClip btnSound;
	
	public void playaudio(){
		// Requires an AudioSource here; btnSound replaces whatever clip it held.
		GetComponent<AudioSource>().clip = btnSound; 
		GetComponent<AudioSource>().Play();
	}

	void Start () {
	}
}
