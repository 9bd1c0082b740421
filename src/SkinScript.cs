/*
 * Inspector data for one skin: two coin prices, a real-money price, availability flags, a name and
 * two 0–100 sliders.
 */
using UnityEngine;

public class SkinScript : MonoBehaviour {

	public int Gold_PriceInt;
	public int Silver_PriceInt;

	public float RealMoney;

	public bool AvaibleByStart;
	public bool NotInStore;

	public string NameString;

	[Range(0, 100)]public float Afrof;
	[Range(0, 100)]public float Chinesef;

}
