/*
 * Counts down to the end of the daily event with UnbiasedTime and, once it ends, fetches and pays
 * out the player's result. The end time is stored as DateTime binary text under DailyTimer.
 * GotServerTime at 0 makes Start ask the server for the seconds left, and the end branch sets it
 * back to 0 before requesting the reward. TimerUpdate runs every second: it sends the daily score
 * at most once while more than 310 seconds remain and shows ServerMainTainingGO during the last
 * 310. The reward coroutine credits gold, records the best position, calls
 * DailyEvent.ResetDailyEvent_ClaimReward and fetches a new end time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using CodeStage.AntiCheat.ObscuredTypes;


public class DailyEventTimer : MonoBehaviour {

    /// <summary>
    /// Holds the DateTime default until it is read from prefs or set from the server; with nothing
    /// stored, TimerUpdate sees a large negative remainder and takes the end branch.
    /// </summary>
    private DateTime unbiasedTimerEndTimestamp;
    private string unbiasedFormatted = "END";
    public GameObject[] ShowOtherDailyEventGOs;
    private TimeSpan unbiasedRemaining;
    
    DateTime FakeDateTime;

    public Text[] UI_Timer_Text;//shown on many daily events
    /// <summary>
    /// DownLoadOnce and JustOnce latch for the component's lifetime, so the end branch requests
    /// rewards at most once per instance.
    /// </summary>
    bool DownLoadOnce;
    bool JustOnce;

    bool updateServerOnce;

    public GameObject ServerMainTainingGO;


    //--------------------
     public int ClaimedStatus = 0;
     public int DailyEventPos = 0;// place in dailyEvent
     public int DailyEventNeededPos = 0;// needed place in dailyEvent
     /// <summary>
     /// Filled from the second reply field and credited to Gold at once; ClaimEventBtn later hands
     /// the same amount to the gold animation.
     /// </summary>
     public int RewardGold = 0;


    public GameObject YouWonSomethingDailyEvent;
    public GameObject YouDidNotWonGO;

    public Text GoldTextWon;
    public Text GoldTextLoose;

    public Text PosTextWon;
    public Text PosTextLoose;

    public Text NeededPosText;

    public GameObject GeneralGoldAnimation;

    // Use this for initialization
    void Start () {

        // Passing the field itself as the default leaves it unchanged when no value is stored.
        unbiasedTimerEndTimestamp = ReadTimestamp("DailyTimer", unbiasedTimerEndTimestamp);


        int GotServerTimeInt = ObscuredPrefs.GetInt("GotServerTime");
        if (GotServerTimeInt == 0)
        {
          GetServerTime();
        }

        // TimerUpdate is driven by InvokeRepeating, first one second after Start.
        InvokeRepeating("TimerUpdate", 1, 1);//timer will happen in every second

    }


    void GetServerTime()
    {
        WWW w = new WWW("http://www.event-server.example/SoccerKids/servertime.php");
        StartCoroutine(DL_ServerTimer(w));
    }

    /// <summary>
    /// The reply is seconds left, plus 90 extra: a reply of 3600 ends the timer 3690 seconds from
    /// now, and a non-numeric one ends it in 90. On error nothing is stored and GotServerTime is
    /// not set.
    /// </summary>
    IEnumerator DL_ServerTimer(WWW w)
    {
        yield return w;

        if (w.error == null && w.isDone)
        {
            int TimerTime;
            int.TryParse(w.text, out TimerTime);


            unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(TimerTime + 90);


            WriteTimestamp("DailyTimer", unbiasedTimerEndTimestamp);
            ObscuredPrefs.SetInt("GotServerTime", 1);
        }
    }








    /// <summary>
    /// A missing key reads as "0" and returns defaultValue; a stored string that is not a number
    /// makes Convert.ToInt64 throw.
    /// </summary>
    DateTime ReadTimestamp(string key, DateTime defaultValue)
    {
        var raw = Convert.ToInt64(ObscuredPrefs.GetString(key, "0"));
        if (raw == 0)
            return defaultValue;
        return DateTime.FromBinary(raw);
    }

    /// <summary>
    /// ToBinary packs the ticks with the DateTime kind, so FromBinary in ReadTimestamp restores the
    /// same value.
    /// </summary>
    void WriteTimestamp(string key, DateTime time)
    {
        ObscuredPrefs.SetString(key, time.ToBinary().ToString());
    }


    /// <summary>
    /// Posts the stored daily score with the player's id, picture value and name; updateServerOnce
    /// limits this to one upload per instance, however often TimerUpdate calls it.
    /// </summary>
    void UpdateYourDailyScore()
    {
        if (!updateServerOnce)
        {


            int DayliPoints = ObscuredPrefs.GetInt("DailyScore");
            string DL_GooglePlayID = ObscuredPrefs.GetString("GplayNameDataBase");
            string PictureUrl = ObscuredPrefs.GetString("CurrentPlayer");


            WWWForm f = new WWWForm();
            f.AddField("GooglePlayID", DL_GooglePlayID);

            f.AddField("HighScore", DayliPoints);
            f.AddField("PictureUrl", PictureUrl);

            string DL_GooglePlayName = ObscuredPrefs.GetString("GplayName");

            f.AddField("GooglePlayName", DL_GooglePlayName);


            WWW w = new WWW("http://www.event-server.example/SoccerKids/dailyhighscore.php", f);

            updateServerOnce = true;
        }
      
    }

    void TimerUpdate()
    {
        unbiasedRemaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();

        double diff = unbiasedRemaining.TotalSeconds;

        if (diff > 0)
        {
            // Above 310 seconds the score is uploaded and ServerMainTainingGO hidden; in the final
            // 310 the panel is shown and every ShowOtherDailyEventGOs entry is hidden.
            if (diff > 310)
            {
                UpdateYourDailyScore();
                ServerMainTainingGO.SetActive(false);
            }
            else
            {
                ServerMainTainingGO.SetActive(true);
                for (int i = 0; i < ShowOtherDailyEventGOs.Length; i++)
                {
                    ShowOtherDailyEventGOs[i].SetActive(false);
                }
            }

            // Formats the remainder: 7265 s gives "2h 1m", 125 s gives "2m 5s" and 42 s gives
            // "42s".
            if (diff >= 3600)
            {
                unbiasedFormatted = unbiasedRemaining.Hours.ToString() + "h " + unbiasedRemaining.Minutes.ToString() + "m";
            }

            if (diff >= 60 && diff < 3600)
            {
                unbiasedFormatted = unbiasedRemaining.Minutes.ToString() + "m " + unbiasedRemaining.Seconds.ToString() + "s";
            }

            if (diff < 60)
            {
                unbiasedFormatted = unbiasedRemaining.Seconds.ToString() + "s";
            }

            for (int i = 0; i < UI_Timer_Text.Length; i++)
            {
                // Only texts whose own object is active are updated; inactive ones keep their old
                // text until a later tick finds them active.
                if (UI_Timer_Text[i].gameObject.activeSelf)
                {
                    UI_Timer_Text[i].text = unbiasedFormatted;
                }
            }

            ObscuredPrefs.SetInt("EndOfDailyTimer", 0);

        }
        else
        {
            // These three keys are rewritten on every tick after the end, not just once.
            ObscuredPrefs.SetInt("NewDayReward", 1);
            ObscuredPrefs.SetInt("NewDayInt", 0);
            ObscuredPrefs.SetInt("NewDayInt2", 0);

            if (!JustOnce)
            {

               
                // Cleared before the claim request; the claim coroutine sets it back to 1 on
                // failure, and otherwise it stays 0 until a new end time is stored.
                if (!DownLoadOnce && ObscuredPrefs.GetInt("GotServerTime")==1)
                {
                    ObscuredPrefs.SetInt("GotServerTime", 0);
                    GetServerRewardInfos(true);

                    DownLoadOnce = true;
                }


                ObscuredPrefs.SetInt("EndOfDailyTimer", 0);
                JustOnce = true;

            }
        }


      
    }

   
    /// <summary>
    /// ResetDay is passed through to GetServerInfos and decides whether the daily keys are cleared
    /// after parsing.
    /// </summary>
    void GetServerRewardInfos(bool ResetDay)
    {
        string DL_GooglePlayID = ObscuredPrefs.GetString("GplayNameDataBase");
        WWWForm f = new WWWForm();

        f.AddField("GooglePlayID", DL_GooglePlayID);


        WWW w = new WWW("http://www.event-server.example/SoccerKids/claimReward.php", f);
        StartCoroutine(GetServerInfos(w, ResetDay));
    }

    public void ClaimEventBtn()
    {
        GeneralGoldAnimation.GetComponent<GoldCoinsAnimation>().StartAddingGold(RewardGold);
    }


    /// <summary>
    /// Parses a '/'-separated reply: status, reward gold, position, needed position. Status 1 opens
    /// the not-won panel and 2 the won panel; gold and positions are read only while the status is
    /// above 0. For "2/500/3/25/" it opens the won panel, adds 500 to Gold and shows "3." and
    /// "25.".
    /// </summary>
    IEnumerator GetServerInfos(WWW w, bool resetDailyEvent)

    {
        yield return w;

        if (w.error == null && w.isDone)
        {
            if (w.text != string.Empty)
            {
                string ServerInfos = w.text;
                int Count = 0;

                string tempString = string.Empty;

                string ParsedString = string.Empty;



                for (int i = 0; i < ServerInfos.Length; i++)
                {

                    tempString += ServerInfos[i];
                    if (ServerInfos[i] == '/')
                    {
                        Count++;

                        ParsedString = tempString;
                        ParsedString = ParsedString.Replace("/", string.Empty);

                        // A literal "empty" field is skipped but still advances Count; an empty
                        // field, unlike in DailyEvent, is parsed as 0.
                        if (ParsedString != "empty")
                        {
                            int IntegerInt;
                            int.TryParse(ParsedString, out IntegerInt);


                            {
                                if (Count == 1)
                                {
                                    ClaimedStatus = IntegerInt;
                                }


                                if (ClaimedStatus == 1)
                                {
                                    YouDidNotWonGO.SetActive(true);
                                }
                                if (ClaimedStatus == 2)
                                {
                                    YouWonSomethingDailyEvent.SetActive(true);

                                }

                                if (ClaimedStatus > 0)
                                {
                                    if (Count == 2)
                                    {
                                        RewardGold = IntegerInt;
                                        GoldTextWon.text = RewardGold.ToString();

                                        // Gold is credited as soon as this field is parsed, before
                                        // any claim button press.
                                        if (RewardGold != 0)
                                        {
                                            int YourGold = ObscuredPrefs.GetInt("Gold");
                                            YourGold += RewardGold;
                                            ObscuredPrefs.SetInt("Gold", YourGold);
                                        }

                                    }
                                    if (Count == 3)
                                    {

                                        DailyEventPos = IntegerInt;
                                        PosTextWon.text = DailyEventPos.ToString() + ".";
                                        PosTextLoose.text = DailyEventPos.ToString() + ".";
                                    }

                                    if (Count == 4)
                                    {

                                        DailyEventNeededPos = IntegerInt;
                                        NeededPosText.text = DailyEventNeededPos.ToString() + ".";

                                    }

                                }
                            }
                        }
                        ParsedString = string.Empty;
                        tempString = string.Empty;
                    }


                }
            }

            // Keeps the lowest positive position: with 7 stored, a new 3 is saved while a new 9
            // leaves 7.
            int CurrentBestPos = ObscuredPrefs.GetInt("DailyBestRank");

            // 0 stands for no rank: none saved yet, or none this day.
            if (DailyEventPos > 0 && (CurrentBestPos == 0 || DailyEventPos < CurrentBestPos))
            {
                ObscuredPrefs.SetInt("DailyBestRank", DailyEventPos);
            }


            // GetComponent expects a DailyEvent on the same GameObject; it clears all daily keys
            // and the two invite flags are zeroed.
            if (resetDailyEvent)
            {
                GetComponent<DailyEvent>().ResetDailyEvent_ClaimReward();
                ObscuredPrefs.SetInt("InvitedFriend", 0);
                ObscuredPrefs.SetInt("InvitedFriend2", 0);
            }

         
            // Requests the next end time; on success GotServerTime returns to 1 and the countdown
            // restarts.
            GetServerTime();
           
        }
        else
        {
            // The day's reward is still to be claimed: the next start asks again.
            ObscuredPrefs.SetInt("GotServerTime", 1);
        }
    }
}
