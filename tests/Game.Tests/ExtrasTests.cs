/*
 * Checks the game's adverts, offline mode, promotion rewards, downloaded picture sequences and
 * debug tools. Each test starts scenes through Player, Menu or SignedInMenu, advances them with
 * Engine.Step or Engine.Run, and asserts on ObscuredPrefs, ES2 saves, the objects shown, and
 * recorded calls such as opened URLs and interstitial adverts. Tests that talk to the reward or
 * sequence server keep the WebServices that Menu returns and count the requests that reached it
 * through Requests. Restart reloads the main menu and sets the game version the reward system
 * reports, so a test can run the promoted game and then the base game in turn. Offline tests flip
 * the static Settings.Offline and restore it in finally, so later tests start online.
 */
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GameServer;
using GoogleMobileAds.Api;
using Host;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.Scenes;

namespace Game.Tests
{
    /// <summary>Adverts, the offline mode, promotions, the reward server, downloaded sequences and the debug tools.</summary>
    public class ExtrasTests
    {
        /// <summary>
        /// True when GameObject.Find returns an object of that name; the tests use it for panels
        /// and banners that are switched on and off.
        /// </summary>
        static bool Shown(string name) { return GameObject.Find(name) != null; }

        /// <summary>A single-player match in Level1 played to its win board, after the menu's first launch.</summary>
        static void WinBoardAfterAMatch()
        {
            // The menu is played first so its first launch has run and loaded its advert before
            // Level1 is loaded by hand.
            Player.Play("MainMenu");
            Engine.Step();
            // GameMode 1 is stored before Level1 loads, so the level starts in the single-player
            // mode named in the summary.
            ObscuredPrefs.SetInt("GameMode", 1);
            Application.LoadLevel("Level1");
            Loads("Level1");
            Engine.Step();
            // The board is found before the match starts, so the final check reads the same
            // instance that the end of the match fills in.
            WinBoard board = Find<WinBoard>();
            Find<StartScene>().StartGame();
            // After 3.5 seconds the start timer is cut to 0.5, so the board is reached within the
            // 5-second limit of RunUntil, which passes once the board shows 0 total points.
            Engine.Run(3.5f);
            Find<StartScript>().Timer = 0.5f;
            Assert.True(Engine.RunUntil(() => board.TotalPointsText.text == "0", 5));
        }

        [Fact]
        public void TheWinBoardShowsTheFullScreenAdvertEverySecondBoard()
        {
            using (Player.Boot())
            {
                // With CommercialCounter at 1, the first win board shows an advert and a second
                // board straight after shows none, as the two Single checks expect.
                ObscuredPrefs.SetInt("CommercialCounter", 1);
                WinBoardAfterAMatch();
                // The menu's, Level1's, and the next one, loaded once the first was shown.
                Assert.Equal(3, InterstitialAd.Loaded.Count);
                Assert.Single(InterstitialAd.Shown);
                Find<WinBoard>().StartWinBoard();
                Assert.Single(InterstitialAd.Shown);
                // Pressing Alpha2 on the board is expected to play the Trick animation on
                // VisualBall.
                Input.PressKey(KeyCode.Alpha2);
                Engine.Step();
                Assert.Contains("Trick", GameObject.Find("VisualBall").GetComponent<Animator>().Played);
            }
        }

        [Fact]
        public void NoCommercialTurnsOffTheOfflineBannerAndTheOfflineSwitch()
        {
            // Settings.Offline is static, so finally resets it even when an assertion throws;
            // otherwise the tests that follow would start offline.
            Settings.Offline = true;
            try
            {
                // NoCommercial is set in the setup callback passed to Menu, so the offline banner
                // and switch stay off and the online group shows even though the network is off.
                using (Menu(s => ObscuredPrefs.SetInt("NoCommercial", 1)))
                {
                    Assert.False(Shown("OfflineBanner"));
                    Assert.False(Shown("InternetConnectionGO"));
                    Assert.True(Shown("OnlineGroup"));
                }
            }
            finally { Settings.Offline = false; }
        }

