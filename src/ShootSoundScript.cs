/*
 * Plays a one-shot clip at full volume on this object's AudioSource, choosing PowerShot when
 * PowerShotBool is set and RegularShot otherwise.
 */
using UnityEngine;

public class ShootSoundScript : MonoBehaviour {

	public AudioClip RegularShot;
	public AudioClip PowerShot;
	public bool PowerShotBool;
	
	public void PlaySound()
	{ 
		if(PowerShotBool == true)
		{
			PlayPowerShotSound();
		}
		else
		{
			PlayHitSound();
		}
	}

	public void PlayHitSound () {
		
		GetComponent<AudioSource>().PlayOneShot(RegularShot, 1);
	}

	public void PlayPowerShotSound () {
		
		GetComponent<AudioSource>().PlayOneShot(PowerShot, 1);
	}
}
