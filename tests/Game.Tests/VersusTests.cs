/*
 * Plays versus mode end to end through the game's scenes, using the RealTimeService room and a
 * WebServices host: online matchmaking, the computer opponent, the win board's rewards, rematches,
 * disconnects, tournaments and Facebook friend challenges. Each test runs inside the using block
 * of SignedInMenu, and the server it returns is disposed at the end. Versus presses the menu
 * button and waits through the scene loads. Online then connects p2, answers this side's latest
 * message through FromOpponent and runs the countdown. Board finds the result board once the match
 * clock has run out. Messages are slash-separated UTF-8 strings.
 */
using System.Linq;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;
using GooglePlayGames.BasicApi.Multiplayer;
using Host;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;
using static Game.Tests.Scenes;

namespace Game.Tests
{
    public class VersusTests
    {
        readonly ITestOutputHelper output;
        public VersusTests(ITestOutputHelper output) { this.output = output; }

        /// <summary>
        /// Hands this test's output helper to Scenes.NoErrors; the tests call it after a match has
        /// run.
        /// </summary>
        void NoErrors() { Scenes.NoErrors(output); }

        /// <summary>The menu's play (or tournament) button: through the empty scene to the versus scene, where the search starts.</summary>
        static void Versus(bool tournament = false)
        {
            if (tournament) Find<LoadLevel>().PlayTournament();
            else Find<LoadLevel>().PlayBtnMainMenu();
            Loads("EmptyScene");
            Loads("Level2");
            // Two steps after Level2 loads let the versus scene's components start before anyone
            // connects.
            Engine.Step(2);
        }

        /// <summary>
        /// A message of the opponent's Matchmaker, in the format this side's Matchmaker sent last: its
        /// card C2 and name Rival, and the fields given.
        /// </summary>
        static void FromOpponent(params (int Field, int Value)[] own)
        {
            // Copying the last sent message keeps the reply in the field layout this side uses.
            // Sent must hold at least one message, or Last throws. Any field index passed in must
            // be below the field count, or the assignment throws.
            string[] fields = Encoding.UTF8.GetString(RealTimeService.Room.Sent.Last()).Split('/');
            fields[0] = "C2";
            fields[1] = "Rival";
            // Later pairs overwrite earlier ones. For example, FromOpponent((9, 1000)) sets field
            // 9 to 1000 and leaves every other field as this side last sent it.
            foreach (var f in own) fields[f.Field] = f.Value.ToString();
            // Delivered as participant p2, the id that Online and the tests connect.
            RealTimeService.Room.Deliver("p2", Encoding.UTF8.GetBytes(string.Join("/", fields)));
        }

        /// <summary>The versus scene with an opponent found online (its first message with the fields given), its match counted down and started.</summary>
        static StartScript Online(bool tournament = false, params (int Field, int Value)[] opponent)
        {
            Versus(tournament);
            RealTimeService.Room.Connect("p2");
            // The 0.4 s gives this side time to send its first message, which FromOpponent copies;
            // the 8 s that follow cover the countdown to the started match.
            Engine.Run(0.4f);
            FromOpponent(opponent);
            Engine.Run(8);
            return Find<StartScript>();
        }

        /// <summary>
        /// FindObjectsOfTypeAll also returns inactive objects, so the board is found whether or not
        /// it shows. Single throws if there is none or more than one.
        /// </summary>
        static MultiPlayer_winBoard Board() { return Resources.FindObjectsOfTypeAll<MultiPlayer_winBoard>().Single(); }