        [Fact]
        public void OfflineTheMenuOffersOfflinePlayAndTurnsItsBanners()
        {
            Settings.Offline = true;
            try
            {
                using (Menu())
                {
                    // While offline, the menu shows the connection notice and the offline group
                    // instead of the online one; PlayOfflineMode stores OfflineMode 1 and closes
                    // the notice.
                    OfflineMode offline = Find<OfflineMode>();
                    Assert.True(Shown("InternetConnectionGO"));
                    Assert.True(Shown("OfflineGroup"));
                    Assert.False(Shown("OnlineGroup"));
                    offline.PlayOfflineMode();
                    Assert.Equal(1, ObscuredPrefs.GetInt("OfflineMode"));
                    Assert.False(Shown("InternetConnectionGO"));
                    // OpenUrlProVersion opens one URL and the banner click below opens a second,
                    // which gives the count of 2.
                    offline.OpenUrlProVersion();

                    OfflineBanner banner = Find<OfflineBanner>();
                    Image image = banner.GetComponent<Image>();
                    // After 10.1 seconds the banner has moved to its second sprite and played
                    // BannerTransition; 40 more seconds bring it back to the first, and no
                    // exception is recorded meanwhile.
                    Engine.Run(10.1f);
                    Assert.Same(banner.Banners[1], image.sprite);
                    Assert.Contains("BannerTransition", banner.GetComponent<Animator>().Played);
                    banner.ClickBanner();
                    Assert.Equal(2, Application.OpenedUrls.Count);
                    Engine.Run(40);
                    Assert.Same(banner.Banners[0], image.sprite);
                    Assert.Empty(Engine.Exceptions);

                    // With the network back, RetryInternetConnection swaps the offline group for
                    // the online one.
                    Settings.Offline = false;
                    offline.RetryInternetConnection();
                    Assert.True(Shown("OnlineGroup"));
                    Assert.False(Shown("OfflineGroup"));
                }
            }
            finally { Settings.Offline = false; }
        }

        [Fact]
        public void EveryFifthStartShowsTheDownloadBannerWhichPaysAThousandGold()
        {
            using (Menu())
            {
                // The menu's own launch is start 1. The loop reloads it for starts 2 to 5 and
                // checks before each reload that the banner is still hidden, so the banner first
                // appears on the fifth start.
                for (int start = 2; start <= 5; start++)
                {
                    Assert.False(Shown("DownloadBanner"));
                    Application.LoadLevel("MainMenu");
                    Engine.Step(2);
                }
                Assert.True(Shown("DownloadBanner"));
                CheckDownload download = Find<CheckDownload>();
                int gold = ObscuredPrefs.GetInt("Gold");
                // The first click only records GetReward2 as 1. The second click, after 1.3
                // seconds, pays 1000 gold and sets it to 2. A third click pays nothing more, so
                // gold stays at its start value plus 1000.
                download.ClickOnDownload();
                Assert.Equal(1, ObscuredPrefs.GetInt("GetReward2"));
                download.ClickOnDownload();
                Engine.Run(1.3f);
                Assert.Equal(gold + 1000, ObscuredPrefs.GetInt("Gold"));
                Assert.Equal(2, ObscuredPrefs.GetInt("GetReward2"));
                Assert.True(Shown("DownloadRewardBanner"));
                download.ClickOnDownload();
                Engine.Run(1.3f);
                Assert.Equal(gold + 1000, ObscuredPrefs.GetInt("Gold"));

                // DoNotShotItAgain toggles: the first call marks the box with X, and the second
                // sets DoNotShowItAgainBro2 back to 0.
                download.DoNotShotItAgain();
                Assert.Equal("X", download.DontShowItAgainText.text);
                download.DoNotShotItAgain();
                Assert.Equal(0, ObscuredPrefs.GetInt("DoNotShowItAgainBro2"));
                // Clicking LinkTheGame stores NotRateAgain 1; by this point four URLs have been
                // opened in the test.
                Find<LinkTheGame>().ClickBanner();
                Assert.Equal(1, ObscuredPrefs.GetInt("NotRateAgain"));
                Assert.Equal(4, Application.OpenedUrls.Count);
            }
        }

        /// <summary>Starts the menu again; the version of the game started there is the one given.</summary>
        static My_Reward_Server_System Restart(int version = 1)
        {
            // The version is set on the reward system found one step after the load. The default
            // of 1 runs the menu as the base game, while WebServices.PromotedVersion makes it act
            // as the promoted game.
            Application.LoadLevel("MainMenu");
            Engine.Step();
            My_Reward_Server_System reward = Find<My_Reward_Server_System>();
            reward.THIS_GAME_VERSION = version;
            return reward;
        }

        /// <summary>
        /// Counts the entries that Landed returns for this script on this server.
        /// </summary>
        static int Requests(WebServices server, string script) { return Landed(server, script, 0).Length; }

