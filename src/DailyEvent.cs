/*
 * Runs the daily event screen: it prices the entry from the stored loss count, charges gold or
 * gems when the player buys in, and switches the panels between the started and not-started
 * layouts. Event state lives in ObscuredPrefs keys such as ParticipateDailyEvent,
 * ParticipatedOnEvent and DailyEventLoosingCounter, which DailyEventTimer also clears through
 * ResetDailyEvent_ClaimReward. Start runs the still-in-event check, then the fee check, then
 * Refresh. Refresh picks the layout, requests the remaining event time while NewDailyEventDay is
 * 0, and starts the prize-pool download. That download's coroutine then chains a second request
 * for the player's own gold and position.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using UnityEngine.Networking;
using System.Collections.Generic;
using Facebook.Unity;
using CodeStage.AntiCheat.ObscuredTypes;

public class DailyEvent : MonoBehaviour
{
    public GameObject DailyRewardClaimGO;
    public Text Reward_Pos_Text;
    public Text Reward_Gold_Text;
    //--------------------------------------
    public Text PricePoolText;
    public Text PricePoolTopTen_Text;
    public Text PricePoolText_StartBanner;
    /// <summary>
    /// Cut-off position taken from the third field of the pool reply; YourGoldAndPos compares the
    /// player's position against it, so it stays 0 when that field is missing and any nonzero
    /// position then counts as outside.
    /// </summary>
    int NeededPos_DL = 0;
    public Text NeededPos1_Text;
    public Text NeededPos2_Text;
    public Text YourPos1_Text;
    public Text YourPos2_Text;
    public Text YourPos3_Text;
    public Text YourGold_Text;
    public Text PlayerCount1_Text;
    public Text PlayerCount2_Text;
    public Text GoldFirstPlace1_Text;
    public Text GoldFirstPlace2_Text;

    public Text GoldNeededPos1_Text;
    public Text GoldNeededPos2_Text;



    //--------------------------------------
    public GameObject NotEnoughGoldGO;
    public GameObject NotenouhgGemsGO;

    /// <summary>
    /// Entry price set by CheckDailyEventCosts; once the loss count reaches 3 it holds a gem
    /// amount, not gold.
    /// </summary>
    public int EntyFeeGold;

    public GameObject DailyEventStartedBorderGO;
    public GameObject DailyEventStartedBorderGONotinTop25;
    public GameObject DailyEventNotStartedBorderGO;
    public GameObject DailyEventStartedLeaderBoardGO;
    public GameObject DailyEventNotStartedLeaderBoardGO;

    public Text EntyFeeText;
    public Text EntyFeeText2;
    public Text EntyFeeText3;

    public GameObject GoldImg;
    public GameObject GemsImg;
    public GameObject GoldImg2;
    public GameObject GemsImg2;

    int RebuyCost = 0;

    public GameObject StartDailyEventBorderGO;
    public GameObject DailyEventInfoBorderGO;
    public Text YourDailyScoreText;


    public Text GlobalGoldText;
    public Text GlobalGemsText;


    public AudioClip CashRegisterSound;

    /// <summary>
    /// Set by YourGoldAndPos when the position is above NeededPos_DL; DailyEventVisualStarted reads
    /// it to choose between the two started borders.
    /// </summary>
    public bool DailyEventNotInTop25;


    string GooglePlayID;

    public GameObject WantToRebuyBorderGO;

    /// <summary>
    /// Cached copy of DailyEventLoosingCounter; BuyInDailyEvent uses it to choose gold (below 3) or
    /// gems, so CheckDailyEventCosts must have loaded it first.
    /// </summary>
    int LoosingCounterInt = 0;

    public Text InEventText1;
    public Text InEventText2;
    public Text Note_In_Text;

    public Text StartBtnInt_Text;

    public Text Note_Out_Text;
    public Text OutOFEventText1;
    public Text OutOFEventText2;

    public Text YourCurrentGold_Text;
    public Text YourCurrentGold_InfoBorder_Text;
    public Text YourCurrentPos_Text;

    /// <summary>
    /// Shows the claim banner with the amount and the position written with a trailing dot, so
    /// position 3 shows as "3.".
    /// </summary>
    void ShowRewardClaimedBanner(int RewardGold, int DailyPos)
    {
        DailyRewardClaimGO.SetActive(true);
        Reward_Gold_Text.text = RewardGold.ToString();
        Reward_Pos_Text.text = DailyPos.ToString() + ".";
    }


    /// <summary>
    /// Clears only the participation flag; the score, the counters and ParticipatedOnEvent stay, so
    /// Refresh still shows the started layout while the player has to buy in again.
    /// </summary>
    public void ResetDailyEvent()
    {
        ObscuredPrefs.SetInt("ParticipateDailyEvent", 0);
    }
    /// <summary>
    /// Full reset after a claim: zeroes every daily key, including NewDailyEventDay so the next
    /// Refresh requests the event time again, and the loss counter so the next CheckDailyEventCosts
    /// prices entry at 100; then shows the not-started border.
    /// </summary>
    public void ResetDailyEvent_ClaimReward()
    {
        ObscuredPrefs.SetInt("ParticipateDailyEvent", 0);
        ObscuredPrefs.SetInt("ParticipatedOnEvent", 0);
        ObscuredPrefs.SetInt("DailyScore", 0);
        ObscuredPrefs.SetInt("DailyEventSecondsLeft", 0);
        ObscuredPrefs.SetInt("NewDailyEventDay", 0);
        ObscuredPrefs.SetInt("DailyMatchCounter", 0);
        ObscuredPrefs.SetInt("DailyEventLoosingCounter", 0);
        ObscuredPrefs.SetInt("DailyEventLoosingShowCounter", 0);
        ObscuredPrefs.SetInt("LastPlayedDailyMatchCounter", 0);

        DailyEventNotStartedBorderGO.SetActive(true);
        DailyEventStartedBorderGO.SetActive(false);
        DailyEventStartedBorderGONotinTop25.SetActive(false);

    }

    void GetCurrentPricePoool()
    {
        WWW w = new WWW("http://www.event-server.example/SoccerKids/getdailypot.php");
        StartCoroutine(DL_PricePool(w));
    }

    /// <summary>
    /// Parses a reply of numbers, each closed by '/': the first fills the three pool texts with N0
    /// grouping, the second the player counts, the third NeededPos_DL and its two texts, the fourth
    /// GoldFirstPlace1_Text and the fifth GoldNeededPos1_Text. For "5000/120/25/900/40/", the pool
    /// shows 5,000 and NeededPos_DL becomes 25.
    /// </summary>
    IEnumerator DL_PricePool(WWW w)
    {
        yield return w;
        if (w.isDone)
        {
            // An empty reply skips parsing but still falls through to the position request below.
            if (w.text != string.Empty)
            {
                string ServerInfos = w.text;
                int Count = 0;
                string tempString = string.Empty;
                string IntOfString = string.Empty;


                for (int i = 0; i < ServerInfos.Length; i++)
                {

                    // Characters collect in tempString until a '/' closes a field; any text after
                    // the last '/' is never parsed.
                    tempString += ServerInfos[i];
                    if (ServerInfos[i] == '/')
                    {
                        Count++;

                        IntOfString = tempString;
                        IntOfString = IntOfString.Replace("/", string.Empty);

                        // Two slashes in a row give an empty field: it is skipped but still
                        // counted, so later fields keep their slots.
                        if (IntOfString != string.Empty)
                        {
                            int IntegerInt;
                            // A non-numeric field makes TryParse yield 0, which is then displayed
                            // as 0.
                            int.TryParse(IntOfString, out IntegerInt);

                            if (Count == 1)
                            {
                                PricePoolText.text = IntegerInt.ToString("N0");
                                PricePoolTopTen_Text.text = IntegerInt.ToString("N0");
                                PricePoolText_StartBanner.text = IntegerInt.ToString("N0");
                            }

                            if (Count == 2)
                            {
                                PlayerCount1_Text.text = IntegerInt.ToString();
                                PlayerCount2_Text.text = IntegerInt.ToString();
                            }

                            if (Count == 3)
                            {
                                NeededPos1_Text.text = "Prize " + IntegerInt.ToString() + ". Pos.:";
                                NeededPos_DL = IntegerInt;
                                NeededPos2_Text.text = "Needed Pos.:  " + IntegerInt.ToString() + ".";
                            }

                            if (Count == 4)
                            {
                                GoldFirstPlace1_Text.text = IntegerInt.ToString();
                            }
                            if (Count == 5)
                            {
                                GoldNeededPos1_Text.text = IntegerInt.ToString();
                            }


                        }
                        tempString = string.Empty;
                    }
                }
            }

            // The position request starts only after the pool is parsed, so NeededPos_DL is
            // already set when YourGoldAndPos compares against it.
            WWWForm f = new WWWForm();

            string DL_GooglePlayID = ObscuredPrefs.GetString("GplayNameDataBase");
            f.AddField("GooglePlayID", DL_GooglePlayID);
            WWW w2 = new WWW("http://www.event-server.example/SoccerKids/Rank.php", f);
            StartCoroutine(YourGoldAndPos(w2));


        }
    }

    /// <summary>
    /// Prices the entry by losses: 0, 1 and 2 give 100, 200 and 300 gold; 3 gives 25 and 4 or more
    /// give 50, shown with gem icons and recoloured fee texts. A negative counter matches no case
    /// and keeps the previous fee.
    /// </summary>
    public void CheckDailyEventCosts()
    {

        LoosingCounterInt = ObscuredPrefs.GetInt("DailyEventLoosingCounter");

        if (LoosingCounterInt == 0)
            EntyFeeGold = 100;

        if (LoosingCounterInt == 1)
            EntyFeeGold = 200;

        if (LoosingCounterInt == 2)
            EntyFeeGold = 300;

        if (LoosingCounterInt == 3)
        {
            EntyFeeGold = 25;
            GoldImg.SetActive(false);
            GemsImg.SetActive(true);

            GoldImg2.SetActive(false);
            GemsImg2.SetActive(true);

            EntyFeeText.color = new Color(0.30980393f, 0.7882353f, 1f, 1f);
            EntyFeeText2.color = new Color(0.30980393f, 0.7882353f, 1f, 1f);
            EntyFeeText3.color = new Color(0.30980393f, 0.7882353f, 1f, 1f);
        }

        if (LoosingCounterInt >= 4)
        {
            EntyFeeGold = 50;
            GoldImg.SetActive(false);
            GemsImg.SetActive(true);

            GoldImg2.SetActive(false);
            GemsImg2.SetActive(true);

            EntyFeeText.color = new Color(0.30980393f, 0.7882353f, 1f, 1f);
            EntyFeeText2.color = new Color(0.30980393f, 0.7882353f, 1f, 1f);
            EntyFeeText3.color = new Color(0.30980393f, 0.7882353f, 1f, 1f);
        }

        EntyFeeText.text = EntyFeeGold.ToString();
        EntyFeeText2.text = EntyFeeGold.ToString();
        EntyFeeText3.text = EntyFeeGold.ToString();

        // Keeps DailyEventLoosingShowCounter in step with the loss count once any loss exists;
        // ResetDailyEvent_ClaimReward zeroes it again.
        if (LoosingCounterInt > 0)
        {
            int ShowWantToRebuyInt = ObscuredPrefs.GetInt("DailyEventLoosingShowCounter");

            if (LoosingCounterInt != ShowWantToRebuyInt)
            {
                ObscuredPrefs.SetInt("DailyEventLoosingShowCounter", LoosingCounterInt);
            }

        }
    }

    /// <summary>
    /// With ParticipateDailyEvent at 0 it opens the buy-in border; otherwise it opens the info
    /// border with the daily score. A value of 2 also clears the flag through ResetDailyEvent and
    /// switches to the out-of-event texts.
    /// </summary>
    public void Start_Daily_EventOrJoin()
    {
        int IsInDailyEvent_Int = ObscuredPrefs.GetInt("ParticipateDailyEvent");

        if (IsInDailyEvent_Int == 0)
        {
            StartDailyEventBorderGO.SetActive(true);
        }
        else
        {
            DailyEventInfoBorderGO.SetActive(true);
            YourDailyScoreText.text = ObscuredPrefs.GetInt("DailyScore").ToString("N0");
            int IfItFinished = ObscuredPrefs.GetInt("ParticipateDailyEvent");
            if (IfItFinished == 2)
            {
                ResetDailyEvent();


                InEventText1.gameObject.SetActive(false);
                InEventText2.gameObject.SetActive(false);
                OutOFEventText1.gameObject.SetActive(true);
                OutOFEventText2.gameObject.SetActive(true);
            }
            else
            {
                InEventText1.gameObject.SetActive(true);
                InEventText2.gameObject.SetActive(true);
                OutOFEventText1.gameObject.SetActive(false);
                OutOFEventText2.gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Charges EntyFeeGold from gold while there are fewer than 3 losses, otherwise from gems. It
    /// then sets both participation keys, posts a pot amount and calls Refresh to switch layouts.
    /// Which currency applies comes from LoosingCounterInt, so it must match the fee
    /// CheckDailyEventCosts last set.
    /// </summary>
    public void BuyInDailyEvent()
    {
        int GoldInt = ObscuredPrefs.GetInt("Gold");

        if (LoosingCounterInt < 3)
        {
            if (GoldInt >= EntyFeeGold)
            {


                GoldInt -= EntyFeeGold;

                ObscuredPrefs.SetInt("Gold", GoldInt);
                ObscuredPrefs.SetInt("ParticipateDailyEvent", 1);
                ObscuredPrefs.SetInt("ParticipatedOnEvent", 1);

                WWWForm f = new WWWForm();



                // The pot receives 80% of the gold fee, truncated: fees of 100, 200 and 300 send
                // 80, 160 and 240.
                int GoldTopServer = (int)(EntyFeeGold * 0.8F);

                f.AddField("EntyFee", GoldTopServer);
                WWW w = new WWW("http://www.event-server.example/SoccerKids/dailypricepot.php", f);
                // Refresh runs after the prefs are written, so it already sees ParticipatedOnEvent
                // as 1 and shows the started layout with REBUY.
                Refresh();

                GetComponent<AudioSource>().PlayOneShot(CashRegisterSound);
                GlobalGoldText.text = GoldInt.ToString("N0");
                StartDailyEventBorderGO.SetActive(false);
            }
            else
            {
                // On a shortfall nothing is charged or stored; only the warning object is shown.
                NotEnoughGoldGO.SetActive(true);
            }
        }
        else
        {
            int GemsInt = ObscuredPrefs.GetInt("Gems");

            if (GemsInt >= EntyFeeGold)
            {


                GemsInt -= EntyFeeGold;

                ObscuredPrefs.SetInt("Gems", GemsInt);
                ObscuredPrefs.SetInt("ParticipateDailyEvent", 1);
                ObscuredPrefs.SetInt("ParticipatedOnEvent", 1);

                WWWForm f = new WWWForm();

                // Gem entries send a fixed pot amount: 400 for the 25-gem fee and 800 for any
                // other, which with the fees set here is the 50-gem one.
                int GemsTop = 800;

                if (EntyFeeGold == 25)
                {
                    GemsTop = 400;
                }
                else
                {
                    GemsTop = 800;
                }


                f.AddField("EntyFee", GemsTop);
                WWW w = new WWW("http://www.event-server.example/SoccerKids/dailypricepot.php", f);
                Refresh();

                GetComponent<AudioSource>().PlayOneShot(CashRegisterSound);
                GlobalGemsText.text = GemsInt.ToString("N0");
                StartDailyEventBorderGO.SetActive(false);
            }
            else
            {
                NotenouhgGemsGO.SetActive(true);
            }
        }




    }

    /// <summary>
    /// Toggles the started and not-started borders, leaderboards and notes in pairs and relabels
    /// the start button. Inside the started layout, DailyEventNotInTop25 picks which of the two
    /// borders shows.
    /// </summary>
    public void DailyEventVisualStarted(bool started)
    {
        if (started)
        {
            if (DailyEventNotInTop25)
            {
                DailyEventStartedBorderGO.SetActive(false);
                DailyEventStartedBorderGONotinTop25.SetActive(true);
            }
            else
            {
                DailyEventStartedBorderGO.SetActive(true);
                DailyEventStartedBorderGONotinTop25.SetActive(false);
            }



            DailyEventNotStartedBorderGO.SetActive(false);
            DailyEventStartedLeaderBoardGO.SetActive(true);
            DailyEventNotStartedLeaderBoardGO.SetActive(false);
            Note_In_Text.gameObject.SetActive(true);
            Note_Out_Text.gameObject.SetActive(false);

            StartBtnInt_Text.text = "REBUY";
        }
        else
        {
            // This branch hides only the regular started border;
            // DailyEventStartedBorderGONotinTop25 keeps whatever state it had.
            DailyEventStartedBorderGO.SetActive(false);
            DailyEventNotStartedBorderGO.SetActive(true);
            DailyEventStartedLeaderBoardGO.SetActive(false);
            DailyEventNotStartedLeaderBoardGO.SetActive(true);
            Note_In_Text.gameObject.SetActive(false);
            Note_Out_Text.gameObject.SetActive(true);

            StartBtnInt_Text.text = "START EVENT";
        }

    }


    /// <summary>
    /// Any stored loss counts as having taken part, so ParticipatedOnEvent is forced to 1 and
    /// Refresh shows the started layout. CheckDailyEventCosts reloads LoosingCounterInt itself, so
    /// it sets the fee whichever branch the still-in-event check took.
    /// </summary>
    void Start()
    {


        GooglePlayID = ObscuredPrefs.GetString("GplayNameDataBase");
        if (ObscuredPrefs.GetInt("DailyEventLoosingCounter") > 0)
        {
            ObscuredPrefs.SetInt("ParticipatedOnEvent", 1);
        }
        CheckIfYouAreStillInTheEvent();
        CheckDailyEventCosts();
        Refresh();
    }

    /// <summary>
    /// A ParticipateDailyEvent value of 2 clears the flag through ResetDailyEvent, shows the
    /// out-of-event texts and opens the rebuy prompt; any other value shows the in-event texts.
    /// </summary>
    void CheckIfYouAreStillInTheEvent()
    {
        int ParticipateIn = ObscuredPrefs.GetInt("ParticipateDailyEvent");
        if (ParticipateIn == 2)
        {
            ResetDailyEvent();
            InEventText1.gameObject.SetActive(false);
            InEventText2.gameObject.SetActive(false);
            OutOFEventText1.gameObject.SetActive(true);
            OutOFEventText2.gameObject.SetActive(true);
            WantToRebuyBorderGO.SetActive(true);

            LoosingCounterInt = ObscuredPrefs.GetInt("DailyEventLoosingCounter");
        }
        else
        {
            InEventText1.gameObject.SetActive(true);
            InEventText2.gameObject.SetActive(true);
            OutOFEventText1.gameObject.SetActive(false);
            OutOFEventText2.gameObject.SetActive(false);
        }

    }



    /// <summary>
    /// Chooses the layout from ParticipatedOnEvent, not ParticipateDailyEvent, so a player whose
    /// flag ResetDailyEvent cleared still sees the started layout.
    /// </summary>
    public void Refresh()
    {
        if (ObscuredPrefs.GetInt("ParticipatedOnEvent") > 0)
        {

        }

        if (ObscuredPrefs.GetInt("ParticipatedOnEvent") > 0)
        {
            DailyEventVisualStarted(true);
        }
        else
        {
            DailyEventVisualStarted(false);
        }

        // NewDailyEventDay becomes 1 before the time request returns; GetCurrentEventTimeFunc sets
        // it back to 0 on failure, so a later Refresh requests the time again.
        if (ObscuredPrefs.GetInt("NewDailyEventDay") == 0)
        {
            GetCurrentEventTimeInSeconds();
            ObscuredPrefs.SetInt("NewDailyEventDay", 1);
        }

        // The pool download runs on every Refresh, and each one chains its own position request.
        GetCurrentPricePoool();
    }

    void GetCurrentEventTimeInSeconds()
    {
        WWW w = new WWW("http://www.event-server.example/SoccerKids/time.php");
        StartCoroutine(GetCurrentEventTimeFunc(w));
    }

    /// <summary>
    /// Stores the reply as seconds left; a body that is not a plain integer stores 0.
    /// </summary>
    IEnumerator GetCurrentEventTimeFunc(WWW w)
    {
        yield return w;
        if (w.error == null && w.isDone)
        {
            int Current_Daily_EventTimeSeconds;
            int.TryParse(w.text, out Current_Daily_EventTimeSeconds);
            ObscuredPrefs.SetInt("DailyEventSecondsLeft", Current_Daily_EventTimeSeconds);
        }
        else
        {
            ObscuredPrefs.SetInt("NewDailyEventDay", 0);
        }
    }

    /// <summary>
    /// Parses the same '/'-separated format: the first field fills the three gold texts, the second
    /// the position texts. A position of 0 shows "-" and leaves DailyEventNotInTop25 and the layout
    /// as they were. Otherwise a position above NeededPos_DL, such as 30 against 25, sets
    /// DailyEventNotInTop25, and the layout is redrawn so the matching started border appears.
    /// </summary>
    IEnumerator YourGoldAndPos(WWW w)
    {
        yield return w;
        if (w.error == null && w.isDone)
        {
            {
                if (w.text != string.Empty)
                {
                    string ServerInfos = w.text;

                    int Count = 0;
                    string tempString = string.Empty;
                    string IntOfString = string.Empty;


                    for (int i = 0; i < ServerInfos.Length; i++)
                    {

                        tempString += ServerInfos[i];
                        if (ServerInfos[i] == '/')
                        {
                            Count++;

                            IntOfString = tempString;
                            IntOfString = IntOfString.Replace("/", string.Empty);

                            if (IntOfString != string.Empty)
                            {
                                int IntegerInt;
                                int.TryParse(IntOfString, out IntegerInt);

                                if (Count == 1)
                                {

                                    YourCurrentGold_Text.text = IntegerInt.ToString();
                                    YourCurrentGold_InfoBorder_Text.text = IntegerInt.ToString();
                                    YourGold_Text.text = IntegerInt.ToString();

                                }
                                if (Count == 2)
                                {
                                    if (IntegerInt != 0)
                                    {
                                        YourCurrentPos_Text.text = IntegerInt.ToString() + ".";
                                        YourPos1_Text.text = IntegerInt.ToString() + ".";
                                        YourPos2_Text.text = IntegerInt.ToString() + ".";
                                        YourPos3_Text.text = IntegerInt.ToString() + ".";

                                        // Equal to the cut-off still counts as inside, so position
                                        // 25 with NeededPos_DL 25 keeps the regular started
                                        // border.
                                        if (IntegerInt > NeededPos_DL)
                                        {
                                            DailyEventNotInTop25 = true;
                                        }
                                        else
                                        {
                                            DailyEventNotInTop25 = false;
                                        }

                                        if (ObscuredPrefs.GetInt("ParticipatedOnEvent") > 0)
                                        {
                                            DailyEventVisualStarted(true);
                                        }
                                        else
                                        {
                                            DailyEventVisualStarted(false);
                                        }
                                    }
                                    else
                                    {
                                        YourCurrentPos_Text.text = "-";
                                        YourPos1_Text.text = "-";
                                        YourPos2_Text.text = "-";
                                        YourPos3_Text.text = "-";
                                    }
                                }
                            }
                            tempString = string.Empty;

                        }
                    }
                }

            }
        }
    }
}