        [Fact]
        public void AnOpponentFoundOnlinePlaysToTheBoard()
        {
            using (SignedInMenu())
            {
                MultiPlayer_Modes modes = Find<MultiPlayer_Modes>();
                // Two steps right on the mode selector set the entry fee to 100.
                modes.Game_Mode_Right();
                modes.Game_Mode_Right();
                Assert.Equal(100, ObscuredPrefs.GetInt("EntyFee"));
                Versus();
                Assert.Same(MultiplayerController.Instance, RealTimeService.Room.Listener);
                // A plain versus search registers MultiplayerController as the room's listener and
                // uses variant 0.
                Assert.Equal(0u, RealTimeService.Room.Variant);
                RealTimeService.Room.Connect("p2");
                Engine.Run(1);
                // After one second connected, this side has sent three or four messages; the last
                // carries its card C1 and the name Player.
                Assert.InRange(RealTimeService.Room.Sent.Count, 3, 4);
                Assert.Equal("C1/Player/30/0/0/0/1/0/1/0/0/0/0/0/0/0/0/", Encoding.UTF8.GetString(RealTimeService.Room.Sent.Last()));
                FromOpponent();
                Engine.Run(8);
                Matchmaker matcher = Find<Matchmaker>();
                StartScript match = Find<StartScript>();
                Assert.True(match.StartBool);
                Assert.False(matcher.StartSinglePlayerbool2);
                Assert.Equal("Rival", matcher.OpponendNameText.text);
                // The opponent's card image comes from the prefab named in field 0 of its message,
                // C2.
                Assert.Equal((Resources.Load("PlayerPrefabs/C2") as GameObject).GetComponent<PlayerInfo>().CardSprite, matcher.OpponendCardGO.GetComponent<Image>().sprite);
                Assert.False(matcher.StartScreenGO.activeSelf);

                Swipe();
                Engine.Run(0.6f);
                Hit(GameObject.Find("Target0"));
                // One swipe and a hit on Target0 score 75.
                Assert.Equal(75, match.ScoreInt);
                // Read before the opponent's message so the upgrade it carries can be checked as
                // exactly one level.
                int keeper = match.GoalKeeperLevel;
                // Six hits at x2, a miss, a goalkeeper upgrade, a multiplier decrease and a slow-down.
                FromOpponent((3, 6), (4, 7), (5, 6), (6, 2), (11, 1), (13, 1), (14, 1), (15, 1));
                Engine.Run(0.3f);
                MultiPlayer_Opponent opponent = Find<MultiPlayer_Opponent>();
                Assert.Equal("300", opponent.Player2_Score_Text.text);
                Assert.Equal("x2", opponent.Player2_Multiplier_Text.text);
                Assert.Equal(keeper + 1, match.GoalKeeperLevel);
                Assert.Contains("START", match.GetComponent<ShootScript>().Miss_GO.GetComponent<Animator>().Triggers);
                Assert.True(match.DecreaseMultiplierCounterBool_OverServer);
                Assert.True(match.Slow_Down_Over_Server_Player_Bool);
                Engine.Run(0.3f);
                // A second interval later the shown score is unchanged and MissingInt is back at
                // 0.
                Assert.Equal("300", opponent.Player2_Score_Text.text);
                Assert.Equal(0, MultiplayerController.Instance.MissingInt);

                // The remaining 65 seconds run the match clock out and bring up the board.
                Engine.Run(65);
                NoErrors();
                MultiPlayer_winBoard board = Board();
                Assert.True(board.gameObject.activeSelf);
                Assert.Equal("75", board.TotalPointsText_Player1.text);
                Assert.Equal("300", board.TotalPointsText_Player2.text);
                Assert.Equal("7", board.TotalShotsText_Player2.text);
                // Seven shots with six hits gives 6 / 7 = 85.7 %, shown as 86.
                Assert.Equal("86", board.PercentageText_Player2.text);
                // With 75 against 300 the match counts as a loss.
                Assert.Equal(1, ObscuredPrefs.GetInt("Multiplayerlooses"));
            }
        }