        [Fact]
        public void APromotedGameInstalledOnThisDevicePaysItsReward()
        {
            using (WebServices server = Menu())
            {
                // The first menu downloads the promotion picture to Reward.png and records the
                // promoted version it was made for; the restart then shows the picture in
                // RewardPanel at 64 pixels wide.
                Assert.True(Engine.RunUntil(() => ObscuredPrefs.GetInt("Picture_Created_With_Version") == WebServices.PromotedVersion, 5));
                Assert.True(File.Exists(Application.persistentDataPath + "/Reward.png"));
                My_Reward_Server_System reward = Restart();
                Assert.True(Engine.RunUntil(() => Shown("RewardPanel"), 5));
                Assert.Equal(64, GameObject.Find("RewardImage").GetComponent<Image>().sprite.texture.width);
                // Hiding the panel and pressing the download button opens GameLink, the only URL
                // opened in this test.
                reward.HideRewardPanel();
                Assert.False(Shown("RewardPanel"));
                reward.DownloadNewGameBtn();
                Assert.Equal(reward.GameLink, Application.OpenedUrls.Single());

                // Run as the promoted game, the menu sends InsertRewards.php once. Back at version
                // 1, it sends InsertRecievedRewards.php, adds WebServices.PromotionGold to gold
                // and resets RewardShowCounter_Local to 0.
                Restart(WebServices.PromotedVersion);
                Assert.True(Engine.RunUntil(() => Requests(server, "InsertRewards.php") == 1, 5));
                int gold = ObscuredPrefs.GetInt("Gold");
                Restart();
                Assert.True(Engine.RunUntil(() => Requests(server, "InsertRecievedRewards.php") == 1, 5));
                Assert.Equal(gold + WebServices.PromotionGold, ObscuredPrefs.GetInt("Gold"));
                Assert.Equal(0, ObscuredPrefs.GetInt("RewardShowCounter_Local"));
            }
        }

        [Fact]
        public void APromotionPictureThatFailedToDownloadIsAskedForAgain()
        {
            // Every request for Promotion.png throws IOException, so each download attempt fails.
            using (WebServices server = Menu(s => s.Handle("Promotion.png", r => throw new IOException())))
            {
                Assert.True(Engine.RunUntil(() => Requests(server, "Promotion.png") >= 1, 5));
                // n is read after one more second. The failed download leaves no Reward.png and
                // Picture_Created_With_Version at 0, and the restarted menu must request the
                // picture again.
                Engine.Run(1);
                int n = Requests(server, "Promotion.png");
                Assert.False(File.Exists(Application.persistentDataPath + "/Reward.png"));
                Assert.Equal(0, ObscuredPrefs.GetInt("Picture_Created_With_Version"));
                Restart();
                Assert.True(Engine.RunUntil(() => Requests(server, "Promotion.png") > n, 5));
            }
        }

        [Fact]
        public void ARewardAlreadyReceivedIsNotPaidAgain()
        {
            using (WebServices server = Menu())
            {
                // The device is recorded as already paid for the promoted version before either
                // game runs. The base game's CheckRewardRecieved.php therefore finds it and adds
                // no gold, and the single InsertRecievedRewards.php request counted afterwards is
                // this post.
                Post(server, "InsertRecievedRewards.php", "DeviceID=" + Settings.DeviceId + "&RecievedReward=" + WebServices.PromotedVersion);
                Restart(WebServices.PromotedVersion);
                Assert.True(Engine.RunUntil(() => Requests(server, "InsertRewards.php") == 1, 5));
                int gold = ObscuredPrefs.GetInt("Gold");
                Restart();
                Assert.True(Engine.RunUntil(() => Requests(server, "CheckRewardRecieved.php") == 1, 5));
                Engine.Run(1);
                Assert.Equal(gold, ObscuredPrefs.GetInt("Gold"));
                Assert.Equal(1, Requests(server, "InsertRecievedRewards.php"));
            }
        }

        /// <summary>The menu, its sequences downloaded until DONE.</summary>
        static WebServices Downloaded()
        {
            // StartDownload is given up to 5 seconds to reach StartSeqBtn; the caller must dispose
            // the returned server.
            WebServices server = Menu();
            Find<My_Download>().StartDownload();
            Assert.True(Engine.RunUntil(() => Shown("StartSeqBtn"), 5));
            return server;
        }

