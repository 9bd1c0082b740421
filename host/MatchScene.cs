/*
 * Builds the three match scenes in code on a shared pitch. Build makes the game logic, ball,
 * shooters, keeper, defender, cameras, goal targets and obstacles, cross-links their scripts and
 * returns them in a Pitch; each scene method then adds its own start, end and extras. Level1
 * starts through StartScene, while Practice, Level2 and the tutorial go through Opening and
 * StartMultiPlayerGame. Level2 and Tutorial fill fields that Build passes to
 * SceneFieldFiller.KeepEmpty. Positions are in world units around a goal at z = GoalZ, centred on
 * x = -1, with the ball spots out at z 12 to 16.
 */
using System;
using System.Collections.Generic;
using RootMotion.FinalIK;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The match scenes: Level1 (single-player modes), Practice and the tutorial share one pitch — the
    /// game logic, the ball, the shooter, the goalkeeper, the defender, the targets — with the inspector
    /// values and the animation events their jobs need.
    /// </summary>
    public static class MatchScene
    {
        /// <summary>The goal line, the keeper's line and the ball spots.</summary>
        const float GoalZ = -10f;

        /// <summary>
        /// Adds the components in the given order to a new object; it is internal so that
        /// ExtrasScene, through using static, builds with it too.
        /// </summary>
        internal static GameObject Obj(string name, params Type[] components)
        {
            GameObject go = new GameObject(name);
            foreach (Type t in components) go.AddComponent(t);
            return go;
        }

        /// <summary>
        /// Sets the world position and returns the same object, so calls can nest, as in
        /// At(Obj(...), x, y, z).
        /// </summary>
        static GameObject At(GameObject go, float x, float y, float z)
        {
            go.transform.position = new Vector3(x, y, z);
            return go;
        }

        /// <summary>
        /// Deactivates the object and returns it, so it nests the same way At does.
        /// </summary>
        static GameObject Hide(GameObject go)
        {
            go.SetActive(false);
            return go;
        }

        /// <summary>
        /// Makes numbered objects, name0 to name(count - 1), each with the same component types.
        /// </summary>
        static GameObject[] Many(string name, int count, params Type[] components)
        {
            GameObject[] list = new GameObject[count];
            for (int i = 0; i < count; i++) list[i] = Obj(name + i, components);
            return list;
        }

        static GameObject Sound(string name) { return Obj(name, typeof(AudioSource), typeof(PlaySingleSound)); }

        /// <summary>The pieces the three scenes share.</summary>
        public class Pitch
        {
            /// <summary>
            /// Build fills these fields. Boy is the active shooter; Girl is built the same way but
            /// starts inactive.
            /// </summary>
            public GameObject Logic, Ball, Spawn, Keeper, Defender, MainCam, IngameCam, MatchMaker, Boy, Girl;
            public StartScript Start;
            public ShootScript Shoot;
            /// <summary>
            /// Holds the five fixed goal targets in build order; the moving targets are not added.
            /// </summary>
            public List<GameObject> Targets = new List<GameObject>();
        }

        /// <summary>
        /// The tutorial argument reaches StartScript, ShootScript, MouseSwipe and targets 1 to 4;
        /// everything else is built the same for every scene.
        /// </summary>
        public static Pitch Build(bool tutorial)
        {
            Pitch p = new Pitch();
            // The first launch's setup, as MainMenu holds it: the tutorial is the first scene after sign-in on a
            // first launch, and each match scene runs on its own on a fresh save.
            GameObject firstLaunch = Obj("CardManager", typeof(CardLevelCheck), typeof(FirstTimeScript));
            SceneFieldFiller.KeepEmpty(firstLaunch.GetComponent<CardLevelCheck>(), "loadAllCard_Script");
            p.Logic = Obj("GameLogic", typeof(AudioSource));
            p.Logic.AddComponent<GoalKeeperLevelUp>();
            p.Logic.AddComponent<ObsticlesScript>();
            p.Logic.AddComponent<MultiplayerAI>();
            p.Logic.AddComponent<RandomPositions>();
            p.Logic.AddComponent<PlayerMeshes>();
            MouseSwipe swipe = p.Logic.AddComponent<MouseSwipe>();
            // MouseSwipe and ShootScript start disabled, as does the Matchmaker below; no builder
            // in this class enables them.
            swipe.enabled = false;
            p.Shoot = p.Logic.AddComponent<ShootScript>();
            p.Shoot.enabled = false;
            p.Start = p.Logic.AddComponent<StartScript>();
            p.Start.TutorialBool = tutorial;
            // StartScript's Timer is 60 for every scene built from this pitch.
            p.Start.Timer = 60;

            // The spot: the ball and the shooters stand on it, and it moves to a spawn point for each ball.
            p.Spawn = At(Obj("RandomSpawnGO", typeof(RandomSpawnPosition)), -1, 0, 12);
            // The goal's middle point at x = -1 lines up with the net, the triggers, the crossbar
            // and the midpoint between the two pillars.
            GameObject goalMiddle = At(Obj("GoalMiddlePoint"), -1, 1, GoalZ);
            RandomSpawnPosition spawn = p.Spawn.GetComponent<RandomSpawnPosition>();
            // Three spawn points at growing distance (z 12, 14 and 16), spread from x -4 to 3; the
            // spot itself starts at (-1, 0, 12).
            spawn.SpawnPoints = new[] { At(Obj("SpawnPoint0"), -4, 0, 12).transform, At(Obj("SpawnPoint1"), -1, 0, 14).transform, At(Obj("SpawnPoint2"), 3, 0, 16).transform };
            spawn.GoalMiddlePoint = goalMiddle.transform;

            p.Ball = Obj("Ball", typeof(Rigidbody), typeof(SphereCollider), typeof(TrailRenderer), typeof(AudioSource));
            // The ball is on layer 10 and the goal targets on layer 11.
            p.Ball.layer = 10;
            // The ball is a child of the spot at a fixed local offset, so moving the spot carries
            // the ball with it. The visual ball below is a separate root object linked only
            // through HitScript and ShootScript.
            p.Ball.transform.parent = p.Spawn.transform;
            p.Ball.transform.localPosition = new Vector3(0.497f, 0.124f, 0.77f);
            GameObject visualBall = Obj("VisualBall", typeof(Animator));
            HitScript hit = p.Ball.AddComponent<HitScript>();
            hit.VisualBallGO = visualBall;
            projectileTargeter targeter = p.Ball.AddComponent<projectileTargeter>();
            DefenderHit_Ball tackled = p.Ball.AddComponent<DefenderHit_Ball>();

            // Both shooters are children of the spot at the same local offset. Only the boy stays
            // active, and the hips' DetectHit uses the boy's Animator.
            p.Boy = Shooter("Boy", p);
            p.Girl = Hide(Shooter("Girl", p));
            GameObject hips = Obj("PlayerHips", typeof(AudioSource), typeof(CapsuleCollider));
            DetectHit detect = hips.AddComponent<DetectHit>();
            detect.PlayerAnim = p.Boy.GetComponent<Animator>();
            detect.MouseSwipeScript = swipe;
            detect.ShootScript = p.Shoot;

            // The goalkeeper, his IK and his reaches.
            p.Keeper = At(Obj("GoalKeeper", typeof(Animator), typeof(BipedIK), typeof(InteractionSystem)), -1.05f, 0.022f, GoalZ);
            MyInterActionSystem reach = p.Keeper.AddComponent<MyInterActionSystem>();
            reach.interactionSystem = p.Keeper.GetComponent<InteractionSystem>();
            GoalKeeperLevelUp level = p.Logic.GetComponent<GoalKeeperLevelUp>();
            // GoalKeeperLevelUp is given the ball's targeter, which later receives the keeper, its
            // Animator and its reach script.
            level.projectileTargeterScript = targeter;

            // The defender who attacks the shooter.
            p.Defender = At(Obj("Defender", typeof(Animator), typeof(CapsuleCollider), typeof(AudioSource), typeof(DefenderSounds)), -1, 0, 8);
            // The defender's Animator gets an event on the TackleBool clip at 0.3 that calls
            // PlayerSound; DefenderSounds and an AudioSource share the object.
            p.Defender.GetComponent<Animator>().AddEvent("TackleBool", 0.3f, "PlayerSound");
            p.Defender.tag = "enemy";
            LookAtScript look = p.Defender.AddComponent<LookAtScript>();
            look.LookAtGO = p.Boy;
            // The look-at script aims at the boy and turns through a separate DefenderRotation
            // object.
            look.RotationGO = Obj("DefenderRotation");
            DefendersScript defender = p.Defender.AddComponent<DefendersScript>();
            defender.MouseSwipeScript = swipe;
            defender.ThisAnim = p.Defender.GetComponent<Animator>();
            defender.Ball_GO = p.Ball.transform;
            defender.PlayerGO = p.Boy;
            defender.startscript = p.Start;
            defender.TackleDelayF = 2f;
            defender.DistanceStartTacklingF = 0.5f;
            // The ball's DefenderHit_Ball gets the defender only after the defender exists;
            // ShootScript later holds this component as Ball_GO.
            tackled.Defender = p.Defender;
            tackled.MouseSwipeScript = swipe;
            tackled.ShootScript = p.Shoot;

            // The cameras: the in-game one follows the ball; the main one plays the start and the end moves.
            p.IngameCam = Hide(At(Obj("IngameCam", typeof(Camera), typeof(Animator)), -1, 2, 20));
            p.IngameCam.tag = "MainCamera";
            ReplayCams cams = p.IngameCam.AddComponent<ReplayCams>();
            cams.BallTransform = p.Ball.transform;
            p.MainCam = Obj("MainCam", typeof(Camera), typeof(Animator), typeof(AudioSource));

            // The targets in the goal: the ball's trigger reports a hit on one of them.
            GameObject goalSound = Sound("GoalSound"), extraSound = Sound("ExtraSound");
            GameObject orange = Obj("FinalParticleOrange", typeof(ParticleSystem)), red = Obj("FinalParticleRed", typeof(ParticleSystem));
            // Builds one target on the goal line at (x, y). All targets share the goal sound, the
            // extra sound and the two particle objects, while each gets its own inactive Final
            // sprite object.
            Func<string, float, float, ExtraBonus> Target = (name, x, y) =>
            {
                GameObject target = At(Obj(name, typeof(BoxCollider), typeof(AudioSource), typeof(HitSound)), x, y, GoalZ);
                target.layer = 11;
                ExtraBonus bonus = target.AddComponent<ExtraBonus>();
                bonus.StartScript = p.Start;
                bonus.FinalTargetSprite = Hide(Obj("Final" + name, typeof(SpriteRenderer))).GetComponent<SpriteRenderer>();
                bonus.GoalSoundGO = goalSound;
                bonus.ExtraParticleSoundGO = extraSound;
                bonus.FinalParticleEffectOrange = orange;
                bonus.FinalParticleEffectRed = red;
                return bonus;
            };
            // Each row is an (x, y) place. The centre at (-1, 1) is worth 1, the upper corners at
            // y 2.1 are worth 3, and the lower corners at y 0.3 are worth 2, each 2.9 either side
            // of x -1. For example, Target2 sits at (-3.9, 2.1) with multiplier 3.
            float[,] places = { { -1, 1 }, { 1.9f, 2.1f }, { -3.9f, 2.1f }, { 1.9f, 0.3f }, { -3.9f, 0.3f } };
            int[] multipliers = { 1, 3, 3, 2, 2 };
            for (int i = 0; i < multipliers.Length; i++)
            {
                ExtraBonus bonus = Target("Target" + i, places[i, 0], places[i, 1]);
                bonus.MultiPlikator = multipliers[i];
                // The flag is set only in the tutorial and only for targets 1 to 4; Target0, the
                // centre, never gets it.
                bonus.TutorialBool = tutorial && i > 0;
                p.Targets.Add(bonus.gameObject);
            }
            // The moving multiplier targets that come after a series of goals.
            GameObject[] movables = new GameObject[2], mains = new GameObject[2];
            // Two moving targets at y 1.2 and x = 0.5 - 3i, i.e. 0.5 and -2.5, which is 1.5 either
            // side of the centre. Each hangs under its own inactive main object, and a
            // MultiplierScript links each pair. ShootScript later takes movables[i] and mains[i]
            // by the same index.
            for (int i = 0; i < 2; i++)
            {
                mains[i] = Hide(Obj("MainTarget" + i));
                ExtraBonus bonus = Target("MovingTarget" + i, 0.5f - 3 * i, 1.2f);
                bonus.transform.parent = mains[i].transform;
                movables[i] = Obj("Movable" + i, typeof(MultiplierScript));
                MultiplierScript multiplier = movables[i].GetComponent<MultiplierScript>();
                multiplier.MainTargetGO = mains[i];
                multiplier.TargetBonus = bonus;
            }

            // The goal frame, the net and the slow-down zones.
            GameObject net = At(Obj("Net", typeof(Animator), typeof(BoxCollider)), -1, 1, GoalZ - 1);
            net.AddComponent<NetImpact>();
            At(Obj("Crossbar", typeof(BoxCollider)), -1, 2.44f, GoalZ).AddComponent<BounceBackScript>().PlayerGO = p.Boy;
            GameObject goalTrigger = At(Obj("GoalTrigger", typeof(BoxCollider)), -1, 1, GoalZ);
            goalTrigger.AddComponent<GoalHitTrigger>().NetGO = net;
            GameObject keeperZone = At(Obj("KeeperZone", typeof(BoxCollider)), -1, 1, GoalZ + 0.5f);
            SlowDownGoalKeeper keeperSlow = keeperZone.AddComponent<SlowDownGoalKeeper>();
            keeperSlow.StrengthSlowDownF = 2;
            keeperSlow.PlayerGO = p.Keeper;
            keeperSlow.Single = Sound("KeeperSound").GetComponent<PlaySingleSound>();
            At(Obj("SlowDownZone", typeof(BoxCollider)), -1, 0, GoalZ - 2).AddComponent<SlowDown>();
            // The wind box at z 0 has four directions: right, left, and each of those again with
            // an upward 0.2.
            WindScript wind = At(Obj("Wind", typeof(BoxCollider)), -1, 2, 0).AddComponent<WindScript>();
            wind.BallGO = p.Ball;
            wind.WindOnBool = true;
            wind.Strength = 0.3f;
            wind.StrengthM = 1;
            wind.DirWind0 = new Vector3(1, 0, 0);
            wind.DirWind1 = new Vector3(-1, 0, 0);
            wind.DirWind2 = new Vector3(1, 0.2f, 0);
            wind.DirWind3 = new Vector3(-1, 0.2f, 0);

            targeter.Ball = p.Ball;
            targeter.BallRigidbody = p.Ball.GetComponent<Rigidbody>();
            targeter.GoalKeeperGO = p.Keeper;
            targeter.GoalKeeperAnimC = p.Keeper.GetComponent<Animator>();
            targeter.MyInterActionGoalKeeper = reach;
            targeter.Shoot_script = p.Shoot;
            // The pillars at x 2.66 and -4.66 are 7.32 apart around x -1. With the top border at
            // 2.44, they frame a 7.32 by 2.44 opening, the size of a regulation football goal.
            targeter.PillarLeft = At(Obj("PillarLeft"), 2.66f, 0, GoalZ).transform;
            targeter.PillarRight = At(Obj("PillarRight"), -4.66f, 0, GoalZ).transform;
            targeter.TopBorder = At(Obj("TopBorder"), -1, 2.44f, GoalZ).transform;
            targeter.FinalTargetP = Hide(Obj("FinalTargetP"));
            targeter.GoalTriggerGO = goalTrigger;
            // Ten numbered trajectory marker objects without components.
            targeter.ViewTrajecTory = Many("TrajectoryMarker", 10);

            GameObject sounds = Obj("LoughingSounds", typeof(AudioSource), typeof(PlayerSounds));
            // The match-maker object is also stored in the Pitch, where Opening and Level2 pick it
            // up.
            GameObject matchMaker = p.MatchMaker = Obj("MatchMaker", typeof(AudioSource), typeof(PlaySingleSound));
            GameObject player2 = Hide(Obj("Player2", typeof(Animator)));
            GameObject winBoard2 = Hide(Obj("WinBoard_MultiPlayer", typeof(AudioSource)));
            MultiPlayer_winBoard board2 = winBoard2.AddComponent<MultiPlayer_winBoard>();
            board2.MultiPlayerGO = matchMaker;
            GameObject commercial = Obj("CommercialGO", typeof(CommercialOn));
            board2.CommercialGO = commercial;
            board2.BagImg = Hide(Obj("BagImg", typeof(Image))).GetComponent<Image>();
            MultiPlayer_Opponent opponent = matchMaker.AddComponent<MultiPlayer_Opponent>();
            opponent.Player2_GO = player2;
            opponent.DefenderGO = p.Defender;
            opponent.MultiPlayer_WinBoard_GO = winBoard2;
            // The opponent's only character is player2, which starts inactive.
            opponent.AllAvaibleChars = new List<GameObject> { player2 };
            opponent.Add_Score_text_player2 = Obj("AddScorePlayer2", typeof(Text), typeof(Animator)).GetComponent<Text>();
            Matchmaker matcher = matchMaker.AddComponent<Matchmaker>();
            // The matchmaker starts disabled, and its start and swipe script fields are left to
            // Level2.
            matcher.enabled = false;
            matcher.GameLogicGO = p.Logic;
            matcher.startScript = p.Start;
            matcher.shoot_s = p.Shoot;
            matcher.defenderScript = defender;
            matcher.multiplayerWinboard = board2;
            GameObject multiplayerSounds = Obj("MultiplayerSounds", typeof(AudioSource), typeof(MultiplayerSounds));
            matcher.multiplayerSoundScript = multiplayerSounds.GetComponent<MultiplayerSounds>();
            // Level2 assigns both fields later: startMultiplayerGameScript to Opening's result and
            // swipeUIScript to its SwipeUI.
            SceneFieldFiller.KeepEmpty(matcher, "startMultiplayerGameScript", "swipeUIScript");

            // The game logic's references.
            StartScript s = p.Start;
            s.Player_1_2_GO = p.Spawn.transform;
            s.BallGO = p.Ball;
            s.Player = p.Boy;
            s.Player1_Start = p.Boy;
            s.Player2_Start = player2;
            s.GoalKeeperGO = p.Keeper;
            s.DefenderGO = p.Defender;
            s.MatchMakerGO = matchMaker;
            s.MainCamGO = p.MainCam;
            s.IngameCamGO = p.IngameCam;
            s.LoughingSoundsGO = sounds;
            s.IceTimeGO = Obj("IceTime", typeof(AudioSource), typeof(GameSounds));
            IceTimeScript ice = s.IceTimeGO.AddComponent<IceTimeScript>();
            ice.StartGameGO = p.Logic;
            ice.IceTimeUIGO = Hide(Obj("IceTimeUI"));
            // Both point objects come from Points, and each one's SendPointsBack is given the same
            // ScoreText below.
            s.EarnedPointsGO = Points("EarnedPoints", "PointsEarnedAnimation");
            s.ExtraEarnedPointsGO = Points("ExtraEarnedPoints", "ExtraPointsEarned");
            s.ScoreText = Obj("ScoreText", typeof(Text)).GetComponent<Text>();
            s.EarnedPointsGO.GetComponent<SendPointsBack>().ScoreText = s.ScoreText;
            s.ExtraEarnedPointsGO.GetComponent<SendPointsBack>().ScoreText = s.ScoreText;
            s.WinBoard_MultiPlayerGO = winBoard2;
            s.RotationBallGO = Obj("RotationBall", typeof(Animator));
            s.TournamentSounds = Hide(Obj("TournamentSounds", typeof(AudioSource), typeof(TournamentSound)));
            s.multiplayerSoundScript = matcher.multiplayerSoundScript;
            s.CommercialGO = commercial;
            s.MultiPlayerProgress = Many("MultiplierProgress", 6);
            // Only the five fixed targets, without the moving ones.
            s.AllGoalTriggers = p.Targets.ToArray();
            s.TargetGO = Obj("TargetGO");
            s.GoalKeeperLevel_Text = Obj("GoalKeeperLevelText", typeof(Text)).GetComponent<Text>();
            s.IceBlockGO = Hide(Obj("IceBlock"));
            s.IceBlockGO_Goalkeeper = Hide(Obj("IceBlockGoalkeeper"));
            s.testAds = Obj("TestAds").AddComponent<UnityTestAd>();
            // Tutorial fills TutorialScript later; the two prefab fields are assigned nowhere in
            // this class.
            SceneFieldFiller.KeepEmpty(s, "Player1_Prefab", "Player2_Prefab", "TutorialScript");

            ShootScript shoot = p.Shoot;
            shoot.StartScript_Script = s;
            // Ball_GO takes the ball's DefenderHit_Ball component, and Player_Hips_GO takes the
            // hips' DetectHit, rather than the objects themselves.
            shoot.Ball_GO = tackled;
            shoot.Player_Hips_GO = detect;
            shoot.AllAvaibleChars = new List<GameObject> { p.Boy, p.Girl };
            shoot.Ball = p.Ball;
            shoot.BallGO = p.Ball;
            shoot.VisualBallGO = visualBall;
            shoot.CamGO = p.IngameCam;
            // The goal's middle point serves as both GoalMiddlePointGO and TargetGO2.
            shoot.GoalMiddlePointGO = goalMiddle;
            shoot.TargetGO2 = goalMiddle;
            shoot.GoalTriggerGO = goalTrigger;
            shoot.RandomSpawnGO = p.Spawn;
            shoot.GoalKeeperGO = p.Keeper;
            shoot.DefenderGO = p.Defender;
            shoot.ProjecTileTarget = targeter;
            shoot.MouseSwipeScript = swipe;
            shoot.match_maker_script = matcher;
            shoot.Miss_GO = Obj("Miss", typeof(Animator));
            // Index 0 of the movables and mains goes to the first pair of fields, and index 1 goes
            // to the _2 pair.
            shoot.MovableGO = movables[0];
            shoot.MovableGO_2 = movables[1];
            shoot.MainTargetGO = mains[0];
            shoot.MainTargetGO_2 = mains[1];
            shoot.ShowCurvingGO = Hide(Obj("ShowCurving"));
            shoot.TutorialBool = tutorial;
            shoot.Ball_Max_Timer = 2;
            SceneFieldFiller.KeepEmpty(shoot, "PlayerGO");

            swipe.Ball = p.Ball;
            swipe.TutorialBool = tutorial;
            swipe.AimingRect = Obj("AimingRect", typeof(Image)).GetComponent<Image>();
            // The aiming rectangle is centred at (540, 400) with a size of 1080 by 800, so it
            // spans x 0 to 1080 and y 0 to 800.
            swipe.AimingRect.rectTransform.position = new Vector3(540, 400, 0);
            swipe.AimingRect.rectTransform.sizeDelta = new Vector2(1080, 800);

            ObsticlesScript obstacles = p.Logic.GetComponent<ObsticlesScript>();
            obstacles.PlayerGO = p.Boy;
            obstacles.BallGO = p.Ball;
            obstacles.MiddlePointGoalGO = goalMiddle;
            obstacles.DefenderGO = new[] { p.Defender };
            obstacles.Pillars = Many("PillarPos", 9);
            obstacles.WallsPos = Many("WallPos", 9);
            obstacles.BoxPos = Many("BoxPos", 9);
            obstacles.Concrete = Many("ConcretePos", 9);
            // Spot i of each obstacle kind sits at x = -1 + (i % 3 - 1) * 1.5 and z = 3 - 0.5i.
            // The nine spots form columns at x -2.5, -1 and 0.5, stepping from z 3 down to -1; for
            // example, i = 4 gives (-1, 0, 1). All four kinds share the same nine spots.
            for (int i = 0; i < 9; i++)
                foreach (GameObject[] places2 in new[] { obstacles.Pillars, obstacles.WallsPos, obstacles.BoxPos, obstacles.Concrete })
                    At(places2[i], -1 + (i % 3 - 1) * 1.5f, 0, 3 - i * 0.5f);
            SceneFieldFiller.KeepEmpty(obstacles, "CreatedGO");

            // MultiplayerAI gets the opponent and its own miss object, separate from the shooter's
            // Miss.
            p.Logic.GetComponent<MultiplayerAI>().multiplayer_opponent_script = opponent;
            p.Logic.GetComponent<MultiplayerAI>().Miss_GO = Obj("MissPlayer2", typeof(Animator));
            Stadium(p);
            return p;
        }

        /// <summary>A shooter: the kick clip's contact launches the ball and plays the kick's sound.</summary>
        static GameObject Shooter(string name, Pitch p)
        {
            // A shooter hangs under the spot at local (0.34, 0.02, -1.26). Both events on its
            // Shoot clip fire at 0.4, with PlaySound added before KickBall.
            GameObject go = Obj(name, typeof(Animator), typeof(AudioSource), typeof(ShootSoundScript));
            go.transform.parent = p.Spawn.transform;
            go.transform.localPosition = new Vector3(0.34f, 0.02f, -1.26f);
            go.AddComponent<PlayerScript>().shootScript = p.Shoot;
            go.GetComponent<Animator>().AddEvent("Shoot", 0.4f, "PlaySound").AddEvent("Shoot", 0.4f, "KickBall");
            return go;
        }

        /// <summary>The "+N" that flies to the score and adds itself there at the end of its clip.</summary>
        static GameObject Points(string name, string clip)
        {
            // The event sits at 0.8 of the given clip, the same time Level2 uses for player two's
            // AddPoints2.
            GameObject go = Obj(name, typeof(Text), typeof(Animator), typeof(SendPointsBack));
            go.GetComponent<Animator>().AddEvent(clip, 0.8f, "AddPointsToScore");
            return go;
        }

        /// <summary>Weather and stadium dressing.</summary>
        static void Stadium(Pitch p)
        {
            // Day objects start active and night objects inactive; the sun, snow and rain objects
            // also start inactive.
            WeatherScript weather = Obj("Weather").AddComponent<WeatherScript>();
            weather.DayGOs = Many("Day", 2);
            weather.NightGOs = Many("Night", 2);
            foreach (GameObject night in weather.NightGOs) night.SetActive(false);
            weather.LightningBoltGOs = Many("LightningBolt", 2, typeof(ParticleSystem));
            weather.LightsOfBolGO = Many("LightOfBolt", 4, typeof(Animator));
            weather.Cloth_Material = new[] { new Material { name = "ClothBoy" }, new Material { name = "ClothGirl" } };
            weather.BallGO = p.Ball;
            weather.PlayerGO = p.Boy;
            weather.SunGO = Hide(Obj("Sun"));
            weather.SnowGO = Hide(Obj("Snow"));
            weather.RainGO = Hide(Obj("Rain"));
            weather.Normal_Rain_GO = Hide(Obj("NormalRain"));
            LocationScript location = Obj("Location").AddComponent<LocationScript>();
            location.SnowLight1 = Obj("SnowLight1", typeof(Light));
            location.SnowLight2 = Obj("SnowLight2", typeof(Light));
            location.SkySnowGO = Hide(Obj("SkySnow"));
            location.SkyNormalGO = Hide(Obj("SkyNormal"));
        }

        /// <summary>Build index 2, Level1: the single-player modes, started by StartScene, ended by the win board.</summary>
        public static void Level1()
        {
            // Level1 builds the pitch without tutorial flags and starts through StartScene instead
            // of Opening.
            Pitch p = Build(false);
            GameObject start = Obj("StartScene", typeof(AudioSource));
            StartScene scene = start.AddComponent<StartScene>();
            scene.AllAvaibleChars = new List<GameObject> { p.Boy, p.Girl };
            scene.MainCamGO = p.MainCam;
            scene.IngameCamGO = p.IngameCam;
            scene.GameLogicGO = p.Logic;
            // The countdown sprites are named in order 3, 2, 1.
            scene.StartImages = new[] { new Sprite { name = "3" }, new Sprite { name = "2" }, new Sprite { name = "1" } };
            scene.StartCounterImage = Hide(Obj("StartCounter", typeof(Image))).GetComponent<Image>();
            scene.DestroyShadow = new[] { Obj("ShadowBoy"), Obj("ShadowGirl") };
            SceneFieldFiller.KeepEmpty(scene, "PlayerGO");
            p.Start.StartBtnGO = Obj("StartBtn");

            GameModes modes = Obj("GameModes").AddComponent<GameModes>();
            // GameModes' player object is the StartScene object, not a shooter.
            modes.PlayerGO = start;
            modes.UI_Ball = Hide(Obj("UI_Ball"));
            modes.UI_Timer = Hide(Obj("UI_Timer"));
            modes.TargetScoreGO = Hide(Obj("TargetScore"));

            // The closing camera move ends on the win board.
            WinBoard board = p.MainCam.AddComponent<WinBoard>();
            // The win board sits on the main camera, so the event at time 2 of
            // EndAnimation_MultiPlayer added below is fired on that camera's object.
            board.GameLogicGO = p.Logic;
            board.CommercialGO = p.Start.CommercialGO;
            board.HightScoreGO = Hide(Obj("HighScore", typeof(Animator)));
            p.MainCam.GetComponent<Animator>().AddEvent("EndAnimation_MultiPlayer", 2f, "StartWinBoard");

            // IngameGoOut gets the logic object; Practice and Level2 add the same.
            Obj("IngameGoOut").AddComponent<IngameGoOut>().GameLogicGO = p.Logic;
            ExtrasScene.Level1(p);
        }

        /// <summary>The start of a match without StartScene: the opening camera move, then the countdown.</summary>
        static StartMultiPlayerGame Opening(Pitch p, bool tutorial)
        {
            // StartMultiPlayerGame goes on the logic object. Its player-one list holds only the
            // boy, and its player-two list holds the inactive Player2.
            StartMultiPlayerGame start = p.Logic.AddComponent<StartMultiPlayerGame>();
            start.TutorialBool = tutorial;
            start.AllAvaibleChars = new List<GameObject> { p.Boy };
            start.AllAvaibleChars_Player2 = new List<GameObject> { p.Start.Player2_Start };
            start.MatchMakerGO = p.MatchMaker;
            start.MainCamGO = p.MainCam;
            start.IngameCameraGO = p.IngameCam;
            start.GoalKeeperGO = p.Keeper;
            start.mouseS = p.Logic.GetComponent<MouseSwipe>();
            // Eight numbered stadium objects, all deactivated by the loop below.
            start.AllStadiums = Many("Stadium", 8);
            foreach (GameObject stadium in start.AllStadiums) stadium.SetActive(false);
            start.HomeGO = Hide(Obj("Home"));
            start.StadiumCrowdGO = Hide(Obj("StadiumCrowd"));
            start.OpponendBallGO = Obj("OpponendBall");
            start.Ingame_Border_GO = Hide(Obj("IngameBorder"));
            start.FirstTutotrialBanner = Hide(Obj("FirstTutorialBanner"));
            // A one-entry banner list; Tutorial replaces it with seven entries.
            start.ALL_Banner_GOs = new[] { start.FirstTutotrialBanner };
            start.StartImages = new[] { new Sprite { name = "3" }, new Sprite { name = "2" }, new Sprite { name = "1" } };
            start.StartCounterImage = Hide(Obj("StartCounter", typeof(Image))).GetComponent<Image>();
            SceneFieldFiller.KeepEmpty(start, "PlayerGO", "PlayerGO2");
            return start;
        }

        /// <summary>Build index 5, Practice (Home 1): the home pitch, no goalkeeper and no end to the clock.</summary>
        public static void Practice()
        {
            Pitch p = Build(false);
            // Practice discards Opening's result, so unlike Level2 the matchmaker's start field is
            // not assigned here.
            Opening(p, false);
            // The opening camera move ends by starting the countdown.
            p.MainCam.AddComponent<SendMultiPlayerStart>().MainScripts = p.Logic;
            p.MainCam.GetComponent<Animator>().AddEvent("MultiPlayerStartCam", 2f, "Send_MultiPlayer_Start");
            Obj("IngameGoOut").AddComponent<IngameGoOut>().GameLogicGO = p.Logic;
            // The developers' tools of the practice pitch: a test ball shot on key 1, a trajectory line, the scene check.
            Trajectory test = At(Obj("TestBall", typeof(Rigidbody)), -1, 0, 14).AddComponent<Trajectory>();
            test.EndPosGO = p.Targets[0].transform;
            test.projectile = Obj("TestMarker");
            test.speed = 20;
            Obj("TrajectoryLine", typeof(LineRenderer), typeof(trajectoryCalculator));
            Obj("SceneCheck").AddComponent<SearchScript>().Search = p.Logic.transform;
        }

        /// <summary>
        /// Build index 3, Level2: the versus match. SwipeUI starts the search once signed in; a player
        /// found online or, after 10 s, the computer is the opponent; the closing move ends on the board.
        /// </summary>
        public static void Level2()
        {
            Pitch p = Build(false);
            // Level2 keeps Opening's result to hand it to the matchmaker below.
            StartMultiPlayerGame start = Opening(p, false);
            p.MainCam.AddComponent<SendMultiPlayerStart>().MainScripts = p.Logic;
            p.MainCam.GetComponent<Animator>().AddEvent("MultiPlayerStartCam", 2f, "Send_MultiPlayer_Start");
            // StartScript ends on the same camera: its closing move and the tournament's podium move end on the win board.
            p.MainCam.GetComponent<Animator>().AddEvent("EndAnimation_MultiPlayer", 2f, "StartWinboard").AddEvent("TournamentWinning", 2f, "StartWinboard");

            GameObject matchMaker = p.MatchMaker;
            Matchmaker matcher = matchMaker.GetComponent<Matchmaker>();
            // The start screen starts inactive. The matchmaker's ShowGameObject holds it, and the
            // fee coins' script is added to it further down.
            GameObject startScreen = Hide(Obj("StartScreen"));
            matchMaker.AddComponent<ShowGameObject>().ShowGameObjectGO = new[] { startScreen };
            MultiPlayer_Start quick = matchMaker.AddComponent<MultiPlayer_Start>();
            quick.MainScriptsGO = p.Logic;
            // The quick-start script's win board is the multiplayer board that Build made.
            quick.WinboardGO = p.Start.WinBoard_MultiPlayerGO;
            quick.NotEnoughGOldGO = Hide(Obj("NotEnoughGold"));
            matcher.startMultiplayerGameScript = start;
            matcher.StartScreenGO = startScreen;
            matcher.MultiplayerGameModesGO = Hide(Obj("MultiplayerGameModes"));
            matcher.MyCardGO = Obj("MyCard", typeof(Image), typeof(Animator));
            matcher.OpponendCardGO = Obj("OpponendCard", typeof(Image), typeof(Animator), typeof(AudioSource), typeof(PlaySingleSound));
            matcher.GlobusGO = Obj("Globus", typeof(Animator));
            matcher.OfflineStart = Obj("OfflineStart", typeof(ShowGameObject));
            matcher.ShowDiscoonectBorderGO = Hide(Obj("DisconnectBorder"));
            MultiPlayer_Opponent opponent = matchMaker.GetComponent<MultiPlayer_Opponent>();
            opponent.Player2_Arrows = Many("Player2Arrow", 6);
            // Four pack indices, 0 to 3, on the multiplayer win board.
            p.Start.WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>().PackListInt = new List<int> { 0, 1, 2, 3 };

            // The pot: the entry fee's coins counted down while searching, and both fees added up.
            GoldCoinsMultiplayer fee = startScreen.AddComponent<GoldCoinsMultiplayer>();
            // Eight numbered fee coins, all deactivated by the next loop.
            fee.GoldCoins = Many("FeeCoin", 8);
            foreach (GameObject coin in fee.GoldCoins) coin.SetActive(false);
            GameObject pot = Obj("PotText", typeof(Text), typeof(AudioSource), typeof(PlaySingleSound));
            addGold potGold = pot.AddComponent<addGold>();
            potGold.StartCalcBool = true;
            potGold.GoldTextGO = pot;
            // Player two's score text gets an event at 0.8 of AddPlayer2Points that calls
            // AddPoints2, the same timing as the player's Points.
            opponent.Add_Score_text_player2.gameObject.AddComponent<AddPoints_Player2>().GameLogicGO = p.Logic;
            opponent.Add_Score_text_player2.GetComponent<Animator>().AddEvent("AddPlayer2Points", 0.8f, "AddPoints2");

            SwipeUI swipe = Obj("SwipeUI", typeof(ShowGameObject)).AddComponent<SwipeUI>();
            swipe.MultiPlayerGO = matchMaker;
            swipe.SoundGO = matchMaker;
            swipe.startscript = p.Start;
            // Fills the matchmaker field that Build left to SceneFieldFiller.KeepEmpty.
            matcher.swipeUIScript = swipe;
            Obj("IngameGoOut").AddComponent<IngameGoOut>().GameLogicGO = p.Logic;
        }

        /// <summary>Build index 4, the tutorial: each goal advances TutorialScript by a step.</summary>
        public static void Tutorial()
        {
            // Only the tutorial builds with true, which sets the tutorial flags listed at Build.
            Pitch p = Build(true);
            StartMultiPlayerGame start = Opening(p, true);
            StartTutorial intro = Obj("StartTutorial").AddComponent<StartTutorial>();
            intro.starmGame = start;
            intro.MainScripts = p.Logic;
            intro.GoalKeeperGO = p.Keeper;
            intro.BoyMeshGO = Hide(Obj("BoyMesh"));
            intro.GirlMeshGO = Hide(Obj("GirlMesh"));
            intro.PortraitImage = Obj("Portrait", typeof(Image)).GetComponent<Image>();
            intro.ShowAllGOs = new[] { Hide(Obj("TutorialPitch")) };

            TutorialScript steps = Obj("TutorialScript", typeof(AudioSource)).AddComponent<TutorialScript>();
            steps.MainScriptsGO = p.Logic;
            steps.mouseS = p.Logic.GetComponent<MouseSwipe>();
            steps.shootS = p.Shoot;
            steps.goalkeeperscript = p.Logic.GetComponent<GoalKeeperLevelUp>();
            steps.cheering = Sound("Cheering").GetComponent<PlaySingleSound>();
            // Six inactive banners; TutorialBanner_n takes banners[n - 2], so banner 2 is
            // banners[0] and banner 7 is banners[5].
            GameObject[] banners = Many("TutorialBanner", 6);
            foreach (GameObject banner in banners) banner.SetActive(false);
            steps.TutorialBanner_2 = banners[0];
            steps.TutorialBanner_3 = banners[1];
            steps.TutorialBanner_4 = banners[2];
            steps.TutorialBanner_5 = banners[3];
            steps.TutorialBanner_6 = banners[4];
            steps.TutorialBanner_7 = banners[5];
            // Replaces Opening's one-entry list with the first banner followed by all six, seven
            // entries in all.
            start.ALL_Banner_GOs = new[] { start.FirstTutotrialBanner, banners[0], banners[1], banners[2], banners[3], banners[4], banners[5] };
            steps.Step2Stuff = new[] { Hide(Obj("CornerHint")) };
            steps.WallGO = Hide(Obj("TutorialWall"));
            steps.HandAnimation2 = Hide(Obj("HandAnimation2"));
            steps.LoadingScreen = Hide(Obj("LoadingScreen"));
            // Fills the TutorialScript field that Build left to SceneFieldFiller.KeepEmpty.
            p.Start.TutorialScript = steps;

            // The global:: qualifier is needed because, inside MatchScene, the name Tutorial
            // refers to this method rather than the type.
            global::Tutorial slides = Obj("TutorialSlides").AddComponent<global::Tutorial>();
            slides.Pictures = Many("Picture", 3);
            slides.Texts = Many("Text", 3);
            slides.AnimationGO = Many("Animation", 3);
            slides.CounterText = Many("Counter", 3);
        }
    }
}
