/*
 * Reports a scoring hit. SendScore copies this target's multiplier into StartScript and shows the
 * final-target sprite for multipliers 1 to 3. It adds an extra sound with orange particles for 2,
 * or red particles for 3. It then plays the goal sound and calls ScoreFunc after the multiplier is
 * set.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ExtraBonus : MonoBehaviour
{

	public bool BonusTime;

	public bool Wheel;

	public GameObject ParticleGO;
	public GameObject GoalSoundGO;

	public StartScript StartScript;

	public int MultiPlikator;

	public SpriteRenderer FinalTargetSprite;

	public bool TutorialBool;

	public GameObject FinalParticleEffectOrange;

	public GameObject FinalParticleEffectRed;

	public GameObject ExtraParticleSoundGO;
	public void SendScore ()
	{
		StartScript.MultiplikatorInt = MultiPlikator;
		if (MultiPlikator == 1) {
			// Orange tint with alpha 0, so the sprite is activated fully transparent.
			FinalTargetSprite.color = new Color (255/255f, 132/255f,  0 / 255f, 0);
			FinalTargetSprite.gameObject.SetActive (true);

		}
		if (MultiPlikator == 2) {
			FinalTargetSprite.color = new Color (255/255f, 132/255f,  0 / 255f, 0);

			FinalTargetSprite.gameObject.SetActive (true);
			ExtraParticleSoundGO.GetComponent<PlaySingleSound>().PlaySound();
			FinalParticleEffectOrange.GetComponent<ParticleSystem>().Play();
		}
		if (MultiPlikator == 3) {
			FinalTargetSprite.color = new Color (255/255f, 132/255f,  0 / 255f, 0);

			FinalTargetSprite.gameObject.SetActive (true);
			ExtraParticleSoundGO.GetComponent<PlaySingleSound>().PlaySound();
			FinalParticleEffectRed.GetComponent<ParticleSystem>().Play();

		}

		if (TutorialBool) {
			StartScript.CornerHittedBool = true;
		}
		// Runs for every multiplier value, including values outside 1 to 3 that skip all effects.
		GoalSoundGO.GetComponent<PlaySingleSound> ().PlaySound ();
		StartScript.ScoreFunc ();
	}
}