        [Fact]
        public void NoOneFoundPlaysTheComputer()
        {
            using (GameServer.WebServices server = SignedInMenu())
            {
                // Two ranked players are posted, so the computer opponent has names to take from;
                // the fixed seed makes the random pick repeatable.
                Post(server, "UpdateRankScore.php", "GooglePlayID=p2&RankScore=40&PictureUrl=C3&GooglePlayName=Ann");
                Post(server, "UpdateRankScore.php", "GooglePlayID=p3&RankScore=10&PictureUrl=C2&GooglePlayName=Bob");
                Random.InitState(8);
                Versus();
                // Twelve seconds with nobody connecting ends the search: the computer becomes the
                // opponent and the room listener is cleared.
                Engine.Run(12);
                Matchmaker matcher = Find<Matchmaker>();
                Assert.True(matcher.StartSinglePlayerbool2);
                Assert.Null(RealTimeService.Room.Listener);
                PlayerInfo card = (Resources.Load("PlayerPrefabs/" + matcher.GetRndOpponend) as GameObject).GetComponent<PlayerInfo>();
                // The chosen card is not the last prefab in PlayerPrefabs.
                Assert.NotEqual(Resources.LoadAll("PlayerPrefabs").Last().name, matcher.GetRndOpponend);
                Assert.Equal("Bob", matcher.OpponendNameText.text);
                MultiplayerAI ai = Find<MultiplayerAI>();
                // The computer's shot interval follows the card's rarity: 2.5 legendary, 2.75
                // epic, 3 rare, else 3.25. The checks run from legendary down, so a card with more
                // than one flag takes the first that matches.
                Assert.Equal(card.LegendaryBool ? 2.5f : card.EpicBool ? 2.75f : card.RareBool ? 3f : 3.25f, ai.IntervallF);
                // The expected hit percentage works out to 15.
                Assert.Equal(75 - 6 * 10, ai.HitPercentage);
                // The defender plays the computer's card, not the player's own.
                Assert.Equal(card.DefenderFreezeBool, Resources.FindObjectsOfTypeAll<DefendersScript>().Single().FreezingBool2);
                // The computer's bonus counter runs its cycle of six through the match.
                Assert.False(Engine.RunUntil(() => ai.ExtraMCounter > 6, 60));
                // The bounds 60 / 5 = 12 and 60 / 2 = 30 bracket the shot count for any of those
                // intervals over the 60 seconds run.
                Assert.InRange(ai.Shoots_Started, 60 / 5, 60 / 2);
                Engine.Run(10);
                NoErrors();
                // The board's total for the computer matches the total kept by
                // MultiPlayer_Opponent.
                Assert.Equal(Find<MultiPlayer_Opponent>().Player2TotalScore.ToString(), Board().TotalPointsText_Player2.text);
            }
        }

        [Fact]
        public void TheBoardSettlesAWinALossAndADraw()
        {
            // A win at a rating of 1200 against 1000 (E1 0.62) in the daily event: at least 20, a pack, 25 gold.
            using (SignedInMenu())
            {
                ObscuredPrefs.SetInt("ParticipateDailyEvent", 1);
                ObscuredPrefs.SetInt("Score", 1200);
                int gold = ObscuredPrefs.GetInt("Gold");
                // Field 9 of the opponent's message carries its rating. The score is forced to
                // 20000 after the countdown, so the match ends as a win.
                Online(false, (9, 1000)).ScoreInt = 20000;
                Engine.Run(65);
                NoErrors();
                MultiPlayer_winBoard board = Board();
                Assert.Equal("20", board.Score_Rating_Text.text);
                // The rating goes from 1200 up by 20 to 1220, and the match score 20000 becomes
                // the high score.
                Assert.Equal(1220, ObscuredPrefs.GetInt("Score"));
                Assert.Equal(1, ObscuredPrefs.GetInt("MultiPlayerWins"));
                Assert.Equal(20000, ObscuredPrefs.GetInt("HighScore"));
                Assert.Equal(1, ObscuredPrefs.GetInt("GetGamesPlayed"));
                // The daily event adds 100 to DailyScore and a pack to Pack2; the 25 gold is both
                // saved and shown.
                Assert.Equal(100, ObscuredPrefs.GetInt("DailyScore"));
                Assert.Equal(1, ObscuredPrefs.GetInt("Pack2"));
                Assert.True(board.BagImg.gameObject.activeSelf);
                Assert.Equal(gold + 25, ObscuredPrefs.GetInt("Gold"));
                Assert.Equal("25", board.GoldText.text);
                board.Quit();
                Loads("MainMenu");
                // The board left the room: a friend challenged now is waited for, as on a fresh menu.
                Assert.Null(RealTimeService.Room.Listener);
                Assert.True(Challenge().my_fbscript.FriendCancledGameGO.activeSelf);
            }
            // A loss at the same ratings, in a challenge and the daily event: -31, the stage lost.
            using (SignedInMenu())
            {
                ObscuredPrefs.SetInt("ParticipateDailyEvent", 1);
                ObscuredPrefs.SetInt("Score", 1200);
                int gold = ObscuredPrefs.GetInt("Gold");
                Online(false, (9, 1000));
                // The challenge flags are set after Online, so they count at the match's end and
                // not at its start.
                ObscuredPrefs.SetInt("CH_T_Play", 2);
                ObscuredPrefs.SetInt("GetLastSelectedChallange", 1);
                // The opponent's fields 3 to 5, with this side never scoring, end the match as a
                // loss.
                FromOpponent((3, 6), (4, 6), (5, 6), (9, 1000));
                Engine.Run(67);
                NoErrors();
                Assert.Equal("-31", Board().Score_Rating_Text.text);
                // 1200 - 31 = 1169.
                Assert.Equal(1169, ObscuredPrefs.GetInt("Score"));
                Assert.Equal(1, ObscuredPrefs.GetInt("Multiplayerlooses"));
                // On the loss, ParticipateDailyEvent moves from 1 to 2, and challenge 1 records
                // stage 1 with result 2.
                Assert.Equal(2, ObscuredPrefs.GetInt("ParticipateDailyEvent"));
                Assert.Equal(1, ObscuredPrefs.GetInt("DailyEventLoosingCounter"));
                Assert.Equal(1, ObscuredPrefs.GetInt("ChallangeStage1"));
                Assert.Equal(2, ObscuredPrefs.GetInt("ChallangeResults1"));
                // A loss pays no gold and shows no pack.
                Assert.Equal(gold, ObscuredPrefs.GetInt("Gold"));
                Assert.False(Board().BagImg.gameObject.activeSelf);
            }
            // A draw: 75 each, 10 gold, the rating unchanged.
            using (SignedInMenu())
            {
                int gold = ObscuredPrefs.GetInt("Gold");
                StartScript match = Online();
                Swipe();
                Engine.Run(0.6f);
                Hit(GameObject.Find("Target0"));
                // With one hit each side has 75, since the opponent's fields give it 75 too, so
                // the match is drawn.
                FromOpponent((3, 3), (4, 1), (5, 1));
                Engine.Run(67);
                NoErrors();
                Assert.Equal("75", Board().TotalPointsText_Player2.text);
                Assert.Equal("0", Board().Score_Rating_Text.text);
                // The draw adds 10 gold and records no loss.
                Assert.Equal(gold + 10, ObscuredPrefs.GetInt("Gold"));
                Assert.Equal(1, ObscuredPrefs.GetInt("MultiPlayerWins"));
                Assert.Equal(0, ObscuredPrefs.GetInt("Multiplayerlooses"));
            }
        }

