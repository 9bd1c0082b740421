/*
 * Tests of the daily event, its clock and the three leaderboards in the main menu, run against a
 * WebServices instance. Each test seeds the save and posts other players' requests to the server
 * through Menu before the menu opens. It then calls the scripts' public methods and moves the
 * engine clock, checking UI texts, saved values and which requests reached each page. Replies come
 * back through background requests, so results are awaited with Engine.RunUntil, given a bound of
 * 3, instead of being read at once. The phone plays as me, named Max, and the rival is p2, named
 * Ann; whatever the seeding posts is already on the server when the menu starts.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using CodeStage.AntiCheat.ObscuredTypes;
using GameServer;
using Host;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static Game.Tests.Scenes;

namespace Game.Tests
{
    public class DailyEventTests
    {
        /// <summary>The main menu of the signed-in player "me" (Max), whose save and web services hold what is set first.</summary>
        static WebServices Menu(Action<WebServices> before)
        {
            return Scenes.Menu(server =>
            {
                ObscuredPrefs.SetString("GplayNameDataBase", "me");
                ObscuredPrefs.SetString("GplayName", "Max");
                // The caller's setup runs after the player keys are set, so it can still overwrite
                // them.
                before(server);
            });
        }

        /// <summary>Ann (p2, card C7) joins the event, paying 80 gold into the pot, and scores so many points today.</summary>
        static void Rival(WebServices server, int dailyScore)
        {
            Post(server, "dailypricepot.php", "EntyFee=80");
            // Ann's PictureUrl C7 comes back as the sprite name on her top-ten row.
            Post(server, "dailyhighscore.php", "GooglePlayID=p2&HighScore=" + dailyScore + "&PictureUrl=C7&GooglePlayName=Ann");
        }

        /// <summary>The phone opens the menu after the event's day ended, here and on the server.</summary>
        static void DayEnded(WebServices server)
        {
            // Both clocks are put in the past: the server's event ends now, and the phone's
            // DailyTimer, stored as DateTime.ToBinary in text, fell a minute ago.
            server.DailyEventEnd = DateTime.UtcNow;
            ObscuredPrefs.SetString("DailyTimer", DateTime.Now.AddMinutes(-1).ToBinary().ToString());
            ObscuredPrefs.SetInt("GotServerTime", 1);
        }

        [Fact]
        public void JoiningTakesTheFeeAndPutsFourFifthsInThePot()
        {
            // The seeded post puts a first entry of 80 in the pot, as another player's would.
            using (WebServices server = Menu(s => Post(s, "dailypricepot.php", "EntyFee=80")))
            {
                DailyEvent daily = Find<DailyEvent>();
                Assert.False(daily.DailyEventStartedBorderGONotinTop25.activeSelf);
                ObscuredPrefs.SetInt("Gold", 150);
                daily.Start_Daily_EventOrJoin();
                Assert.True(daily.StartDailyEventBorderGO.activeSelf);
                // With 150 gold the fee is 100: the phone keeps 50 and posts 80, four fifths of
                // the fee, to the pot as the second request to that page.
                daily.BuyInDailyEvent();
                Assert.Equal(50, ObscuredPrefs.GetInt("Gold"));
                Assert.Equal("50", daily.GlobalGoldText.text);
                Assert.Equal(1, ObscuredPrefs.GetInt("ParticipateDailyEvent"));
                Assert.False(daily.StartDailyEventBorderGO.activeSelf);
                Assert.Equal("80", Landed(server, "dailypricepot.php", 2)[1]["EntyFee"]);
                // After Refresh the pot shows 160, the two entries of 80, and counts 2 players.
                daily.Refresh();
                Assert.True(Engine.RunUntil(() => daily.PricePoolText.text == "160", 3));
                Assert.Equal("2", daily.PlayerCount1_Text.text);

                // 50 gold is below the fee, so a second buy only shows NotEnoughGoldGO and keeps
                // the gold.
                daily.BuyInDailyEvent();
                Assert.True(daily.NotEnoughGoldGO.activeSelf);
                Assert.Equal(50, ObscuredPrefs.GetInt("Gold"));
            }
        }

        [Fact]
        public void TheFeeGrowsWithEachLossAndIsPaidInGemsFromTheThird()
        {
            // With two losses seeded, the gold fee on the first screen is 300.
            using (WebServices server = Menu(s => ObscuredPrefs.SetInt("DailyEventLoosingCounter", 2)))
            {
                DailyEvent daily = Find<DailyEvent>();
                Assert.Equal("300", daily.EntyFeeText.text);
                // The counter changes on a screen that is already open, so CheckDailyEventCosts
                // has to recompute the costs; from three losses on, the fee is paid in gems.
                ObscuredPrefs.SetInt("DailyEventLoosingCounter", 3);
                ObscuredPrefs.SetInt("Gems", 30);
                daily.CheckDailyEventCosts();
                Assert.True(daily.GemsImg.activeSelf);
                // The buy takes 25 of the 30 gems and still posts 400 to the pot.
                daily.BuyInDailyEvent();
                Assert.Equal(5, ObscuredPrefs.GetInt("Gems"));
                Assert.Equal("400", Landed(server, "dailypricepot.php")[0]["EntyFee"]);

                // At four losses the gem fee is 50, more than the 5 left, so the buy is refused.
                ObscuredPrefs.SetInt("DailyEventLoosingCounter", 4);
                daily.CheckDailyEventCosts();
                Assert.Equal("50", daily.EntyFeeText3.text);
                daily.BuyInDailyEvent();
                Assert.True(daily.NotenouhgGemsGO.activeSelf);
                Assert.Equal(5, ObscuredPrefs.GetInt("Gems"));
            }
        }

        [Fact]
        public void TheBoardShowsThePotThePrizesAndTheRank()
        {
            using (WebServices server = Menu(s =>
            {
                // The event ends two hours from now, so DailyEventSecondsLeft must come out just
                // under 7200; with Rival's entry and this one, the pot is 160.
                s.DailyEventEnd = DateTime.UtcNow.AddHours(2);
                Rival(s, 900);
                Post(s, "dailypricepot.php", "EntyFee=80");
                ObscuredPrefs.SetInt("DailyScore", 500);
                ObscuredPrefs.SetInt("ParticipatedOnEvent", 1);
            }))
            {
                DailyEvent daily = Find<DailyEvent>();
                // After Engine.Run(1.1f) the phone's own score has reached dailyhighscore.php as
                // the second request there, after Ann's.
                Engine.Run(1.1f);
                Landed(server, "dailyhighscore.php", 2);
                daily.Refresh();
                // With 500 against Ann's 900 the phone ranks 2.; with two players only first place
                // is paid, so all 160 goes to first and the phone's gold reads 0.
                Assert.True(Engine.RunUntil(() => daily.YourPos1_Text.text == "2.", 3));
                Assert.Equal("160", daily.PricePoolText.text);
                Assert.Equal("2", daily.PlayerCount2_Text.text);
                Assert.Equal("Needed Pos.:  1.", daily.NeededPos2_Text.text);
                Assert.Equal("160", daily.GoldFirstPlace1_Text.text);
                Assert.Equal("0", daily.YourGold_Text.text);
                Assert.True(daily.DailyEventStartedBorderGONotinTop25.activeSelf);
                Assert.InRange(ObscuredPrefs.GetInt("DailyEventSecondsLeft"), 7100, 7200);
            }
        }

        [Fact]
        public void TheClockSendsTheDayScoreHidesTheEventInItsLastMinutesAndTheEndPaysTheWinner()
        {
            using (WebServices server = Menu(s =>
            {
                s.DailyEventEnd = DateTime.UtcNow.AddHours(2);
                Rival(s, 500);
                ObscuredPrefs.SetInt("DailyScore", 900);
                ObscuredPrefs.SetInt("ParticipateDailyEvent", 1);
            }))
            {
                Engine.Run(1.1f);
                Request sent = Landed(server, "dailyhighscore.php", 2)[1];
                Assert.Equal("900", sent["HighScore"]);
                // The card sent as PictureUrl is the save's CurrentPlayer value, which the top ten
                // later shows as a sprite name.
                Assert.Equal(ObscuredPrefs.GetString("CurrentPlayer"), sent["PictureUrl"]);
                Assert.StartsWith("2h ", Find<DailyEventTimer>().UI_Timer_Text[0].text);

                // On a fresh menu with 200 seconds left, the timer shows ServerMainTainingGO and
                // the event's borders and start text are hidden.
                ObscuredPrefs.SetString("DailyTimer", DateTime.Now.AddSeconds(200).ToBinary().ToString());
                Application.LoadLevel("MainMenu");
                Engine.Step();
                DailyEvent daily = Find<DailyEvent>();
                DailyEventTimer last = Find<DailyEventTimer>();
                Assert.True(Engine.RunUntil(() => last.ServerMainTainingGO.activeSelf && !daily.DailyEventNotStartedBorderGO.activeSelf, 3));
                Assert.False(daily.StartBtnInt_Text.gameObject.activeSelf);

                // The day has now ended on both sides. The pot holds only Ann's 80, so the phone,
                // first with 900 against 500, wins 80, and 100 gold becomes 180. The win also
                // clears participation, the day score and NewDayInt.
                DayEnded(server);
                ObscuredPrefs.SetInt("Gold", 100);
                ObscuredPrefs.SetInt("NewDayInt", 1);
                Application.LoadLevel("MainMenu");
                Engine.Step();
                DailyEventTimer timer = Find<DailyEventTimer>();
                Assert.True(Engine.RunUntil(() => timer.YouWonSomethingDailyEvent.activeSelf, 3));
                Assert.Equal("80", timer.GoldTextWon.text);
                Assert.Equal("1.", timer.PosTextWon.text);
                Assert.Equal(180, ObscuredPrefs.GetInt("Gold"));
                Assert.Equal(0, ObscuredPrefs.GetInt("ParticipateDailyEvent"));
                Assert.Equal(0, ObscuredPrefs.GetInt("DailyScore"));
                Assert.Equal(0, ObscuredPrefs.GetInt("NewDayInt"));
                // After the claim and a run, the menu's GoldText shows the 180 already saved by
                // the payout.
                timer.ClaimEventBtn();
                Engine.Run(1);
                Assert.Equal("180", GameObject.Find("GoldText").GetComponent<UnityEngine.UI.Text>().text);
            }
        }

        [Fact]
        public void ARankBelowThePrizesIsLostAndAFailedClaimKeepsTheEvent()
        {
            using (WebServices server = Menu(s =>
            {
                // Ann's 900 beats the phone's posted 500, and with two entries only first place
                // pays, so second place is a loss.
                Rival(s, 900);
                Post(s, "dailyhighscore.php", "GooglePlayID=me&HighScore=500&PictureUrl=C1&GooglePlayName=Max");
                DayEnded(s);
                ObscuredPrefs.SetInt("DailyScore", 500);
            }))
            {
                DailyEventTimer timer = Find<DailyEventTimer>();
                Assert.True(Engine.RunUntil(() => timer.YouDidNotWonGO.activeSelf, 3));
                Assert.Equal("2.", timer.PosTextLoose.text);
                Assert.Equal("1.", timer.NeededPosText.text);
                Assert.False(timer.YouWonSomethingDailyEvent.activeSelf);
                Assert.Equal(0, ObscuredPrefs.GetInt("DailyScore"));
            }
            using (WebServices server = Menu(s =>
            {
                // The server is stopped before the menu opens, so the end-of-day result cannot be
                // fetched.
                s.Stop();
                DayEnded(s);
                ObscuredPrefs.SetInt("DailyScore", 500);
                ObscuredPrefs.SetInt("ParticipateDailyEvent", 1);
            }))
            {
                DailyEventTimer timer = Find<DailyEventTimer>();
                Engine.Run(2);
                // Neither window opens, and the save keeps both the score and the participation,
                // so nothing is lost while offline.
                Assert.False(timer.YouDidNotWonGO.activeSelf || timer.YouWonSomethingDailyEvent.activeSelf);
                Assert.Equal(500, ObscuredPrefs.GetInt("DailyScore"));
                Assert.Equal(1, ObscuredPrefs.GetInt("ParticipateDailyEvent"));

                // Back online, the next start claims the day's reward.
                server.Start();
                Application.LoadLevel("MainMenu");
                Engine.Run(1.1f);
                // claimReward.php is reached, and the day score, kept at 500 while offline, is
                // cleared after that.
                Landed(server, "claimReward.php");
                Assert.True(Engine.RunUntil(() => ObscuredPrefs.GetInt("DailyScore") == 0, 3));
            }
        }

        [Fact]
        public void TheTopTenListsTheDayScoresWithPrizesAndRefreshesTheLeaderboards()
        {
            using (WebServices server = Menu(s => { Rival(s, 900); ObscuredPrefs.SetInt("DailyScore", 500); }))
            {
                Engine.Run(1.1f);
                Landed(server, "dailyhighscore.php", 2);
                TopTenDailyEvent topTen = Find<TopTenDailyEvent>();
                // The phone's own score is shown at once, before the list comes back from the
                // server.
                topTen.GetTopTenDailyEvent();
                Assert.True(topTen.Top_Ten_BorderGO.activeSelf);
                Assert.Equal("500", topTen.YourScoreText.text);
                Assert.True(Engine.RunUntil(() => topTen.GooglePlayNames_Text[1].text == "Max", 3));
                // Rows past the players read "-", and an empty row's picture is the ZNo Card
                // sprite; Ann's row, first place, gets the whole pot of 80.
                Assert.Equal(new[] { "Ann", "Max", "-" }, topTen.GooglePlayNames_Text.Take(3).Select(t => t.text));
                Assert.Equal(new[] { "900", "500", "-" }, topTen.HighScores_Text.Take(3).Select(t => t.text));
                Assert.Equal(new[] { "80", "0", "-" }, topTen.Gold_Text.Take(3).Select(t => t.text));
                Assert.Equal(new[] { "C7", ObscuredPrefs.GetString("CurrentPlayer"), "ZNo Card" }, topTen.PictureUrl.Take(3).Select(i => i.sprite.name));
                // The phone's own row is coloured yellow.
                Assert.Equal(Color.yellow, topTen.GooglePlayNames_Text[1].color);
                // Each row carries its player's id in GplayIDInfos, which
                // ARowOpensThatPlayersProfile uses to open a profile.
                Assert.Equal("p2", topTen.TopTenGOs[0].GetComponent<GplayIDInfos>().GpLayID);
                Assert.Equal("-", topTen.GooglePlayNames_Text[9].text);
                // Landed, given a count of 2, checks the high-score and rank downloads too, so
                // opening the top ten also refreshes both leaderboards.
                Landed(server, "DL_Highscore.php", 2);
                Landed(server, "DL_RankScore.php", 2);
            }
        }

        [Fact]
        public void TheHighScoreLeaderboardSendsTheScoreAndListsThePlayers()
        {
            using (WebServices server = Menu(s =>
            {
                Post(s, "Update_L_Highscore.php", "GooglePlayID=p2&HighScore=3000&PictureUrl=&GooglePlayName=Ann");
                ObscuredPrefs.SetInt("HighScore", 1200);
            }))
            {
                Highscore_Leaderboard board = Find<Highscore_Leaderboard>();
                // CurrentPlayer is set after the menu has opened, yet the phone's row below shows
                // C10.
                ObscuredPrefs.SetString("CurrentPlayer", "C10");
                board.Highscore_Leaderboard_Btn();
                Assert.True(board.HighScoreGO.activeSelf);
                Assert.Same(board.GreenImg, board.HighScoreSprite.sprite);
                // The first call is checked for the posted 1200; the second call's list is awaited
                // with RunUntil.
                board.DL_LeaderBoard2();
                Assert.Equal("1200", Landed(server, "Update_L_Highscore.php", 2)[1]["HighScore"]);
                board.DL_LeaderBoard2();
                Assert.True(Engine.RunUntil(() => board.Names_Text[1].text == "Max", 3));
                Assert.Equal("2.", board.YourPos_Text.text);
                Assert.Equal(new[] { "3000", "1200" }, board.HighScore_Text.Take(2).Select(t => t.text));
                // Ann posted an empty PictureUrl, which is shown as the ZNo Card sprite.
                Assert.Equal(new[] { "ZNo Card", "C10" }, board.GPlayImageSprite.Take(2).Select(i => i.sprite.name));
                Assert.Equal(Color.yellow, board.Names_Text[1].color);
                Assert.Equal("p2", board.HighscoreLeaderBoard[0].GetComponent<GplayIDInfos>().GpLayID);
            }
        }

        [Fact]
        public void TheRankLeaderboardSendsTheRankScoreAndListsThePlayers()
        {
            using (WebServices server = Menu(s =>
            {
                Post(s, "UpdateRankScore.php", "GooglePlayID=p2&RankScore=40&PictureUrl=C12&GooglePlayName=Ann");
                ObscuredPrefs.SetInt("Score", 70);
            }))
            {
                LederboardRanking board = Find<LederboardRanking>();
                // The rank board sends the save's Score as RankScore; the phone's 70 beats Ann's
                // 40, so the phone is first and Ann is row 1.
                board.DLRankingBoard();
                Assert.Equal("70", Landed(server, "UpdateRankScore.php", 2)[1]["RankScore"]);
                board.DLRankingBoard();
                Assert.True(Engine.RunUntil(() => board.Names_Text[1].text == "Ann", 3));
                Assert.Equal("1.", board.YourPos_Text.text);
                Assert.Equal(new[] { "70", "40" }, board.RankScore_Text.Take(2).Select(t => t.text));
                Assert.Equal("C12", board.GPlayImageSprite[1].sprite.name);
                // Row 0 holds the id me, the GplayNameDataBase value set in Menu.
                Assert.Equal("me", board.RankScoreLeaderBoard[0].GetComponent<GplayIDInfos>().GpLayID);
            }
        }

        [Fact]
        public void ARowOpensThatPlayersProfile()
        {
            using (WebServices server = Menu(s =>
            {
                Rival(s, 900);
                Post(s, "Update_L_Highscore.php", "GooglePlayID=p2&HighScore=3000&PictureUrl=C3&GooglePlayName=Ann");
                Post(s, "UpdateRankScore.php", "GooglePlayID=p2&RankScore=40&PictureUrl=C3&GooglePlayName=Ann");
            }))
            {
                Highscore_Leaderboard board = Find<Highscore_Leaderboard>();
                board.DL_LeaderBoard2();
                GplayIDInfos row = board.HighscoreLeaderBoard[0].GetComponent<GplayIDInfos>();
                // The row's id is filled in only when the list reply arrives, hence the wait.
                Assert.True(Engine.RunUntil(() => row.GpLayID == "p2", 3));
                // SendGPlayID opens that player's profile across the boards: rank score 40, high
                // score 3000, and daily rank 1 from Ann's 900.
                row.SendGPlayID();
                GetPlayerProfileGplayID profile = Find<GetPlayerProfileGplayID>();
                Assert.True(Engine.RunUntil(() => profile.GplayInfoBorderGO.activeSelf, 3));
                Assert.Equal("Ann", profile.GplayName.text);
                Assert.Equal("40", profile.Score_Text.text);
                Assert.Equal("3000", profile.HighScore_Text.text);
                Assert.Equal("1", profile.DailyRanK_Text.text);
                Assert.Equal("0 / 48", profile.CardsCollected_text.text);

                profile.GplayInfoBorderGO.SetActive(false);
                // With the server stopped, the same request fails and the closed profile stays
                // closed.
                server.Stop();
                row.SendGPlayID();
                Engine.Run(1);
                Assert.False(profile.GplayInfoBorderGO.activeSelf);
            }
        }
    }
}
