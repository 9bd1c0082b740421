using System.Collections.Generic;
using GameServer;
using ParticleFX03;
using UnityEngine;
using UnityEngine.UI;
using static Host.MatchScene;

namespace Host
{
    /// <summary>
    /// What the scenes hold besides the game itself: the offline mode and banner, the promotions, the reward
    /// panel, the downloaded sequences, the debug tools, and the look of the menu and of the stadium.
    /// </summary>
    public static class ExtrasScene
    {
        static T[] Many<T>(string name, int count, System.Func<string, T> make)
        {
            T[] list = new T[count];
            for (int i = 0; i < count; i++) list[i] = make(name + i);
            return list;
        }

        /// <summary>Build index 0: the on-screen log, kept from here on.</summary>
        public static void PreloadScene() { Player.Put<DatafloxDebugConsole>("DebugConsoleController"); }

        public static void MainMenu()
        {
            OfflineMode offline = Player.Put<OfflineMode>("OfflineMode");
            offline.InternetConnectionGO = Player.Hidden("InternetConnectionGO");
            offline.OnlineGO = new[] { new GameObject("OnlineGroup") };
            offline.OfflineGO = new[] { Player.Hidden("OfflineGroup") };
            // The offline banner: the first picture, then one for each game that ClickBanner opens.
            OfflineBanner banner = Obj("OfflineBanner", typeof(Image), typeof(Animator)).AddComponent<OfflineBanner>();
            banner.Banners = Many("Banner", 5, name => new Sprite { name = name });
            banner.GetComponent<Image>().sprite = banner.Banners[0];

            CheckDownload download = Player.Put<CheckDownload>("CheckDownload");
            download.ShowDownloadBannerGO = Player.Hidden("DownloadBanner");
            download.ShowRewardBannerGO = Player.Hidden("DownloadRewardBanner");
            download.ShowBorderGOSHOW = Player.Hidden("DownloadBorder");
            Player.Put<LinkTheGame>("LinkTheGame");
            Player.Put<UrlScript>("UrlScript").G_Play_Image = GameObject.Find("G_Play_Image").GetComponent<Image>();

            My_Reward_Server_System reward = Player.Put<My_Reward_Server_System>("RewardServer");
            reward.THIS_GAME_VERSION = 1;
            reward.RewardPannelGO = Player.Hidden("RewardPanel");
            reward.RewardImage = Player.Hidden("RewardImage");
            reward.RewardImage.AddComponent<Image>();

            // The sequences downloaded folder by folder, each into its own; the start button plays the first.
            My_Download sequences = Player.Put<My_Download>("SequenceDownload");
            sequences.ProjectFolderString = "Sequences/";
            sequences.SubFolderOnServer = new List<string> { "Fire", "Snow" };
            sequences.SubfolderFileCount = new List<int> { WebServices.SequenceFrames, WebServices.SequenceFrames };
            sequences.ProgressDownloadBar = Player.Put<Image>("ProgressDownloadBar");
            sequences.ProgressDownloadBar.rectTransform.sizeDelta = new Vector2(300, 20);
            sequences.StartSeqBtnGO = Player.Hidden("StartSeqBtn");
            GameObject played = Player.Hidden("ChallengeSequence");
            played.AddComponent<Image>();
            played.AddComponent<AudioSource>();
            played.AddComponent<UI_Sequence>().SequenceFolder = "ChallengeSeq/Fire";
            BlizzardScript blizzard = Obj("Blizzard", typeof(Image)).AddComponent<BlizzardScript>();
            blizzard.SequenceFolder = "Blizzard";
            blizzard.SequenceOnStart = true;
            blizzard.LoopBool = true;

            // The debug tools.
            resetall debug = Player.Put<resetall>("ResetAll");
            debug.GoldText = GameObject.Find("GoldText").GetComponent<Text>();
            debug.GemsText = GameObject.Find("GemsText").GetComponent<Text>();
            Player.Put<Text>("FPS").gameObject.AddComponent<HUDFPS>();

            // The menu's look: its orthographic camera fitted to the screen, the player and ball meshes, the moving icons.
            GameObject camera = Obj("MenuCamera", typeof(Camera));
            camera.tag = "MainCamera";
            reziseSceene fit = camera.AddComponent<reziseSceene>();
            fit.SetUpX = 1080;
            fit.SetUpY = 1920;
            Obj("MenuPlayerMesh", typeof(SkinnedMeshRenderer), typeof(AddSortingLayerMesh), typeof(Animator), typeof(SetAnimatorSpeedDif), typeof(StartNextAnimation));
            Obj("MenuBallMesh", typeof(MeshRenderer), typeof(Sortinglayer)).GetComponent<Sortinglayer>().SortingLayerID = 20;
            Obj("PackGlow").AddComponent<Rotating>().rotationSpeed = new Vector3(0, 0, 90);
            Obj("JumpingTargets").AddComponent<TargetJumps>().Targets = Many("JumpingTarget", 3, name => new GameObject(name));
            Obj("LoadingArrows").AddComponent<JustArrows>().Arrows = Many("LoadingArrow", 7, Player.Hidden);
            GameObject panel = Obj("PanelAnimation", typeof(Animator));
            panel.AddComponent<StartAnimation>().AnimationController = panel.GetComponent<Animator>();
            Obj("MultiPlayerLevel").AddComponent<LoadMultiPlayerLevel>().LoadingScreen = Player.Hidden("MultiPlayerLoadingScreen");
            // The menu's data holders and the scene's hooks, which hold values and do nothing on their own.
            Obj("MenuData", typeof(ContentScript), typeof(FindElements), typeof(GlobalExpScript), typeof(LeaderBoardElement), typeof(MyExampleScript),
                typeof(NewLevelAchieved), typeof(SaveMainScenes), typeof(ScrollScript), typeof(ScrollScript2), typeof(SkinScript), typeof(SpecialFighter),
                typeof(SpecialPlayers), typeof(DestroyIt));
        }

        /// <summary>Level1: the crowd, its sounds, the start banner and the trick shown on key 2.</summary>
        public static void Level1(MatchScene.Pitch p)
        {
            Obj("Crowd", typeof(MeshRenderer)).AddComponent<SeqCrowd>().SeqCrowd2 = Many("CrowdFrame", 3, name => new Texture2D(4, 4) { name = name });
            foreach (GameObject fan in Many("Fan", 3, name => Obj(name, typeof(Animator)))) fan.AddComponent<FansRandomAnim>().IntervallTime = 1;
            Obj("FanSound", typeof(AudioSource), typeof(FanSoundGO));
            Obj("StartBanner", typeof(StartBannerScript));
            AwesomeAnimation trick = Obj("AwesomeAnimation").AddComponent<AwesomeAnimation>();
            trick.PlayerGO = p.Boy;
            trick.BallGO = p.Ball.GetComponent<HitScript>().VisualBallGO;
            Obj("YourPlayer").AddComponent<Your_Player_Ingame>().AllAvaibleChars = new List<GameObject> { p.Boy, p.Girl };
        }
    }
}
