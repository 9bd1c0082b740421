/*
 * Builds a player card collection screen and its detail panel, using player prefabs loaded from
 * Resources "PlayerPrefabs" and card data read through cardlevelcheck_Script. Start calls
 * CalcAllOnStart2. It sorts the prefabs into owned and locked players, fills the parallel UI slot
 * lists (owned players first), and then calls ShowPlayer for the player name saved in
 * ObscuredPrefs. ShowPlayer fills in stats, the upgrade preview, the special ability slots and the
 * 3D model, and saves the choice if the player is owned. cardlevelcheck_Script is shared mutable
 * state: each LoadAllCardJustCardInfos call replaces the fields read afterwards, so every read has
 * to follow the load for the same player.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using UnityEngine.UI;


/// <summary>
/// MonoBehaviour that drives the card UI; it needs an AudioSource on the same GameObject for the
/// voice and beep sounds.
/// </summary>
public class LoadAllCards : MonoBehaviour {
    /// <summary>
    /// Scroll view holding the card slots; CalcAllOnStart2 resets it to the top on every call.
    /// </summary>
    public ScrollRect PlayerInfoScrollRect;
    public Text Player_Cards_Text;
    public Material SpriteGreyMaterial;
    public AudioClip BeepBeepSound;
    public Transform PlayerTransform;
	/// <summary>
	/// Detail panel texts: current stat values and the "+N" upgrade previews for the selected
	/// player.
	/// </summary>
	public Text NameText, PowerText, LobText, CurveText, AgressionText, UpgradePowerText, UpgradeLobText, UpgradeCurveText, UpgradeAgressionText;
	public GameObject BallGO;
    public GameObject BallGO_MainGO;
	public List<GameObject> AllMeshesGO;
    public List<GameObject> AllMeshes_MainMenu_Char_GO;
	/// <summary>
	/// Placeholder lists are fixed UI slots; the Avaible lists hold temporary SpecialInfoDUmmy
	/// copies that ShowPlayer destroys and rebuilds on each call.
	/// </summary>
	public List<GameObject> SpecialOffensiv_Placeholder, SpecialDefensiv_Placeholder, SpecialOffensiv_Avaible, SpecialDefensiv_Avaible;
	public List<Text> Special_Offesniv_Text, Special_Defensiv_Text;
	/// <summary>
	/// Parallel to the placeholder lists by index; each entry shows "Unlock Level N" over a greyed
	/// special.
	/// </summary>
	public List<GameObject> UnlockLevelText_Offensiv, UnlockLevelText_Defensiv;
	/// <summary>
	/// Indexed like PlayerCards, so entry i belongs to the i-th owned player.
	/// </summary>
	public List<Text> ALL_LevelText;

	
	public Sprite FireballSprite, Multiplier_Increase_Sprite, Multiplier_Decrease_Sprite, Freeze_Defender_Sprite, Freeze_Goalkeeper_Sprite, Remove_Obsticles_Sprite,
		Slow_Down_Defender_Sprite, Rage_Sprite, Multiplier_SingleShot_Sprite, Upgrade_Goalkeeper_Sprite, Downgrade_Goalkeeper_Sprite, Random_Ball_Sprite, Slow_Down_Opponend_Sprite,
		SuperFireBall_Sprite;
	public Sprite DefenderFreezeSprite, SlowDownDefenderSprite, RageDefenderSprite, NotDisapearingSprite, NotFreezableSprite,
		ReducingMultiplierSprite, StrongerOverTimeSprite, DefenderMinusSprite;


	/// <summary>
	/// Counts specials added since ShowPlayer last reset them; nothing else in this class reads
	/// them.
	/// </summary>
	private int SpecialOffensivCounter, SpecialDefensivCounter;
	public Text LevelText;
	/// <summary>
	/// Set by ShowPlayer and reused by UpgradeCurrentSelectedPlayer; null until ShowPlayer has run.
	/// </summary>
	private GameObject CurrentSelectedPlayerGO;
	public GameObject Current_Pressed_UpgradeBtnGO;

	private int PlayerLevel;
    /// <summary>
    /// Counts ShowPlayer calls for owned players; voice clips play only from the second such call
    /// on, so the first display stays silent.
    /// </summary>
    private int ShowPlayerInt;
	public Text LastUsedGoldText;
	/// <summary>
	/// Set to true after a voice clip plays; this class never sets it back, so at most one voice
	/// clip plays here until another script clears it.
	/// </summary>
	public bool NoSoundNow;

	public GameObject SpecialInfoDUmmy;


	/// <summary>
	/// Bar and arrow sprites: blue means fewer cards than needed, green means enough cards to
	/// upgrade, red bar with ball arrow means maximum level.
	/// </summary>
	public Sprite BlueArrow, BlueBar, GreenArrow, GreenBar, RedBar, BallSprite;

	/// <summary>
	/// Filled from AllmyPlayers in load order on each rebuild.
	/// </summary>
	public List<GameObject> All_My_Players;
	/// <summary>
	/// The card slot lists (PlayerCards, HighlightBorder, ALL_Bars, ALL_Arrows, ALL_Cards_Text,
	/// All_Upgrade_Gold_Text) are parallel: owned players take the first slots and locked ones the
	/// rest, so each list needs at least as many entries as there are prefabs.
	/// </summary>
	public List<Image> PlayerCards;
	public List<Image> HighlightBorder;
	public List<Image> ALL_Bars, ALL_Arrows;
	public List<GameObject> HighLightBarAnimationGO;
	public List<Text> ALL_Cards_Text, All_Upgrade_Gold_Text;
	public List<GameObject> AvaiblePlayers, LockedPlayers;
	/// <summary>
	/// Number of owned players, and the slot offset where locked players begin.
	/// </summary>
	public int AvaiblePlayersInt;
	public List<GameObject> UpgradeBtns;
	public GameObject Last_CardSelectionBorders;
	public GameObject Current_CardSelectionBorders;
	public GameObject CardSelection;
	public GameObject Last_CardSelection;
	public GameObject Last_HighLightingBorder;
	public List<GameObject> Sort_All_My_Players;

	public CardLevelCheck cardlevelcheck_Script;
	/// <summary>
	/// Full bar width, taken once from ALL_Bars[0]; a bar with this width counts as 100%.
	/// </summary>
	private float StartArrowSizeF;
	private bool CalcStartSizeDeltaXOnce;
	/// <summary>
	/// Set to true when CalcAllOnStart2 finishes; while it is true, that method only resets the
	/// scroll position.
	/// </summary>
	public bool DontCalcItAgain2;

	/// <summary>
	/// Cached result of Resources.LoadAll, filled only on the first rebuild and reused afterwards.
	/// </summary>
	private Object[] AllmyPlayers;
	private bool JustVeryFirstTime;

	/// <summary>
	/// Upgrades the card last shown and then redraws the panel so it reflects the new level; it
	/// needs an earlier ShowPlayer call to set CurrentSelectedPlayerGO and LastUsedGoldText.
	/// </summary>
	public void UpgradeCurrentSelectedPlayer()
	{
		cardlevelcheck_Script.UpgradeCard(CurrentSelectedPlayerGO);
		ShowPlayer(CurrentSelectedPlayerGO, LastUsedGoldText);
	}
		

	/// <summary>
	/// Fills the detail panel for one player prefab and updates that player's slot bar if the
	/// player is owned. UpgradeGoldText is remembered so an upgrade can redraw with the same gold
	/// label.
	/// </summary>
	public void ShowPlayer(GameObject PlayerInfoGameObject, Text UpgradeGoldText) {
		LastUsedGoldText = UpgradeGoldText;
  
		CurrentSelectedPlayerGO = PlayerInfoGameObject;
		// Loads this player's card values into cardlevelcheck_Script; every read of its fields
		// below depends on this load.
		cardlevelcheck_Script.LoadAllCardJustCardInfos (CurrentSelectedPlayerGO);

		// PlayerInfo

		NameText.text = PlayerInfoGameObject.GetComponent<PlayerInfo> ().Name;
		// Power is formatted directly with no decimals; the other three stats are rounded to an
		// int first, so all four show whole numbers.
		PowerText.text = cardlevelcheck_Script.PowerF.ToString ("0");
		LobText.text =  Mathf.RoundToInt(cardlevelcheck_Script.LobF).ToString ("0");
		CurveText.text = Mathf.RoundToInt(cardlevelcheck_Script.CurveF).ToString ("0");
		AgressionText.text = Mathf.RoundToInt(cardlevelcheck_Script.DefenseF).ToString ("0");
		// PlayerInfo
		int PlayerIndex = -1;
		// Finds the player's slot by reference; it stays -1 for a locked player, which skips the
		// slot level, bar and card count updates below.
		for (int i = 0; i < AvaiblePlayers.Count; i++) {
			if (AvaiblePlayers [i] == PlayerInfoGameObject) {
				PlayerIndex = i;
			}
		}
		if (PlayerIndex != -1) {
			// The index in AvaiblePlayers is also the slot index, because CalcAllOnStart2 filled
			// the slots in that order.
			ALL_LevelText [PlayerIndex].text = "LEVEL " + cardlevelcheck_Script.CurrentLevelInt;
			if(Player_Cards_Text)
			{
			Player_Cards_Text.text = cardlevelcheck_Script.CardsInt + "/" + cardlevelcheck_Script.Card_To_Upgrade;
			}

			// With enough cards for an upgrade, the bar turns green and is drawn at full width.
			if (cardlevelcheck_Script.CardsInt >= cardlevelcheck_Script.Card_To_Upgrade) {
				ALL_Bars [PlayerIndex].sprite = GreenBar;
				ALL_Arrows [PlayerIndex].sprite = GreenArrow;
				ALL_Bars [PlayerIndex].rectTransform.sizeDelta = new Vector2 (StartArrowSizeF, ALL_Bars [PlayerIndex].rectTransform.sizeDelta.y);
			} else {
				// Without enough cards, all upgrade buttons are hidden.
				UpgradeRemove ();
				ALL_Bars [PlayerIndex].sprite = BlueBar;
				ALL_Arrows [PlayerIndex].sprite = BlueArrow;
				// The bar grows in equal steps per card: with a full width of 200 and 10 cards
				// needed, each card adds 20, so 4 cards give a width of 80.
				float BarSizeCalc = StartArrowSizeF / cardlevelcheck_Script.Card_To_Upgrade;
				ALL_Bars [PlayerIndex].rectTransform.sizeDelta = new Vector2 (BarSizeCalc * cardlevelcheck_Script.CardsInt, ALL_Bars [PlayerIndex].rectTransform.sizeDelta.y);
			}
			// Maximum level overrides the branch above: "MAX." text, a red full bar, the ball
			// arrow, and hidden upgrade buttons.
			if (cardlevelcheck_Script.MaximumReachedInt == 1) {
				
				if(Player_Cards_Text)
				{
					Player_Cards_Text.text = "MAX.";
				}
				ALL_Bars [PlayerIndex].sprite = RedBar;
				ALL_Bars [PlayerIndex].rectTransform.sizeDelta = new Vector2 (StartArrowSizeF, ALL_Bars [PlayerIndex].rectTransform.sizeDelta.y);
				ALL_Arrows [PlayerIndex].sprite = BallSprite;
				UpgradeRemove ();
			}
		}
		// When CardExistInt is 0, the card count text shows "-" in place of the count written
		// above.
		if (cardlevelcheck_Script.CardExistInt == 0 && Player_Cards_Text) {
			Player_Cards_Text.text = "-";
		}
		// The upgrade preview and cost are updated only below maximum level; at max they keep
		// their earlier contents.
		if (cardlevelcheck_Script.MaximumReachedInt != 1) {

			// The "+N" texts are visible only when the card count reaches Card_To_Upgrade.
			if (cardlevelcheck_Script.CardsInt < cardlevelcheck_Script.Card_To_Upgrade) {
				UpgradePowerText.gameObject.SetActive (false);
				UpgradeLobText.gameObject.SetActive (false);
				UpgradeCurveText.gameObject.SetActive (false);
				UpgradeAgressionText.gameObject.SetActive (false);
			} else {
				UpgradePowerText.gameObject.SetActive (true);
				UpgradeLobText.gameObject.SetActive (true);
				UpgradeCurveText.gameObject.SetActive (true);
				UpgradeAgressionText.gameObject.SetActive (true);

				float PowerDummy = 0;
				float LobDummy = 0;
				float CurveDummy = 0;
				float AgressionDummy = 0;

				// Each value is the stat minus its nearest whole number, in the range -0.5 to 0.5.
				// Adding it to an increment before formatting makes "+N" equal round(stat +
				// increment) - round(stat), which is the change in the displayed whole number.
				// Example: 52.7 gives -0.3, and -0.3 + 5 = 4.7 shows as "+5".
				float GetPowerNumberAfterComma = cardlevelcheck_Script.PowerF - Mathf.Round (cardlevelcheck_Script.PowerF);
				float GetLobNumberAfterComma = cardlevelcheck_Script.LobF - Mathf.Round (cardlevelcheck_Script.LobF);
				float GetCurveNumberAfterComma = cardlevelcheck_Script.CurveF - Mathf.Round (cardlevelcheck_Script.CurveF);
				float GetDefenseNumberAfterComma = cardlevelcheck_Script.DefenseF - Mathf.Round (cardlevelcheck_Script.DefenseF);

				//Common
				if (PlayerInfoGameObject.GetComponent<PlayerInfo> ().CommonBool == true) {

					// Common divides by 6; Power and Lob stay fractional while Curve and Defense
					// are rounded. A base of 40 gives 6.67 or 7.
					PowerDummy = PlayerInfoGameObject.GetComponent<PlayerInfo> ().PowerF / 6;
					LobDummy = PlayerInfoGameObject.GetComponent<PlayerInfo> ().LobF / 6;
					CurveDummy = Mathf.RoundToInt (PlayerInfoGameObject.GetComponent<PlayerInfo> ().CurveF / 6);
					AgressionDummy = Mathf.RoundToInt (PlayerInfoGameObject.GetComponent<PlayerInfo> ().DefenseF / 6);

					PowerDummy = GetPowerNumberAfterComma + PowerDummy;
					LobDummy = GetLobNumberAfterComma + LobDummy;
					CurveDummy = GetCurveNumberAfterComma + CurveDummy;
					AgressionDummy = GetDefenseNumberAfterComma + AgressionDummy;

					UpgradePowerText.text = "+" + PowerDummy.ToString ("0");
					UpgradeLobText.text = "+" + LobDummy.ToString ("0");
					UpgradeCurveText.text = "+" + CurveDummy.ToString ("0");
					UpgradeAgressionText.text = "+" + AgressionDummy.ToString ("0");
				}


				//Rare
				if (PlayerInfoGameObject.GetComponent<PlayerInfo> ().RareBool == true) {
					// Rare divides by 4.44444 and rounds: a base of 40 gives 9.
					PowerDummy = Mathf.RoundToInt (PlayerInfoGameObject.GetComponent<PlayerInfo> ().PowerF / 4.44444f);
					LobDummy = Mathf.RoundToInt (PlayerInfoGameObject.GetComponent<PlayerInfo> ().LobF / 4.44444f);
					CurveDummy = Mathf.RoundToInt (PlayerInfoGameObject.GetComponent<PlayerInfo> ().CurveF / 4.44444f);
					AgressionDummy = Mathf.RoundToInt (PlayerInfoGameObject.GetComponent<PlayerInfo> ().DefenseF / 4.44444f);

					PowerDummy = GetPowerNumberAfterComma + PowerDummy;
					LobDummy = GetLobNumberAfterComma + LobDummy;
					CurveDummy = GetCurveNumberAfterComma + CurveDummy;
					AgressionDummy = GetDefenseNumberAfterComma + AgressionDummy;

					UpgradePowerText.text = "+" + PowerDummy.ToString ("0");
					UpgradeLobText.text = "+" + LobDummy.ToString ("0");
					UpgradeCurveText.text = "+" + CurveDummy.ToString ("0");
					UpgradeAgressionText.text = "+" + AgressionDummy.ToString ("0");
				}

				//Epic
				if (PlayerInfoGameObject.GetComponent<PlayerInfo> ().EpicBool == true) {
					// Epic divides by 4 and rounds: a base of 40 gives 10.
					PowerDummy = Mathf.RoundToInt (PlayerInfoGameObject.GetComponent<PlayerInfo> ().PowerF / 4);
					LobDummy = Mathf.RoundToInt (PlayerInfoGameObject.GetComponent<PlayerInfo> ().LobF / 4);
					CurveDummy = Mathf.RoundToInt (PlayerInfoGameObject.GetComponent<PlayerInfo> ().CurveF / 4);
					AgressionDummy = Mathf.RoundToInt (PlayerInfoGameObject.GetComponent<PlayerInfo> ().DefenseF / 4);
					PowerDummy = GetPowerNumberAfterComma + PowerDummy;
					LobDummy = GetLobNumberAfterComma + LobDummy;
					CurveDummy = GetCurveNumberAfterComma + CurveDummy;
					AgressionDummy = GetDefenseNumberAfterComma + AgressionDummy;
					UpgradeLobText.text = "+" + LobDummy.ToString ("0");
					UpgradeCurveText.text = "+" + CurveDummy.ToString ("0");
					UpgradePowerText.text = "+" + PowerDummy.ToString ("0");
					UpgradeAgressionText.text = "+" + AgressionDummy.ToString ("0");
				}

				//Legendary
				if (PlayerInfoGameObject.GetComponent<PlayerInfo> ().LegendaryBool == true) {
					// Legendary divides by 2.66666 and rounds: a base of 40 gives 15.
					PowerDummy = Mathf.RoundToInt (PlayerInfoGameObject.GetComponent<PlayerInfo> ().PowerF / 2.66666f);
					LobDummy = Mathf.RoundToInt (PlayerInfoGameObject.GetComponent<PlayerInfo> ().LobF / 2.66666f);
					CurveDummy = Mathf.RoundToInt (PlayerInfoGameObject.GetComponent<PlayerInfo> ().CurveF / 2.66666f);
					AgressionDummy = Mathf.RoundToInt (PlayerInfoGameObject.GetComponent<PlayerInfo> ().DefenseF / 2.66666f);
					PowerDummy = GetPowerNumberAfterComma + PowerDummy;
					LobDummy = GetLobNumberAfterComma + LobDummy;
					CurveDummy = GetCurveNumberAfterComma + CurveDummy;
					AgressionDummy = GetDefenseNumberAfterComma + AgressionDummy;
					UpgradePowerText.text = "+" + PowerDummy.ToString ("0");
					UpgradeLobText.text = "+" + LobDummy.ToString ("0");
					UpgradeCurveText.text = "+" + CurveDummy.ToString ("0");
					UpgradeAgressionText.text = "+" + AgressionDummy.ToString ("0");
				}
			}

			// The gold label may be unassigned; the cost is shown without decimals.
			if(UpgradeGoldText)
			{
				UpgradeGoldText.text = cardlevelcheck_Script.UnlockCost.ToString ("0");
			}


		}
			
		// Special
		for (int s = 0; s < SpecialOffensiv_Placeholder.Count; s++) {
			SpecialOffensiv_Placeholder [s].SetActive (false);
		}
		for (int s = 0; s < SpecialDefensiv_Placeholder.Count; s++) {
			SpecialDefensiv_Placeholder [s].SetActive (false);
		}
		SpecialOffensivCounter = 0;
		SpecialDefensivCounter = 0;
		// LEVEL & SPECIAL
		PlayerLevel = cardlevelcheck_Script.CurrentLevelInt;
		LevelText.text = "LEVEL " + PlayerLevel;
		//Delete Old
		for(int i =  0; i < SpecialOffensiv_Avaible.Count;i++)
		{
			Destroy (SpecialOffensiv_Avaible [i]);
		}
		SpecialOffensiv_Avaible.Clear ();
		// CHECKSPECIAL OFFENSIV
		CheckSpecialOffensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().Fireball_Bool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().Fireball_UnlockedLevel, FireballSprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().FireBall_string);
		CheckSpecialOffensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().Super_Fireball_Bool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().Super_Fireball_UnlockedLevel, SuperFireBall_Sprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().Super_FireBall_string);
		CheckSpecialOffensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().Multiplier_IncreasedBool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().Multiplier_Increased_UnlockedLevel, Multiplier_Increase_Sprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().Multiplier_Increased_String);
		CheckSpecialOffensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().Multiplier_Decreased_Bool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().Multiplier_Decreased_UnlockedLevel, Multiplier_Decrease_Sprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().MultiplierDecreased_String);
		CheckSpecialOffensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().Freeze_Defender_Bool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().Freeze_Defender_UnlockedLevel, Freeze_Defender_Sprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().Freeze_Defender_String);
		CheckSpecialOffensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().Freeze_GoalKeeper_Bool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().Freeze_GoalKeeper_UnlockedLevel, Freeze_Goalkeeper_Sprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().Freeze_GoalKeeper_String);
		CheckSpecialOffensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().Remove_Obsticles_Bool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().Remove_Obsticles_UnlockedLevel, Remove_Obsticles_Sprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().Remove_Obsticles_String);
		CheckSpecialOffensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().Rage_Bool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().Rage_UnlockedLevel, Rage_Sprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().Rage_String);
		CheckSpecialOffensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().Multiplier_SingleShot_Bool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().Multiplier_SingleShot_UnlockedLevel, Multiplier_SingleShot_Sprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().Multiplier_Singleshot_String);
		CheckSpecialOffensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().Upgrade_GoalKeeper_Opponend_Bool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().Upgrade_GoalKeeper_Opponend_UnlockedLevel, Upgrade_Goalkeeper_Sprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().Upgrade_Goalkeeper_String);
		CheckSpecialOffensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().Downgrade_GoalKeeper_Bool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().Downgrade_GoalKeeper_UnlockedLevel, Downgrade_Goalkeeper_Sprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().Downgrade_Goalkeeper_String);
		CheckSpecialOffensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().RandomBall_Bool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().RandomBall_UnlockedLevel, Random_Ball_Sprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().RandomBall_String);
		CheckSpecialOffensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().Slow_Down_Bool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().Slow_Down_UnlockedLevel, Slow_Down_Defender_Sprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().SlowDownDefenderString);

		// Same rebuild for defensive specials as for offensive ones above.
		for(int i =  0; i < SpecialDefensiv_Avaible.Count;i++)
		{
			Destroy (SpecialDefensiv_Avaible [i]);
		}
		SpecialDefensiv_Avaible.Clear ();

		// CHECKSPECIAL DEFENDENIV
		CheckSpecialDefensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().DefenderFreezeBool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().DefenderFreeze_UnlockedLevel, DefenderFreezeSprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().DefenderFreezeString);
		CheckSpecialDefensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().RageDefenderBool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().RageDefender_UnlockedLevel, RageDefenderSprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().RageDefenderString);
		CheckSpecialDefensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().NotDisapearingBool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().NotDisapearing_UnlockLevel, NotDisapearingSprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().NotDisapearingString);
		CheckSpecialDefensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().NotFreezableBool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().NotFreezable_UnlockedLevel, NotFreezableSprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().NotFreezableString);
		CheckSpecialDefensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().ReducingMultiplier_Defender_Bool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().ReducingMultiplier_Defender_UnlockedLevel, ReducingMultiplierSprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().ReducingMultiplier_DefenderString);
		CheckSpecialDefensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().StrongerOverTime_Defender_Bool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().StrongerOverTime_Defender_UnlockedLevel, StrongerOverTimeSprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().StrongerOverTime_DefenderString);
		CheckSpecialDefensiv (PlayerInfoGameObject.GetComponent<PlayerInfo> ().Defender_Minus_MultiplierBool, PlayerInfoGameObject.GetComponent<PlayerInfo> ().Defender_Minus_Multiplier_UnlockLevel, DefenderMinusSprite,PlayerInfoGameObject.GetComponent<PlayerInfo> ().Defender_Minus_MultiplierString);


		// CHECK IF--- COUNT :  != 0
		if (SpecialOffensiv_Avaible.Count > 0) {
			// Sorts ascending by unlock level, so the earliest unlock takes the first slot.
			// List.Sort is not stable, so specials with equal levels may come out in any order.
			SpecialOffensiv_Avaible.Sort (delegate(GameObject a, GameObject b) {
				return a.GetComponent<SpecialInfos> ().UnlockLevelInt.CompareTo (b.GetComponent<SpecialInfos> ().UnlockLevelInt);
			});
		}
		if (SpecialDefensiv_Avaible.Count > 0) {
			SpecialDefensiv_Avaible.Sort (delegate(GameObject a, GameObject b) {
				return a.GetComponent<SpecialInfos> ().UnlockLevelInt.CompareTo (b.GetComponent<SpecialInfos> ().UnlockLevelInt);
			});
		}
		 

		// Index i addresses the placeholder, text and unlock label lists together, so each of them
		// needs as many entries as the player can have offensive specials (up to 13 calls above).
		for (int i = 0; i < SpecialOffensiv_Avaible.Count; i++) {
			SpecialOffensiv_Placeholder [i].SetActive (true);
			Special_Offesniv_Text [i].text = SpecialOffensiv_Avaible[i].GetComponent<SpecialInfos>().Special_Text_String;
			// Example: at level 3, a special unlocking at 5 gets the grey material and
			// "Unlock\nLevel 5"; one unlocking at 3 is drawn normally with no label.
			if (SpecialOffensiv_Avaible[i].GetComponent<SpecialInfos>().UnlockLevelInt <= PlayerLevel) {
				SpecialOffensiv_Placeholder[i].GetComponent<Image>().sprite =  SpecialOffensiv_Avaible [i].GetComponent<SpecialInfos> ().SpecialSprite;
				SpecialOffensiv_Placeholder[i].GetComponent<Image>().material = null;
				UnlockLevelText_Offensiv[i].SetActive (false);
			} else {
				SpecialOffensiv_Placeholder[i].GetComponent<Image>().sprite =  SpecialOffensiv_Avaible [i].GetComponent<SpecialInfos> ().SpecialSprite;
				SpecialOffensiv_Placeholder[i].GetComponent<Image>().material =  SpriteGreyMaterial;
				UnlockLevelText_Offensiv [i].SetActive (true);
				UnlockLevelText_Offensiv [i].GetComponent<Text> ().text = "Unlock\nLevel " + SpecialOffensiv_Avaible [i].GetComponent<SpecialInfos> ().UnlockLevelInt;
			}
			}






		// Mirrors the offensive loop for up to 7 defensive specials.
		for (int i = 0; i < SpecialDefensiv_Avaible.Count; i++) {
			SpecialDefensiv_Placeholder [i].SetActive (true);

			// TEXT
			Special_Defensiv_Text[i].text = SpecialDefensiv_Avaible[i].GetComponent<SpecialInfos>().Special_Text_String;

			if (SpecialDefensiv_Avaible[i].GetComponent<SpecialInfos>().UnlockLevelInt <= PlayerLevel) {
				SpecialDefensiv_Placeholder[i].GetComponent<Image>().sprite =  SpecialDefensiv_Avaible [i].GetComponent<SpecialInfos> ().SpecialSprite;
				SpecialDefensiv_Placeholder[i].GetComponent<Image>().material = null;
				UnlockLevelText_Defensiv [i].SetActive (false);
			} else {
				SpecialDefensiv_Placeholder[i].GetComponent<Image>().sprite =  SpecialDefensiv_Avaible [i].GetComponent<SpecialInfos> ().SpecialSprite;
				SpecialDefensiv_Placeholder[i].GetComponent<Image>().material =  SpriteGreyMaterial;
				UnlockLevelText_Defensiv [i].SetActive (true);
				UnlockLevelText_Defensiv [i].GetComponent<Text> ().text = "Unlock\nLevel " + SpecialDefensiv_Avaible [i].GetComponent<SpecialInfos> ().UnlockLevelInt;
			}
		}

		// Shows only the preview mesh whose GameObject name equals the prefab name, and applies
		// the player's skin and ball textures to it.
		for (int i = 0; i < AllMeshesGO.Count; i++) {
			AllMeshesGO [i].SetActive (false);

			if (PlayerInfoGameObject.gameObject.name == AllMeshesGO [i].name) 
			{
				AllMeshesGO [i].SetActive (true);
				AllMeshesGO [i].GetComponent<SkinnedMeshRenderer> ().material.mainTexture = PlayerInfoGameObject.GetComponent<PlayerInfo> ().SkinTexture;
				BallGO.GetComponent<Renderer> ().material.mainTexture = PlayerInfoGameObject.GetComponent<PlayerInfo> ().BallTexture;

			}
		}
		// Same ownership test as in CalcAllOnStart2. Owned players get a voice clip, the main menu
		// model and a saved selection; locked players only trigger the beep.
		if (cardlevelcheck_Script.CardsInt > 0 || cardlevelcheck_Script.CurrentLevelInt > 0) {
			ShowPlayerInt++;
			if (ShowPlayerInt > 1) {
				// Looks for a clip at Resources "Voices/<player Name>"; if no clip is found it is
				// null and nothing plays.
				AudioClip clip = Resources.Load<AudioClip> ("Voices/" + PlayerInfoGameObject.GetComponent<PlayerInfo> ().Name);
				if (clip) {
					if (NoSoundNow == false) {
						this.GetComponent<AudioSource> ().PlayOneShot (clip);
						NoSoundNow = true;
					}
				}
			}

            for (int i = 0; i < AllMeshes_MainMenu_Char_GO.Count; i++)
            {
                AllMeshes_MainMenu_Char_GO[i].SetActive(false);

                if (PlayerInfoGameObject.gameObject.name == AllMeshes_MainMenu_Char_GO[i].name)
                {
                    AllMeshes_MainMenu_Char_GO[i].SetActive(true);
                    AllMeshes_MainMenu_Char_GO[i].GetComponent<SkinnedMeshRenderer>().material.mainTexture = PlayerInfoGameObject.GetComponent<PlayerInfo>().SkinTexture;
                    BallGO_MainGO.GetComponent<Renderer>().material.mainTexture = PlayerInfoGameObject.GetComponent<PlayerInfo>().BallTexture;

                }
            }

			// Saves the prefab name so that CalcAllOnStart2 can load "PlayerPrefabs/<name>" on its
			// next rebuild.
			ObscuredPrefs.SetString ("CurrentPlayer", PlayerInfoGameObject.gameObject.name);

		} else {
			this.GetComponent<AudioSource> ().PlayOneShot (BeepBeepSound);
		}
	}

	/// <summary>
	/// Makes a copy of SpecialInfoDUmmy that only carries the sprite, unlock level and text for one
	/// special, so the list can be sorted by level. ShowPlayer destroys these copies on its next
	/// call.
	/// </summary>
	private void CheckSpecialOffensiv(bool PlayerSpecialAbility, int UnlockLevel, Sprite SpecialSprite, string SpecialString) {
		if (PlayerSpecialAbility == true) {
			// INSTANTIATE
			GameObject Instantiat_AvaibleOffensiv_SpecialInfo = GameObject.Instantiate (SpecialInfoDUmmy);
			Instantiat_AvaibleOffensiv_SpecialInfo.GetComponent<SpecialInfos> ().SpecialSprite = SpecialSprite;
			Instantiat_AvaibleOffensiv_SpecialInfo.GetComponent<SpecialInfos> ().UnlockLevelInt = UnlockLevel;
			Instantiat_AvaibleOffensiv_SpecialInfo.GetComponent<SpecialInfos>().Special_Text_String = SpecialString;
			SpecialOffensiv_Avaible.Add (Instantiat_AvaibleOffensiv_SpecialInfo);

		
			SpecialOffensivCounter++;
		}
	}






	/// <summary>
	/// Defensive version of CheckSpecialOffensiv; it adds to SpecialDefensiv_Avaible instead.
	/// </summary>
	private void CheckSpecialDefensiv(bool PlayerSpecialAbility, int UnlockLevel, Sprite SpecialSprite, string SpecialString) {
		if (PlayerSpecialAbility == true) {

			GameObject Instantiat_AvaibleDefensiv_SpecialInfo = GameObject.Instantiate (SpecialInfoDUmmy);
			Instantiat_AvaibleDefensiv_SpecialInfo.GetComponent<SpecialInfos> ().SpecialSprite = SpecialSprite;
			Instantiat_AvaibleDefensiv_SpecialInfo.GetComponent<SpecialInfos> ().UnlockLevelInt = UnlockLevel;
			Instantiat_AvaibleDefensiv_SpecialInfo.GetComponent<SpecialInfos>().Special_Text_String = SpecialString;
			SpecialDefensiv_Avaible.Add (Instantiat_AvaibleDefensiv_SpecialInfo);

			SpecialDefensivCounter++;
		}
	}

	/// <summary>
	/// Hides every upgrade button; nothing in this class shows them again.
	/// </summary>
	public void UpgradeRemove() {
		
		for (int i = 0; i < UpgradeBtns.Count; i++) {
			UpgradeBtns [i].gameObject.SetActive (false);
		}
	}



	/// <summary>
	/// Rebuilds the card slot lists once and then shows the saved player. Later calls only scroll
	/// the view to the top (1 is the top) until DontCalcItAgain2 is cleared.
	/// </summary>
	public void CalcAllOnStart2() {
		
		PlayerInfoScrollRect.verticalNormalizedPosition = 1;

		if (DontCalcItAgain2 == false) {
			// bLOBAL
			if (CalcStartSizeDeltaXOnce == false) {
				// Takes the width from the first bar before any bar is resized, so that bar needs
				// full width in the scene.
				StartArrowSizeF = ALL_Bars [0].rectTransform.sizeDelta.x;
				CalcStartSizeDeltaXOnce = true;
			}

			// LOAD OBJECTS
			if (JustVeryFirstTime == false) {
				// Loads every asset under Resources/PlayerPrefabs; the cast below gives null for
				// any asset that is not a GameObject.
				AllmyPlayers = Resources.LoadAll ("PlayerPrefabs");
			}

			// CLEAR LISTS
			All_My_Players.Clear ();
			AvaiblePlayers.Clear ();
			LockedPlayers.Clear ();
			// ADD
			for(int i = 0;i < AllmyPlayers.Length; i++)
			{
				All_My_Players.Add (AllmyPlayers[i] as GameObject);
			}

			// CHECK BY CARD REQUIREMENT IF AVAIBLE OR LOCKED
			for (int i = 0; i < All_My_Players.Count; i++) {
				// Loads each prefab's card values in turn. A player with at least one card or a
				// level above 0 counts as owned.
				cardlevelcheck_Script.LoadAllCardJustCardInfos (All_My_Players [i]);

				if (cardlevelcheck_Script.CardsInt > 0 || cardlevelcheck_Script.CurrentLevelInt > 0) {
					AvaiblePlayers.Add (All_My_Players [i]);
				} else {
					LockedPlayers.Add (All_My_Players [i]);
				}
			}

			AvaiblePlayersInt = AvaiblePlayers.Count;
			// ACH
			ObscuredPrefs.SetInt ("CardsCollected", AvaiblePlayersInt);

			// CARD & PLAYER SORT
			for (int i = 0; i < AvaiblePlayers.Count; i++) {
				PlayerCards [i].sprite = AvaiblePlayers [i].GetComponent<PlayerInfo> ().CardSprite_UI;
				PlayerCards [i].material = null;
				cardlevelcheck_Script.LoadAllCardJustCardInfos (AvaiblePlayers [i]);
				ALL_LevelText [i].text = "LEVEL " + cardlevelcheck_Script.CurrentLevelInt;
				ALL_Arrows [i].material = null;
				ALL_Bars [i].material = null;
				PlayerCards [i].GetComponent<ShowPlayerSelection> ().PlayerGO = AvaiblePlayers [i];
				PlayerCards [i].GetComponent<ShowPlayerSelection> ().Upgrade_Gold_Text = All_Upgrade_Gold_Text [i];
				HighlightBorder [i].color = AvaiblePlayers [i].GetComponent<PlayerInfo> ().UI_Color;
				ALL_Cards_Text [i].text = cardlevelcheck_Script.CardsInt + "/" + cardlevelcheck_Script.Card_To_Upgrade;
				if (cardlevelcheck_Script.CardsInt >= cardlevelcheck_Script.Card_To_Upgrade) {
					ALL_Bars [i].sprite = GreenBar;
					ALL_Arrows [i].sprite = GreenArrow;
					ALL_Bars [i].rectTransform.sizeDelta = new Vector2 (StartArrowSizeF, ALL_Bars [i].rectTransform.sizeDelta.y);
				} else {

					// Same bar formula as in ShowPlayer: width per card times the number of cards
					// held.
					float BarSizeCalc = StartArrowSizeF / cardlevelcheck_Script.Card_To_Upgrade;
					ALL_Bars [i].rectTransform.sizeDelta = new Vector2 (BarSizeCalc * cardlevelcheck_Script.CardsInt, ALL_Bars [i].rectTransform.sizeDelta.y);
				}
				// Maximum level overrides the bar and count set just above.
				if (cardlevelcheck_Script.MaximumReachedInt == 1) {
					ALL_Cards_Text [i].text = "MAX.";
					ALL_Bars [i].sprite = RedBar;
					ALL_Bars [i].rectTransform.sizeDelta = new Vector2 (StartArrowSizeF, ALL_Bars [i].rectTransform.sizeDelta.y);
					ALL_Arrows [i].sprite = BallSprite;
				}

			}

			// REEST UI SCROLLVIEW EXSTA

			if (DontCalcItAgain2 == false) {
				// Locked players fill the slots after the owned ones: with 5 owned players, locked
				// player 0 goes to slot 5. It gets no highlight and an empty bar.
				for (int i = 0; i < LockedPlayers.Count; i++) {
					PlayerCards [i + AvaiblePlayersInt].GetComponent<ShowPlayerSelection> ().PlayerGO = LockedPlayers [i];
					PlayerCards [i + AvaiblePlayersInt].GetComponent<ShowPlayerSelection> ().Upgrade_Gold_Text = All_Upgrade_Gold_Text [i + AvaiblePlayersInt];
					PlayerCards [i + AvaiblePlayersInt].sprite = LockedPlayers [i].GetComponent<PlayerInfo> ().CardSprite_UI;
					HighlightBorder [i + AvaiblePlayersInt].enabled = false;
					ALL_Bars [i + AvaiblePlayersInt].rectTransform.sizeDelta = new Vector2 (0, ALL_Bars [i].rectTransform.sizeDelta.y);
				}
			}

			// If the stored name is empty, the selection falls back to the prefab named C1.
			if (ObscuredPrefs.GetString ("CurrentPlayer") == string.Empty) {
				ObscuredPrefs.SetString ("CurrentPlayer", "C1");
			}

			// Resources.Load returns null when no prefab has that name, and the blocks below check
			// for this.
			GameObject ReadPlayerGO = Resources.Load ("PlayerPrefabs/" + ObscuredPrefs.GetString ("CurrentPlayer")) as GameObject;
			// Fetch Player
            if (ReadPlayerGO)
            {
                // Shows the main menu model for the saved player, whether or not that player is
                // owned.
                for (int i = 0; i < AllMeshes_MainMenu_Char_GO.Count; i++)
                {
                    AllMeshes_MainMenu_Char_GO[i].SetActive(false);

                    if (ReadPlayerGO.gameObject.name == AllMeshes_MainMenu_Char_GO[i].name) {
                        AllMeshes_MainMenu_Char_GO[i].SetActive(true);
                        AllMeshes_MainMenu_Char_GO[i].GetComponent<SkinnedMeshRenderer>().material.mainTexture = ReadPlayerGO.GetComponent<PlayerInfo>().SkinTexture;

                    }
                }
            }

			// UI FETCH CARDS



				if (ReadPlayerGO) {
			
					// iNDIKATOR FOR LAST PLAYER

				for (int i = 0; i < AvaiblePlayers.Count; i++) {

				// Matches only if the loaded prefab is the same object as an entry in
				// AvaiblePlayers. A saved player who is locked gets no selection frame and no
				// ShowPlayer call.
				if (ReadPlayerGO.gameObject == AvaiblePlayers [i]) {
						// Remembers the frame of the selected slot, then shows it in the player's
						// UI colour.
						Last_CardSelection = PlayerCards [i].GetComponent<ShowPlayerSelection> ().CardSelectionGO;
						PlayerCards [i].GetComponent<ShowPlayerSelection> ().CardSelectionGO.SetActive (true);
						PlayerCards [i].GetComponent<ShowPlayerSelection> ().CardSelectionGO.GetComponent<Image> ().color = AvaiblePlayers [i].GetComponent<PlayerInfo> ().UI_Color;
						ShowPlayer (AvaiblePlayers [i], All_Upgrade_Gold_Text [i]);
				
					}
					}
				}
			// JustVeryFirstTime keeps the cached prefab array; DontCalcItAgain2 makes later calls
			// skip the rebuild.
			JustVeryFirstTime = true;
			DontCalcItAgain2 = true;
		}
	}



	/// <summary>
	/// Builds the screen when the component starts.
	/// </summary>
	void Start () {
		CalcAllOnStart2 ();



	}
}
