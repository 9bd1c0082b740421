/*
 * Holds the look, stats, preference key and gold price of a buyable player, set in the Inspector.
 */
using UnityEngine;

public class SpecialPlayers : MonoBehaviour {


public int ClothInt;

public int AccuracyInt;

public int PowerInt;

public int HairInt;

public int HairColorInt;
public int SkinInt;

public int BodyNormalInt;

public string PlayerPrefstring;


public int GlassesInt;

public float Height ;

public int GoldPrice;
public string GoldPriceText ;
	

}
