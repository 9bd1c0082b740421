/*
 * Passes this button's card number to ShopCards.BuyACard.
 */
using UnityEngine;

public class ShopBtn : MonoBehaviour {
	
	public ShopCards shopcardScript; 
	public int ShopCardInt;
	
	public void CalcCards()
	{
		shopcardScript.BuyACard(ShopCardInt);
	}
	
}
