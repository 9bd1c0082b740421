/*
 * Plays SoundFile through this object's AudioSource, replacing its current clip.
 */
using UnityEngine;

public class DefenderSounds : MonoBehaviour
{
	public AudioClip SoundFile;
	
	public void PlayerSound ()
	{
		gameObject.GetComponent<AudioSource>().clip=SoundFile;
		gameObject.GetComponent<AudioSource>().Play();
	}
}
