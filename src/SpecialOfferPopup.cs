/*
 * Shows one special offer at a time, drawn from the offers whose saved preference still reads 0,
 * and lets the player page through them with wrap-around. StartSpecial and ReShowIt rebuild the
 * list of available borders. Start only checks whether any offer is left and hides the popup if
 * none is. SwipeInt indexes the rebuilt list.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SpecialOfferPopup : MonoBehaviour {



public GameObject BorderGameObject;



/// <summary>
/// Preference keys, each paired with the entry of SpecialOfferBorders at the same index.
/// </summary>
public List <string> SpecialOffersObscuredPrefs = new List<string>();





/// <summary>
/// Holds 1 to n, one entry per available offer; the paging code uses only its size.
/// </summary>
public List <int> AvaibleSpecialOffersID = new List<int>();
public int PopupInt;

public GameObject BtnLeftGO;
public GameObject BtnRightGO;



public GameObject ALlSpecialOfferGOBorder;

public List <GameObject> SpecialOfferBorders = new List<GameObject>();

public List <GameObject> NewAvaibleSpecialOfferBorders = new List<GameObject>();


public int SwipeInt;


public void StartSpecial()
{


		NewAvaibleSpecialOfferBorders.Clear();
		AvaibleSpecialOffersID.Clear();
		PopupInt = 0;

		for (int i = 0; i<  SpecialOffersObscuredPrefs.Count; i++) 
		{
			// An offer counts as available while its key reads 0.
			if (ObscuredPrefs.GetInt(SpecialOffersObscuredPrefs[i]) == 0)
				{

						NewAvaibleSpecialOfferBorders.Add(SpecialOfferBorders[i]);

					PopupInt++;

										AvaibleSpecialOffersID.Add(PopupInt);


				}
		
		
		}


		
		if (PopupInt > 0)
		{  
				ALlSpecialOfferGOBorder.SetActive(true);
				 
						// Only the first available offer is shown at first.
						NewAvaibleSpecialOfferBorders[0].SetActive(true);
				}
		else
		{
gameObject.SetActive(false);
		}



    
}

	// Use this for initialization
	void Start () 
	{

		for (int i = 0; i<  SpecialOffersObscuredPrefs.Count; i++) 
		{
			if (ObscuredPrefs.GetInt(SpecialOffersObscuredPrefs[i]) == 0)
				{
					PopupInt++;
				}
		
		
		}


		if (PopupInt > 0)
		{ 
		
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
	



	/// <summary>
	/// Clears the SpecialOfferBorder flag that ReShowIt sets.
	/// </summary>
	void OnApplicationQuit()
 {
		ObscuredPrefs.SetInt("SpecialOfferBorder", 0);
}


public void ReShowIt()
{


	// All borders are hidden first, so only the first available one is left visible.
	for (int i = 0; i<  SpecialOfferBorders.Count; i++) 
		{	
				SpecialOfferBorders[i].SetActive(false);
		}


		NewAvaibleSpecialOfferBorders.Clear();
		AvaibleSpecialOffersID.Clear();
		PopupInt = 0;

		for (int i = 0; i<  SpecialOffersObscuredPrefs.Count; i++) 
		{
			if (ObscuredPrefs.GetInt(SpecialOffersObscuredPrefs[i]) == 0)
				{

						NewAvaibleSpecialOfferBorders.Add(SpecialOfferBorders[i]);

					PopupInt++;

										AvaibleSpecialOffersID.Add(PopupInt);

				}
		
		
		}


		if (PopupInt > 0)
		{ 
      
			    int A1 = ObscuredPrefs.GetInt("SpecialOfferBorder");

						NewAvaibleSpecialOfferBorders[0].SetActive(true);

								ObscuredPrefs.SetInt("SpecialOfferBorder", 1);
		
		}
		else
		{
			BorderGameObject.SetActive(false);
			gameObject.SetActive(false);
		}



		// With one offer or none, the paging buttons are hidden.
		if (AvaibleSpecialOffersID.Count <= 1)
		{
			BtnLeftGO.SetActive(false);
			BtnRightGO.SetActive(false);
		}

			if (AvaibleSpecialOffersID.Count == 0)
		{
			ALlSpecialOfferGOBorder.SetActive(false);

		}
}



public void SwapRight()
{

    	if (AvaibleSpecialOffersID.Count > 1)
		{

				SwipeInt++;

			// Past the last index it wraps to 0, so with 3 offers an index of 2 becomes 0.
			if (SwipeInt > (AvaibleSpecialOffersID.Count -1) )
			{
					SwipeInt = 0;
			}






						for (int i = 0; i<  NewAvaibleSpecialOfferBorders.Count; i++) 
		{
			
					NewAvaibleSpecialOfferBorders[i].SetActive(false);
				

		
		
		}


		NewAvaibleSpecialOfferBorders[SwipeInt].SetActive(true);

}
}

public void SwapLeft()
{

	if (AvaibleSpecialOffersID.Count > 1)
		{

		SwipeInt--;

				// Below 0 it wraps to the last offer, so with 3 offers an index of 0 becomes 2.
				if (SwipeInt <0 )
			{
					SwipeInt = AvaibleSpecialOffersID.Count - 1;
			}



						for (int i = 0; i<  NewAvaibleSpecialOfferBorders.Count; i++) 
		{
			
											NewAvaibleSpecialOfferBorders[i].SetActive(false);

		
		
		}





		NewAvaibleSpecialOfferBorders[SwipeInt].SetActive(true);



				    }
}








}
