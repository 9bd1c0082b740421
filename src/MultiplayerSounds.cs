using UnityEngine;

/// <summary>
/// The versus voices: at the start each card's voice (Voices/ plus the card's name), at the end the
/// win or the loss sound.
/// </summary>
public class MultiplayerSounds : MonoBehaviour {

	public AudioClip WinSound, LoseSound;

	public void StartSound2 (string Player1Prefab, string Player2Prefab) {
		PlayVoice(Player1Prefab);
		PlayVoice(Player2Prefab);
	}

	void PlayVoice (string PrefabName) {
		GameObject Card = Resources.Load("PlayerPrefabs/" + PrefabName) as GameObject;
		if (Card) {
			AudioClip Voice = Resources.Load<AudioClip>("Voices/" + Card.GetComponent<PlayerInfo>().Name);
			if (Voice) {
				GetComponent<AudioSource>().PlayOneShot(Voice);
			}
		}
	}

	public void EndSound2 (bool Won) {
		GetComponent<AudioSource>().PlayOneShot(Won ? WinSound : LoseSound);
	}
}