        [Fact]
        public void ARematchNeedsTheEntryFeeAndTheWinPackCycleWraps()
        {
            using (SignedInMenu())
            {
                // Starting the win pack counter at 3 makes the win pay the entry the wrap reaches.
                ObscuredPrefs.SetInt("PackCounter_Multiplayer", 3);
                StartScript match = Online();
                Swipe();
                Engine.Run(0.6f);
                Hit(GameObject.Find("Target0"));
                Engine.Run(67);
                NoErrors();
                // The counter wraps to the list's first entry, which adds to Pack1.
                Assert.Equal(0, ObscuredPrefs.GetInt("PackCounter_Multiplayer"));
                Assert.Equal(4, ObscuredPrefs.GetInt("Pack1"));
                MultiPlayer_Start rematch = Find<MultiPlayer_Start>();
                ObscuredPrefs.SetInt("EntyFee", 250);
                // With 249 gold against a fee of 250 the rematch is refused: the not-enough-gold
                // panel shows and Matchmaker stays disabled. Exactly 250 is enough.
                ObscuredPrefs.SetInt("Gold", 249);
                rematch.RestartGame();
                Assert.True(rematch.NotEnoughGOldGO.activeSelf);
                Assert.False(Find<Matchmaker>().enabled);
                ObscuredPrefs.SetInt("Gold", 250);
                rematch.RestartGame();
                Assert.True(Find<Matchmaker>().enabled);
                // RematchInt stays at 1 until StartRematch sets it back to 0.
                Assert.Equal(1, Find<Matchmaker>().RematchInt);
                rematch.StartRematch();
                Engine.Run(2);
                Assert.False(Board().gameObject.activeSelf);
                Assert.Equal(0, Find<StartScript>().ScoreInt);
                Assert.Equal(0, Find<Matchmaker>().RematchInt);
                // Starting the rematch hides the board and clears the score, shot counts and
                // pending points.
                Assert.Equal((0, 0, 0), (match.TotalShootsStarted, match.TotalShootsHitted, match.NewScoreInt));
                // The rematch opens on the camera, counts down and plays to its own board.
                Engine.Run(8);
                Assert.True(match.StartBool);
                Engine.Run(67);
                NoErrors();
                // No shots in the rematch shows 0 shots, and games played reaches 2 over both
                // matches.
                Assert.Equal("0", Board().TotalShotsText_Player1.text);
                Assert.Equal(2, ObscuredPrefs.GetInt("GetGamesPlayed"));
            }
        }

