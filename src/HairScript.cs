/*
 * Holds per-hair data that other scripts read; for example, HairCustom sorts styles by BoyBool.
 */
using UnityEngine;

public class HairScript : MonoBehaviour
{
	public int HairPositionInt;
	
	public bool MoneyBuyBool;
	
	public int Price;
	
	public bool BoyBool;
	public bool BothGendersBool;
}
