/*
 * Wires the main menu's daily event and its three leaderboards onto two new objects. DailyEvent
 * carries the event logic and its timer; Leaderboards carries the top ten, the highscore board and
 * the ranking board. It looks up the gold, gems and gold-animation objects by name, so it must run
 * after Currencies inside MainMenuScene.Build. The board lists come from Many and Objects, which
 * end each row's name with its index, so row i of every list on one board shares the suffix i.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class MainMenuScene
    {
        /// <summary>Rows of the top ten and of each leaderboard, as many as the web services list.</summary>
        const int BoardRows = 10;

        /// <summary>The daily event with its clock, the top ten, the two leaderboards and the player profile they open.</summary>
        static void DailyEventAndLeaderboards()
        {
            // GameObject.Find looks up the GoldText made in Currencies; if that object did not
            // exist yet, Find would return null and the GetComponent call below would throw.
            GameObject gold = GameObject.Find("GoldText");
            GameObject daily = new GameObject("DailyEvent");
            daily.AddComponent<AudioSource>();
            DailyEvent dailyEvent = daily.AddComponent<DailyEvent>();
            dailyEvent.GlobalGoldText = gold.GetComponent<Text>();
            dailyEvent.GlobalGemsText = GameObject.Find("GemsText").GetComponent<Text>();
            dailyEvent.DailyRewardClaimGO = Player.Hidden("DailyRewardClaimGO");
            dailyEvent.NotEnoughGoldGO = Player.Hidden("NotEnoughGoldGO");
            dailyEvent.NotenouhgGemsGO = Player.Hidden("NotEnoughGemsGO");
            dailyEvent.StartDailyEventBorderGO = Player.Hidden("StartDailyEventBorderGO");
            dailyEvent.DailyEventInfoBorderGO = Player.Hidden("DailyEventInfoBorderGO");
            dailyEvent.DailyEventStartedBorderGONotinTop25 = Player.Hidden("DailyEventStartedBorderGONotinTop25");
            dailyEvent.WantToRebuyBorderGO = Player.Hidden("WantToRebuyBorderGO");
            dailyEvent.GemsImg = Player.Hidden("GemsImg");
            dailyEvent.GemsImg2 = Player.Hidden("GemsImg2");

            // The timer sits on the same object as DailyEvent and shares DailyEvent's border
            // objects through the array set below.
            DailyEventTimer timer = daily.AddComponent<DailyEventTimer>();
            timer.UI_Timer_Text = Many<Text>("DailyTimerText", 2).ToArray();
            timer.ServerMainTainingGO = Player.Hidden("ServerMaintainingGO");
            timer.YouWonSomethingDailyEvent = Player.Hidden("YouWonSomethingDailyEvent");
            timer.YouDidNotWonGO = Player.Hidden("YouDidNotWonGO");
            // The event's own objects, hidden in its last minutes: its join button and its board.
            dailyEvent.StartBtnInt_Text = Player.Put<Text>("StartBtnInt_Text");
            dailyEvent.DailyEventStartedBorderGO = new GameObject("DailyEventStartedBorderGO");
            dailyEvent.DailyEventNotStartedBorderGO = new GameObject("DailyEventNotStartedBorderGO");
            // The array holds the join button's GameObject rather than its Text component, plus
            // three borders, two of which are new plain objects.
            timer.ShowOtherDailyEventGOs = new[] { dailyEvent.StartBtnInt_Text.gameObject, dailyEvent.DailyEventStartedBorderGO,
                dailyEvent.DailyEventStartedBorderGONotinTop25, dailyEvent.DailyEventNotStartedBorderGO };
            // Found by name: the GeneralGoldAnimation made in Currencies, which Versus also looks
            // up.
            timer.GeneralGoldAnimation = GameObject.Find("GeneralGoldAnimation");

            // Each board gets BoardRows entries in every list, and entries with the same index go
            // together; for example, TopTenRow3 pairs with TopTenName3, TopTenScore3, TopTenGold3
            // and TopTenCard3.
            GameObject boards = new GameObject("Leaderboards");
            TopTenDailyEvent topTen = boards.AddComponent<TopTenDailyEvent>();
            topTen.Top_Ten_BorderGO = Player.Hidden("TopTenBorderGO");
            topTen.TopTenGOs = Objects<GplayIDInfos>("TopTenRow", BoardRows);
            topTen.GooglePlayNames_Text = Many<Text>("TopTenName", BoardRows);
            topTen.HighScores_Text = Many<Text>("TopTenScore", BoardRows);
            topTen.Gold_Text = Many<Text>("TopTenGold", BoardRows);
            topTen.PictureUrl = Many<Image>("TopTenCard", BoardRows);
            Highscore_Leaderboard highscores = boards.AddComponent<Highscore_Leaderboard>();
            highscores.HighscoreLeaderBoard = Objects<GplayIDInfos>("HighscoreRow", BoardRows);
            highscores.Names_Text = Many<Text>("HighscoreName", BoardRows);
            highscores.HighScore_Text = Many<Text>("HighscoreScore", BoardRows);
            highscores.GPlayImageSprite = Many<Image>("HighscoreCard", BoardRows);
            LederboardRanking ranking = boards.AddComponent<LederboardRanking>();
            ranking.RankScoreLeaderBoard = Objects<GplayIDInfos>("RankRow", BoardRows);
            ranking.Names_Text = Many<Text>("RankName", BoardRows);
            ranking.RankScore_Text = Many<Text>("RankScore", BoardRows);
            ranking.GPlayImageSprite = Many<Image>("RankCard", BoardRows);

            // The single profile component sits on its own object, apart from Leaderboards, with
            // its own border object.
            Player.Put<GetPlayerProfileGplayID>("PlayerProfile").GplayInfoBorderGO = Player.Hidden("GplayInfoBorderGO");
        }
    }
}
