/*
 * Runs a three-slot card shop: it picks which cards are on offer, prices them, shows their
 * progress and sells single copies for gold. RecalcStart either rolls a new selection or reuses
 * the stored one. A new selection calls CalcCard three times to save card names under ShopCards1
 * to ShopCards3 and resets each slot's purchase count to 1. Either way it then loads each prefab
 * and passes it to CalcGoldPrice, which fills the slot's widgets and the shared ShowUp view and
 * leaves the price in GoldCost. BuyACard calls CalcGoldPrice to get that price and again
 * afterwards to redraw.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using CodeStage.AntiCheat.ObscuredTypes;


public class ShopCards : MonoBehaviour {

    /// <summary>
    /// Zero-based row into the PercentageChance lists, recomputed by CalcCard from the stored
    /// MyLevel; a value set in the inspector is overwritten there.
    /// </summary>
    public int levelInt;

    public GameObject PlaceHolder1GO, PlaceHolder2GO, PlaceHolder3GO;

    public GameObject SoldOut1Deactivate, SoldOut2GODeactivate, SoldOut3GODeactivate, SoldOut1GO, SoldOut2GO, SoldOut3GO;

    /// <summary>
    /// Candidate pools per rarity. CalcCard removes maxed-out cards and every picked card from
    /// them, so they shrink for the lifetime of this component and one refresh never offers the
    /// same card twice.
    /// </summary>
    public List<GameObject> AllCommons, AllRares, AllEpics, AllLegendary;


    /// <summary>
    /// Weights per rarity, indexed by levelInt, so each list needs an entry for every level the
    /// player can reach. They are relative weights and need not add up to 100.
    /// </summary>
    public List<float> PercentageChanceCommon, PercentageChanceRare, PercentageChanceEpic, PercentageChanceLegendary;
    
    /// <summary>
    /// Suffix of the ShopCards key that CalcCard writes; RecalcStart zeroes it so three calls write
    /// keys 1, 2 and 3.
    /// </summary>
    int CardCounter;
    public Sprite GreenArrow, GreenBar, BlueArrow, BlueBar;

    int RndCardGetInt;

    public GameObject Card1_InStore, Card2_InStore, Card3_InStore;

    public Text Card1_InStore_Price_Text, Card2_InStore_Price_Text, Card3_InStore_Price_Text;

    public Image Card1_Bar, Card2_Bar, Card3_Bar, Card1_Arrow, Card2_Arrow, Card3_Arrow;

    public Text Card1_CardCounter_Text, Card2_CardCounter_Text, Card3_CardCounter_Text;

    public Text Card1_Level_Text, Card2_Level_Text, Card3_Level_Text;

    public Text Card1_Name, Card2_Name, Card3_Name;

    /// <summary>
    /// Price of the slot last passed to CalcGoldPrice; BuyACard reads it straight after calling
    /// CalcGoldPrice.
    /// </summary>
    int GoldCost;
    public Text GoldText;

    public CardLevelCheck cardlevelScript;
    public LoadAllCards loadAllCardsScript;

    public Image ShowUp_PlayerCardImg;
    public Text ShowUp_Card_InStore_Price_Text;
    public Image ShowUp_Card_Bar, ShowUp_Card_Arrow;
    public Text ShowUp_CardCounter_Text, ShowUp_Level_Text, ShowUp_Name;

    public ShopBtn shopbtnScript;

    public GameObject CompleteBorderGO;
    public Text CompleteCardsLeftText;

    public PlaySingleSound beepSoundGO;
    public GameObject NotEnouhgGoldGO;

    /// <summary>
    /// Full width of a progress bar, taken from Card1_Bar in Start and used as the 100% width for
    /// all three slots.
    /// </summary>
    float StartArrowSizeF;

    public DeactivateMainSwiping deachtive_swipingScript;

    /// <summary>
    /// Picks one card for the next slot: drops maxed-out cards from the pools, rolls a rarity by
    /// the level's weights, and saves the picked card's name under ShopCards plus the incremented
    /// CardCounter.
    /// </summary>
    void CalcCard(){
        
        CardCounter += 1;

        // MyLevel starts at 1; subtracting 1 and clamping at 0 turns it into a list index, so an
        // unset level of 0 also uses the first row.
        levelInt = ObscuredPrefs.GetInt("MyLevel");
        levelInt -= 1;
        if (levelInt < 0) {
            levelInt = 0;
        }

        float RndCardGetFloat;

        // Drops cards whose stats report the maximum reached. Decrementing i after RemoveAt makes
        // the loop re-check the element that slid into the removed position; the same pattern
        // repeats for the other three pools.
        for (int i = 0; i < AllCommons.Count; i++) {

            cardlevelScript.LoadAllCardJustCardInfos(AllCommons[i]);

            if (cardlevelScript.MaximumReachedInt == 1) {
                AllCommons.RemoveAt(i);
                i--;
            }
        }

        for (int i = 0; i < AllRares.Count; i++) {

            cardlevelScript.LoadAllCardJustCardInfos(AllRares[i]);

            if (cardlevelScript.MaximumReachedInt == 1) {
                AllRares.RemoveAt(i);
                i--;
            }
        }

        for (int i = 0; i < AllEpics.Count; i++) {

            cardlevelScript.LoadAllCardJustCardInfos(AllEpics[i]);

            if (cardlevelScript.MaximumReachedInt == 1) {
                AllEpics.RemoveAt(i);
                i--;
            }
        }

        for (int i = 0; i < AllLegendary.Count; i++) {

            cardlevelScript.LoadAllCardJustCardInfos(AllLegendary[i]);

            if (cardlevelScript.MaximumReachedInt == 1) {
                AllLegendary.RemoveAt(i);
                i--;
            }
        }

        // A rarity with no card left to offer weighs nothing, so the roll never lands on an empty
        // list.
        float CommonWeight = AllCommons.Count > 0 ? PercentageChanceCommon[levelInt] : 0;
        float RareWeight = AllRares.Count > 0 ? PercentageChanceRare[levelInt] : 0;
        float EpicWeight = AllEpics.Count > 0 ? PercentageChanceEpic[levelInt] : 0;
        float LegendaryWeight = AllLegendary.Count > 0 ? PercentageChanceLegendary[levelInt] : 0;
        // Weighted roll on cumulative bands. With weights 60, 25, 10 and 5 the sum is 100; a roll
        // of 72 is above 60 and at most 85, so a rare card is picked.
        float RndNumberMax = (CommonWeight + RareWeight + EpicWeight + LegendaryWeight);

        // Float Range gives a value from 0 to RndNumberMax*100, and dividing by 100 brings it back
        // to the range 0 to RndNumberMax.
        RndCardGetFloat = UnityEngine.Random.Range(00f, (RndNumberMax*100)) / 100;

        // The four bands follow each other on the cumulative weights, so at most one branch runs.
        // Each picks a uniform index in its pool, saves that card's name and removes it from the
        // pool.
        if(RndCardGetFloat <= CommonWeight){
            RndCardGetInt = UnityEngine.Random.Range(0, AllCommons.Count);
            ObscuredPrefs.SetString("ShopCards" + CardCounter, AllCommons[RndCardGetInt].name);
            AllCommons.RemoveAt(RndCardGetInt);
        }

        if (RndCardGetFloat > CommonWeight &&  RndCardGetFloat <= (CommonWeight + RareWeight)) {
            RndCardGetInt = UnityEngine.Random.Range(0, AllRares.Count);
            ObscuredPrefs.SetString("ShopCards" + CardCounter, AllRares[RndCardGetInt].name);
            AllRares.RemoveAt(RndCardGetInt);
        }

        if (RndCardGetFloat > (CommonWeight + RareWeight) && RndCardGetFloat <= (CommonWeight + RareWeight + EpicWeight)) {
            RndCardGetInt = UnityEngine.Random.Range(0, AllEpics.Count);
            ObscuredPrefs.SetString("ShopCards" + CardCounter, AllEpics[RndCardGetInt].name);
            AllEpics.RemoveAt(RndCardGetInt);

        }

        // Everything above the epic band falls to legendary, including a roll at the very top of
        // the range.
        if (RndCardGetFloat > (CommonWeight + RareWeight + EpicWeight)) {
            RndCardGetInt = UnityEngine.Random.Range(0, AllLegendary.Count);
            ObscuredPrefs.SetString("ShopCards" + CardCounter, AllLegendary[RndCardGetInt].name);
            AllLegendary.RemoveAt(RndCardGetInt);
        }

    }

    /// <summary>
    /// Redraws one slot, 1 to 3, from its current prefab; any other number does nothing.
    /// </summary>
    public void ShowCardInStore(int CardNumber){

        if (CardNumber == 1) {
            CalcGoldPrice(Card1_InStore, CardNumber);
        }
        if (CardNumber == 2) {

            CalcGoldPrice(Card2_InStore, CardNumber);
        }
        if (CardNumber == 3) {
            CalcGoldPrice(Card3_InStore, CardNumber);
        }

    }

    /// <summary>
    /// Sells one copy of the card in slot 1 to 3 for GoldCost gold, saves the new gold and purchase
    /// count, and redraws the slot.
    /// </summary>
    public void BuyACard(int CardNumber){

        // BuyInt is the saved purchase count of this slot, the same value the price is based on.
        int GoldMaster = ObscuredPrefs.GetInt("Gold");
        int BuyInt = ObscuredPrefs.GetInt("Purchased_Cards" + CardNumber);

        if (CardNumber == 1) {
            // Sets GoldCost from the current count. Example: a rare card with count 3 costs 60;
            // with 100 gold the player keeps 40, the count becomes 4 and the redraw shows 80.
            CalcGoldPrice(Card1_InStore, CardNumber);

            // Having exactly the price is enough to buy.
            if (GoldCost <= GoldMaster) {
                GoldMaster = GoldMaster - GoldCost;

                ObscuredPrefs.SetInt("Gold", GoldMaster);
                    


                // The per-slot count drives both the price and the sold-out cap, so each purchase
                // raises the next price.
                BuyInt += 1; 

                ObscuredPrefs.SetInt("Purchased_Cards" + CardNumber, BuyInt);


                // Adds one copy to the player's card through the level script.
                cardlevelScript.Upgrade_Just_CardInt(Card1_InStore, 1);

                GoldText.text = GoldMaster.ToString();
                // Redraws with the new count, which also shows the sold-out state once the cap is
                // reached.
                CalcGoldPrice(Card1_InStore, CardNumber);

                loadAllCardsScript.DontCalcItAgain2 = false;
            }
            else {
                // Not enough gold: nothing is saved; the warning panel opens and a beep plays.
                NotEnouhgGoldGO.SetActive(true);
                beepSoundGO.PlaySound();
            }
            

        }

        // Slots 2 and 3 upgrade the card before raising the count; both are saved before the
        // redraw, so the order gives the same result as slot 1.
        if (CardNumber == 2) {
            CalcGoldPrice(Card2_InStore, CardNumber);

            if (GoldCost <= GoldMaster) {
                GoldMaster = GoldMaster - GoldCost;
                ObscuredPrefs.SetInt("Gold", GoldMaster );

                cardlevelScript.Upgrade_Just_CardInt(Card2_InStore, 1);

                BuyInt += 1;

                ObscuredPrefs.SetInt("Purchased_Cards" + CardNumber, BuyInt);

                GoldText.text = GoldMaster.ToString();
                CalcGoldPrice(Card2_InStore, CardNumber);

                loadAllCardsScript.DontCalcItAgain2 = false;
            }
            else {
                NotEnouhgGoldGO.SetActive(true);
                beepSoundGO.PlaySound();
            }
        }

        if (CardNumber == 3) {
            CalcGoldPrice(Card3_InStore, CardNumber);

            if (GoldCost <= GoldMaster) {
                GoldMaster = GoldMaster - GoldCost;
                ObscuredPrefs.SetInt("Gold", GoldMaster );

                cardlevelScript.Upgrade_Just_CardInt(Card3_InStore, 1);


                BuyInt += 1;

                ObscuredPrefs.SetInt("Purchased_Cards" + CardNumber, BuyInt);

                GoldText.text = GoldMaster.ToString();
                CalcGoldPrice(Card3_InStore, CardNumber);

                loadAllCardsScript.DontCalcItAgain2 = false;
            }
            else {
                NotEnouhgGoldGO.SetActive(true);
                beepSoundGO.PlaySound();
            }
        }
    }

    /// <summary>
    /// Fills one slot's name, level, progress bar, sold-out state and price, mirrors them into the
    /// shared ShowUp view, and leaves the price in GoldCost.
    /// </summary>
    void CalcGoldPrice(GameObject CardGO, int CardNumber){

        // The count is read once, before any branch, so every cap and price below uses the saved
        // value.
        int BuyInt = ObscuredPrefs.GetInt("Purchased_Cards" + CardNumber);

        // Loads the card's stats into cardlevelScript; CardsInt, CurrentLevelInt and
        // Card_To_Upgrade below come from this call.
        cardlevelScript.LoadAllCardJustCardInfos(CardGO);

        if (CardNumber == 1) {

            Card1_Name.text = CardGO.GetComponent<PlayerInfo>().Name;
            ShowUp_Name.text = CardGO.GetComponent<PlayerInfo>().Name;

            // Records which slot the ShowUp view describes; whichever slot is drawn last decides
            // it.
            shopbtnScript.ShopCardInt = 1;

            // A CardsInt of 0 means the player owns no copy yet, so no level is shown.
            if(cardlevelScript.CardsInt != 0) {
                Card1_Level_Text.text = "Level " + cardlevelScript.CurrentLevelInt.ToString();
                Card1_CardCounter_Text.text = cardlevelScript.CardsInt + "/" + cardlevelScript.Card_To_Upgrade;
            }
            else {
                Card1_Level_Text.text = "-";
                Card1_CardCounter_Text.text = "UNLOCK NOW";
            }

            ShowUp_Level_Text.text = Card1_Level_Text.text;
            ShowUp_CardCounter_Text.text = Card1_CardCounter_Text.text;

            // Bar width grows per owned card. With a full width of 200 and 10 cards needed, 4
            // cards give 80 and a blue bar; 12 cards give 240, which is clamped to 200 and turns
            // green.
            float ArrowSizeChangeFloat = StartArrowSizeF / cardlevelScript.Card_To_Upgrade;

            Card1_Bar.rectTransform.sizeDelta = new Vector2((ArrowSizeChangeFloat*cardlevelScript.CardsInt), Card1_Bar.rectTransform.sizeDelta.y);

            if(Card1_Bar.rectTransform.sizeDelta.x >= StartArrowSizeF) {
                Card1_Bar.sprite = GreenBar;
                Card1_Arrow.sprite = GreenArrow;
                Card1_Bar.rectTransform.sizeDelta = new Vector2(StartArrowSizeF, Card1_Bar.rectTransform.sizeDelta.y);
            }
            else {
                Card1_Bar.sprite = BlueBar;
                Card1_Arrow.sprite = BlueArrow;
            }

            ShowUp_Card_Arrow.sprite = Card1_Arrow.sprite;
            ShowUp_Card_Bar.sprite = Card1_Bar.sprite;

            // Sold-out caps are 100 common, 50 rare, 10 epic and 3 legendary purchases. At the cap
            // the slot's image and button are switched off, the sold-out marker is shown, the
            // complete border hides and scrolling is turned back on. CompleteCardsLeftText is
            // shared, so it shows the slot drawn last.
            if (Card1_InStore.GetComponent<PlayerInfo>().CommonBool) {
                if (BuyInt >= 100) {
                    PlaceHolder1GO.GetComponent<Image>().enabled = false;
                    PlaceHolder1GO.GetComponent<Button>().interactable = false;
                    SoldOut1Deactivate.SetActive(false);
                    SoldOut1GO.SetActive(true);
                    CompleteBorderGO.SetActive(false);
                    deachtive_swipingScript.ActivateScrolling();
                }
                CompleteCardsLeftText.text = BuyInt.ToString() + "/100 Cards";
                    
                    
            }

           

            if (Card1_InStore.GetComponent<PlayerInfo>().RareBool) {
                if (BuyInt >= 50) {
                    PlaceHolder1GO.GetComponent<Image>().enabled = false;
                    PlaceHolder1GO.GetComponent<Button>().interactable = false;
                    SoldOut1Deactivate.SetActive(false);
                    SoldOut1GO.SetActive(true);
                    deachtive_swipingScript.ActivateScrolling();
                    CompleteBorderGO.SetActive(false);
                }
                CompleteCardsLeftText.text = BuyInt.ToString() + "/50 Cards";
            }

            if (Card1_InStore.GetComponent<PlayerInfo>().EpicBool) {
                if (BuyInt >= 10) {
                    PlaceHolder1GO.GetComponent<Image>().enabled = false;
                    PlaceHolder1GO.GetComponent<Button>().interactable = false;
                    SoldOut1Deactivate.SetActive(false);
                    SoldOut1GO.SetActive(true);
                    CompleteBorderGO.SetActive(false);
                    deachtive_swipingScript.ActivateScrolling();
                }
                CompleteCardsLeftText.text = BuyInt.ToString() + "/10 Cards";
            }

            if (Card1_InStore.GetComponent<PlayerInfo>().LegendaryBool) {
                if (BuyInt >= 3) {
                    SoldOut1Deactivate.SetActive(false);
                    PlaceHolder1GO.GetComponent<Image>().enabled = false;
                    PlaceHolder1GO.GetComponent<Button>().interactable = false;
                    SoldOut1GO.SetActive(true);
                    deachtive_swipingScript.ActivateScrolling();
                    CompleteBorderGO.SetActive(false);
                }
                CompleteCardsLeftText.text = BuyInt.ToString() + "/3 Cards";
            }

            // Copies the placeholder's sprite, which is why RecalcStart assigns that sprite before
            // calling this method.
            ShowUp_PlayerCardImg.sprite = PlaceHolder1GO.GetComponent<Image>().sprite;
        }
        



        // Slot 2 repeats the slot 1 steps with its own widgets.
        if (CardNumber == 2) {

            Card2_Name.text = CardGO.GetComponent<PlayerInfo>().Name;
            ShowUp_Name.text = CardGO.GetComponent<PlayerInfo>().Name;

            shopbtnScript.ShopCardInt = 2;

            if (cardlevelScript.CardsInt != 0) {
                Card2_Level_Text.text = "Level " + cardlevelScript.CurrentLevelInt.ToString();
                Card2_CardCounter_Text.text = cardlevelScript.CardsInt + "/" + cardlevelScript.Card_To_Upgrade;
            }
            else {
                Card2_Level_Text.text = "-";
                Card2_CardCounter_Text.text = "UNLOCK NOW";
            }

            ShowUp_Level_Text.text = Card2_Level_Text.text;
            ShowUp_CardCounter_Text.text = Card2_CardCounter_Text.text;

            float ArrowSizeChangeFloat = StartArrowSizeF / cardlevelScript.Card_To_Upgrade;

            Card2_Bar.rectTransform.sizeDelta = new Vector2((ArrowSizeChangeFloat * cardlevelScript.CardsInt), Card2_Bar.rectTransform.sizeDelta.y);

            if (Card2_Bar.rectTransform.sizeDelta.x >= StartArrowSizeF) {
                Card2_Bar.sprite = GreenBar;
                Card2_Arrow.sprite = GreenArrow;
                Card2_Bar.rectTransform.sizeDelta = new Vector2(StartArrowSizeF, Card2_Bar.rectTransform.sizeDelta.y);
            }
            else {
                Card2_Bar.sprite = BlueBar;
                Card2_Arrow.sprite = BlueArrow;
            }
            ShowUp_Card_Arrow.sprite = Card2_Arrow.sprite;
            ShowUp_Card_Bar.sprite = Card2_Bar.sprite;

            if (Card2_InStore.GetComponent<PlayerInfo>().CommonBool) {
                if (BuyInt >= 100) {
                    PlaceHolder2GO.GetComponent<Image>().enabled = false;
                    PlaceHolder2GO.GetComponent<Button>().interactable = false;
                    SoldOut2GO.SetActive(true);
                    SoldOut2GODeactivate.SetActive(false);
                    deachtive_swipingScript.ActivateScrolling();
                    CompleteBorderGO.SetActive(false);
                }
                    CompleteCardsLeftText.text = BuyInt.ToString() + "/100 Cards";
            }

            if (Card2_InStore.GetComponent<PlayerInfo>().RareBool) {
                if (BuyInt >= 50) {
                    PlaceHolder2GO.GetComponent<Image>().enabled = false;
                    PlaceHolder2GO.GetComponent<Button>().interactable = false;
                    SoldOut2GO.SetActive(true);
                    SoldOut2GODeactivate.SetActive(false);
                    deachtive_swipingScript.ActivateScrolling();
                    CompleteBorderGO.SetActive(false);
                }
                CompleteCardsLeftText.text = BuyInt.ToString() + "/50 Cards";
            }

            if (Card2_InStore.GetComponent<PlayerInfo>().EpicBool) {
                if (BuyInt >= 10) {
                    PlaceHolder2GO.GetComponent<Image>().enabled = false;
                    PlaceHolder2GO.GetComponent<Button>().interactable = false;
                    SoldOut2GO.SetActive(true);
                    SoldOut2GODeactivate.SetActive(false);
                    deachtive_swipingScript.ActivateScrolling();
                    CompleteBorderGO.SetActive(false);
                }
                CompleteCardsLeftText.text = BuyInt.ToString() + "/10 Cards";
            }

            if (Card2_InStore.GetComponent<PlayerInfo>().LegendaryBool) {
                if (BuyInt >= 3) {
                    PlaceHolder2GO.GetComponent<Image>().enabled = false;
                    PlaceHolder2GO.GetComponent<Button>().interactable = false;
                    SoldOut2GO.SetActive(true);
                    SoldOut2GODeactivate.SetActive(false);
                    deachtive_swipingScript.ActivateScrolling();
                    CompleteBorderGO.SetActive(false);
                }
                CompleteCardsLeftText.text = BuyInt.ToString() + "/3 Cards";
            }
            ShowUp_PlayerCardImg.sprite = PlaceHolder2GO.GetComponent<Image>().sprite;
        }



        // Slot 3 repeats the slot 1 steps with its own widgets.
        if (CardNumber == 3) {

            Card3_Name.text = CardGO.GetComponent<PlayerInfo>().Name;
            ShowUp_Name.text = CardGO.GetComponent<PlayerInfo>().Name;

            shopbtnScript.ShopCardInt = 3;

            if (cardlevelScript.CardsInt != 0) {
                Card3_Level_Text.text = "Level " + cardlevelScript.CurrentLevelInt.ToString();
                Card3_CardCounter_Text.text = cardlevelScript.CardsInt + "/" + cardlevelScript.Card_To_Upgrade;
            }
            else {
                Card3_Level_Text.text = "-";
                Card3_CardCounter_Text.text = "UNLOCK NOW";
            }

            ShowUp_Level_Text.text = Card3_Level_Text.text;
            ShowUp_CardCounter_Text.text = Card3_CardCounter_Text.text;

            float ArrowSizeChangeFloat = StartArrowSizeF / cardlevelScript.Card_To_Upgrade;

            Card3_Bar.rectTransform.sizeDelta = new Vector2((ArrowSizeChangeFloat * cardlevelScript.CardsInt), Card3_Bar.rectTransform.sizeDelta.y);

            if (Card3_Bar.rectTransform.sizeDelta.x >= StartArrowSizeF) {
                Card3_Bar.sprite = GreenBar;
                Card3_Arrow.sprite = GreenArrow;
                Card3_Bar.rectTransform.sizeDelta = new Vector2(StartArrowSizeF, Card3_Bar.rectTransform.sizeDelta.y);
            }
            else {
                Card3_Bar.sprite = BlueBar;
                Card3_Arrow.sprite = BlueArrow;
            }
            ShowUp_Card_Arrow.sprite = Card3_Arrow.sprite;
            ShowUp_Card_Bar.sprite = Card3_Bar.sprite;

            if (Card3_InStore.GetComponent<PlayerInfo>().CommonBool) {
                if (BuyInt >= 100) {
                    PlaceHolder3GO.GetComponent<Image>().enabled = false;
                    PlaceHolder3GO.GetComponent<Button>().interactable = false;
                    SoldOut3GO.SetActive(true);
                    SoldOut3GODeactivate.SetActive(false);
                    deachtive_swipingScript.ActivateScrolling();
                    CompleteBorderGO.SetActive(false);
                }
                    CompleteCardsLeftText.text = BuyInt.ToString() + "/100 Cards";
            }

            if (Card3_InStore.GetComponent<PlayerInfo>().RareBool) {
                if (BuyInt >= 50) {
                    SoldOut3GO.SetActive(true);
                    PlaceHolder3GO.GetComponent<Button>().interactable = false;
                    PlaceHolder3GO.GetComponent<Image>().enabled = false;
                    SoldOut3GODeactivate.SetActive(false);
                    deachtive_swipingScript.ActivateScrolling();
                    CompleteBorderGO.SetActive(false);
                }
                CompleteCardsLeftText.text = BuyInt.ToString() + "/50 Cards";
            }

            if (Card3_InStore.GetComponent<PlayerInfo>().EpicBool) {
                if (BuyInt >= 10) {
                    SoldOut3GO.SetActive(true);
                    PlaceHolder3GO.GetComponent<Image>().enabled = false;
                    PlaceHolder3GO.GetComponent<Button>().interactable = false;
                    SoldOut3GODeactivate.SetActive(false);
                    deachtive_swipingScript.ActivateScrolling();
                    CompleteBorderGO.SetActive(false);
                }
                CompleteCardsLeftText.text = BuyInt.ToString() + "/10 Cards";
            }

            if (Card3_InStore.GetComponent<PlayerInfo>().LegendaryBool) {
                if (BuyInt >= 3) {
                    SoldOut3GO.SetActive(true);
                    PlaceHolder3GO.GetComponent<Image>().enabled = false;
                    PlaceHolder3GO.GetComponent<Button>().interactable = false;
                    SoldOut3GODeactivate.SetActive(false);
                    deachtive_swipingScript.ActivateScrolling();
                    CompleteBorderGO.SetActive(false);
                }
                CompleteCardsLeftText.text = BuyInt.ToString() + "/3 Cards";
            }
            ShowUp_PlayerCardImg.sprite = PlaceHolder3GO.GetComponent<Image>().sprite;
        }

        // Price is the purchase count times a rarity factor: 2 common, 20 rare, 1000 epic, 40000
        // legendary. A refresh sets the count to 1, so a fresh legendary costs 40000 and its
        // second copy 80000.
        if (CardGO.GetComponent<PlayerInfo>().CommonBool) {
            GoldCost = BuyInt * 2;

            if(CardNumber == 1) {
                Card1_InStore_Price_Text.text = GoldCost.ToString();
            }
            if (CardNumber == 2) {
                Card2_InStore_Price_Text.text = GoldCost.ToString();
            }
            if (CardNumber == 3) {
                Card3_InStore_Price_Text.text = GoldCost.ToString();
            }

            ShowUp_Card_InStore_Price_Text.text = GoldCost.ToString();
        }

        if (CardGO.GetComponent<PlayerInfo>().RareBool) {
            GoldCost = BuyInt * 20;

            if (CardNumber == 1) {
                Card1_InStore_Price_Text.text = GoldCost.ToString();
            }
            if (CardNumber == 2) {
                Card2_InStore_Price_Text.text = GoldCost.ToString();
            }
            if (CardNumber == 3) {
                Card3_InStore_Price_Text.text = GoldCost.ToString();
            }

            ShowUp_Card_InStore_Price_Text.text = GoldCost.ToString();
        }

        if (CardGO.GetComponent<PlayerInfo>().EpicBool) {
            GoldCost = BuyInt * 1000;

            if (CardNumber == 1) {
                Card1_InStore_Price_Text.text = GoldCost.ToString();
            }
            if (CardNumber == 2) {
                Card2_InStore_Price_Text.text = GoldCost.ToString();
            }
            if (CardNumber == 3) {
                Card3_InStore_Price_Text.text = GoldCost.ToString();
            }

            ShowUp_Card_InStore_Price_Text.text = GoldCost.ToString();
            ShowUp_Card_InStore_Price_Text.text = GoldCost.ToString();
        }

        if (CardGO.GetComponent<PlayerInfo>().LegendaryBool) {
            GoldCost = BuyInt * 40000;

            if (CardNumber == 1) {
                Card1_InStore_Price_Text.text = GoldCost.ToString();
            }
            if (CardNumber == 2) {
                Card2_InStore_Price_Text.text = GoldCost.ToString();
            }
            if (CardNumber == 3) {
                Card3_InStore_Price_Text.text = GoldCost.ToString();
            }

            ShowUp_Card_InStore_Price_Text.text = GoldCost.ToString();
        }



    }

    /// <summary>
    /// Fills the three slots, rolling new cards only when the stored day flag allows it, and
    /// otherwise showing the saved ones.
    /// </summary>
    public void RecalcStart(){

        int NewDayInt = ObscuredPrefs.GetInt("NewDayInt" );

        CardCounter = 0;

        // A new selection is rolled only while NewDayInt is 0; setting it to 1 afterwards makes
        // later calls reuse the saved names.
        if(NewDayInt == 0) {
            Debug.Log("CALC NEW CARDS STORE");

            CalcCard();
            CalcCard();
            CalcCard();

            // Counts start at 1, because the price is count times a factor and a count of 0 would
            // price every card at 0.
            ObscuredPrefs.SetInt("Purchased_Cards1", 1);
            ObscuredPrefs.SetInt("Purchased_Cards2", 1);
            ObscuredPrefs.SetInt("Purchased_Cards3", 1);

            ObscuredPrefs.SetInt("NewDayInt", 1);
        }

        // Read again so a flag set just above is seen in this same call.
        int NewDayInt2 = ObscuredPrefs.GetInt("NewDayInt");

        if (NewDayInt2 == 1) {

            // Each stored name is the prefab name under Resources/PlayerPrefabs.
            Card1_InStore = Resources.Load("PlayerPrefabs/" + ObscuredPrefs.GetString("ShopCards1")) as GameObject;
            // The sprite is set before CalcGoldPrice, which copies it into the ShowUp image.
            PlaceHolder1GO.GetComponent<Image>().sprite = Card1_InStore.GetComponent<PlayerInfo>().CardSprite_UI;
            CalcGoldPrice(Card1_InStore, 1);

            Card2_InStore = Resources.Load("PlayerPrefabs/" + ObscuredPrefs.GetString("ShopCards2")) as GameObject;
            PlaceHolder2GO.GetComponent<Image>().sprite = Card2_InStore.GetComponent<PlayerInfo>().CardSprite_UI;
            CalcGoldPrice(Card2_InStore, 2);

            Card3_InStore = Resources.Load("PlayerPrefabs/" + ObscuredPrefs.GetString("ShopCards3")) as GameObject;
            PlaceHolder3GO.GetComponent<Image>().sprite = Card3_InStore.GetComponent<PlayerInfo>().CardSprite_UI;
            CalcGoldPrice(Card3_InStore, 3);

        }

        
        
    }

    void Start () {
        // Read before RecalcStart resizes any bar, so it holds the full width; taken later, it
        // could be an already shrunken width and every bar would scale to that.
        StartArrowSizeF = Card1_Bar.rectTransform.sizeDelta.x;

        RecalcStart();
    }
	
}
