/*
 * Tracks each card's level, the copies collected toward its next level, and four stat values
 * (power, lob, curve, defense), reading and writing them with ES2 under keys made from the card
 * object's name plus a tag such as CurrentLevel or Cards. The loader methods fill the shared
 * public fields (CurrentLevelInt, CardsInt, the stat floats and the upgrade thresholds) so other
 * scripts can display them. They pick the right per-rarity table from the flags on the card's
 * PlayerInfo. UpgradeCard checks the gold balance in ObscuredPrefs and the copy count against the
 * tables for the current level, then spends both. It raises the stored stats through the matching
 * rarity method, increments the level, grants experience and asks LoadAllCards to redraw the card.
 * Every lookup table is indexed by the current level, so a table's length limits which levels can
 * be looked up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every public method takes the card's GameObject: its name is the key prefix for all ES2 entries,
/// and its PlayerInfo supplies the rarity flags and the base stats.
/// </summary>
public class CardLevelCheck : MonoBehaviour {

	/// <summary>
	/// Indexed by current level: the entry is the number of copies needed to upgrade from that
	/// level. The last entry is also written as the copy count once a card passes the end of the
	/// list.
	/// </summary>
	public List<int> Common_Cards_UnlockLevel;

	public List<int> Rare_Cards_UnlockLevel;
	public List<int> Epic_Cards_UnlockLevel;
	public List<int> Legendary_Cards_UnlockLevel;

	/// <summary>
	/// Gold price of upgrading from a given level, using the same index as the matching UnlockLevel
	/// list. The loaders only bounds-check the UnlockLevel list, so each cost list needs at least
	/// as many entries.
	/// </summary>
	public List<int> Common_Cards_Upgrade_Gold_Cost;
	public List<int> Rare_Cards_Upgrade_Gold_Cost;
	public List<int> Epic_Cards_Upgrade_Gold_Cost;
	public List<int> Legendary_Cards_Upgrade_Gold_Cost;
	public List<int> Gold_Amount;
	public int CardCost_Common;
	public int CardCost_Rare;
	public int CardCost_Epic;
	public int CardCost_Legendary;

	/// <summary>
	/// Copy count of the card most recently loaded. Several methods overwrite it, so it always
	/// reflects the last call.
	/// </summary>
	public int CardsInt;
	public int CurrentLevelInt;
	public int UpgradeLevelInt;
	/// <summary>
	/// Set to 1 when the card already had a CardExist entry at load time, and 0 when it did not.
	/// </summary>
	public int CardExistInt;
	/// <summary>
	/// Copies required for the next upgrade at the loaded level, taken from the rarity's
	/// UnlockLevel list.
	/// </summary>
	public int CurrentCardsToUpgradeInt;

	/// <summary>
	/// Stat values of the last loaded card. A stored value replaces them only when its tag exists;
	/// otherwise they keep whatever the previous load left.
	/// </summary>
	public float PowerF = 0f;
	public float LobF = 0f;
	public float CurveF = 0f;
	public float DefenseF = 0f;
	public int Card_To_Upgrade;
	/// <summary>
	/// Experience awarded per upgrade, read at the level reached after the increment. Going from
	/// level 1 to 2 reads index 2.
	/// </summary>
	public List<int> CommonCardExperienc;
	public List<int> RareCardExperience;
	public List<int> EpicCardExperience;
	public List<int> LegendaryCardExperience;


	/// <summary>
	/// Set to 1 by LoadAllCardJustCardInfos when the level has run past the end of the card's
	/// UnlockLevel list, and reset to 0 at the start of each call.
	/// </summary>
	public int MaximumReachedInt;

	public GameObject Test_Prefab;
	/// <summary>
	/// Gold cost of the next upgrade, filled by LoadAllCardJustCardInfos and GetUpgradeCosts. It
	/// stays unchanged when no upgrade is possible.
	/// </summary>
	public int UnlockCost;
	/// <summary>
	/// True after GetUpgradeCosts finds too few copies for the current level.
	/// </summary>
	public bool NoUpgradeAvaible = false;
	public Text GoldText;

	/// <summary>
	/// Redraws the card at the end of UpgradeCard, with its sound suppressed.
	/// </summary>
	public LoadAllCards loadAllCard_Script;

	public AudioSource audioS;
	public AudioClip UpgradeSound;
	public AudioClip NotEnougGoldSound;

	/// <summary>
	/// Shown for 1.5 seconds by PlayAnim after each successful upgrade.
	/// </summary>
	public GameObject CardParticleGO;

	/// <summary>
	/// Full load used to show a card: reads the stored level, copies and stats into the fields, or
	/// creates entries for a card seen for the first time.
	/// </summary>
	public void LoadAllCardInfos(GameObject Card_PlayerPref) {
		if(ES2.Exists(Card_PlayerPref.name + ".txt?tag=CardExist")) {
			// A card with a CardExist entry but no level gets level 1 written, so later loads find
			// it.
			if(ES2.Exists(Card_PlayerPref.name + ".txt?tag=CurrentLevel")) {
				CurrentLevelInt = ES2.Load<int>(Card_PlayerPref.name + ".txt?tag=CurrentLevel");
			}
			else {
				ES2.Save(1, Card_PlayerPref.name + ".txt?tag=CurrentLevel");
				CurrentLevelInt = 1;
			}
			// Unlike the level, Cards is read without an existence check, so it must already be
			// stored whenever CardExist is.
			CardsInt = ES2.Load<int>(Card_PlayerPref.name + ".txt?tag=Cards");
			CardExistInt = 1;
			if(ES2.Exists(Card_PlayerPref.name + ".txt?tag=Power")) {
				PowerF = ES2.Load<float>(Card_PlayerPref.name + ".txt?tag=Power");
			}
			if(ES2.Exists(Card_PlayerPref.name + ".txt?tag=Lob")) {
				LobF = ES2.Load<float>(Card_PlayerPref.name + ".txt?tag=Lob");
			}
			if(ES2.Exists(Card_PlayerPref.name + ".txt?tag=Curve")) {
				CurveF = ES2.Load<float>(Card_PlayerPref.name + ".txt?tag=Curve");
			}
			if(ES2.Exists(Card_PlayerPref.name + ".txt?tag=Defense")) {
				DefenseF = ES2.Load<float>(Card_PlayerPref.name + ".txt?tag=Defense");
			}
			// The four rarity checks are independent; if more than one flag is set, the later
			// table's values win. The bounds check leaves the thresholds unchanged once the level
			// reaches the list's length.
			if (Card_PlayerPref.GetComponent<PlayerInfo>().CommonBool) {
				if (CurrentLevelInt < Common_Cards_UnlockLevel.Count) {
					CurrentCardsToUpgradeInt = Common_Cards_UnlockLevel[CurrentLevelInt];
					Card_To_Upgrade = Common_Cards_UnlockLevel[CurrentLevelInt];
				}
			}
			if (Card_PlayerPref.GetComponent<PlayerInfo>().RareBool) {
				if (CurrentLevelInt < Rare_Cards_UnlockLevel.Count) {
					CurrentCardsToUpgradeInt = Rare_Cards_UnlockLevel[CurrentLevelInt];
					Card_To_Upgrade = Rare_Cards_UnlockLevel[CurrentLevelInt];
				}
			}
			if (Card_PlayerPref.GetComponent<PlayerInfo>().EpicBool) {
				if (CurrentLevelInt < Epic_Cards_UnlockLevel.Count) {
					CurrentCardsToUpgradeInt = Epic_Cards_UnlockLevel[CurrentLevelInt];
					Card_To_Upgrade = Epic_Cards_UnlockLevel[CurrentLevelInt];
				}
			}
			if (Card_PlayerPref.GetComponent<PlayerInfo>().LegendaryBool) {
				if (CurrentLevelInt < Legendary_Cards_UnlockLevel.Count) {
					CurrentCardsToUpgradeInt = Legendary_Cards_UnlockLevel[CurrentLevelInt];
					Card_To_Upgrade = Legendary_Cards_UnlockLevel[CurrentLevelInt];
				}
			}
		}
		else {
			// First sight of this card: write every entry a later load expects, with stats copied
			// from the PlayerInfo base values.
			Debug.Log("NEW CARD CREATED!");
			CardExistInt = 0;
			ES2.Save("CardExist", Card_PlayerPref.name + ".txt?tag=CardExist");
			ES2.Save(1, Card_PlayerPref.name + ".txt?tag=CurrentLevel");
			ES2.Save(1, Card_PlayerPref.name + ".txt?tag=Cards");
			ES2.Save(1, Card_PlayerPref.name + ".txt?tag=UpgradeLevel");
			ES2.Save(Card_PlayerPref.GetComponent<PlayerInfo>().LobF, Card_PlayerPref.name + ".txt?tag=Lob");
			ES2.Save(Card_PlayerPref.GetComponent<PlayerInfo>().PowerF, Card_PlayerPref.name + ".txt?tag=Power");
			ES2.Save(Card_PlayerPref.GetComponent<PlayerInfo>().CurveF, Card_PlayerPref.name + ".txt?tag=Curve");
			ES2.Save(Card_PlayerPref.GetComponent<PlayerInfo>().DefenseF, Card_PlayerPref.name + ".txt?tag=Defense");

			UpgradeLevelInt = 1;
			CardsInt = 0;
			CurrentLevelInt = 1;
			// These reads use index 1 with no bounds check, so each rarity's UnlockLevel list
			// needs at least two entries.
			if (Card_PlayerPref.GetComponent<PlayerInfo>().CommonBool) {
				CurrentCardsToUpgradeInt = Common_Cards_UnlockLevel[CurrentLevelInt];
			}
			if (Card_PlayerPref.GetComponent<PlayerInfo>().RareBool) {
				CurrentCardsToUpgradeInt = Rare_Cards_UnlockLevel[CurrentLevelInt];
			}
			if (Card_PlayerPref.GetComponent<PlayerInfo>().EpicBool) {
				CurrentCardsToUpgradeInt = Epic_Cards_UnlockLevel[CurrentLevelInt];
			}
			if (Card_PlayerPref.GetComponent<PlayerInfo>().LegendaryBool) {
				CurrentCardsToUpgradeInt = Legendary_Cards_UnlockLevel[CurrentLevelInt];
			}
		}
	}

	/// <summary>
	/// Writes the starting entries for a card: the CardExist marker, level 1, one copy and the
	/// PlayerInfo base stats. It does not touch the in-memory fields.
	/// </summary>
	public void CreateNewPlayer3(GameObject Card_PlayerPref) {
		Debug.Log("CREATED NEW PLAYER");
		ES2.Save("CardExist", Card_PlayerPref.name + ".txt?tag=CardExist");
		ES2.Save(1, Card_PlayerPref.name + ".txt?tag=CurrentLevel");
		ES2.Save(1, Card_PlayerPref.name + ".txt?tag=Cards");
		ES2.Save(Card_PlayerPref.GetComponent<PlayerInfo>().LobF, Card_PlayerPref.name + ".txt?tag=Lob");
		ES2.Save(Card_PlayerPref.GetComponent<PlayerInfo>().PowerF, Card_PlayerPref.name + ".txt?tag=Power");
		ES2.Save(Card_PlayerPref.GetComponent<PlayerInfo>().CurveF, Card_PlayerPref.name + ".txt?tag=Curve");
		ES2.Save(Card_PlayerPref.GetComponent<PlayerInfo>().DefenseF, Card_PlayerPref.name + ".txt?tag=Defense");
	}

	/// <summary>
	/// Adds CardAmountInt to the stored copy count, for example when cards are awarded. For an
	/// unknown card it creates the entries instead, and the count becomes 1 whatever CardAmountInt
	/// was.
	/// </summary>
	public void Upgrade_Just_CardInt(GameObject Card_PlayerPref, int CardAmountInt) {
		Debug.Log("Upgrade_Just_CardInt");
		if(ES2.Exists(Card_PlayerPref.name + ".txt?tag=CardExist")) {
			int IntInt = ES2.Load<int>(Card_PlayerPref.name + ".txt?tag=Cards");
			IntInt = IntInt + CardAmountInt;
			ES2.Save(IntInt, Card_PlayerPref.name + ".txt?tag=Cards");
		}
		else {
			CreateNewPlayer3(Card_PlayerPref);
			ES2.Save(1, Card_PlayerPref.name + ".txt?tag=Cards");
			ES2.Save(1, Card_PlayerPref.name + ".txt?tag=CurrentLevel");
			ES2.Save("CardExist", Card_PlayerPref.name + ".txt?tag=CardExist");
		}
	}

	/// <summary>
	/// Load used when listing cards. Besides the fields, it sets UnlockCost for the next level and
	/// flags cards whose level is past their table.
	/// </summary>
	public void LoadAllCardJustCardInfos(GameObject Card_PlayerPref) {
		MaximumReachedInt = 0;
		CardExistInt = 0;
		// Level and Cards are read without existence checks; they rely on the creation paths
		// having written both alongside CardExist.
		if(ES2.Exists(Card_PlayerPref.name + ".txt?tag=CardExist")) {
			CurrentLevelInt = ES2.Load<int>(Card_PlayerPref.name + ".txt?tag=CurrentLevel");
			CardsInt = ES2.Load<int>(Card_PlayerPref.name + ".txt?tag=Cards");
			CardExistInt = 1;
			if(ES2.Exists(Card_PlayerPref.name + ".txt?tag=Power")) {
				PowerF = ES2.Load<float>(Card_PlayerPref.name + ".txt?tag=Power");
			}
			if(ES2.Exists(Card_PlayerPref.name + ".txt?tag=Lob")) {
				LobF = ES2.Load<float>(Card_PlayerPref.name + ".txt?tag=Lob");
			}
			if(ES2.Exists(Card_PlayerPref.name + ".txt?tag=Curve")) {
				CurveF = ES2.Load<float>(Card_PlayerPref.name + ".txt?tag=Curve");
			}
			if(ES2.Exists(Card_PlayerPref.name + ".txt?tag=Defense")) {
				DefenseF = ES2.Load<float>(Card_PlayerPref.name + ".txt?tag=Defense");
			}
			// A level inside the table gives the next threshold and gold cost. For a common card
			// at level 3 with a 10-entry list, it reads entry 3 of each list.
			if (CurrentLevelInt < Common_Cards_UnlockLevel.Count && Card_PlayerPref.GetComponent<PlayerInfo>().CommonBool) {
				CurrentCardsToUpgradeInt = Common_Cards_UnlockLevel[CurrentLevelInt];
				Card_To_Upgrade = Common_Cards_UnlockLevel[CurrentLevelInt];
				UnlockCost = Common_Cards_Upgrade_Gold_Cost[CurrentLevelInt];
			}
			else {
				// At or past the table's end, the card is marked maxed and its stored copy count
				// is set to the table's last entry. With a common list ending in 50, Cards becomes
				// 50.
				if (Card_PlayerPref.GetComponent<PlayerInfo>().CommonBool) {
					MaximumReachedInt = 1;
					ES2.Save(Common_Cards_UnlockLevel[Common_Cards_UnlockLevel.Count-1], Card_PlayerPref.name + ".txt?tag=Cards");
				}
			}
			if (CurrentLevelInt < Rare_Cards_UnlockLevel.Count && Card_PlayerPref.GetComponent<PlayerInfo>().RareBool) {
				CurrentCardsToUpgradeInt = Rare_Cards_UnlockLevel[CurrentLevelInt];
				Card_To_Upgrade = Rare_Cards_UnlockLevel[CurrentLevelInt];
				UnlockCost = Rare_Cards_Upgrade_Gold_Cost[CurrentLevelInt];
			}
			else {
				if (Card_PlayerPref.GetComponent<PlayerInfo>().RareBool) {
					MaximumReachedInt = 1;
					ES2.Save(Rare_Cards_UnlockLevel[Rare_Cards_UnlockLevel.Count-1], Card_PlayerPref.name + ".txt?tag=Cards");
				}
			}
			if (CurrentLevelInt < Epic_Cards_UnlockLevel.Count && Card_PlayerPref.GetComponent<PlayerInfo>().EpicBool) {
				CurrentCardsToUpgradeInt = Epic_Cards_UnlockLevel[CurrentLevelInt];
				Card_To_Upgrade = Epic_Cards_UnlockLevel[CurrentLevelInt];
				UnlockCost = Epic_Cards_Upgrade_Gold_Cost[CurrentLevelInt];
			}
			else {
				if (Card_PlayerPref.GetComponent<PlayerInfo>().EpicBool) {
					MaximumReachedInt = 1;
					ES2.Save(Epic_Cards_UnlockLevel[Epic_Cards_UnlockLevel.Count-1], Card_PlayerPref.name + ".txt?tag=Cards");
				}
			}
			if (CurrentLevelInt < Legendary_Cards_UnlockLevel.Count && Card_PlayerPref.GetComponent<PlayerInfo>().LegendaryBool) {
				CurrentCardsToUpgradeInt = Legendary_Cards_UnlockLevel[CurrentLevelInt];
				Card_To_Upgrade = Legendary_Cards_UnlockLevel[CurrentLevelInt];
				UnlockCost = Legendary_Cards_Upgrade_Gold_Cost[CurrentLevelInt];
			}
			else {
				if (Card_PlayerPref.GetComponent<PlayerInfo>().LegendaryBool) {
					MaximumReachedInt = 1;
					ES2.Save(Legendary_Cards_UnlockLevel[Legendary_Cards_UnlockLevel.Count-1], Card_PlayerPref.name + ".txt?tag=Cards");
				}
			}
		}
		else {
			// An unowned card is shown without writing anything: zero copies, level 0, and the
			// PlayerInfo base stats.
			CardExistInt = 0;
			CurrentLevelInt = 1;
			CardsInt = 0;
			CurrentLevelInt = 0;
			Card_To_Upgrade = 2;
			PowerF = Card_PlayerPref.GetComponent<PlayerInfo>().PowerF;
			LobF = Card_PlayerPref.GetComponent<PlayerInfo>().LobF;
			CurveF = Card_PlayerPref.GetComponent<PlayerInfo>().CurveF;
			DefenseF = Card_PlayerPref.GetComponent<PlayerInfo>().DefenseF;
			// Level is 0 here, so entry 0 of the rarity table becomes the threshold shown for an
			// unowned card.
			if (Card_PlayerPref.GetComponent<PlayerInfo>().CommonBool) {
				CurrentCardsToUpgradeInt = Common_Cards_UnlockLevel[CurrentLevelInt];
			}
			if (Card_PlayerPref.GetComponent<PlayerInfo>().RareBool) {
				CurrentCardsToUpgradeInt = Rare_Cards_UnlockLevel[CurrentLevelInt];
			}
			if (Card_PlayerPref.GetComponent<PlayerInfo>().EpicBool) {
				CurrentCardsToUpgradeInt = Epic_Cards_UnlockLevel[CurrentLevelInt];
			}
			if (Card_PlayerPref.GetComponent<PlayerInfo>().LegendaryBool) {
				CurrentCardsToUpgradeInt = Legendary_Cards_UnlockLevel[CurrentLevelInt];
			}
		}
	}

	void Update() {
	}

	/// <summary>
	/// Recomputes UnlockCost and NoUpgradeAvaible from the stored level and copies. It does nothing
	/// for a card with no CardExist entry.
	/// </summary>
	public void GetUpgradeCosts(GameObject Card_PlayerPref) {
		if(ES2.Exists(Card_PlayerPref.name + ".txt?tag=CardExist")) {
			CurrentLevelInt = ES2.Load<int>(Card_PlayerPref.name + ".txt?tag=CurrentLevel");
			CardsInt = ES2.Load<int>(Card_PlayerPref.name + ".txt?tag=Cards");
			// The level indexes the tables directly here, with no bounds check, so it must be
			// below each table's length. With too few copies, only the flag changes.
			if (Card_PlayerPref.GetComponent<PlayerInfo>().CommonBool) {
				if (CardsInt >= Common_Cards_UnlockLevel[CurrentLevelInt]) {
					UnlockCost = Common_Cards_Upgrade_Gold_Cost[CurrentLevelInt];
					NoUpgradeAvaible = false;
				} else {
					NoUpgradeAvaible = true;
				}
			}
			if (Card_PlayerPref.GetComponent<PlayerInfo>().RareBool) {
				if (CardsInt >= Rare_Cards_UnlockLevel[CurrentLevelInt]) {
					UnlockCost = Rare_Cards_Upgrade_Gold_Cost[CurrentLevelInt];
					NoUpgradeAvaible = false;
				} else {
					NoUpgradeAvaible = true;
				}
			}
			if (Card_PlayerPref.GetComponent<PlayerInfo>().EpicBool) {
				if (CardsInt >= Epic_Cards_UnlockLevel[CurrentLevelInt]) {
					UnlockCost = Epic_Cards_Upgrade_Gold_Cost[CurrentLevelInt];
					NoUpgradeAvaible = false;
				} else {
					NoUpgradeAvaible = true;
				}
			}
			if (Card_PlayerPref.GetComponent<PlayerInfo>().LegendaryBool) {
				if (CardsInt >= Legendary_Cards_UnlockLevel[CurrentLevelInt]) {
					UnlockCost = Legendary_Cards_Upgrade_Gold_Cost[CurrentLevelInt];
					NoUpgradeAvaible = false;
				} else {
					NoUpgradeAvaible = true;
				}
			}
		}
	}

	/// <summary>
	/// Coroutine that shows the particle object, waits 1.5 seconds and hides it again.
	/// </summary>
	IEnumerator PlayAnim(){
		CardParticleGO.SetActive(true);
		yield return new WaitForSeconds(1.5f) ;
		CardParticleGO.SetActive(false);
	}

	/// <summary>
	/// Performs one upgrade if both gold and copies suffice. Gold is checked first: too little gold
	/// plays the failure sound, while enough gold but too few copies does nothing audible.
	/// </summary>
	public void UpgradeCard(GameObject Card_PlayerPref) {
		Debug.Log("UpgradeCard");
		// The balance is read once, and each rarity block below subtracts from this local copy
		// before writing it back.
		int GoldInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Gold");
		CurrentLevelInt = ES2.Load<int>(Card_PlayerPref.name + ".txt?tag=CurrentLevel");
		CardsInt = ES2.Load<int>(Card_PlayerPref.name + ".txt?tag=Cards");
		// Example: at level 2 with cost 100, threshold 4 and 6 copies, gold drops by 100 and
		// copies fall to 2. The stats are raised using level 2, then the level becomes 3 and
		// experience entry 3 is awarded.
		if (Card_PlayerPref.GetComponent<PlayerInfo>().CommonBool) {
			if (GoldInt >= Common_Cards_Upgrade_Gold_Cost[CurrentLevelInt]) {
				if (Common_Cards_UnlockLevel[CurrentLevelInt] <= CardsInt) {
					GoldInt = GoldInt - Common_Cards_Upgrade_Gold_Cost[CurrentLevelInt];
					CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Gold", GoldInt);
					GoldText.text = GoldInt.ToString();
					StartCoroutine (PlayAnim ());
					audioS.PlayOneShot(UpgradeSound);
					CardsInt = CardsInt - Common_Cards_UnlockLevel[CurrentLevelInt];
					ES2.Save(CardsInt, Card_PlayerPref.name + ".txt?tag=Cards");
					// The stat method reads CurrentLevelInt, so it must run before the increment;
					// moving it after would scale the stats by the new level.
					UpgradeCommonCards(Card_PlayerPref);
					CurrentLevelInt = CurrentLevelInt + 1;
					// Experience lists must have an entry at the new level, one past the highest
					// level this table allows upgrading from.
					GetComponent<ExperienceScript>().AddExperience2(CommonCardExperienc[CurrentLevelInt]);
					ES2.Save(CurrentLevelInt, Card_PlayerPref.name + ".txt?tag=CurrentLevel");
				}
			} else {
				audioS.PlayOneShot(NotEnougGoldSound);
			}
		}
		if (Card_PlayerPref.GetComponent<PlayerInfo>().RareBool) {
			if (GoldInt >= Rare_Cards_Upgrade_Gold_Cost[CurrentLevelInt]) {
				if (Rare_Cards_UnlockLevel[CurrentLevelInt] <= CardsInt) {
					GoldInt = GoldInt - Rare_Cards_Upgrade_Gold_Cost[CurrentLevelInt];
					CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Gold", GoldInt);
					GoldText.text = GoldInt.ToString();
					CardsInt = CardsInt - Rare_Cards_UnlockLevel[CurrentLevelInt];
					ES2.Save(CardsInt, Card_PlayerPref.name + ".txt?tag=Cards");
					StartCoroutine (PlayAnim ());
					audioS.PlayOneShot(UpgradeSound);
					UpgradeRareCards(Card_PlayerPref);
					CurrentLevelInt = CurrentLevelInt + 1;
					GetComponent<ExperienceScript>().AddExperience2(RareCardExperience[CurrentLevelInt]);
					ES2.Save(CurrentLevelInt, Card_PlayerPref.name + ".txt?tag=CurrentLevel");
				}
			} else {
				audioS.PlayOneShot(NotEnougGoldSound);
			}
		}
		if (Card_PlayerPref.GetComponent<PlayerInfo>().EpicBool) {
			if (GoldInt >= Epic_Cards_Upgrade_Gold_Cost[CurrentLevelInt]) {
				if (Epic_Cards_UnlockLevel[CurrentLevelInt] <= CardsInt) {
					GoldInt = GoldInt - Epic_Cards_Upgrade_Gold_Cost[CurrentLevelInt];
					CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Gold", GoldInt);
					GoldText.text = GoldInt.ToString();
					CardsInt = CardsInt - Epic_Cards_UnlockLevel[CurrentLevelInt];
					ES2.Save(CardsInt, Card_PlayerPref.name + ".txt?tag=Cards");
					StartCoroutine (PlayAnim ());
					audioS.PlayOneShot(UpgradeSound);
					UpgradeEpicCards(Card_PlayerPref);
					CurrentLevelInt = CurrentLevelInt + 1;
					GetComponent<ExperienceScript>().AddExperience2(EpicCardExperience[CurrentLevelInt]);
					ES2.Save(CurrentLevelInt, Card_PlayerPref.name + ".txt?tag=CurrentLevel");
				}
			} else {
				audioS.PlayOneShot(NotEnougGoldSound);
			}
		}
		if (Card_PlayerPref.GetComponent<PlayerInfo>().LegendaryBool) {
			if (GoldInt >= Legendary_Cards_Upgrade_Gold_Cost[CurrentLevelInt]) {
				if (Legendary_Cards_UnlockLevel[CurrentLevelInt] <= CardsInt) {
					GoldInt = GoldInt - Legendary_Cards_Upgrade_Gold_Cost[CurrentLevelInt];
					CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Gold", GoldInt);
					GoldText.text = GoldInt.ToString();
					CardsInt = CardsInt - Legendary_Cards_UnlockLevel[CurrentLevelInt];
					ES2.Save(CardsInt, Card_PlayerPref.name + ".txt?tag=Cards");
					StartCoroutine (PlayAnim ());
					audioS.PlayOneShot(UpgradeSound);
					UpgradeLegendaryCards(Card_PlayerPref);
					CurrentLevelInt = CurrentLevelInt + 1;
					GetComponent<ExperienceScript>().AddExperience2(LegendaryCardExperience[CurrentLevelInt]);
					ES2.Save(CurrentLevelInt, Card_PlayerPref.name + ".txt?tag=CurrentLevel");
				}
			} else {
				audioS.PlayOneShot(NotEnougGoldSound);
			}
		}
		// Runs whether or not an upgrade happened, so the card display always refreshes after an
		// upgrade attempt.
		loadAllCard_Script.NoSoundNow = true;
		loadAllCard_Script.ShowPlayer(Card_PlayerPref, loadAllCard_Script.LastUsedGoldText);
	}

	/// <summary>
	/// Sets each stored stat to base + base × level / 6, where the base comes from PlayerInfo
	/// rather than the stored value. So the result depends only on the level, not on earlier
	/// upgrades. Example: base 12 at level 2 gives 12 × 2 / 6 + 12 = 16.
	/// </summary>
	public void UpgradeCommonCards(GameObject Card_PlayerPref) {
		float PowerFInt;
		float LobFInt;
		float CurveFInt;
		float DefenseFInt;

		PowerFInt = Card_PlayerPref.GetComponent<PlayerInfo>().PowerF;
		LobFInt = Card_PlayerPref.GetComponent<PlayerInfo>().LobF;
		CurveFInt = Card_PlayerPref.GetComponent<PlayerInfo>().CurveF;
		DefenseFInt = Card_PlayerPref.GetComponent<PlayerInfo>().DefenseF;

		// The float times the int level stays a float, so the division by 6 keeps fractions.
		PowerFInt = (PowerFInt * CurrentLevelInt / 6) + PowerFInt;
		ES2.Save(PowerFInt, Card_PlayerPref.name + ".txt?tag=Power");

		LobFInt = (LobFInt * CurrentLevelInt / 6) + LobFInt;
		ES2.Save(LobFInt, Card_PlayerPref.name + ".txt?tag=Lob");
		CurveFInt = (CurveFInt * CurrentLevelInt / 6) + CurveFInt;
		ES2.Save(CurveFInt, Card_PlayerPref.name + ".txt?tag=Curve");
		DefenseFInt = (DefenseFInt * CurrentLevelInt / 6) + DefenseFInt;
		ES2.Save(DefenseFInt, Card_PlayerPref.name + ".txt?tag=Defense");
	}

	/// <summary>
	/// Same formula as UpgradeCommonCards, with the divisor 4.44444 instead of 6; a smaller divisor
	/// gives a larger gain per level.
	/// </summary>
	public void UpgradeRareCards(GameObject Card_PlayerPref) {
		float PowerFInt;
		float LobFInt;
		float CurveFInt;
		float DefenseFInt;

		PowerFInt = Card_PlayerPref.GetComponent<PlayerInfo>().PowerF;
		LobFInt = Card_PlayerPref.GetComponent<PlayerInfo>().LobF;
		CurveFInt = Card_PlayerPref.GetComponent<PlayerInfo>().CurveF;
		DefenseFInt = Card_PlayerPref.GetComponent<PlayerInfo>().DefenseF;

		PowerFInt = (PowerFInt * CurrentLevelInt / 4.44444f) + PowerFInt;
		ES2.Save(PowerFInt, Card_PlayerPref.name + ".txt?tag=Power");

		LobFInt = (LobFInt * CurrentLevelInt / 4.44444f) + LobFInt;
		ES2.Save(LobFInt, Card_PlayerPref.name + ".txt?tag=Lob");
		CurveFInt = (CurveFInt * CurrentLevelInt / 4.44444f) + CurveFInt;
		ES2.Save(CurveFInt, Card_PlayerPref.name + ".txt?tag=Curve");
		DefenseFInt = (DefenseFInt * CurrentLevelInt / 4.44444f) + DefenseFInt;
		ES2.Save(DefenseFInt, Card_PlayerPref.name + ".txt?tag=Defense");
	}

	/// <summary>
	/// Same formula with the divisor 4. Example: base 8 at level 3 gives 8 × 3 / 4 + 8 = 14.
	/// </summary>
	public void UpgradeEpicCards(GameObject Card_PlayerPref) {
		float PowerFInt;
		float LobFInt;
		float CurveFInt;
		float DefenseFInt;

		PowerFInt = Card_PlayerPref.GetComponent<PlayerInfo>().PowerF;
		LobFInt = Card_PlayerPref.GetComponent<PlayerInfo>().LobF;
		CurveFInt = Card_PlayerPref.GetComponent<PlayerInfo>().CurveF;
		DefenseFInt = Card_PlayerPref.GetComponent<PlayerInfo>().DefenseF;

		PowerFInt = (PowerFInt * CurrentLevelInt / 4f) + PowerFInt;
		ES2.Save(PowerFInt, Card_PlayerPref.name + ".txt?tag=Power");

		LobFInt = (LobFInt * CurrentLevelInt / 4f) + LobFInt;
		ES2.Save(LobFInt, Card_PlayerPref.name + ".txt?tag=Lob");
		CurveFInt = (CurveFInt * CurrentLevelInt / 4f) + CurveFInt;
		ES2.Save(CurveFInt, Card_PlayerPref.name + ".txt?tag=Curve");
		DefenseFInt = (DefenseFInt * CurrentLevelInt / 4f) + DefenseFInt;
		ES2.Save(DefenseFInt, Card_PlayerPref.name + ".txt?tag=Defense");
	}

	/// <summary>
	/// Same formula with the divisor 2.666666. Power is computed last here, but each stat is
	/// independent, so the order does not change any result.
	/// </summary>
	public void UpgradeLegendaryCards(GameObject Card_PlayerPref) {
		float PowerFInt;
		float LobFInt;
		float CurveFInt;
		float DefenseFInt;

		PowerFInt = Card_PlayerPref.GetComponent<PlayerInfo>().PowerF;
		LobFInt = Card_PlayerPref.GetComponent<PlayerInfo>().LobF;
		CurveFInt = Card_PlayerPref.GetComponent<PlayerInfo>().CurveF;
		DefenseFInt = Card_PlayerPref.GetComponent<PlayerInfo>().DefenseF;

		LobFInt = (LobFInt * CurrentLevelInt / 2.666666f) + LobFInt;
		ES2.Save(LobFInt, Card_PlayerPref.name + ".txt?tag=Lob");
		CurveFInt = (CurveFInt * CurrentLevelInt / 2.666666f) + CurveFInt;
		ES2.Save(CurveFInt, Card_PlayerPref.name + ".txt?tag=Curve");
		DefenseFInt = (DefenseFInt * CurrentLevelInt / 2.666666f) + DefenseFInt;
		ES2.Save(DefenseFInt, Card_PlayerPref.name + ".txt?tag=Defense");
		PowerFInt = (PowerFInt * CurrentLevelInt / 2.666666f) + PowerFInt;
		ES2.Save(PowerFInt, Card_PlayerPref.name + ".txt?tag=Power");
	}
}
