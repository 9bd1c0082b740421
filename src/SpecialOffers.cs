/*
 * Picks which special offer to show. While the NewDayInt2 flag reads 0, it advances the stored
 * offer index cyclically and sets the flag to 1. It then shows that offer, or, if the offer was
 * bought, hides it and every border and shows the sold-out object.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class SpecialOffers : MonoBehaviour
{
    public List<GameObject> SpecialOfferList = new List<GameObject>();
    public GameObject[] SpecialOfferBoder;
    public GameObject SoldOutGO;

    void Start()
    {
        if (ObscuredPrefs.GetInt("NewDayInt2") == 0)
        {
            int a = ObscuredPrefs.GetInt("SpecialOffer");
            ObscuredPrefs.SetInt("NewDayInt2", 1);

            a++;
            // With three offers, a stored index of 2 becomes 3, which wraps to 0.
            if (a > SpecialOfferList.Count - 1)
            {
                a = 0;
            }

            ObscuredPrefs.SetInt("SpecialOffer", a);         
        }

        if (ObscuredPrefs.GetInt("NewDayInt2") == 1)
        {
            // The purchase key is the prefix plus the index; for example, index 1 reads
            // Purchased_SpecialOffer1.
            if (ObscuredPrefs.GetInt("Purchased_SpecialOffer" + ObscuredPrefs.GetInt("SpecialOffer").ToString()) == 1)
            {
                SpecialOfferList[ObscuredPrefs.GetInt("SpecialOffer")].SetActive(false);

                for (int i = 0; i < SpecialOfferBoder.Length; i++)
                {
                    SpecialOfferBoder[i].SetActive(false);
                }
                                
                SoldOutGO.SetActive(true);
            }
            else
            {
                SpecialOfferList[ObscuredPrefs.GetInt("SpecialOffer")].SetActive(true);
            }
        }
    }
}
