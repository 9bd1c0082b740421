using UnityEngine;

/// <summary>
/// The sounds of a card drawn from a pack: its rarity's sound, the new-card sound first for a card not
/// held before, and the card's voice (Voices/ plus its name) where a name is given.
/// </summary>
public class PackRewardSounds : MonoBehaviour {

	public AudioClip CommonSound, RareSound, EpicSound, LegendarySound, NewCardSound;

	public void CommonCardSound_Func (string CardName) {
		Play(CommonSound);
		PlayVoice(CardName);
	}

	public void RareCardSound_Func () { Play(RareSound); }

	public void EpicCardsoundFunc () { Play(EpicSound); }

	public void LegendaryCardSound_Func () { Play(LegendarySound); }

	public void NewCardUnlocked_Common (string CardName) {
		Play(NewCardSound);
		CommonCardSound_Func(CardName);
	}

	public void NewCardUnlocked_Rare (string CardName) {
		Play(NewCardSound);
		RareCardSound_Func();
		PlayVoice(CardName);
	}

	public void NewCardUnlocked_Epic (string CardName) {
		Play(NewCardSound);
		EpicCardsoundFunc();
		PlayVoice(CardName);
	}

	public void NewCardUnlocked_Legendary (string CardName) {
		Play(NewCardSound);
		LegendaryCardSound_Func();
		PlayVoice(CardName);
	}

	void Play (AudioClip Clip) {
		GetComponent<AudioSource>().PlayOneShot(Clip);
	}

	void PlayVoice (string CardName) {
		AudioClip Voice = Resources.Load<AudioClip>("Voices/" + CardName);
		if (Voice) {
			Play(Voice);
		}
	}
}
