/*
 * Plays the start, end, ice-time and end-beep clips as one-shots at full volume on this object's
 * AudioSource. One-shots can overlap whatever that source is already playing.
 */
using UnityEngine;

public class GameSounds : MonoBehaviour
{



	public AudioClip StartSound;

	public AudioClip EndSound;

	public AudioClip IceTimeSound;

	public AudioClip EndBeepSound;

	public void PlayStartSoundF ()
	{
		GetComponent<AudioSource> ().PlayOneShot (StartSound, 1f);
	}

	public void PlayEndSoundF ()
	{
		GetComponent<AudioSource> ().PlayOneShot (EndSound, 1f);
	}

	public void PlayIceTimeSoundF ()
	{
		GetComponent<AudioSource> ().PlayOneShot (IceTimeSound, 1f);
	}

	public void BeepSound ()
	{
		GetComponent<AudioSource> ().PlayOneShot (EndBeepSound, 1f);
	}
}
