/*
 * Reveals reward cards one per ShowCards call, using CardsToCollectInt as the index into both
 * Cards and CardSprites. Once every card is shown, the reward panel object is switched off, and
 * ResetCardCounter starts the sequence over.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CardsThatYouCollect : MonoBehaviour {
    public int CardsToCollectInt;
    public List<GameObject> Cards;
    public List<Sprite> CardSprites;
    public GameObject RewardPanelDeactivateGO;

    public void ResetCardCounter()
    {
        CardsToCollectInt = 0;
    }

    public void ShowCards()
    {
        Cards[CardsToCollectInt].SetActive(true);
        Cards[CardsToCollectInt].GetComponent<Image>().sprite = CardSprites[CardsToCollectInt];

        CardsToCollectInt ++;
        if (CardsToCollectInt >= Cards.Count)
        {
            RewardPanelDeactivateGO.SetActive(false);
        }
    }
}
