using UnityEngine;

/// <summary>
/// The voices of the match: the player's own joy, anger and crying, and the opponent's joy.
/// </summary>
public class PlayerSounds : MonoBehaviour {

	public AudioClip Joy_Me, Angry_Me, Crying_Me, Joy_Opponent;

	public void PlayJoy_Me () {
		GetComponent<AudioSource>().PlayOneShot(Joy_Me);
	}

	public void PlayAngry_Me () {
		GetComponent<AudioSource>().PlayOneShot(Angry_Me);
	}

	public void PlayCrying_Me () {
		GetComponent<AudioSource>().PlayOneShot(Crying_Me);
	}

	public void PlayJoy () {
		GetComponent<AudioSource>().PlayOneShot(Joy_Opponent);
	}
}
