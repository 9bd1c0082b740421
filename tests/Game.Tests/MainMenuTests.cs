/*
 * Checks main-menu navigation, the play buttons, stadium and ball selection, the currency
 * displays, page swiping, Play Games reporting and the sound settings. Each test starts the menu
 * or the selection scene, drives components found in it, and asserts on ObscuredPrefs, the active
 * scene, objects switched on or off, and the calls recorded by adverts, audio sources and the Play
 * Games client. Chains of Loads calls state the order in which scenes are expected to load, such
 * as EmptyScene before Level2. To check that nothing loaded, a test steps twice and then reads
 * Engine.ActiveScene.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GameServer;
using GoogleMobileAds.Api;
using GooglePlayGames.Native;
using Host;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.Scenes;

namespace Game.Tests
{
    public class MainMenuTests
    {
        [Fact]
        public void PlayButtonsKeepTheModeAndLoadThroughTheEmptyScene()
        {
            using (SignedInMenu())
            {
                LoadLevel load = Find<LoadLevel>();
                // MinusGoldIfPlaying takes the entry fee of 30 from gold.
                ObscuredPrefs.SetInt("EntyFee", 30);
                int gold = ObscuredPrefs.GetInt("Gold");
                load.MinusGoldIfPlaying();
                Assert.Equal(gold - 30, ObscuredPrefs.GetInt("Gold"));

                // The tournament button goes through EmptyScene to Level2. It stores CH_T_Play 1,
                // Home 0 and MainMenu as the scene to return to, and shows one interstitial.
                load.PlayTournament();
                Loads("EmptyScene");
                Loads("Level2");
                Assert.Equal(1, ObscuredPrefs.GetInt("CH_T_Play"));
                Assert.Equal(0, ObscuredPrefs.GetInt("Home"));
                Assert.Equal("MainMenu", ObscuredPrefs.GetString("LastMenuScene"));
                Assert.Single(InterstitialAd.Shown);

                Application.LoadLevel("MainMenu");
                Loads("MainMenu");
                // With NoCommercial set, practice loads with Home 1 and shows no further advert,
                // so the count of shown adverts stays at one.
                ObscuredPrefs.SetInt("NoCommercial", 1);
                Engine.Step();
                Find<LoadLevel>().PlayPractice();
                Loads("Practice");
                Assert.Equal(1, ObscuredPrefs.GetInt("Home"));
                Assert.Single(InterstitialAd.Shown);
            }
        }

        [Fact]
        public void SignedOutPlayGoesBackToSignInAndMultiPlayerNeedsAConnection()
        {
            using (SignedInMenu())
            {
                LoadLevel load = Find<LoadLevel>();
                Assert.True(load.Connected_Bool);
                // Without a connection, MultiPlayer shows the please-connect notice and loads
                // nothing, so the menu is still active two steps later.
                load.Connected_Bool = false;
                load.MultiPlayer("Level2");
                Assert.True(load.PleaseConnectGO.activeSelf);
                Engine.Step(2);
                Assert.Equal("MainMenu", Engine.ActiveScene);

                // Once signed out, PlayChallange stores CH_T_Play 2 and sends the player to
                // PreloadScene.
                GameObject.Find("GPlay_Login").GetComponent<Ingame_Login>().LoggedIN = false;
                load.PlayChallange();
                Assert.Equal(2, ObscuredPrefs.GetInt("CH_T_Play"));
                Loads("PreloadScene");
            }
        }

        [Fact]
        public void StadiumAndModeChoiceOpensTheBallSelection()
        {
            using (Menu())
            {
                GameModeSelection stadiums = Find<GameModeSelection>();
                LoadLevel load = Find<LoadLevel>();
                // Swiping right moves to stadium 1, stores LocationDesign 1 and shows only that
                // stadium; choosing mode 3 then stores it and opens SelectionScene.
                stadiums.SwipeRight();
                Assert.Equal(1, ObscuredPrefs.GetInt("LocationDesign"));
                Assert.True(stadiums.Locations[1].activeSelf);
                Assert.False(stadiums.Locations[0].activeSelf);

                load.GameMode(3);
                Assert.Equal(3, ObscuredPrefs.GetInt("GameMode"));
                Loads("SelectionScene");
            }
        }

        [Fact]
        public void LockedStadiumsAndModeTwoAboveStadiumThreeLoadNothing()
        {
            using (Menu())
            {
                GameModeSelection stadiums = Find<GameModeSelection>();
                LoadLevel load = Find<LoadLevel>();
                // Swiping left from stadium 0 wraps around to 9, which stays locked until level
                // 10, so mode 1 is not stored and GameMode remains 0.
                stadiums.SwipeLeft();
                Assert.Equal(9, stadiums.LocationInt);
                Assert.True(stadiums.LocationUnlockGO.activeSelf);
                Assert.Equal("Unlocked with level 10", stadiums.UnlockedText.text);
                Assert.Equal(0, ObscuredPrefs.GetInt("Weather"));
                load.GameMode(1);
                Assert.Equal(0, ObscuredPrefs.GetInt("GameMode"));

                // Three more left swipes go from 9 to 6, where Weather is 1. Mode 2 there only
                // opens a pop-up with two sounds and stays on the menu.
                stadiums.SwipeLeft(); stadiums.SwipeLeft(); stadiums.SwipeLeft();
                Assert.Equal(1, ObscuredPrefs.GetInt("Weather"));
                load.GameMode(2);
                Assert.True(load.PopUpGO.activeSelf);
                Assert.Equal(2, load.GetComponent<AudioSource>().Played.Count);
                Engine.Step(2);
                Assert.Equal("MainMenu", Engine.ActiveScene);
            }
        }

        [Fact]
        public void AnOwnedBallStartsTheMatchAndABallNotOwnedLoadsNothing()
        {
            using (Player.Boot())
            {
                // Only the first ball, Ball00, is marked as owned.
                ObscuredPrefs.SetInt("Ball00", 1);
                Player.Play("SelectionScene");
                Engine.Step();
                SelectionBall balls = Find<SelectionBall>();
                LoadLevel load = Find<LoadLevel>();
                Assert.True(balls.HaveBoolTrue);
                Assert.Equal("Classic", balls.BallNameText.text);

                // The next ball is not owned, so LoadLevelCheckBall stays on SelectionScene.
                balls.SwipeRight();
                Assert.False(balls.HaveBoolTrue);
                Assert.True(balls.LockedGO.activeSelf);
                load.LoadLevelCheckBall();
                Engine.Step(2);
                Assert.Equal("SelectionScene", Engine.ActiveScene);

                // Back on the owned ball, the loading screen takes texture 00, BallName is stored
                // as Classic, and Level1 loads.
                balls.SwipeLeft();
                LoadingScreenBall shown = Resources.FindObjectsOfTypeAll<LoadingScreenBall>().Single();
                load.LoadLevelCheckBall();
                Engine.Step();
                Assert.Equal("00", shown.ChangeBallMaterial.mainTexture.name);
                Assert.Equal("Classic", ObscuredPrefs.GetString("BallName"));
                Loads("Level1");

                Application.LoadLevel("SelectionScene");
                Loads("SelectionScene");
                Engine.Step();
                // With MultiPlayer_Selection set, the same button loads Level2 and stores GameMode
                // 100.
                Find<LoadLevel>().MultiPlayer_Selection = true;
                Find<LoadLevel>().LoadLevelCheckBall();
                Loads("Level2");
                Assert.Equal(100, ObscuredPrefs.GetInt("GameMode"));
            }
        }

        [Fact]
        public void CurrenciesShowGroupedTotalsAndTakeCosts()
        {
            using (Menu())
            {
                // The first-launch totals read 550 gold and 25 money.
                Assert.Equal("550", GameObject.Find("GoldText").GetComponent<Text>().text);
                Assert.Equal("25", GameObject.Find("MoneyText").GetComponent<Text>().text);
                Assert.True(Find<FirstTimeCustomization>().SlidingInGO.activeSelf);

                // CalcGold subtracts its argument and redraws. An argument of 0 only shows 12345
                // grouped as 12.345, and 12000 leaves 345.
                ObscuredPrefs.SetInt("Gold", 12345);
                Find<GlobalGoldScript>().CalcGold(0);
                Assert.Equal("12.345", GameObject.Find("GoldText").GetComponent<Text>().text);
                Find<GlobalGoldScript>().CalcGold(12000);
                Assert.Equal(345, ObscuredPrefs.GetInt("Gold"));
                ObscuredPrefs.SetInt("Gems", 1234567);
                Find<GlobalGemsScript>().CalcGems(0);
                Assert.Equal("1.234.567", GameObject.Find("GemsText").GetComponent<Text>().text);
                // CalcMoney also subtracts: 25 minus -123456767 gives 123456792, and subtracting
                // 123447700 then leaves 9092, shown as 9.092. Both the gold and money totals
                // survive the reload.
                Find<globalMoney>().CalcMoney(-123456767);
                Assert.Equal("123456792", GameObject.Find("MoneyText").GetComponent<Text>().text);
                Find<globalMoney>().CalcMoney(123456700 - 9000);
                Assert.Equal("9.092", GameObject.Find("MoneyText").GetComponent<Text>().text);

                Application.LoadLevel("MainMenu");
                Engine.Step(2);
                Assert.Equal(345, ObscuredPrefs.GetInt("Gold"));
                Assert.Equal(9092, ObscuredPrefs.GetInt("Money"));
            }
        }

        [Fact]
        public void GoldCountsUp()
        {
            using (Menu())
            {
                GetGoldInterval interval = Resources.FindObjectsOfTypeAll<GetGoldInterval>().Single();
                // Counting up from 100 by 50, the text reads 120 after 0.6 seconds and 150 after
                // 1.5 more, at which point the adding text resets to -.
                interval.CurrentGoldInt = 100;
                interval.GoldToAddInt = 50;
                interval.StartGoldAnimation();
                Engine.Run(0.6f);
                Assert.Equal("120", interval.CurrentGoldText.text);
                Engine.Run(1.5f);
                Assert.Equal("150", interval.CurrentGoldText.text);
                Assert.Equal("-", interval.AddingGoldText.text);

                GoldTextAnim anim = Find<GoldTextAnim>();
                // AddGold shows the old total plus the amount: 10 plus 5 gives 15.
                anim.OldGoldTotal = 10;
                anim.GoldToAdd = 5;
                anim.AddGold();
                Assert.Equal("15", anim.Gold_Text.text);
            }
        }

        [Fact]
        public void MenuPagesSwipeSnapAndExit()
        {
            using (Menu())
            {
                SnapScript snap = Find<SnapScript>();
                // Page 2 is the start page, and a touch dragged from x 800 to x 300 snaps to page
                // 3.
                Assert.Equal(2, snap.smallestInt);
                Input.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector2(800, 500) });
                Engine.Step();
                Input.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(300, 520) });
                Engine.Step();
                Input.SetTouches(new Touch { phase = TouchPhase.Ended, position = new Vector2(300, 520) });
                Engine.Step();
                Assert.Equal(3, snap.smallestInt);
                // After two seconds the scrollbar rests at 0.75 and the navigation slider at 175
                // times 0.75 times 5, which is 656.25.
                Engine.Run(2);
                Assert.Equal(0.75f, snap.scrollbar_Var.value, 2);
                Assert.Equal(175 * 0.75f * 5, GameObject.Find("NavigationSlider").GetComponent<RectTransform>().anchoredPosition.x, 0);

                DeactivateMainSwiping swiping = Find<DeactivateMainSwiping>();
                // DeactivateScrolling(0) resets the scrollbar to 0 and disables snapping and the
                // first scroll rect; ActivateScrolling turns snapping back on.
                swiping.DeactivateScrolling(0);
                Assert.Equal(0f, snap.scrollbar_Var.value);
                Assert.False(snap.enabled);
                Assert.False(swiping.scrollrect[0].enabled);
                swiping.ActivateScrolling();
                Assert.True(snap.enabled);

                ShowAndHide panels = Find<ShowAndHide>();
                // ShowAndHideFunc turns on the Show objects and turns off the Hide ones;
                // Disabel_ScrollRect disables its scroll rect.
                panels.ShowAndHideFunc();
                Assert.True(panels.Show[0].activeSelf);
                Assert.False(panels.Hide[0].activeSelf);
                panels.Disabel_ScrollRect();
                Assert.False(panels.scrollRectToDisable.enabled);

                // Half a second passes before Escape is pressed; the press opens the exit panel,
                // and ExitGame requests quit.
                Engine.Run(0.5f);
                Input.PressKey(KeyCode.Escape);
                Engine.Step();
                Assert.True(Find<TouchScript>().ExitGO.activeSelf);
                Find<EXITgame>().ExitGame();
                Assert.True(Engine.QuitRequested);
            }
        }

        [Fact]
        public void PlayGamesInTheMenuReportsAchievementsAndScores()
        {
            using (SignedInMenu())
            {
                MainGui gui = Find<MainGui>();
                Assert.True(gui.LoggedIN);
                Assert.False(gui.LoginBtnGO.activeSelf);
                // These prefs drive the report. ShowAchivements stores 1 for the first two
                // achievement keys and 0 for the third, counts 9 in AllAchievements, and reports
                // five achievements at 100.
                ObscuredPrefs.SetInt("HighscoreTimeAttack", 120000);
                ObscuredPrefs.SetInt("HighscoreTarget", 4321);
                ObscuredPrefs.SetInt("MultiPlayerWins", 7);
                ObscuredPrefs.SetInt("TargetScoreStage", 50);
                ObscuredPrefs.SetInt("FinishedTargetMode", 1);
                ObscuredPrefs.SetInt("HighscoreArcade", 50000);
                ObscuredPrefs.SetInt("HighscoreExpert", 50000);
                gui.ShowAchivements();
                Assert.Equal(1, ObscuredPrefs.GetInt("CgkIqoS6kYQMEAIQAQ"));
                Assert.Equal(1, ObscuredPrefs.GetInt("CgkIqoS6kYQMEAIQAg"));
                Assert.Equal(0, ObscuredPrefs.GetInt("CgkIqoS6kYQMEAIQAw"));
                Assert.Equal(9, ObscuredPrefs.GetInt("AllAchievements"));
                foreach (string id in new[] { "CgkIqoS6kYQMEAIQEQ", "CgkIqoS6kYQMEAIQBQ", "CgkIqoS6kYQMEAIQBg", "CgkIqoS6kYQMEAIQBw", "CgkIqoS6kYQMEAIQDA" })
                    Assert.Equal(100.0, NativeClient.Achievements[id]);

                // ShowLeaderBoard posts seven scores, among them 4321 and 700, and opens the
                // leaderboards after the achievements.
                gui.ShowLeaderBoard();
                Assert.Equal(7, NativeClient.Scores.Count);
                Assert.Equal(4321, NativeClient.Scores["CgkIwaLZrMYPEAIQHA"]);
                Assert.Equal(700, NativeClient.Scores["CgkIqoS6kYQMEAIQDw"]);
                Assert.Equal(new[] { "achievements", "leaderboards" }, NativeClient.Shown);
                // The score under this key follows the win and loss counts: 25 wins with 2 losses
                // posts 2, and one of each posts 1.
                ObscuredPrefs.SetInt("MultiPlayerWins", 25);
                ObscuredPrefs.SetInt("Multiplayerlooses", 2);
                gui.ShowLeaderBoard();
                Assert.Equal(2, NativeClient.Scores["CgkIqoS6kYQMEAIQDg"]);
                ObscuredPrefs.SetInt("MultiPlayerWins", 1);
                ObscuredPrefs.SetInt("Multiplayerlooses", 1);
                gui.ShowLeaderBoard();
                Assert.Equal(1, NativeClient.Scores["CgkIqoS6kYQMEAIQDg"]);

                // Signing out and back in shows the player's image, named after
                // Settings.PlayerName, and marks LoadLevel as connected.
                gui.SignOut();
                gui.Login2();
                Assert.True(gui.G_Play_Image.gameObject.activeSelf);
                Assert.Equal(Settings.PlayerName, gui.G_Play_Image.sprite.name);
                Assert.True(Find<LoadLevel>().Connected_Bool);
            }
        }

        [Fact]
        public void SignedOutReportsKeepNothing()
        {
            using (SignedInMenu())
            {
                MainGui gui = Find<MainGui>();
                gui.SignOut();
                ObscuredPrefs.SetInt("HighscoreArcade", 60000);
                Application.LoadLevel("MainMenu");
                Engine.Step(2);
                NativeClient.Shown.Clear();
                Find<MainGui>().LoggedIN = true;
                // The platform is signed out even though the menu's flag is forced on, so
                // ShowAchivements stores nothing and opens no UI.
                GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
                Find<MainGui>().ShowAchivements();
                Assert.Equal(0, ObscuredPrefs.GetInt("CgkIqoS6kYQMEAIQBw"));
                Assert.Equal(0, ObscuredPrefs.GetInt("AllAchievements"));
                Assert.Empty(NativeClient.Shown);
            }
        }

        [Fact]
        public void SoundAndShadowSettingsApply()
        {
            using (Player.Boot())
            {
                ObscuredPrefs.SetInt("FirstTime", 1);
                // A setting of 1 switches that output off: music is muted at volume 0.4, while
                // every effect source plays unmuted at 0.4.
                ObscuredPrefs.SetFloat("Volume", 0.4f);
                ObscuredPrefs.SetInt("MusicSettings", 1);
                ObscuredPrefs.SetInt("ShadowsSettings", 1);
                Player.Play("MainMenu");
                Engine.Step();
                Sounds_OFF_ON sounds = Find<Sounds_OFF_ON>();
                AudioSource music = GameObject.Find("LoopSound(Clone)").GetComponent<AudioSource>();
                Assert.True(music.mute);
                Assert.Equal(0.4f, music.volume);
                Assert.All(sounds.AudioSouces, s => Assert.False(s.mute));
                Assert.All(sounds.AudioSouces, s => Assert.Equal(0.4f, s.volume));

                // Swapping the settings and calling ReCalcSound unmutes the music and mutes every
                // effect source.
                ObscuredPrefs.SetInt("EffectsSettings", 1);
                ObscuredPrefs.SetInt("MusicSettings", 0);
                sounds.ReCalcSound();
                Assert.False(music.mute);
                Assert.All(sounds.AudioSouces, s => Assert.True(s.mute));

                // ShadowsSettings 1 shows the shadows-off object and hides the shadows-on one.
                ShadowOnOff shadows = Find<ShadowOnOff>();
                Assert.True(shadows.ShadowOffGO.activeSelf);
                Assert.False(shadows.ShadowOnGO.activeSelf);
            }
        }
    }
}
