/*
 * Runs the online one-on-one lobby and match start by polling the shared MultiplayerController
 * singleton from Update. While connected, every 0.3 seconds it sends the local player's stats to
 * the room as a slash-separated UTF-8 message, copies the opponent's received stats into its own
 * fields and passes them to MultiPlayer_Opponent. When the opponent's character string first
 * arrives, it averages the two stadium picks and runs StartDelay, which reveals the opponent card
 * and builds the opponent prefab. If about 10 seconds pass with no connection and no started
 * match, it starts a bot match through StartDelayFake instead. The reset methods clear the
 * controller's per-match fields, and ExitGame with SimulateLoose records a forfeit in stored
 * prefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using GooglePlayGames;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class Matchmaker : MonoBehaviour
{
    public GameObject MusicBetweenSceneGO;
    public Text Sending_Text;
    public string My_CharacterString;
    public int TattooInt;
    public string All_Infos_As_String;
    public int Target123;
    public int TotalShoots;
    public int TotalHits;
    public int Multiplier;
    public int MultiplierCounter;
    public int ExtraMultiplier;
    public int SkinsInt = -10;
    public String Player2Name;
    public GameObject GameLogicGO;
    public GameObject LoopSoundGO;
    public Text SearchWith;
    public bool FriendlyMatchBool;
    /// <summary>
    /// Random stadium index chosen in Awake only for friendly matches, otherwise 0. It is sent as
    /// the last message field and averaged with the opponent's StadiumInt in Update.
    /// </summary>
    private int GetRndStadium;

    public GameObject MultiplayerGameModesGO;
    public SwipeUI swipeUIScript;
    public int TotalStadiumInt;

    public int Player2Level;
    private bool SearchForPlayer;
    public bool StartGameOnce2;

    public Text Player2ScoreBoardText;
    public float StartDelayF;
    public GameObject StartScreenGO;
    public StartMultiPlayerGame startMultiplayerGameScript;
    public MultiplayerSounds multiplayerSoundScript;
    public GameObject MyCardGO;
    public GameObject OpponendCardGO;
    public Text OpponendNameText;
    public Text OpponendScoreBoardText;
    public GameObject GlobusGO;
    public Text SearchingText;
    public string OpponendGPlayName;
    public string GetRndOpponend;
    public DefendersScript defenderScript;

    /// <summary>
    /// Grows only while connected. Each time it passes 0.3 seconds, one send-and-copy exchange runs
    /// in Update and the timer restarts from zero.
    /// </summary>
    private float UpdateTimer;
    private string OldString;
    public Image G_Play_Image;

    /// <summary>
    /// Time spent connected before a match starts. Past 12.5 seconds, Update drops the connected
    /// flag.
    /// </summary>
    private float StartTimer;
    private string ContryCode;

    public float syncedF;
    public int RematchInt;
    public GameObject ShowDiscoonectBorderGO;
    /// <summary>
    /// When true, Update skips all online exchange. ExitGame, EndGame, OnApplicationQuit and a
    /// detected disconnect set it.
    /// </summary>
    public bool NoMoreUpdate2;
    public bool WasPlaying;
    public int MissingInt2;
    public int MultiplierDecreaseInt2;
    public int GoalKeeperUpgradeInt;
    public int SlowDownOpponendInt;
    public StartScript startScript;
    public bool GameStartedBool;

    private int RecievingInt;
    public Text SendingText;
    public Text RecievingText;
    private float SyncF;
    private float EnemyFloaTimer;
    public GameObject DisconnectOppponent;
    private bool ConnectionLostOnce;
    public GameObject FaundTextGO;
    public ShootScript shoot_s;
    /// <summary>
    /// Guards the match-start block in Update so it fires a single time.
    /// </summary>
    private bool DoItOnceB;
    public int LoughingInt;
    public GameObject LoughingGO;
    /// <summary>
    /// Set when the bot match starts. While true, Update skips every online branch, including
    /// disconnect handling.
    /// </summary>
    public bool StartSinglePlayerbool2;
    /// <summary>
    /// Counts time spent unconnected before a match. Past 10 seconds it triggers the bot match.
    /// </summary>
    private float singleplayerTimerF;
    public GameObject OfflineStart;
    public int Player2Score;
    public MultiPlayer_winBoard multiplayerWinboard;
    public void SendNameFirst()
    {
        
        

    }

    public void StartInvitation()
    {
        StartTimer = 0f;
        MultiplayerController.Instance.StartInvitationMatch();
    }

    /// <summary>
    /// The stored variant is read only for the label. Friendly matches start nothing here, and
    /// ranked ones force the controller's variant to 0 before matchmaking.
    /// </summary>
    public void BeginnSearching()
    {

        StartTimer = 0f;
        int Variant = ObscuredPrefs.GetInt("GameVariant");
        SearchWith.text = "Game Variant: " + Variant.ToString();
        if(FriendlyMatchBool)
        {
            
        }

        else
        {
            MultiplayerController.Instance.GameVariant = 0;
            MultiplayerController.Instance.StartMatchMaking();
        }
    }

    /// <summary>
    /// A nonzero GameVariant pref marks this scene load as a friendly match. Any other value takes
    /// the ranked path with a full reset.
    /// </summary>
    private void Awake()
    {
        
        int Variant = ObscuredPrefs.GetInt("GameVariant");
        if (Variant != 0)
        {
            // The flag is consumed at once, so the next scene load is ranked unless something sets
            // the pref again.
            ObscuredPrefs.SetInt("GameVariant", 0);
            int MaxStadium = startMultiplayerGameScript.AllStadiums.Length - 1;
            // The int overload of Random.Range excludes its upper bound, so the bound is one past
            // the last stadium. With 5 stadiums the result is 0 to 4.
            GetRndStadium = UnityEngine.Random.Range(0, MaxStadium + 1);
            // The friendly reset leaves ConnectedBool untouched, unlike MultiPlayerReset.
            MultiPlayerReset_Friend();
            FriendlyMatchBool = true;
            OpponendNameText.text = string.Empty;
            // Marks the match as unranked for the win board. SimulateLoose likewise skips the
            // score penalty when FriendlyMatchBool is set.
            multiplayerWinboard.NoRankedGame = true;
        }

        else
        {
            FriendlyMatchBool = false;
            MultiPlayerReset();
        }
        ObscuredPrefs.SetInt("GetAgainMainMenu", 0);
    }

    /// <summary>
    /// Restores the time scale first, because a disconnect freezes it at 0. It then records a
    /// forfeit only if a match had started, and leaves the room last.
    /// </summary>
    public void ExitGame()
    {
        NoMoreUpdate2 = true;
        Time.timeScale = 1f;
        MultiPlayerReset();
        if(GameStartedBool == true)
        {
            SimulateLoose();
        }

        GetComponent<MultiPlayer_Opponent>().ResetOpponent();
        PlayGamesPlatform.Instance.RealTime.LeaveRoom();
    }


    /// <summary>
    /// Records a forfeit loss in stored prefs by raising the games-played and loss counters and
    /// updating the daily event, tournament or challenge state. The ranked score drops by 30 and is
    /// clamped at 0, so a score of 20 becomes 0.
    /// </summary>
    void SimulateLoose()
    {
        int TotalGamesPlayed = ObscuredPrefs.GetInt("GetGamesPlayed");
        TotalGamesPlayed += 1;
        ObscuredPrefs.SetInt("GetGamesPlayed", TotalGamesPlayed);


        //DailyEvent

        if (ObscuredPrefs.GetInt("ParticipateDailyEvent") == 1)
        {
            int Counter = ObscuredPrefs.GetInt("DailyMatchCounter");
            Counter++;
            ObscuredPrefs.SetInt("DailyMatchCounter", Counter);
            // A value of 1 means participating and not yet counted. Moving it to 2 stops a second
            // loss from counting again for the same event.
            ObscuredPrefs.SetInt("ParticipateDailyEvent", 2);

            int Losses = ObscuredPrefs.GetInt("DailyEventLoosingCounter");
            Losses++;
            ObscuredPrefs.SetInt("DailyEventLoosingCounter", Losses);
        }
        if (FriendlyMatchBool == false)
        {
            int NewScore = ObscuredPrefs.GetInt("Score");
            NewScore -= 30;
            if (NewScore <= 0)
            {
                NewScore = 0;
            }
            ObscuredPrefs.SetInt("Score", NewScore);
        }
        
        int Loose = ObscuredPrefs.GetInt("Multiplayerlooses");
        Loose += 1;
        ObscuredPrefs.SetInt("Multiplayerlooses", Loose);

        // Tournament == 1
        if (ObscuredPrefs.GetInt("CH_T_Play") == 1)
        {
            // In a tournament the stage is written back unchanged, and only that tournament's loss
            // counter rises.
            int ArayIndex = ObscuredPrefs.GetInt("GetLastSelectedTournament");

            int CurrentStage = ObscuredPrefs.GetInt("TournamentStage" + ArayIndex.ToString());
            ObscuredPrefs.SetInt("TournamentStage" + ArayIndex.ToString(), CurrentStage);
            int TLooses = ObscuredPrefs.GetInt("TournamentLooses" + ArayIndex.ToString());
            TLooses += 1;
            ObscuredPrefs.SetInt("TournamentLooses" + ArayIndex.ToString(), TLooses);
        }

        if (ObscuredPrefs.GetInt("CH_T_Play") == 2)
        {
            // In a challenge the stage still advances by one, and the result is stored under the
            // new stage number.
            int ArayIndex = ObscuredPrefs.GetInt("GetLastSelectedChallange");
            int CurrentStage = ObscuredPrefs.GetInt("ChallangeStage" + ArayIndex.ToString());
            CurrentStage += 1;
            ObscuredPrefs.SetInt("ChallangeStage" + ArayIndex.ToString(), CurrentStage);
            ObscuredPrefs.SetInt("ChallangeResults" + CurrentStage.ToString(), 2);
        }
    }

    /// <summary>
    /// Abandons a failed search and returns to the game-mode screen. It clears the start and
    /// connection flags so Update can begin a new search.
    /// </summary>
    public void OpponendNotFound2()
    {
        MultiPlayerReset();
       
        GetComponent<MultiPlayer_Opponent>().ResetOpponent();

        PlayGamesPlatform.Instance.RealTime.LeaveRoom();

        MultiPlayerReset();
        MultiplayerController.Instance.My_CharacterString = string.Empty;
        StartTimer = 0f;

        FaundTextGO.SetActive(false);
        
        StartGameOnce2 = false;
        ConnectionLostOnce = false;
        MultiplayerGameModesGO.SetActive(true);
        NoMoreUpdate2 = false;
        WasPlaying = false;
    }


    /// <summary>
    /// Same as MultiPlayerReset except that ConnectedBool is kept, which Awake relies on for
    /// friendly matches.
    /// </summary>
    public void MultiPlayerReset_Friend()
    {
        MultiplayerController.Instance.DoneBool = false;

        MultiplayerController.Instance.StatusString = string.Empty;
        MultiplayerController.Instance.ContryCode = string.Empty;
        MultiplayerController.Instance.RecieveCounter = 0;
        MultiplayerController.Instance.GetCurrentScore = 0;
        MultiplayerController.Instance.Player2Level = 0;
        MultiplayerController.Instance.Player2Name = string.Empty;
        MultiplayerController.Instance.MultiplierCounter = 0;
        MultiplayerController.Instance.ExtraMultiplier = 0;
        MultiplayerController.Instance.Multiplier = 0;
        MultiplayerController.Instance.TotalHits = 0;
        MultiplayerController.Instance.TotalShoots = 0;
        MultiplayerController.Instance.Target123 = 0;
        MultiplayerController.Instance.All_Infos_As_String = string.Empty;
        MultiplayerController.Instance.My_CharacterString = string.Empty;
        MultiplayerController.Instance.GplayNameString = string.Empty;
        MultiplayerController.Instance.RematchInt = 0;
        MultiplayerController.Instance.AgressionInt = 0;
    }

    /// <summary>
    /// Clears every per-match field on the controller, including identity data, opponent name and
    /// connection state, so the next exchange starts empty.
    /// </summary>
    public void MultiPlayerReset()
    {
        MultiplayerController.Instance.DoneBool = false;

        MultiplayerController.Instance.StatusString = string.Empty;
        MultiplayerController.Instance.ConnectedBool = false;
        MultiplayerController.Instance.ContryCode = string.Empty;
        MultiplayerController.Instance.RecieveCounter = 0;
        MultiplayerController.Instance.GetCurrentScore = 0;
        MultiplayerController.Instance.Player2Level = 0;
        MultiplayerController.Instance.Player2Name = string.Empty;
        MultiplayerController.Instance.MultiplierCounter = 0;
        MultiplayerController.Instance.ExtraMultiplier = 0;
        MultiplayerController.Instance.Multiplier = 0;
        MultiplayerController.Instance.TotalHits = 0;
        MultiplayerController.Instance.TotalShoots = 0;
        MultiplayerController.Instance.Target123 = 0;
        MultiplayerController.Instance.All_Infos_As_String = string.Empty;
        MultiplayerController.Instance.My_CharacterString = string.Empty;
        MultiplayerController.Instance.GplayNameString = string.Empty;
        MultiplayerController.Instance.RematchInt = 0;
        MultiplayerController.Instance.AgressionInt = 0;
    }

    
    /// <summary>
    /// Clears only the round statistics on the controller, on this component and on the opponent.
    /// Names, character and level stay, so the same pair can replay.
    /// </summary>
    public void RematchReset()
    {
        MultiplayerController.Instance.RecieveCounter = 0;
        MultiplayerController.Instance.GetCurrentScore = 0;
        MultiplayerController.Instance.MultiplierCounter = 0;
        MultiplayerController.Instance.ExtraMultiplier = 0;
        MultiplayerController.Instance.Multiplier = 0;
        MultiplayerController.Instance.TotalHits = 0;
        MultiplayerController.Instance.TotalShoots = 0;
        MultiplayerController.Instance.Target123 = 0;
        GetComponent<MultiPlayer_Opponent>().ResetOpponent();
        Target123 = 0;
        TotalShoots = 0;
        TotalHits = 0;
        Multiplier = 0;
        MultiplierCounter = 0;
        ExtraMultiplier = 0;

    }

    /// <summary>
    /// Builds and sends one message of 17 fields in a fixed order, each followed by '/'. The fields
    /// are: name, display name, defense, score, shots, hits, multiplier, multiplier counter, level,
    /// rank score, extra multiplier, miss, laugh, goalkeeper upgrade, multiplier decrease,
    /// slow-down and stadium. The receiver must parse the same order. The message is sent reliably
    /// to all room participants.
    /// </summary>
    public void SendMessage()
    {
        string MyName = ObscuredPrefs.GetString("CurrentPlayer");
        int NewScoreInt = GameLogicGO.GetComponent<StartScript>().NewScoreInt;
        int TotalShoots = GameLogicGO.GetComponent<StartScript>().TotalShootsStarted;
        int TotalShootsHitted = GameLogicGO.GetComponent<StartScript>().TotalShootsHitted;
        int MultiPlayer = GameLogicGO.GetComponent<StartScript>().MultiPlayer;
        int MultiplierCounter = GameLogicGO.GetComponent<StartScript>().MultiplierCounter;
        int Level = ObscuredPrefs.GetInt("MyLevel");
        int Score = ObscuredPrefs.GetInt("Score");
        int ExtraMultiplier = GameLogicGO.GetComponent<StartScript>().ExtraMultiplier;
        int GoalKeeperUpgrade = GameLogicGO.GetComponent<StartScript>().GetGoalkeeperUpgradeInt;

        string GPlayName = ObscuredPrefs.GetString("GplayName");
        if (FriendlyMatchBool == true)
        {
            // Friendly matches show the stored Facebook name instead of the Play Games name.
            GPlayName = ObscuredPrefs.GetString("MyFBname");
        }
        float GetDenfese = ES2.Load<float>(MyName + ".txt?tag=Defense");
        // The stored defense is truncated to an int, so 7.9 is sent as 7.
        int Denfese = (int)GetDenfese;
        
        string SendThis = MyName + "/" + GPlayName +"/" + Denfese.ToString() + "/" + NewScoreInt.ToString() + "/" + TotalShoots.ToString() + "/" + TotalShootsHitted.ToString() + "/" + MultiPlayer.ToString() + "/" + MultiplierCounter.ToString() + "/" + Level.ToString() + "/" + Score.ToString() + "/" + ExtraMultiplier.ToString() + "/" + MissingInt2.ToString(string.Empty) + "/" + LoughingInt.ToString() + "/" + GoalKeeperUpgrade.ToString() + "/" + MultiplierDecreaseInt2.ToString() + "/" + SlowDownOpponendInt.ToString() + "/" + GetRndStadium.ToString() + "/";
        // One-shot event flags are cleared once they are copied into the message, so each event
        // goes out in a single send and not in every later 0.3-second send.
        if(MissingInt2 > 0)
        {
            MissingInt2 = 0;
        }

        if (MultiplierDecreaseInt2 > 0)
        {
            
            MultiplierDecreaseInt2 = 0;
        }
        if(GoalKeeperUpgrade > 0)
        {
            
            GoalKeeperUpgrade = 0;
            // The upgrade is also cleared on the controller and in StartScript, so the next send
            // does not read it again.
            MultiplayerController.Instance.GoalKeeperUpgradeInt = 0;
            GameLogicGO.GetComponent<StartScript>().GetGoalkeeperUpgradeInt = 0;
        }
        if(SlowDownOpponendInt > 0)
        {
            SlowDownOpponendInt = 0;
        }

        byte[] SendingThisByte = System.Text.Encoding.UTF8.GetBytes(SendThis);
        PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, SendingThisByte);
    }

    public void Start_MultiPlayer_Game()
    {
        StartCoroutine(StartDelay());
    }

    /// <summary>
    /// Matched-opponent reveal: it loads the opponent prefab named by the received character
    /// string, plays the card clash, then after 1.5 seconds hides the start screen and builds both
    /// players' prefabs.
    /// </summary>
    IEnumerator StartDelay()
    {
        // Waits one short delay before the first step. The lobby loop sound is then destroyed so
        // it does not overlap the match sound.
        yield return new WaitForSeconds(0.01f);
        GameObject LoopSound = GameObject.Find("LoopSound(Clone)");
        if (LoopSound)
        {
            Destroy(LoopSound);
        }

        GameObject LoadOpponend = Resources.Load("PlayerPrefabs/" + My_CharacterString) as GameObject;
        OpponendCardGO.GetComponent<Animator>().Play("CardClashAnimation");
        MyCardGO.GetComponent<Animator>().Play("CardClashAnimation");
        OpponendCardGO.GetComponent<Image>().material = null;
        OpponendCardGO.GetComponent<Image>().sprite = LoadOpponend.GetComponent<PlayerInfo>().CardSprite;
        OpponendNameText.text = OpponendGPlayName;
        OpponendScoreBoardText.text = OpponendGPlayName;
        GlobusGO.GetComponent<Animator>().Play("Stop");
        SearchingText.text = "OPPONEND FOUND!";
        OpponendCardGO.GetComponent<PlaySingleSound>().PlaySound();
        yield return new WaitForSeconds(1.5f);
        StartScreenGO.SetActive(false);

        //Sound
        multiplayerSoundScript.StartSound2(ObscuredPrefs.GetString("CurrentPlayer"), My_CharacterString);
        GameLogicGO.GetComponent<StartScript>().CreatePrefabs(My_CharacterString, Player2Level);
        GameLogicGO.GetComponent<StartMultiPlayerGame>().StartFirstAnimation();
        Player2ScoreBoardText.text = OpponendGPlayName;
        yield return new WaitForSeconds(5f);
    }
    /// <summary>
    /// Bot match: picks a random local player prefab, sets the AI pace and the opponent level from
    /// its rarity flags, and starts the match offline. Unlike StartDelay, it sets GameStartedBool
    /// and leaves the network room.
    /// </summary>
    IEnumerator StartDelayFake()
    {
        yield return new WaitForSeconds(0.01f);
        GameObject LoopSound = GameObject.Find("LoopSound(Clone)");
        if (LoopSound)
        {
            Destroy(LoopSound);
        }
        // Turns off multiplayer-match mode in StartScript for the bot match.
        startScript.MultiplayerMatchBool = false; 


        UnityEngine.Object[] LoadAllObjects =  Resources.LoadAll("PlayerPrefabs/");
        int OpponendIndex = UnityEngine.Random.Range(0, LoadAllObjects.Length - 1);
        GetRndOpponend = LoadAllObjects[OpponendIndex].name;
        WWW w3 = new WWW("http://www.game-server.example/SoccerKids/GetMaxID.php");
        // The opponent's display name is fetched in its own coroutine, in parallel with the
        // reveal. The labels only change if the request succeeds.
        StartCoroutine(DownloadOpponendName(w3));
        GameObject LoadOpponend = Resources.Load("PlayerPrefabs/" + GetRndOpponend) as GameObject;
        OpponendCardGO.GetComponent<Animator>().Play("CardClashAnimation");
        MyCardGO.GetComponent<Animator>().Play("CardClashAnimation");
        if (LoadOpponend)
        {
            defenderScript.CalcTackleValue((int)LoadOpponend.GetComponent<PlayerInfo>().DefenseF);
            // Lower AI interval values go with higher rarity: Common 3.25, Rare 3, Epic 2.75 and
            // Legendary 2.5. If several flags are set, the last matching check wins.
            if(LoadOpponend.GetComponent<PlayerInfo>().CommonBool == true)
            {
                GameLogicGO.GetComponent<MultiplayerAI>().IntervallF = 3.25f;
            }
            if (LoadOpponend.GetComponent<PlayerInfo>().RareBool == true)
            {
                GameLogicGO.GetComponent<MultiplayerAI>().IntervallF = 3f;
            }
            if (LoadOpponend.GetComponent<PlayerInfo>().EpicBool == true)
            {
                GameLogicGO.GetComponent<MultiplayerAI>().IntervallF = 2.75f;
            }
            if (LoadOpponend.GetComponent<PlayerInfo>().LegendaryBool == true)
            {
                GameLogicGO.GetComponent<MultiplayerAI>().IntervallF = 2.50f;
            }
            OpponendCardGO.GetComponent<Image>().material = null;
            OpponendCardGO.GetComponent<Image>().sprite = LoadOpponend.GetComponent<PlayerInfo>().CardSprite;
            
        }

        

        GlobusGO.GetComponent<Animator>().Play("Stop");
        OpponendCardGO.GetComponent<PlaySingleSound>().PlaySound();
        yield return new WaitForSeconds(1.5f);
        StartScreenGO.SetActive(false);

        //Sound
        multiplayerSoundScript.StartSound2(ObscuredPrefs.GetString("CurrentPlayer"), GetRndOpponend);
        // Level stays 1 when no rarity flag is set. Random.Range excludes its upper bound, so the
        // ranges are Common 1–9, Rare 1–7, Epic 1–3 and Legendary 1–2.
        int OpponendLevel = 1;
        if (LoadOpponend.GetComponent<PlayerInfo>().CommonBool == true)
        {
            OpponendLevel = UnityEngine.Random.Range(1, 10);
        }
        if (LoadOpponend.GetComponent<PlayerInfo>().RareBool == true)
        {
            OpponendLevel = UnityEngine.Random.Range(1, 8);
        }
        if (LoadOpponend.GetComponent<PlayerInfo>().EpicBool == true)
        {
            OpponendLevel = UnityEngine.Random.Range(1, 4);
        }
        if (LoadOpponend.GetComponent<PlayerInfo>().LegendaryBool == true)
        {
            OpponendLevel = UnityEngine.Random.Range(1, 3);
        }
        GameLogicGO.GetComponent<StartScript>().CreatePrefabs(GetRndOpponend, OpponendLevel);
        GameLogicGO.GetComponent<StartMultiPlayerGame>().StartFirstAnimation();
        OfflineStart.GetComponent<ShowGameObject>().Show();
        GameStartedBool = true;
        PlayGamesPlatform.Instance.RealTime.LeaveRoom();
        yield return new WaitForSeconds(5f);
    }

    /// <summary>
    /// On success it keeps the reply text up to the first '/'. For example, "abc/12" gives "abc",
    /// and a reply with no slash is kept whole. On error, all labels keep their previous text.
    /// </summary>
    IEnumerator DownloadOpponendName(WWW w)
    {
        yield return w;
        if (w.error == null && w.isDone)
        {

            string ReplyText = w.text;
            string OpponendName = string.Empty;
            for (int i = 0; i < ReplyText.Length; i++)
            {
                
                if (ReplyText[i] != '/')
                {
                    OpponendName += ReplyText[i];
                    
                }
                else
                {
                    // Setting the index to the length ends the loop at the first slash.
                    i = ReplyText.Length;
                }
                
            }
            OpponendGPlayName = OpponendName;
            OpponendNameText.text = OpponendName;
            OpponendScoreBoardText.text = OpponendName;
            Player2ScoreBoardText.text = OpponendName;
        }
    }

    /// <summary>
    /// Stops the Update exchange before leaving the room, so no further sends run after the match
    /// ends.
    /// </summary>
    public void EndGame()
    {
        NoMoreUpdate2 = true;
        PlayGamesPlatform.Instance.RealTime.LeaveRoom();
    }

    /// <summary>
    /// If the player quits mid-match, the game is frozen and the disconnect border is shown.
    /// </summary>
    private void OnApplicationQuit()
    {
        if(WasPlaying == true)
        {
            WasPlaying = false;
            Time.timeScale = 0;
            ShowDiscoonectBorderGO.SetActive(true);
            NoMoreUpdate2 = true;
        }
    }

    void OnApplicationPause(bool paused)
    {
       



    }


    /// <summary>
    /// Runs in this order: the bot fallback timer, then disconnect handling, then the 0.3-second
    /// exchange. The last two run only while no bot match is active.
    /// </summary>
    private void Update()
    {
        if (MultiplayerController.Instance.ConnectedBool == false && StartSinglePlayerbool2 == false && StartGameOnce2 == false)
        {
            singleplayerTimerF += Time.deltaTime;
            if(singleplayerTimerF > 10f)
            {
                StartSinglePlayerbool2 = true;
                singleplayerTimerF = 0f;
                StartCoroutine(StartDelayFake());

            }
        }

        if(StartSinglePlayerbool2 == false)
        {

            // A disconnect reported by the controller is handled once: the flag is cleared, time
            // freezes and all further updates stop.
            if (MultiplayerController.Instance.IDisconnectedBool == true)
            {
                MultiplayerController.Instance.IDisconnectedBool = false;
                Time.timeScale = 0;
                ShowDiscoonectBorderGO.SetActive(true);
                NoMoreUpdate2 = true;
            }

            if (NoMoreUpdate2 == false)
            {

                
                // A connection that does not start a match within 12.5 seconds is dropped.
                // Dropping it clears ConnectedBool, which lets the bot fallback timer at the top
                // run again.
                if (MultiplayerController.Instance.ConnectedBool == true && StartGameOnce2 == false)
                {
                    StartTimer += Time.deltaTime;
                    if (StartTimer > 12.5f)
                    {
                        StartSinglePlayerbool2 = false;
                        MultiplayerController.Instance.ConnectedBool = false;
                        StartTimer = 0f;
                    }
                }

                if (MultiplayerController.Instance.ConnectedBool == true)
                {
                    UpdateTimer += Time.deltaTime;
                }

                // The check sits outside the connected test, but the timer only grows while
                // connected, so exchanges happen only then.
                if (UpdateTimer > 0.3f)
                {
                    UpdateTimer = 0f;

                    if (MultiplayerController.Instance.ConnectedBool == true)
                    {
                        SendingText.text = "Sending: FOUND OPPONEND";
                        SendMessage();
                        My_CharacterString = MultiplayerController.Instance.My_CharacterString;
                        Target123 = MultiplayerController.Instance.Target123;
                        TotalShoots = MultiplayerController.Instance.TotalShoots;
                        TotalHits = MultiplayerController.Instance.TotalHits;
                        Multiplier = MultiplayerController.Instance.Multiplier;
                        MultiplierCounter = MultiplayerController.Instance.MultiplierCounter;
                        ExtraMultiplier = MultiplayerController.Instance.ExtraMultiplier;
                        OpponendGPlayName = MultiplayerController.Instance.GplayNameString;

                        // Incoming one-shot events from the opponent are applied and then reset on
                        // the controller, so each one is handled only once.
                        if (MultiplayerController.Instance.MissingInt == 1)
                        {
                            shoot_s.PlayMissAnimation();
                            MultiplayerController.Instance.MissingInt = 0;
                        }

                        if (MultiplayerController.Instance.MultiplierDecreaseInt == 1)
                        {
                            GameLogicGO.GetComponent<StartScript>().DecreaseMultiplierCounterBool_OverServer = true;
                            MultiplayerController.Instance.MultiplierDecreaseInt = 0;
                        }
                        if (MultiplayerController.Instance.SlowDownOpponendInt == 1)
                        {
                            GameLogicGO.GetComponent<StartScript>().Slow_Down_Over_Server_Player_Bool = true;
                            MultiplayerController.Instance.SlowDownOpponendInt = 0;
                        }
                        if (MultiplayerController.Instance.GoalKeeperUpgradeInt == 1)
                        {
                            // Each received upgrade raises the local goalkeeper level by one and
                            // applies the new level at once.
                            GameLogicGO.GetComponent<StartScript>().GoalKeeperLevel += 1;
                            GameLogicGO.GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp(GameLogicGO.GetComponent<StartScript>().GoalKeeperLevel);
                            MultiplayerController.Instance.GoalKeeperUpgradeInt = 0;

                        }

                        // Forwards the opponent's latest round statistics to the opponent display
                        // on every exchange.
                        GetComponent<MultiPlayer_Opponent>().UpdateScore2(Target123, TotalShoots, TotalHits, Multiplier, MultiplierCounter, ExtraMultiplier);
                        // The match starts once the opponent's character string has arrived.
                        if (My_CharacterString != string.Empty && DoItOnceB == false)
                        {

                            // The final stadium is the integer average of both picks, so 3 and 4
                            // give 7 / 2 = 3.
                            TotalStadiumInt = MultiplayerController.Instance.StadiumInt;
                            TotalStadiumInt = TotalStadiumInt + GetRndStadium;
                            TotalStadiumInt = TotalStadiumInt / 2;
                            Start_MultiPlayer_Game();
                            WasPlaying = true;
                            StartGameOnce2 = true;
                            GetComponent<MultiPlayer_Opponent>().CreateOpponent2(My_CharacterString, MultiplayerController.Instance.AgressionInt);
                            DoItOnceB = true;
                            Player2Score = MultiplayerController.Instance.Player2Score;
                            multiplayerWinboard.Player2Score = Player2Score;
                            GameStartedBool = true;


                        }


                    }

                }
            }
        }
    }

}