        [Fact]
        public void ADisconnectStopsTheMatchAndLeavingCountsAsALoss()
        {
            using (SignedInMenu())
            {
                ObscuredPrefs.SetInt("Score", 20);
                StartScript match = Online();
                // The disconnect is reported through the room's listener as p2 leaving.
                RealTimeService.Room.Listener.OnPeersDisconnected(new[] { "p2" });
                Engine.Run(0.4f);
                Matchmaker matcher = Find<Matchmaker>();
                Assert.True(matcher.ShowDiscoonectBorderGO.activeSelf);
                // The disconnect pauses the game with timeScale 0; the match timer is left between
                // 50 and 60.
                Assert.Equal(0f, Time.timeScale);
                Assert.InRange(match.Timer, 50f, 60f);
                // ExitGame sets timeScale back to 1 and counts a loss. The rating, 20 before, ends
                // at 0, and the room listener is cleared.
                matcher.ExitGame();
                Assert.Equal(1f, Time.timeScale);
                Assert.Equal(0, ObscuredPrefs.GetInt("Score"));
                Assert.Equal(1, ObscuredPrefs.GetInt("Multiplayerlooses"));
                Assert.Equal(1, ObscuredPrefs.GetInt("GetGamesPlayed"));
                Assert.Null(RealTimeService.Room.Listener);
                NoErrors();
            }
        }

        [Fact]
        public void EachMessageCarriesTheOneShotEffectsOnce()
        {
            using (SignedInMenu())
            {
                StartScript match = Online();
                Matchmaker matcher = Find<Matchmaker>();
                // Each one-shot effect is set once, just before one message interval.
                match.NewScoreInt = 4;
                match.GetGoalkeeperUpgradeInt = 1;
                matcher.MissingInt2 = 1;
                matcher.MultiplierDecreaseInt2 = 1;
                matcher.SlowDownOpponendInt = 1;
                Engine.Run(0.3f);
                string[] sent = Encoding.UTF8.GetString(RealTimeService.Room.Sent.Last()).Split('/');
                // 18 fields: 17 values each followed by a slash, as in the trailing slash of the
                // first message, split into 17 entries plus an empty last one.
                Assert.Equal(18, sent.Length);
                Assert.Equal(new[] { "1", "1", "1", "1" }, new[] { sent[11], sent[13], sent[14], sent[15] });
                Engine.Run(0.3f);
                string[] next = Encoding.UTF8.GetString(RealTimeService.Room.Sent.Last()).Split('/');
                // The next message carries 0 in the same fields, so each effect goes out in one
                // message only.
                Assert.Equal(new[] { "0", "0", "0", "0" }, new[] { next[11], next[13], next[14], next[15] });
            }
        }