        [Fact]
        public void SequencesAreDownloadedAndPlayed()
        {
            using (Downloaded())
            {
                My_Download download = Find<My_Download>();
                // A finished download shows DONE and a bar 300 wide, and every frame of every
                // server folder is saved under ChallengeSeq.
                Assert.Equal("DONE", download.ProgressText.text);
                Assert.Equal(300, download.ProgressDownloadBar.rectTransform.sizeDelta.x);
                UI_Sequence sequence = Resources.FindObjectsOfTypeAll<UI_Sequence>().Single();
                foreach (string folder in download.SubFolderOnServer)
                    for (int n = 0; n < WebServices.SequenceFrames; n++)
                        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "ChallengeSeq", folder, "Seq" + n + ".jpg")));
                // The frames are told apart by texture width. Two steps after BlizzardFunc the
                // image shows the 16-wide frame and two steps later the 17-wide one, and the
                // sequence sound plays once.
                sequence.BlizzardFunc();
                Image image = sequence.GetComponent<Image>();
                Engine.Step(2);
                Assert.Equal(16, image.sprite.texture.width);
                Engine.Step(2);
                Assert.Equal(17, image.sprite.texture.width);
                Assert.Single(sequence.GetComponent<AudioSource>().Played);

                // The Blizzard image is expected to carry a sprite whose name starts with
                // Blizzard.
                Image blizzard = GameObject.Find("Blizzard").GetComponent<Image>();
                Assert.StartsWith("Blizzard", blizzard.sprite.name);
            }
        }

        [Fact]
        public void AFoldersFramesEndAtTheServersErrorAndThePlayedOnesAtTheLast()
        {
            using (WebServices server = Downloaded())
            {
                // Seq0 and the last frame are each requested twice, and DownloadingInt is back to
                // 0 once the download has ended.
                Assert.Equal(2, Requests(server, "Seq0.jpg"));
                Assert.Equal(2, Requests(server, "Seq" + (WebServices.SequenceFrames - 1) + ".jpg"));
                Assert.Equal(0, Find<My_Download>().DownloadingInt);

                UI_Sequence sequence = Resources.FindObjectsOfTypeAll<UI_Sequence>().Single();
                // After one second of playback the sequence object is inactive and Blizzard is
                // shown. Sprite_List holds SequenceFrames sprites.
                sequence.BlizzardFunc();
                Engine.Run(1);
                Assert.False(sequence.gameObject.activeSelf);
                Assert.True(Shown("Blizzard"));
                Assert.Equal(WebServices.SequenceFrames, sequence.Sprite_List.Count);
            }
        }

        [Fact]
        public void AMessageLoggedBeforeAnyConsoleShowsInANewOne()
        {
            using (Menu())
            {
                // The message is logged before any console is drawn, yet the next step must still
                // show it among the GUILayout labels.
                DatafloxDebugConsole.Log("logged first");
                Engine.Step();
                Assert.Contains(GUILayout.Labels, label => label.Contains("logged first"));
            }
        }

        [Fact]
        public void TheDebugToolsShowTheLogAddCurrenciesAndWipeTheSaves()
        {
            using (SignedInMenu())
            {
                // Debug.Log output reaches the console behind an Output prefix that ends in a
                // closing color tag.
                Debug.Log("debug console check");
                Engine.Step();
                Assert.Contains(GUILayout.Labels, label => label.Contains("Output: </color>debug console check"));

                // AddGold and AddGems refresh the texts with N0 grouping, so the expected values
                // are formatted the same way.
                resetall debug = Find<resetall>();
                int gold = ObscuredPrefs.GetInt("Gold");
                debug.AddGold(1000);
                debug.AddGems(5);
                Assert.Equal((gold + 1000).ToString("N0"), debug.GoldText.text);
                Assert.Equal(ObscuredPrefs.GetInt("Gems").ToString("N0"), debug.GemsText.text);
                // ResetAll wipes gold and the ES2 save written here, while GplayName still reads
                // SamplePlayer afterwards.
                ES2.Save(1f, "C1.txt?tag=Power");
                debug.ResetAll();
                Assert.Equal(0, ObscuredPrefs.GetInt("Gold"));
                Assert.False(ES2.Exists("C1.txt?tag=Power"));
                Assert.Equal("SamplePlayer", ObscuredPrefs.GetString("GplayName"));

                // After 0.6 seconds, HUDFPS shows FPS: 30.
                Engine.Run(0.6f);
                Text fps = Find<HUDFPS>().GetComponent<Text>();
                Assert.Equal("FPS: 30", fps.text);
            }
        }
    }
}
