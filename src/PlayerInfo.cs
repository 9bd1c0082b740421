/*
 * Holds data only and has no methods; other scripts read it off the prefab. ShopScene sorts the
 * daily pool by CommonBool, RareBool and EpicBool, and the versus voices load the clip at Voices/
 * plus Name.
 */
using UnityEngine;

/// <summary>
/// The data of one player card, on each prefab under Resources/PlayerPrefabs: its name, rarity, base
/// stats (the upgrades scale from these), art, and each special ability with the card level that
/// unlocks it and the text that describes it.
/// </summary>
public class PlayerInfo : MonoBehaviour {

	/// <summary>
	/// Each ability has a text here, a flag among the bools and an unlock level among the ints.
	/// Their spellings differ between blocks, as with FireBall_string, Fireball_Bool and
	/// Fireball_UnlockedLevel, so match them by hand when adding or changing one.
	/// </summary>
	public string DefenderFreezeString;
	public string Defender_Minus_MultiplierString;
	public string Downgrade_Goalkeeper_String;
	public string FireBall_string;
	public string Freeze_Defender_String;
	public string Freeze_GoalKeeper_String;
	public string MultiplierDecreased_String;
	public string Multiplier_Increased_String;
	public string Multiplier_Singleshot_String;
	/// <summary>
	/// Renaming a card also changes the voice clip looked up under Voices/ for it in versus.
	/// </summary>
	public string Name;
	public string NotDisapearingString;
	public string NotFreezableString;
	public string RageDefenderString;
	public string Rage_String;
	public string RandomBall_String;
	public string ReducingMultiplier_DefenderString;
	public string Remove_Obsticles_String;
	public string SlowDownDefenderString;
	public string StrongerOverTime_DefenderString;
	public string Super_FireBall_string;
	public string Upgrade_Goalkeeper_String;

	public bool AvaibleOnStart;
	/// <summary>
	/// The daily pool tests CommonBool, then RareBool, then EpicBool, and treats a card with none
	/// of them as legendary, so LegendaryBool plays no part there.
	/// </summary>
	public bool CommonBool;
	/// <summary>
	/// DefenderFreezeBool and Freeze_Defender_Bool are separate flags, each with its own text and
	/// unlock level.
	/// </summary>
	public bool DefenderFreezeBool;
	public bool Defender_Minus_MultiplierBool;
	public bool Downgrade_GoalKeeper_Bool;
	public bool EpicBool;
	public bool Fireball_Bool;
	public bool Freeze_Defender_Bool;
	public bool Freeze_GoalKeeper_Bool;
	public bool LegendaryBool;
	public bool Multiplier_Decreased_Bool;
	public bool Multiplier_IncreasedBool;
	public bool Multiplier_SingleShot_Bool;
	public bool NotDisapearingBool;
	public bool NotFreezableBool;
	public bool RageDefenderBool;
	public bool Rage_Bool;
	public bool RandomBall_Bool;
	public bool RareBool;
	public bool ReducingMultiplier_Defender_Bool;
	public bool Remove_Obsticles_Bool;
	public bool Slow_Down_Bool;
	public bool StrongerOverTime_Defender_Bool;
	public bool Super_Fireball_Bool;
	public bool Upgrade_GoalKeeper_Opponend_Bool;

	public float CurveF;
	public float DefenseF;
	public float LobF;
	public float PowerF;

	public int DefenderFreeze_UnlockedLevel;
	public int Defender_Minus_Multiplier_UnlockLevel;
	public int Downgrade_GoalKeeper_UnlockedLevel;
	public int Fireball_UnlockedLevel;
	public int Freeze_Defender_UnlockedLevel;
	public int Freeze_GoalKeeper_UnlockedLevel;
	public int Multiplier_Decreased_UnlockedLevel;
	public int Multiplier_Increased_UnlockedLevel;
	public int Multiplier_SingleShot_UnlockedLevel;
	public int NotDisapearing_UnlockLevel;
	public int NotFreezable_UnlockedLevel;
	public int RageDefender_UnlockedLevel;
	public int Rage_UnlockedLevel;
	public int RandomBall_UnlockedLevel;
	public int ReducingMultiplier_Defender_UnlockedLevel;
	public int Remove_Obsticles_UnlockedLevel;
	public int Slow_Down_UnlockedLevel;
	public int StrongerOverTime_Defender_UnlockedLevel;
	public int Super_Fireball_UnlockedLevel;
	public int Upgrade_GoalKeeper_Opponend_UnlockedLevel;

	public Color UI_Color;

	public Sprite CardSprite;
	public Sprite CardSprite_UI;

	public Texture BallTexture;
	public Texture SkinTexture;

}
