/*
 * Drives a two-carousel shop for boots prefabs: slot 0 browses ordinary boots and slot 1 special
 * ones. Start loads every prefab under Resources/BootsPrefab, sorts the ones not yet bought into
 * the two lists, and shows the first entry of each. Boots_Int keeps each carousel's current index,
 * and CurrenINT picks which slot's texts, material and index the shared helpers touch, so the
 * public entry points set it before calling them. Buying writes a "<TextureName>Store" flag
 * through ObscuredPrefs, removes the item from its list and refreshes the display.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using System;
using System.Xml.Serialization;

public class BuyBoots : MonoBehaviour {


	/// <summary>
	/// Current position in each carousel, index 0 for the normal list and 1 for the special one;
	/// both are reset to 0 in Start.
	/// </summary>
	public int[] Boots_Int;
	public Material[] ChangeBootsMaterial;

	public Text[] Gold_Price_Text;
	public Text[] Money_Price_Text;

	public GameObject[] CLothGO;
	public Text[] Special_Ball_Text;
	public Text[] Ball_Accuracy_Text;
	public Text[] Ball_Power_Text;

	/// <summary>
	/// Selects which carousel slot (0 or 1) the UI arrays and Boots_Int are indexed with; each
	/// public handler sets it before calling a helper.
	/// </summary>
	int CurrenINT;
	public GameObject Global_Gold_GO;
	public GameObject Global_Money_GO;


	public List<GameObject> AllAvaibleBoots = new List <GameObject>();
	public List<GameObject> AvaibleBoots_NORMAL = new List <GameObject>();
	public List<GameObject> AvaibleBoots_SPECIAL = new List <GameObject>();


	/// <summary>
	/// Scratch lists for the money purchase; they are cleared after each buy so that the index i
	/// used to read YourBootses lines up with the entry just added.
	/// </summary>
	public List <string> YourBootses = new List<string>();
	public List <string> EarnedBootses = new List<string>();

	void Start () {

		Boots_Int[0] = 0;
		Boots_Int[1] = 0;

		UnityEngine.Object[] allBoots = Resources.LoadAll("BootsPrefab");
		for (int i = 0; i < allBoots.Length; i++) {
			AllAvaibleBoots.Add(allBoots[i] as GameObject);
		}
	
		



		for (int i = 0; i < AllAvaibleBoots.Count; i++) {
			
			// Prefabs at positions 0 to 31 of the loaded array go to the normal carousel and later
			// ones to the special carousel; an item whose Store flag is 1 has been bought and is
			// left out of both.
			if(i <=31 && ObscuredPrefs.GetInt (AllAvaibleBoots[i].GetComponent<SuperBall>().TextureName + "Store") == 0){
				AvaibleBoots_NORMAL.Add(AllAvaibleBoots[i]);
			}
			if(i >31 && ObscuredPrefs.GetInt (AllAvaibleBoots[i].GetComponent<SuperBall>().TextureName + "Store") == 0){
				AvaibleBoots_SPECIAL.Add(AllAvaibleBoots[i]);
			}
		}
	

		// CurrenINT is still its default 0 here, so this hides the normal slot's feature label
		// before anything is shown.
		Special_Ball_Text[CurrenINT].gameObject.SetActive(false);
		Special_Ball_Text[CurrenINT].text = string.Empty;


		if(AvaibleBoots_NORMAL.Count >0){
			CurrenINT = 0;
			Debug.Log(AvaibleBoots_NORMAL[Boots_Int[CurrenINT]].GetComponent<SuperBall>().TextureName);
			// The texture is looked up by the prefab's TextureName under Resources/Boots and
			// assigned to the slot's material.
			ChangeBootsMaterial[CurrenINT].SetTexture("_MainTex", Resources.Load("Boots/" + AvaibleBoots_NORMAL[Boots_Int[CurrenINT]].GetComponent<SuperBall>().TextureName) as Texture);

			// MoneyBuyBool chooses which price label is visible; the other is hidden so only one
			// currency shows for the slot.
			if(AvaibleBoots_NORMAL[Boots_Int[CurrenINT]].GetComponent<SuperBall>().MoneyBuyBool){
				Gold_Price_Text[CurrenINT].gameObject.SetActive(false);
				Money_Price_Text[CurrenINT].gameObject.SetActive(true);
				Money_Price_Text[CurrenINT].text = AvaibleBoots_NORMAL[Boots_Int[CurrenINT]].GetComponent<SuperBall>().Price.ToString("");
			}
			else{
				Money_Price_Text[CurrenINT].gameObject.SetActive(false);
				Gold_Price_Text[CurrenINT].gameObject.SetActive(true);
				Gold_Price_Text[CurrenINT].text = AvaibleBoots_NORMAL[Boots_Int[CurrenINT]].GetComponent<SuperBall>().Price.ToString("");
			}

			Special_Ball_Text[CurrenINT].gameObject.SetActive(false);
			Special_Ball_Text[CurrenINT].text = string.Empty;

			// Feature names are appended in a fixed order, with a comma before each one after the
			// first; a ball with all three flags reads "EXTRA MULTIPLIER, BONUS POINTS, EXTRA
			// TIME", and one with none leaves the label hidden and empty.
			if(AvaibleBoots_NORMAL[Boots_Int[CurrenINT]].GetComponent<SuperBall>().MultiplierBool){
				Special_Ball_Text[CurrenINT].gameObject.SetActive(true);
				Special_Ball_Text[CurrenINT].text += ("EXTRA MULTIPLIER");
			}
			if(AvaibleBoots_NORMAL[Boots_Int[CurrenINT]].GetComponent<SuperBall>().BonusPointsBall){
				Special_Ball_Text[CurrenINT].gameObject.SetActive(true);
				if(Special_Ball_Text[CurrenINT].text == string.Empty){
					Special_Ball_Text[CurrenINT].text += ("BONUS POINTS");
				}
				else{
					Special_Ball_Text[CurrenINT].text += (", BONUS POINTS");
				}
			}
			if(AvaibleBoots_NORMAL[Boots_Int[CurrenINT]].GetComponent<SuperBall>().TimeBallBool){
				Special_Ball_Text[CurrenINT].gameObject.SetActive(true);
				if(Special_Ball_Text[CurrenINT].text == string.Empty){
					Special_Ball_Text[CurrenINT].text += ("EXTRA TIME");
				}
				else{
					Special_Ball_Text[CurrenINT].text += (", EXTRA TIME");
				}
			}
			Ball_Accuracy_Text[0].text = ("Curve: "+(AvaibleBoots_NORMAL[Boots_Int[CurrenINT]].GetComponent<SuperBall>().CurveInt).ToString("") + " %");
			Ball_Power_Text[0].text = ("Power: "+(AvaibleBoots_NORMAL[Boots_Int[CurrenINT]].GetComponent<SuperBall>().Speed).ToString("") + " %");


		}





		// Same display steps for slot 1, reading the special list at Boots_Int[1].
		if(AvaibleBoots_SPECIAL.Count>0){
			CurrenINT = 1;

			ChangeBootsMaterial[CurrenINT].SetTexture("_MainTex", Resources.Load("Boots/" + AvaibleBoots_SPECIAL[Boots_Int[CurrenINT]].GetComponent<SuperBall>().TextureName) as Texture);

			Special_Ball_Text[CurrenINT].gameObject.SetActive(false);
			Special_Ball_Text[CurrenINT].text = string.Empty;

			if(AvaibleBoots_SPECIAL[Boots_Int[CurrenINT]].GetComponent<SuperBall>().MoneyBuyBool){
				Gold_Price_Text[CurrenINT].gameObject.SetActive(false);
				Money_Price_Text[CurrenINT].gameObject.SetActive(true);
				Money_Price_Text[CurrenINT].text = AvaibleBoots_SPECIAL[Boots_Int[CurrenINT]].GetComponent<SuperBall>().Price.ToString("");
			}
			else{
				Money_Price_Text[CurrenINT].gameObject.SetActive(false);
				Gold_Price_Text[CurrenINT].gameObject.SetActive(true);
				Gold_Price_Text[CurrenINT].text = AvaibleBoots_SPECIAL[Boots_Int[CurrenINT]].GetComponent<SuperBall>().Price.ToString("");
			}
			
			if(AvaibleBoots_SPECIAL[Boots_Int[CurrenINT]].GetComponent<SuperBall>().MultiplierBool){
				Special_Ball_Text[CurrenINT].gameObject.SetActive(true);
				Special_Ball_Text[CurrenINT].text += ("EXTRA MULTIPLIER");
			}
			if(AvaibleBoots_SPECIAL[Boots_Int[CurrenINT]].GetComponent<SuperBall>().BonusPointsBall){
				Special_Ball_Text[CurrenINT].gameObject.SetActive(true);
				if(Special_Ball_Text[CurrenINT].text == string.Empty){
					Special_Ball_Text[CurrenINT].text += ("BONUS POINTS");
				}
				else{
					Special_Ball_Text[CurrenINT].text += (", BONUS POINTS");
				}
			}
			if(AvaibleBoots_SPECIAL[Boots_Int[CurrenINT]].GetComponent<SuperBall>().TimeBallBool){
				Special_Ball_Text[CurrenINT].gameObject.SetActive(true);
				if(Special_Ball_Text[CurrenINT].text == string.Empty){
					Special_Ball_Text[CurrenINT].text += ("EXTRA TIME");
				}
				else{
					Special_Ball_Text[CurrenINT].text += (", EXTRA TIME");
				}
			}
			Ball_Accuracy_Text[1].text = ("Curve: "+(AvaibleBoots_SPECIAL[Boots_Int[CurrenINT]].GetComponent<SuperBall>().CurveInt).ToString("") + " %");
			Ball_Power_Text[1].text = ("Power: "+(AvaibleBoots_SPECIAL[Boots_Int[CurrenINT]].GetComponent<SuperBall>().Speed).ToString("") + " %");
		}

	}

	/// <summary>
	/// UI entry point: ListInt 0 steps the normal carousel back, 1 the special one; other values
	/// only change CurrenINT.
	/// </summary>
	public void SwipeL(int ListInt){
		CurrenINT = ListInt;
		if(ListInt == 0){
			SwipeLeft(AvaibleBoots_NORMAL);
		}
		if(ListInt == 1){
			SwipeLeft(AvaibleBoots_SPECIAL);
		}
	}
	public void SwipeR(int ListInt){
		CurrenINT = ListInt;
		if(ListInt == 0){
			SwipeRight(AvaibleBoots_NORMAL);
		}
		if(ListInt == 1){
			SwipeRight(AvaibleBoots_SPECIAL);
		}
	}

	/// <summary>
	/// Moves one step back with wrap-around: at index 0 it goes to Count - 1, so 0 becomes 4 in a
	/// five-item list, then redraws texture, stats, feature label and price for the slot.
	/// </summary>
	private void SwipeLeft(List<GameObject> SwipeList){
		if(SwipeList.Count >0){
		Boots_Int[CurrenINT] --;
		if(Boots_Int[CurrenINT] < 0){
			Boots_Int[CurrenINT] = SwipeList.Count -1;

		}



		Special_Ball_Text[CurrenINT].gameObject.SetActive(false);
		Special_Ball_Text[CurrenINT].text = string.Empty;


		ChangeBootsMaterial[CurrenINT].SetTexture("_MainTex", Resources.Load("Boots/" + SwipeList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().TextureName) as Texture);

		Ball_Accuracy_Text[CurrenINT].text = ("Curve: "+(SwipeList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().CurveInt).ToString("") + " %");
		Ball_Power_Text[CurrenINT].text = ("Power: "+(SwipeList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().Speed).ToString("") + " %");



		if(SwipeList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().MultiplierBool){
			Special_Ball_Text[CurrenINT].gameObject.SetActive(true);
			Special_Ball_Text[CurrenINT].text += ("EXTRA MULTIPLIER");
		}
		if(SwipeList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().BonusPointsBall){
			Special_Ball_Text[CurrenINT].gameObject.SetActive(true);
			if(Special_Ball_Text[CurrenINT].text == string.Empty){
				Special_Ball_Text[CurrenINT].text += ("BONUS POINTS");
			}
			else{
				Special_Ball_Text[CurrenINT].text += (", BONUS POINTS");
			}
		}
		if(SwipeList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().TimeBallBool){
			Special_Ball_Text[CurrenINT].gameObject.SetActive(true);
			if(Special_Ball_Text[CurrenINT].text == string.Empty){
				Special_Ball_Text[CurrenINT].text += ("EXTRA TIME");
			}
			else{
				Special_Ball_Text[CurrenINT].text += (", EXTRA TIME");
			}
		}

		if(SwipeList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().MoneyBuyBool){
			Gold_Price_Text[CurrenINT].gameObject.SetActive(false);
			Money_Price_Text[CurrenINT].gameObject.SetActive(true);
			Money_Price_Text[CurrenINT].text = SwipeList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().Price.ToString("");
		}
		else{
			Money_Price_Text[CurrenINT].gameObject.SetActive(false);
			Gold_Price_Text[CurrenINT].gameObject.SetActive(true);
			Gold_Price_Text[CurrenINT].text = SwipeList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().Price.ToString("");
		}
		}
		else{
			Gold_Price_Text[CurrenINT].gameObject.SetActive(false);
			CLothGO[CurrenINT].SetActive(false);
		}
	}
	/// <summary>
	/// Mirror of SwipeLeft: steps forward and wraps past the last index back to 0, so 4 becomes 0
	/// in a five-item list.
	/// </summary>
	private void SwipeRight(List<GameObject> SwipeList){
		if(SwipeList.Count >0){
			Boots_Int[CurrenINT] ++;
			if(Boots_Int[CurrenINT] > SwipeList.Count-1){
				Boots_Int[CurrenINT] = 0;
				
			}
			ChangeBootsMaterial[CurrenINT].SetTexture("_MainTex", Resources.Load("Boots/" + SwipeList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().TextureName) as Texture);

			Ball_Accuracy_Text[CurrenINT].text = ("Curve: "+(SwipeList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().CurveInt).ToString("") + " %");
			Ball_Power_Text[CurrenINT].text = ("Power: "+(SwipeList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().Speed).ToString("") + " %");




			Special_Ball_Text[CurrenINT].gameObject.SetActive(false);
			Special_Ball_Text[CurrenINT].text = string.Empty;
			
			if(SwipeList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().MultiplierBool){
				Special_Ball_Text[CurrenINT].gameObject.SetActive(true);
				Special_Ball_Text[CurrenINT].text += ("EXTRA MULTIPLIER");
			}
			if(SwipeList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().BonusPointsBall){
				Special_Ball_Text[CurrenINT].gameObject.SetActive(true);
				if(Special_Ball_Text[CurrenINT].text == string.Empty){
					Special_Ball_Text[CurrenINT].text += ("BONUS POINTS");
				}
				else{
					Special_Ball_Text[CurrenINT].text += (", BONUS POINTS");
				}
			}
			if(SwipeList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().TimeBallBool){
				Special_Ball_Text[CurrenINT].gameObject.SetActive(true);
				if(Special_Ball_Text[CurrenINT].text == string.Empty){
					Special_Ball_Text[CurrenINT].text += ("EXTRA TIME");
				}
				else{
					Special_Ball_Text[CurrenINT].text += (", EXTRA TIME");
				}
			}

			if(SwipeList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().MoneyBuyBool){
				Gold_Price_Text[CurrenINT].gameObject.SetActive(false);
				Money_Price_Text[CurrenINT].gameObject.SetActive(true);
				Money_Price_Text[CurrenINT].text = SwipeList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().Price.ToString("");
			}
			else{
				Money_Price_Text[CurrenINT].gameObject.SetActive(false);
				Gold_Price_Text[CurrenINT].gameObject.SetActive(true);
				Gold_Price_Text[CurrenINT].text = SwipeList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().Price.ToString("");
			}


		}
		else{
			Gold_Price_Text[CurrenINT].gameObject.SetActive(false);
			CLothGO[CurrenINT].SetActive(false);
		}
	}

	/// <summary>
	/// UI entry point for buying the item currently shown in slot ListInt (0 normal, 1 special).
	/// </summary>
	public void BuySuperBall(int ListInt){
		CurrenINT = ListInt;
		if(ListInt == 0){
			BuyBootsFunc(AvaibleBoots_NORMAL);
		}
		if(ListInt == 1){
			BuyBootsFunc(AvaibleBoots_SPECIAL);		}
	}
	/// <summary>
	/// Gold items are paid from the "Gold" pref and money items from "Money"; nothing happens when
	/// the stored amount is below Price.
	/// </summary>
	private void BuyBootsFunc(List<GameObject> BuyList){
		if(!BuyList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().MoneyBuyBool){

			if(ObscuredPrefs.GetInt("Gold") >= BuyList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().Price){
				// Marks the item as owned; Start reads this flag to keep it out of the carousels
				// next time.
				ObscuredPrefs.SetInt(BuyList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().TextureName + "Store", 1);	
				Global_Gold_GO.GetComponent<GlobalGoldScript>().CalcGold(BuyList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().Price);



				string PlayerDLString = BuyList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().TextureName;
				// Strips every non-digit from the texture name, so "Boots12" gives 12, which here
				// is only logged; int.Parse throws a FormatException if the name holds no digits.
				string IntPlayerDLInt =	System.Text.RegularExpressions.Regex.Replace(PlayerDLString, "[^0-9]", "");

				int D_Int = 0;
				D_Int = int.Parse(IntPlayerDLInt);

				Debug.Log("TEST BUY : "+D_Int.ToString(""));
				YourBootses.Clear();
				EarnedBootses.Clear();
				// After removal the same index names the next item; SwipeRight then SwipeLeft
				// steps out and back, which redraws the slot and pulls an index now past the end
				// back into range: buying index 2 of 3 leaves index 2 in a two-item list, Right
				// wraps it to 0 and Left wraps it to 1. If the list is now empty, both calls hide
				// the slot instead.
				BuyList.RemoveAt(Boots_Int[CurrenINT]);
				SwipeRight(BuyList);
				SwipeLeft(BuyList);
				gameObject.GetComponent<PlaySingleSound>().PlaySound();
			}
		}
		else{
			
			if(ObscuredPrefs.GetInt("Money") >= BuyList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().Price){
				ObscuredPrefs.SetInt(BuyList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().TextureName + "Store", 1);	
				Global_Money_GO.GetComponent<globalMoney>().CalcMoney(BuyList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().Price);
				// Rebuilds the names "Boots0" to "Boots(N-1)" for all N loaded prefabs and keeps
				// those whose Store flag is 1, which includes the item flagged just above.
				for(int i=0; i < AllAvaibleBoots.Count; i++){
					YourBootses.Add("Boots"+(i).ToString(""));
					if(ObscuredPrefs.GetInt (YourBootses[i] + "Store") == 1 ){
						EarnedBootses.Add(YourBootses[i] );
					}
				}
				
				// Saves the bought item's position among owned boots as "Boots": with Boots0 and
				// Boots3 owned, buying an item whose TextureName is Boots5 gives the list Boots0,
				// Boots3, Boots5 and stores 2.
				for(int i=0; i<EarnedBootses.Count; i++){
					if(EarnedBootses[i] + "Store" == BuyList[Boots_Int[CurrenINT]].GetComponent<SuperBall>().TextureName + "Store" ){
						ObscuredPrefs.SetInt("Boots", i);
					}
				}

				YourBootses.Clear();
				EarnedBootses.Clear();
				BuyList.RemoveAt(Boots_Int[CurrenINT]);
				SwipeRight(BuyList);
				SwipeLeft(BuyList);
				gameObject.GetComponent<PlaySingleSound>().PlaySound();
			}
		}
	}
}