        [Fact]
        public void ATournamentRunsThroughItsStagesToItsPrizePaidOnce()
        {
            using (SignedInMenu())
            {
                ObscuredPrefs.SetInt("MyLevel", 3);
                TournamentNewScript tours = Find<TournamentNewScript>();
                // At level 3, selecting event 3 shows Urban Tour with no material, while World
                // Tour is grayed out.
                tours.SelectEvent(3);
                Assert.Equal("Urban Tour", tours.SellectionTxt.text);
                Assert.Null(tours.UrbanTourGO.GetComponent<Image>().material);
                Assert.Same(tours.GrayMat, tours.WorldTourGO.GetComponent<Image>().material);
                Tournament tour = Find<Tournament>();
                // A fresh tournament shows no win or loss markers.
                Assert.DoesNotContain(tour.WinningStrike.Concat(tour.LoosingStrike_X), strike => strike.activeSelf);
                Assert.True(tour.Start_Tournament_Btn.activeSelf);
                Assert.False(tour.Play_Tournament_Btn.activeSelf);
                tour.SelectTournamentEvent(2);
                // Event 2 needs level 5, so at level 3 selecting it only shows the requirement.
                Assert.Equal("YOU NEED LEVEL 5", tour.Info_Text.text);
                tour.SelectTournamentEvent(1);
                tour.StartTournament_Click_Button();
                Assert.Equal(1, ObscuredPrefs.GetInt("TournamentStarted1"));
                // Starting event 1 marks it started and takes 10 gems, leaving 40 of the 50.
                Assert.Equal(50 - 10, ObscuredPrefs.GetInt("Gems"));
                Assert.True(tour.Play_Tournament_Btn.activeSelf);

                // The first stage, won through the versus board.
                Online(true).ScoreInt = 100;
                // Online(true) plays through the tournament button, which sets CH_T_Play to 1.
                Assert.Equal(1, ObscuredPrefs.GetInt("CH_T_Play"));
                Engine.Run(67);
                Assert.Equal(1, ObscuredPrefs.GetInt("TournamentStage1"));
                Assert.Equal(1, ObscuredPrefs.GetInt("TournamentWins1"));
                // A tournament win records the stage and the win but shows no pack.
                Assert.False(Board().BagImg.gameObject.activeSelf);
                Board().Quit();
                Loads("MainMenu");
                // One step lets the menu's Tournament show the first win marker.
                Engine.Step();
                Assert.True(Find<Tournament>().WinningStrike[0].activeSelf);
                Assert.False(Find<Tournament>().EndOfTournamentBorderGO.activeSelf);

                // The sixth stage ends on the podium and pays the prize at the menu, once.
                ObscuredPrefs.SetInt("TournamentStage1", 5);
                StartScript match = Online(true);
                match.ScoreInt = 100;
                Engine.Run(67);
                NoErrors();
                Assert.Contains("TournamentWinning", match.MainCamGO.GetComponent<Animator>().Played);
                Assert.Equal(6, ObscuredPrefs.GetInt("TournamentStage1"));
                int gold = ObscuredPrefs.GetInt("Gold");
                Board().Quit();
                Loads("MainMenu");
                Engine.Step();
                // The 1000 prize is paid on returning to MainMenu, and loading MainMenu again
                // leaves the gold unchanged.
                Assert.Equal(gold + 1000, ObscuredPrefs.GetInt("Gold"));
                Assert.Equal("1000", Find<Tournament>().PriceText_End.text);
                Application.LoadLevel("MainMenu");
                Engine.Step(2);
                Assert.Equal(gold + 1000, ObscuredPrefs.GetInt("Gold"));

                Find<Tournament>().ResetCurrentTournament();
                Engine.Run(1);
                // The gold label puts a dot after the first digit: for a total of 1250 the
                // expected text is 1.250.
                Assert.Equal((gold + 1000).ToString().Insert(1, "."), GameObject.Find("GoldText").GetComponent<Text>().text);
                // The reset puts the stage back to 0 and shows the start button again.
                Assert.Equal(0, ObscuredPrefs.GetInt("TournamentStage1"));
                Assert.True(Find<Tournament>().Start_Tournament_Btn.activeSelf);
                NoErrors();
            }
        }

        /// <summary>The menu loaded again, with the Facebook player it keeps, challenging the friend of the friends page.</summary>
        static SendRequest Challenge()
        {
            Application.LoadLevel("MainMenu");
            Engine.Step(2);
            SendRequest friend = Find<SendRequest>();
            // SendIntToFB fills in the friend's name, Friend, before AskForMatch asks for the
            // match.
            friend.SendIntToFB();
            Assert.Equal("Friend", friend.my_fbscript.ChallangeFriendNameText.text);
            friend.AskForMatch();
            // Waits up to 3 s for either panel, waiting or cancelled, without checking the result;
            // callers assert which one showed.
            Engine.RunUntil(() => friend.my_fbscript.WaitForFriendToJoin.activeSelf || friend.my_fbscript.FriendCancledGameGO.activeSelf, 3);
            Engine.Run(0.5f);
            return friend;
        }

