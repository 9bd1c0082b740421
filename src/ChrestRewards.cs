/*
 * Runs the opening of a card pack. CalcAmountOfCards draws player cards by rarity from the prefabs
 * under the Resources folder "PlayerPrefabs/" and gives each one a card count. It records each
 * card's state through CardLevelCheck and then applies the counts, with results kept in parallel
 * lists that share one index. Each Click_On_BagOpening call then shows the card at
 * CardOpeningCounter through OpenCardPack, adds a delayed sound and particle effect, and advances
 * the counter. After the last card, one more click pays the pack's gold into ObscuredPrefs and
 * clears the lists, and the click after that closes the screen.
 */
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class ChrestRewards : MonoBehaviour
{
    public GameObject NaviBarGO;
    public GameObject SoccerKidMenuGO;
    //for Reference on Card Chest
    public Text GlobalGoldText;
    /// <summary>
    /// Also the index into the four Min_Cards lists, BagOpeningImage and
    /// cardlevelScript.Gold_Amount.
    /// </summary>
    public int PackageInt; //0 = bronze, 1= silver, 2 = gold , 3 = platin

    /// <summary>
    /// Scales the common total by 1 + LevelInt / 10 in CalcAmountOfCards, so LevelInt 5 gives a
    /// factor of 1.5.
    /// </summary>
    public int LevelInt;
    /// <summary>
    /// Each list is indexed by pack type. The common and rare entries are the total cards shared
    /// among the drawn cards of that rarity, and the rare entry also bounds the rare draws. Each
    /// epic or legendary card drawn gets its list's whole value.
    /// </summary>
    public List<int> Min_Cards_List_Common;
    public List<int> Min_Cards_List_Rare;
    public List<int> Min_Cards_List_Epic;
    public List<int> Min_Cards_List_Legendary;
    public int RandomCardsAmount;

    /// <summary>
    /// Filled from Resources at the start of a draw and cleared at its end.
    /// </summary>
    public List<GameObject> AllPlayersGO;

    /// <summary>
    /// Per-rarity pools; a drawn card is removed from its pool, so one pack never repeats a card
    /// within a rarity.
    /// </summary>
    public List<GameObject> AllCommons;
    public List<GameObject> AllRares;
    public List<GameObject> AllEpics;
    public List<GameObject> AllLegendary;

    /// <summary>
    /// Entries 0 to 3 are the common, rare, epic and legendary effects; the last entry is the gold
    /// effect.
    /// </summary>
    public List<GameObject> ParticlesGo;
    /// <summary>
    /// All_Cards_ToUnlock[i] receives AllCardsAmountList[i] cards; each add to one list is paired
    /// with an add to the other, so the indices stay aligned.
    /// </summary>
    public List<GameObject> All_Cards_ToUnlock;
    public List<int> AllCardsAmountList;
    /// <summary>
    /// Set on the first CalcAmountOfCards call, so the later calls made from OpenCardPack reuse the
    /// drawn cards instead of drawing again.
    /// </summary>
    public bool once;

    /// <summary>
    /// Fixes the count of the pack's top rarity: pack 1 gets one rare, pack 2 one epic and pack 3
    /// one or two legendaries.
    /// </summary>
    public bool Box_LegendaryBool;
    public CardLevelCheck cardlevelScript;
    /// <summary>
    /// These four lists are filled from cardlevelScript before the pack's counts are applied: cards
    /// held, CardExistInt, level and cards needed for the next level, all indexed like
    /// All_Cards_ToUnlock.
    /// </summary>
    public List<int> CardAmountBeforeUnlock;
    public List<int> CardAllreadyExist;
    public List<int> CurrentCardLevel;
    public List<int> CurrentCard_ToUnlock_Level;
    public string OpendChest_Name;
    public Text Gold_Text;

    /// <summary>
    /// Draws cards only while once is false; every later call returns without change, which lets
    /// OpenCardPack call it for each card shown.
    /// </summary>
    public void CalcAmountOfCards(int CardPackInt) //call this
    {
        PackageInt = CardPackInt;


        if (!once)
        {
            // Restarts the display index for the new set of cards.
            CardOpeningCounter = 0;
            // StartSizeX is read on the first pack only, before any card sets the bar width, so it
            // holds the full bar width.
            BagOpeningImage[PackageInt].gameObject.SetActive(true);
            if (StartSizeX == 0) StartSizeX = CardBarImage.rectTransform.sizeDelta.x;
            once = true;
            // Every list starts empty so all the parallel indices begin at zero together.
            AllCardsAmountList.Clear();
            All_Cards_ToUnlock.Clear();
            CardAmountBeforeUnlock.Clear();
            AllCommons.Clear();
            AllRares.Clear();
            AllEpics.Clear();
            AllLegendary.Clear();
            CardAllreadyExist.Clear();
            CurrentCardLevel.Clear();
            CurrentCard_ToUnlock_Level.Clear();
            CardsRecieved.Clear();

            // Every asset in that folder is cast to GameObject and must carry a PlayerInfo,
            // because the sorting loop reads it from each one.
            var aloadedObjects = Resources.LoadAll("PlayerPrefabs/");

            for (int i = 0; i < aloadedObjects.Length; i++)
            {
                AllPlayersGO.Add(aloadedObjects[i] as GameObject);
            }

            // A prefab joins every pool whose flag is set, so one with two flags can be drawn in
            // either rarity.
            for (int i = 0; i < AllPlayersGO.Count; i++)
            {
                if (AllPlayersGO[i].GetComponent<PlayerInfo>().CommonBool) { AllCommons.Add(AllPlayersGO[i]); }
                if (AllPlayersGO[i].GetComponent<PlayerInfo>().RareBool) { AllRares.Add(AllPlayersGO[i]); }
                if (AllPlayersGO[i].GetComponent<PlayerInfo>().EpicBool) { AllEpics.Add(AllPlayersGO[i]); }
                if (AllPlayersGO[i].GetComponent<PlayerInfo>().LegendaryBool) { AllLegendary.Add(AllPlayersGO[i]); }
            }

            //Level scalar
            for (int i = 0; i < Min_Cards_List_Common.Count; i++)
            {
                // Scales in place and truncates: 10 at LevelInt 5 becomes 15, and 7 becomes 10.
                Min_Cards_List_Common[i] = (int)(Min_Cards_List_Common[i] * (1 + (LevelInt / 10.0f)));
            }


            int MinCards_Common = Min_Cards_List_Common[CardPackInt];
            int MinCards_Rare = Min_Cards_List_Rare[CardPackInt];
            int MinCards_Epic = Min_Cards_List_Epic[CardPackInt];
            int MinCards_Legendary = Min_Cards_List_Legendary[CardPackInt];

            // The int Range returns 200 to 449, so after dividing by 100 and truncating there are
            // 2, 3 or 4 common draws.
            int RandomCommonAmountInt = (int)(UnityEngine.Random.Range(200, 450) / 100f);
            // The int Range excludes its maximum, so a MinCards_Rare of 4 gives 1 to 3 rare draws
            // before the cap of 2.
            int RandomRareAmountInt = UnityEngine.Random.Range(1, MinCards_Rare);
            if (RandomRareAmountInt > 2)//Max Rare
            { RandomRareAmountInt = 2; }

            // Range(1, 2) can only return 1, so a boxed pack 1 gets exactly one rare draw.
            if (Box_LegendaryBool && CardPackInt == 1)
            {
                RandomRareAmountInt = UnityEngine.Random.Range(1, 2);
            }

            // A MinCards_Epic of 3 gives 0 to 2 epics; the pack 2 override to 1 comes before the
            // cap of 3.
            int RandomEpicAmountInt = UnityEngine.Random.Range(0, MinCards_Epic);
            if (Box_LegendaryBool && CardPackInt == 2)
            {
                RandomEpicAmountInt = UnityEngine.Random.Range(1, 2);
            }
            if (RandomEpicAmountInt > 3)//Maximum Epic
            { RandomEpicAmountInt = 3; }


            // A MinCards_Legendary of 3 gives 0 to 2 legendaries; the cap of 5 comes first, and
            // the pack 3 override after it gives 1 or 2.
            int RandomLegendaryAmountInt = UnityEngine.Random.Range(0, MinCards_Legendary);

            Debug.Log(MinCards_Legendary);
            if (RandomLegendaryAmountInt > 5)//Maximum Legendary
            {
                RandomLegendaryAmountInt = 5;
            }

            Debug.Log(RandomLegendaryAmountInt);



            if (Box_LegendaryBool && CardPackInt == 3)
            {
                RandomLegendaryAmountInt = UnityEngine.Random.Range(1, 3);
            }


            RandomCardsAmount = RandomCommonAmountInt + MinCards_Rare + MinCards_Epic + MinCards_Legendary;

            // Each common draw takes 2 to MinCards_Common - 1 from the remaining budget. While the
            // budget stays positive, the drawn card gets that many; once it reaches zero or less,
            // the last card gets whatever the earlier commons left and the loop ends. With a total
            // of 10 and draws of 4, 5 and 7, the budget goes 6, 1, -6, so the cards get 4, 5 and
            // then 10 - 9 = 1.
            int amount = MinCards_Common;
            int RandomCommons = 0;
            for (int i = 0; i < RandomCommonAmountInt; i++)
            {
                int random = UnityEngine.Random.Range(2, MinCards_Common);
                amount -= random;

                if (amount <= 0)
                {
                    int TempAmount = 0;
                    for (int i2 = 0; i2 < AllCardsAmountList.Count; i2++)
                    {
                        TempAmount += AllCardsAmountList[i2];
                    }
                    // At this point AllCardsAmountList holds only common counts, so the sum is
                    // what the commons already received; if that equals the total, no final card
                    // is added.
                    int LastCommon = MinCards_Common - TempAmount;
                    if (LastCommon > 0)
                    {
                        int RandomCards = UnityEngine.Random.Range((int)0, (int)AllCommons.Count);
                        All_Cards_ToUnlock.Add(AllCommons[RandomCards]);
                        AllCommons.RemoveAt(RandomCards);
                        RandomCommons++;
                        AllCardsAmountList.Add(LastCommon);
                    }
                    // Setting i past the limit ends the loop after the final card.
                    i = RandomCommonAmountInt;
                }
                else
                {
                    int RandomCards = UnityEngine.Random.Range((int)0, (int)AllCommons.Count);
                    All_Cards_ToUnlock.Add(AllCommons[RandomCards]);
                    AllCommons.RemoveAt(RandomCards);
                    AllCardsAmountList.Add(random);
                    RandomCommons++;
                }
            }


            // Rare counts use the same budget scheme, with draws of 5 to MinCards_Rare - 1.
            int amount2 = MinCards_Rare;
            for (int i = 0; i < RandomRareAmountInt; i++)
            {
                int random = UnityEngine.Random.Range(5, MinCards_Rare);
                amount2 -= random;

                if (amount2 <= 0)
                {
                    int TempAmount = 0;

                    // Starting at RandomCommons skips the common entries, so only rare counts are
                    // summed.
                    for (int i2 = RandomCommons; i2 < AllCardsAmountList.Count; i2++)
                    {
                        TempAmount += AllCardsAmountList[i2];
                    }
                    int LastRam = MinCards_Rare - TempAmount;
                    if (LastRam > 0)
                    {
                        int RandomCards = UnityEngine.Random.Range((int)0, (int)AllRares.Count);
                        All_Cards_ToUnlock.Add(AllRares[RandomCards]);
                        AllRares.RemoveAt(RandomCards);
                        AllCardsAmountList.Add(LastRam);
                    }
                    i = RandomCommonAmountInt;
                }
                else
                {
                    int RandomCards = UnityEngine.Random.Range((int)0, (int)AllRares.Count);
                    All_Cards_ToUnlock.Add(AllRares[RandomCards]);
                    AllRares.RemoveAt(RandomCards);
                    AllCardsAmountList.Add(random);
                }

            }


            // Epic and legendary cards get the pack's full minimum each, with no budget split.
            for (int i = 0; i < RandomEpicAmountInt; i++)
            {
                int RandomCards = UnityEngine.Random.Range((int)0, (int)AllEpics.Count);
                All_Cards_ToUnlock.Add(AllEpics[RandomCards]);
                AllEpics.RemoveAt(RandomCards);
                AllCardsAmountList.Add(MinCards_Epic);
            }


            for (int i = 0; i < RandomLegendaryAmountInt; i++)
            {
                int RandomCards = UnityEngine.Random.Range((int)0, (int)AllLegendary.Count);
                All_Cards_ToUnlock.Add(AllLegendary[RandomCards]);
                AllLegendary.RemoveAt(RandomCards);
                AllCardsAmountList.Add(MinCards_Legendary);
            }

            // ok, we got the cards now add them
            for (int i = 0; i < All_Cards_ToUnlock.Count; i++)
            {
                // LoadAllCardInfos fills cardlevelScript's fields for one card. They are copied
                // out before any count is applied below, so the four lists hold each card's state
                // from before this pack.
                cardlevelScript.LoadAllCardInfos(All_Cards_ToUnlock[i]);
                CardAmountBeforeUnlock.Add(cardlevelScript.CardsInt);
                CardAllreadyExist.Add(cardlevelScript.CardExistInt);
                CurrentCardLevel.Add(cardlevelScript.CurrentLevelInt);
                CurrentCard_ToUnlock_Level.Add(cardlevelScript.CurrentCardsToUpgradeInt);
            }


            for (int i = 0; i < AllCardsAmountList.Count; i++)
            {
                // Applies each card's count only after every before-state has been recorded.
                cardlevelScript.Upgrade_Just_CardInt(All_Cards_ToUnlock[i], AllCardsAmountList[i]);
            }

            // Cleared so the next draw's load does not add the same prefabs a second time.
            AllPlayersGO.Clear();
        }
    }

    /// <summary>
    /// Waits 0.55 s, then handles card CardCounter: for each rarity flag the card has, it plays the
    /// new-card sound if the card held 0 before the pack and the normal sound otherwise, then
    /// switches on ParticlesGo at that rarity's index. CardCounter is passed by value, so later
    /// clicks don't change which card this refers to.
    /// </summary>
    IEnumerator DelayShowParticles(List<GameObject> CardsList, int CardCounter)
    {
        yield return new WaitForSeconds(0.55f);

        // Skips the effect if the lists no longer hold that index, such as when the gold step
        // cleared them during the wait.
        if (CardCounter < CardAmountBeforeUnlock.Count)
        {
            if (CardsList[CardCounter].GetComponent<PlayerInfo>().CommonBool)
            {
                if (CardAmountBeforeUnlock[CardCounter] == 0)
                {
                    this.GetComponent<PackRewardSounds>().NewCardUnlocked_Common(CardsList[CardCounter].GetComponent<PlayerInfo>().Name);
                }
                else
                {
                    this.GetComponent<PackRewardSounds>().CommonCardSound_Func(CardsList[CardCounter].GetComponent<PlayerInfo>().Name);
                }

                ParticlesGo[0].SetActive(true);
            }

            if (CardsList[CardCounter].GetComponent<PlayerInfo>().RareBool)
            {
                if (CardAmountBeforeUnlock[CardCounter] == 0)
                {
                    this.GetComponent<PackRewardSounds>().NewCardUnlocked_Rare(CardsList[CardCounter].GetComponent<PlayerInfo>().Name);
                }
                else
                {
                    this.GetComponent<PackRewardSounds>().RareCardSound_Func();
                }

                ParticlesGo[1].SetActive(true);
            }

            if (CardsList[CardCounter].GetComponent<PlayerInfo>().EpicBool)
            {
                ParticlesGo[2].SetActive(true);
                if (CardAmountBeforeUnlock[CardCounter] == 0)
                {
                    this.GetComponent<PackRewardSounds>().NewCardUnlocked_Epic(CardsList[CardCounter].GetComponent<PlayerInfo>().Name);
                }
                else
                {
                    this.GetComponent<PackRewardSounds>().EpicCardsoundFunc();
                }
            }
            if (CardsList[CardCounter].GetComponent<PlayerInfo>().LegendaryBool)
            {
                ParticlesGo[3].SetActive(true);
                if (CardAmountBeforeUnlock[CardCounter] == 0)
                {
                    this.GetComponent<PackRewardSounds>().NewCardUnlocked_Legendary(CardsList[CardCounter].GetComponent<PlayerInfo>().Name);
                }
                else
                {
                    this.GetComponent<PackRewardSounds>().LegendaryCardSound_Func();
                }
            }
        }
    }
    public List<GameObject> CardsRecieved;
    //Animation
    public Sprite BagOpening_CommonSprite;
    public Sprite BagOpening_RareSprite;
    public Sprite BagOpening_EpicSprite;
    public Sprite BagOpening_LegendarySprite;
    /// <summary>
    /// One bag image per pack type, indexed by PackageInt; each carries an Animator and a
    /// CardOpeningTrigger.
    /// </summary>
    public Image[] BagOpeningImage;

    public Text Card_Amount_Text;
    public Text Name_Text;
    /// <summary>
    /// Rarity labels in common, rare, epic, legendary order; OpenCardPack shows only those matching
    /// the card's flags.
    /// </summary>
    public GameObject[] TypeOfCard_Text;
    //for card bar
    public Text LevelText;
    public Text CardAmountText;
    public Image CardBarImage;
    float StartSizeX;
    /// <summary>
    /// Bar width per card: StartSizeX divided by the cards needed for the next level.
    /// </summary>
    float CardBarMultiplierF;
    public GameObject Card_AnimGO;
    public Image UpgradeArrowImg;
    public GameObject BarGO;
    public LoadAllCards loadAllCardScript;

    public ShowAndHide showAndHide;
    public GetGoldInterval goldIntervalScript;

    /// <summary>
    /// Used for the gold step; it switches on the last ParticlesGo entry after the same 0.55 s
    /// delay as the card effects.
    /// </summary>
    IEnumerator DelayShowParticles2() //For Gold Package
    {
        yield return new WaitForSeconds(0.55f);
        //last part is the money package
        ParticlesGo[ParticlesGo.Count - 1].SetActive(true);
    }

    public List<GameObject> DummyList;

    public GameObject All_Card_Infos;
    /// <summary>
    /// Index of the next card to show; once it reaches AllCardsAmountList.Count, clicks move on to
    /// the gold and close steps.
    /// </summary>
    public int CardOpeningCounter;

    /// <summary>
    /// Each click advances one step: while cards remain it shows the next one, the first click
    /// after the last card pays gold, and the next click closes the screen.
    /// </summary>
    public void Click_On_BagOpening()
    {
        loadAllCardScript.DontCalcItAgain2 = false;
        Card_AnimGO.SetActive(false);
        Card_Amount_Text.gameObject.SetActive(false);
        All_Card_Infos.SetActive(false);
        if (CardOpeningCounter < AllCardsAmountList.Count)
        {
            // With the flag false, the bag's CardOpeningTrigger passes its call on to the card
            // animation.
            BagOpeningImage[PackageInt].gameObject.GetComponent<CardOpeningTrigger>().NoCardOpeningJustAnimation = false;
            BagOpeningImage[PackageInt].gameObject.GetComponent<Animator>().SetTrigger("Start");

            // Hides the previous card's effects before the delayed effect for this card starts.
            for (int i = 0; i < ParticlesGo.Count; i++)
            {
                ParticlesGo[i].SetActive(false);
            }

            StartCoroutine(DelayShowParticles(All_Cards_ToUnlock, CardOpeningCounter));
            Card_Amount_Text.gameObject.SetActive(true);

            // OpenCardPack reads CardOpeningCounter, so it has to run before the increment.
            OpenCardPack();
            CardOpeningCounter++;
        }
        else
        {
            //IF IT IS THE END OF ALL THE CARDS
            All_Card_Infos.gameObject.SetActive(false);

            // ShowGoldInt counts clicks past the last card: a value of 1 pays gold, and any other
            // value closes.
            ShowGoldInt++;
            if (ShowGoldInt == 1)
            {
                for (int i = 0; i < ParticlesGo.Count; i++)
                {
                    ParticlesGo[i].SetActive(false);
                }

                // True makes the trigger skip the card animation, so only the bag animation plays
                // for gold.
                BagOpeningImage[PackageInt].gameObject.GetComponent<CardOpeningTrigger>().NoCardOpeningJustAnimation =
                    true;
                BagOpeningImage[PackageInt].gameObject.GetComponent<Animator>().SetTrigger("Start");
                StartCoroutine(DelayShowParticles2());

                // goldIntervalScript and CurrentGoldText get the balance before the reward, and
                // GlobalGoldText the total after it. With 500 held and 100 in Gold_Amount,
                // CurrentGoldText shows 500 while the stored value and GlobalGoldText become 600.
                int CurrentGoldInt2 = ObscuredPrefs.GetInt("Gold");
                goldIntervalScript.GoldToAddInt = cardlevelScript.Gold_Amount[PackageInt];
                goldIntervalScript.CurrentGoldInt = CurrentGoldInt2;
                CurrentGoldText.text = CurrentGoldInt2.ToString();
                CurrentGoldInt2 += cardlevelScript.Gold_Amount[PackageInt];
                ObscuredPrefs.SetInt("Gold", CurrentGoldInt2);
                CardAnimatedGO_GOLD.SetActive(true);
                CardAnimatedGO_GOLD.GetComponent<Animator>().SetTrigger("START");
                // textureFromSprite gives the mesh material a texture holding only the gold
                // sprite's pixels.
                CardAnimatedGO_GOLD.GetComponent<MeshRenderer>().materials[0].mainTexture = textureFromSprite(GoldSprite); ;

                GlobalGoldText.text = CurrentGoldInt2.ToString();


                // Clearing the lists leaves AllCardsAmountList empty, so the next click goes
                // straight to the close branch.
                AllCardsAmountList.Clear();
                All_Cards_ToUnlock.Clear();
                CardAmountBeforeUnlock.Clear();
                AllCommons.Clear();
                AllRares.Clear();
                AllEpics.Clear();
                AllLegendary.Clear();
                CardAllreadyExist.Clear();
                CurrentCardLevel.Clear();
                CurrentCard_ToUnlock_Level.Clear();
                CardsRecieved.Clear();
                showAndHide.ResetPos();

            }

            else
            {
                // Hides the effects and every bag image, brings back the menu and navigation bar,
                // resets ShowGoldInt for the next pack and deactivates this object.
                for (int i = 0; i < ParticlesGo.Count; i++)
                {
                    ParticlesGo[i].SetActive(false);
                }

                for (int i = 0; i < BagOpeningImage.Length; i++)
                {
                    BagOpeningImage[i].gameObject.SetActive(false);
                }
                SoccerKidMenuGO.SetActive(true);

                GoldBorderGO.SetActive(false);
                ShowGoldInt = 0;
                gameObject.SetActive(false);
                CardAnimatedGO_GOLD.SetActive(false);
                NaviBarGO.SetActive(true);
            }
        }
    }

    public GameObject CardAnimatedGO_GOLD;
    /// <summary>
    /// Returns the sprite's own texture when its rect is as wide as that texture. Otherwise it
    /// copies the sprite's textureRect pixels into a new Texture2D, which needs a readable source
    /// texture and creates a new texture on each call.
    /// </summary>
    public static Texture2D textureFromSprite(Sprite sprite)
    {
        if (sprite.rect.width != sprite.texture.width)
        {
            Texture2D newTexture = new Texture2D((int)sprite.rect.width, (int)sprite.rect.height);
            Color[] newColors = sprite.texture.GetPixels((int)sprite.textureRect.x,
                (int)sprite.textureRect.y,
                (int)sprite.textureRect.width,
                (int)sprite.textureRect.height);
            newTexture.SetPixels(newColors);
            newTexture.Apply();
            return newTexture;
        }
        else
            return sprite.texture;
    }
    public GameObject CardAnimatedGO;

    public void CardOpeningSeq()
    {
    }

    /// <summary>
    /// Shows card CardOpeningCounter. It draws the cards on the first call, then sets the card mesh
    /// texture, the count text (such as X4), the name, the rarity label and the level bar. Finally
    /// it starts the bar's pulsing animation and plays the bag animation.
    /// </summary>
    public void OpenCardPack()
    {
        CalcAmountOfCards(PackageInt);
        Card_Amount_Text.gameObject.SetActive(false);
        All_Card_Infos.SetActive(false);
        CardAnimatedGO.GetComponent<MeshRenderer>().materials[0].mainTexture =
            textureFromSprite(All_Cards_ToUnlock[CardOpeningCounter].GetComponent<PlayerInfo>().CardSprite);
        Card_Amount_Text.text = "X" + AllCardsAmountList[CardOpeningCounter];
        Name_Text.text = All_Cards_ToUnlock[CardOpeningCounter].GetComponent<PlayerInfo>().Name;

        for (int i = 0; i < TypeOfCard_Text.Length; i++)
        {
            TypeOfCard_Text[i].SetActive(false);
        }

        if (All_Cards_ToUnlock[CardOpeningCounter].GetComponent<PlayerInfo>().CommonBool)
        {
            TypeOfCard_Text[0].SetActive(true);
        }

        if (All_Cards_ToUnlock[CardOpeningCounter].GetComponent<PlayerInfo>().RareBool)
        {
            TypeOfCard_Text[1].SetActive(true);
        }

        if (All_Cards_ToUnlock[CardOpeningCounter].GetComponent<PlayerInfo>().EpicBool)
        {
            TypeOfCard_Text[2].SetActive(true);
        }

        if (All_Cards_ToUnlock[CardOpeningCounter].GetComponent<PlayerInfo>().LegendaryBool)
        {
            TypeOfCard_Text[3].SetActive(true);
        }


        LevelText.text = "LEVEL " + CurrentCardLevel[CardOpeningCounter];
        // Width is cards held times width per card. With StartSizeX 200, 10 cards needed and 4
        // held, the bar is 80 wide, shows 4/10 and is blue; with 12 held it would be 240, so it is
        // clamped to 200 and turns green.
        CardBarMultiplierF = StartSizeX / CurrentCard_ToUnlock_Level[CardOpeningCounter];
        CardBarImage.rectTransform.sizeDelta = new Vector2(CardAmountBeforeUnlock[CardOpeningCounter] * CardBarMultiplierF,
            CardBarImage.rectTransform.sizeDelta.y);
        CardAmountText.text = CardAmountBeforeUnlock[CardOpeningCounter].ToString() + "/" +
                              CurrentCard_ToUnlock_Level[CardOpeningCounter].ToString();
        if (CardBarImage.rectTransform.sizeDelta.x >= StartSizeX)
        {
            //set it to max
            CardBarImage.rectTransform.sizeDelta =
                new Vector2(StartSizeX, CardBarImage.rectTransform.sizeDelta.y);
            CardBarImage.sprite = GreenSprite;
            UpgradeArrowImg.sprite = GreenArrowSprite;
        }
        else
        {
            UpgradeArrowImg.sprite = BlueArrowSprite;
            CardBarImage.sprite = BlueSprite;
        }

        // pulsingAnimation gets the full width, the starting and added card counts and the cards
        // needed, and then StatIt starts it.
        BarGO.GetComponent<pulsingAnimation>().StartSizeBarF = StartSizeX;

        BarGO.GetComponent<pulsingAnimation>().StartCardsInt = CardAmountBeforeUnlock[CardOpeningCounter];
        BarGO.GetComponent<pulsingAnimation>().AddingCardsInt = AllCardsAmountList[CardOpeningCounter];
        BarGO.GetComponent<pulsingAnimation>().MaxCardsInt = CurrentCard_ToUnlock_Level[CardOpeningCounter];
        BarGO.GetComponent<pulsingAnimation>().StatIt();

        BagOpeningImage[PackageInt].gameObject.SetActive(true);

        BagOpeningImage[PackageInt].gameObject.GetComponent<Animator>().SetTrigger("Start");
    }

    /// <summary>
    /// Same steps as OpenCardPack, line for line, used for the store box.
    /// </summary>
    public void OpenCardBox_Store()
    {
        CalcAmountOfCards(PackageInt);
        Card_Amount_Text.gameObject.SetActive(false);
        All_Card_Infos.SetActive(false);
        CardAnimatedGO.GetComponent<MeshRenderer>().materials[0].mainTexture =
            textureFromSprite(All_Cards_ToUnlock[CardOpeningCounter].GetComponent<PlayerInfo>().CardSprite);
        Card_Amount_Text.text = "X" + AllCardsAmountList[CardOpeningCounter];
        Name_Text.text = All_Cards_ToUnlock[CardOpeningCounter].GetComponent<PlayerInfo>().Name;

        for (int i = 0; i < TypeOfCard_Text.Length; i++)
        {
            TypeOfCard_Text[i].SetActive(false);
        }

        if (All_Cards_ToUnlock[CardOpeningCounter].GetComponent<PlayerInfo>().CommonBool)
        {
            TypeOfCard_Text[0].SetActive(true);
        }

        if (All_Cards_ToUnlock[CardOpeningCounter].GetComponent<PlayerInfo>().RareBool)
        {
            TypeOfCard_Text[1].SetActive(true);
        }

        if (All_Cards_ToUnlock[CardOpeningCounter].GetComponent<PlayerInfo>().EpicBool)
        {
            TypeOfCard_Text[2].SetActive(true);
        }

        if (All_Cards_ToUnlock[CardOpeningCounter].GetComponent<PlayerInfo>().LegendaryBool)
        {
            TypeOfCard_Text[3].SetActive(true);
        }


        LevelText.text = "LEVEL " + CurrentCardLevel[CardOpeningCounter];
        CardBarMultiplierF = StartSizeX / CurrentCard_ToUnlock_Level[CardOpeningCounter];
        CardBarImage.rectTransform.sizeDelta = new Vector2(CardAmountBeforeUnlock[CardOpeningCounter] * CardBarMultiplierF,
            CardBarImage.rectTransform.sizeDelta.y);
        CardAmountText.text = CardAmountBeforeUnlock[CardOpeningCounter].ToString() + "/" +
                              CurrentCard_ToUnlock_Level[CardOpeningCounter].ToString();
        if (CardBarImage.rectTransform.sizeDelta.x >= StartSizeX)
        {
            //set it to max
            CardBarImage.rectTransform.sizeDelta =
                new Vector2(StartSizeX, CardBarImage.rectTransform.sizeDelta.y);
            CardBarImage.sprite = GreenSprite;
            UpgradeArrowImg.sprite = GreenArrowSprite;
        }
        else
        {
            UpgradeArrowImg.sprite = BlueArrowSprite;
            CardBarImage.sprite = BlueSprite;
        }

        BarGO.GetComponent<pulsingAnimation>().StartSizeBarF = StartSizeX;

        BarGO.GetComponent<pulsingAnimation>().StartCardsInt = CardAmountBeforeUnlock[CardOpeningCounter];
        BarGO.GetComponent<pulsingAnimation>().AddingCardsInt = AllCardsAmountList[CardOpeningCounter];
        BarGO.GetComponent<pulsingAnimation>().MaxCardsInt = CurrentCard_ToUnlock_Level[CardOpeningCounter];
        BarGO.GetComponent<pulsingAnimation>().StatIt();

        BagOpeningImage[PackageInt].gameObject.SetActive(true);

        BagOpeningImage[PackageInt].gameObject.GetComponent<Animator>().SetTrigger("Start");
    }

    //for OpenGold

    public Sprite GreenSprite;
    public Sprite BlueSprite;
    public Sprite GreenArrowSprite;
    public Sprite BlueArrowSprite;

    /// <summary>
    /// Counts clicks after the last card; it is reset to 0 when the screen closes.
    /// </summary>
    private int ShowGoldInt;
    public Text CurrentGoldText;
    public GameObject GoldBorderGO;
    public Sprite GoldSprite;


    void Awake()
    {
    }
}
