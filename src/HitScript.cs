/*
 * Handles this object's contacts. A trigger hit on layer 11 plays the other object's HitSound and
 * ExtraBonus when they are present, then hides that object. A collision with a tagged object
 * increases the hit count, and from the second hit on the visual ball's animator switches to
 * "NoAnimation".
 */
using UnityEngine;
using CodeStage.AntiCheat;
using CodeStage.AntiCheat.ObscuredTypes;

public class HitScript : MonoBehaviour
{
	public GameObject ScoreGO;
	
	public int HitCounterInt;
	
	public GameObject VisualBallGO;
	
	void OnTriggerEnter (Collider other)
	{
		
		if (other.gameObject.layer == 11) {
			if (other.gameObject.GetComponent<HitSound> ()) {
				other.gameObject.GetComponent<HitSound> ().PlayHitSound ();
			}
			if (other.gameObject.GetComponent<ExtraBonus> ()) {
				other.gameObject.GetComponent<ExtraBonus> ().SendScore ();
			}
			// The object is hidden only after the sound call, because PlayHitSound does nothing
			// once its object is inactive.
			other.gameObject.SetActive (false);
		}
	}

	void OnCollisionEnter (Collision collision)
	{

		if (collision.gameObject.CompareTag ("GameObjects") || collision.gameObject.CompareTag("Envoirement")) {
			
			HitCounterInt++;
			
			// Unlike the trigger path, this call does not check first, so objects with these tags
			// need a HitSound.
			collision.gameObject.GetComponent<HitSound>().PlayHitSound();
			
			if(HitCounterInt > 1){
				VisualBallGO.GetComponent<Animator>().Play("NoAnimation");
			}
			
		}
	}
}
