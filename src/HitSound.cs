/*
 * Plays Impact once at full volume through this object's AudioSource and, when ParticleBool is
 * set, starts ParticleGO. All of this happens only while this object itself is active.
 */
using UnityEngine;
using CodeStage.AntiCheat;
using CodeStage.AntiCheat.ObscuredTypes;

public class HitSound : MonoBehaviour
{
	public AudioClip Impact;
	
	public bool ParticleBool;
	public GameObject ParticleGO;
	
	public void PlayHitSound ()
	{
		if (this.gameObject.activeSelf) {
			
			gameObject.GetComponent<AudioSource> ().PlayOneShot (Impact, 1);
			if (ParticleBool) {
				ParticleGO.SetActive(true);
				ParticleGO.GetComponent<ParticleSystem>().Play();
			}
		}
	}
}