        [Fact]
        public void AFriendChallengedJoinsAnUnrankedMatch()
        {
            // The Facebook identity is set before SignedInMenu boots, and the finally block clears
            // it.
            Settings.FacebookId = "fb-me";
            Settings.FacebookName = "Anna";
            try
            {
                using (GameServer.WebServices server = SignedInMenu())
                {
                    // The friend's phone: online, and asked before in game variant 4.
                    Post(server, "UpdateOnline.php", "FacebookID=fb-friend-1&Online=1");
                    // With the friend's mode at 4, the challenge uses variant 5 for the room, the
                    // saved GameVariant and the mode posted for the friend.
                    Post(server, "UpdateGameMode.php", "FacebookID=fb-friend-1&GameMode=4");
                    SendRequest friend = Challenge();
                    Assert.Contains(Landed(server, "UpdateOnline.php", 2), r => r["FacebookID"] == "fb-me" && r["Online"] == "1");
                    Assert.Equal(5u, RealTimeService.Room.Variant);
                    Assert.Equal(5, ObscuredPrefs.GetInt("GameVariant"));
                    Assert.Contains(Landed(server, "UpdateGameMode.php", 2), r => r["GameRequest"] == "fb-me" && r["GameMode"] == "5");
                    Assert.True(friend.my_fbscript.WaitForFriendToJoin.activeSelf);
                    Assert.False(friend.my_fbscript.FriendCancledGameGO.activeSelf);

                    RealTimeService.Room.Connect("p2");
                    Loads("Level2");
                    // Once p2 connects and Level2 loads, the friend's game mode entry is emptied
                    // on the server.
                    Assert.Contains(Landed(server, "EmptyGameMode.php"), r => r["FacebookID"] == "fb-friend-1");
                    Engine.Step(2);
                    Matchmaker matcher = Find<Matchmaker>();
                    Assert.True(matcher.FriendlyMatchBool);
                    // GameVariant is back at 0 once the friendly match starts.
                    Assert.Equal(0, ObscuredPrefs.GetInt("GameVariant"));
                    Engine.Run(0.4f);
                    // Field 1 of the sent message carries the Facebook name Anna.
                    Assert.Equal("Anna", Encoding.UTF8.GetString(RealTimeService.Room.Sent.Last()).Split('/')[1]);
                    FromOpponent();
                    Engine.Run(8);
                    Assert.True(Find<StartScript>().StartBool);
                    Find<StartScript>().ScoreInt = 100;
                    Engine.Run(67);
                    NoErrors();
                    // A friendly match shows / in place of a rating change and leaves the score at
                    // 0.
                    Assert.Equal("/", Board().Score_Rating_Text.text);
                    Assert.Equal(0, ObscuredPrefs.GetInt("Score"));
                }
            }
            finally { Settings.FacebookId = Settings.FacebookName = ""; }
        }

        [Fact]
        public void AChallengeToAFriendWhoIsNotThereOrLeavesIsCancelled()
        {
            using (GameServer.WebServices server = SignedInMenu())
            {
                // The friend is not posted as online, so the challenge is cancelled and no room is
                // joined.
                ObscuredPrefs.SetString("FacebookID", "fb-me");
                SendRequest friend = Challenge();
                Assert.True(friend.my_fbscript.FriendCancledGameGO.activeSelf);
                Assert.False(friend.my_fbscript.WaitForFriendToJoin.activeSelf);
                Assert.Null(RealTimeService.Room.Listener);
                Engine.Run(1);
                // After the cancellation the menu stays loaded.
                Assert.Equal("MainMenu", Engine.ActiveScene);

                // Closing the game takes the player offline and clears the challenge waiting for them.
                Engine.Broadcast("OnApplicationQuit");
                Assert.Contains(Landed(server, "EmptyGameMode.php"), r => r["FacebookID"] == "fb-me");
                Assert.Contains(Landed(server, "UpdateOnline.php", 2), r => r["FacebookID"] == "fb-me" && r["Online"] == "");
            }
            // A friend who is there, then closes the game while the challenge waits: it is cancelled.
            using (GameServer.WebServices server = SignedInMenu())
            {
                Post(server, "UpdateOnline.php", "FacebookID=fb-friend-1&Online=1");
                SendRequest friend = Challenge();
                Assert.True(friend.my_fbscript.WaitForFriendToJoin.activeSelf);
                // Emptying the friend's game mode on the server while the challenge waits cancels
                // it within 3 s, and the room listener is cleared.
                Post(server, "EmptyGameMode.php", "FacebookID=fb-friend-1");
                Assert.True(Engine.RunUntil(() => friend.my_fbscript.FriendCancledGameGO.activeSelf, 3));
                Assert.Null(RealTimeService.Room.Listener);
            }
        }
    }
}
