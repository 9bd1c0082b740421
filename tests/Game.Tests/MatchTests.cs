/*
 * Plays matches, practice and the tutorial frame by frame through the host's Engine and Player. It
 * feeds in mouse input, key presses and physics messages, then checks scores, counters, saved
 * ObscuredPrefs values and UI state. Each test runs inside a using block around Player.Boot().
 * From and Started pass through MainMenu first and store GameMode before the level loads, so the
 * mode is in place when it opens; Started also runs the 3.5-second countdown so the match has
 * begun. Find, Loads, Swipe and Hit come from Scenes, and NoErrors fails on any exception the
 * engine collected.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Host;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;
using static Game.Tests.Scenes;

namespace Game.Tests
{
    /// <summary>
    /// Each fact boots its own player, so the only state the tests share is the output helper.
    /// </summary>
    public class MatchTests
    {
        readonly ITestOutputHelper output;
        public MatchTests(ITestOutputHelper output) { this.output = output; }

        /// <summary>
        /// Writes every collected engine exception to this test's output before asserting there are
        /// none, so a failure shows their stack traces.
        /// </summary>
        void NoErrors() { Scenes.NoErrors(output); }

        [Fact]
        public void ASinglePlayerMatchScoresCountsMissesAndPaysAtTheEnd()
        {
            // Every assertion happens inside this block; disposing the booted player at its end is
            // the only teardown.
            using (Player.Boot())
            {
                Player.Play("MainMenu");
                // One frame lets MainMenu run its first launch before the mode is written and the
                // level is loaded.
                Engine.Step();
                ObscuredPrefs.SetInt("GameMode", 1);
                Application.LoadLevel("Level1");
                // Loads fails unless Level1 becomes the active scene within three seconds; the
                // Step after it gives the new scene a frame before Find looks up its objects.
                Loads("Level1");
                Engine.Step();
                NoErrors();
                StartScript match = Find<StartScript>();
                Find<StartScene>().StartGame();
                // After StartGame, 3.5 seconds of countdown pass; StartBool being true is what the
                // test takes as the match running.
                Engine.Run(3.5f);
                Assert.True(match.StartBool);
                NoErrors();
                // A tap in the aiming rect, then a long drag from above it: no shot.
                Input.SetMouseButton(0, true, new Vector3(540, 100, 0));
                Engine.Step();
                Input.SetMouseButton(0, false, new Vector3(540, 150, 0));
                Engine.Step();
                // The release is 500 pixels below the press, so this drag runs downward.
                Input.SetMouseButton(0, true, new Vector3(540, 1500, 0));
                Engine.Step();
                Input.SetMouseButton(0, false, new Vector3(540, 1000, 0));
                Engine.Run(0.6f);
                // Neither gesture counts as a shot, while the Swipe helper (press at 540,100,
                // release at 600,1200) raises the count to 1.
                Assert.Equal(0, match.TotalShootsStarted);
                Swipe();
                Engine.Run(0.6f);
                NoErrors();
                Assert.Equal(1, match.TotalShootsStarted);
                // The preview places each of its markers along the path.
                Assert.Equal(10, Find<projectileTargeter>().ViewTrajecTory.Select(m => m.transform.position).Distinct().Count());
                // Hit sends OnTriggerEnter straight to the ball's HitScript with the target's
                // collider, so the score does not depend on where the ball actually flies.
                Hit(GameObject.Find("Target0"));
                NoErrors();
                // A Target0 goal at the starting multiplier is worth 75; the score text shows it
                // only after the 3 seconds run below.
                Assert.Equal(75, match.ScoreInt);
                Engine.Run(3);
                Assert.Equal("75", match.ScoreText.text);
                // Passes if any entry in the keeper animator's Played list starts with Look.
                Assert.Contains(GameObject.Find("GoalKeeper").GetComponent<Animator>().Played, s => s.StartsWith("Look"));
                // The second swipe gets no Hit, so after 4 seconds there are 2 shots started, 1
                // hit and one miss counted by Matchmaker.
                Swipe();
                Engine.Run(4);
                NoErrors();
                Assert.Equal(2, match.TotalShootsStarted);
                Assert.Equal(1, match.TotalShootsHitted);
                Assert.Equal(1, Find<Matchmaker>().MissingInt2);
                // Gold is read before the match ends because only its increase of 1 is checked,
                // not an absolute amount.
                int gold = ObscuredPrefs.GetInt("Gold");
                // Sixty more seconds run the match out, and its end writes the high score,
                // experience and gold checked below.
                Engine.Run(60);
                NoErrors();
                Assert.Equal(75, ObscuredPrefs.GetInt("HighscoreTimeAttack"));
                Assert.Equal(30, ObscuredPrefs.GetInt("Experience"));
                Assert.Equal(gold + 1, ObscuredPrefs.GetInt("Gold"));
                WinBoard board = Find<WinBoard>();
                Assert.Equal("75", board.TotalPointsText.text);
                // 50 is 1 hit out of 2 shots, as a percentage.
                Assert.Equal("50", board.PercentageText.text);
                // Retry reloads Level1; the old board reference is dropped and the WinBoard looked
                // up again before Quit goes back to MainMenu.
                board.Retry();
                Loads("Level1");
                board = null;
                Find<WinBoard>().Quit();
                Loads("MainMenu");
            }
        }

        /// <summary>The main menu's first launch (the starting cards saved), then the scene.</summary>
        static void From(string scene, int gameMode = 0)
        {
            Player.Play("MainMenu");
            Engine.Step();
            // Written while MainMenu is active and before LoadLevel, so the mode is already saved
            // when the level loads; the default 0 is what the practice test uses.
            ObscuredPrefs.SetInt("GameMode", gameMode);
            Application.LoadLevel(scene);
            Loads(scene);
            // One frame after the load, so that the level's objects can be found.
            Engine.Step();
        }

        [Fact]
        public void PracticeShootsAtHomeWithoutAnEnd()
        {
            using (Player.Boot())
            {
                // With the default mode, From just reloads MainMenu after its first launch;
                // PlayPractice then moves on to the Practice scene.
                From("MainMenu");
                Find<LoadLevel>().PlayPractice();
                Loads("Practice");
                // The test ball's path, drawn for an angle in degrees, runs as far forward each second as the ball it shoots.
                Trajectory test = Find<Trajectory>();
                // The angle is set a frame before the key press so that the shot reads it.
                test.ShootAngle = 45;
                Engine.Step();
                Input.PressKey(KeyCode.Alpha1);
                Engine.Step();
                // Compared to three decimal places, because both sides come from float arithmetic.
                Assert.Equal(test.GetComponent<Rigidbody>().velocity.z, test.xt / 19, 3);
                StartMultiPlayerGame start = Find<StartMultiPlayerGame>();
                start.StartFirstAnimation();
                // 5.5 seconds cover the start animation; after it the home object stays active and
                // the timer text is hidden.
                Engine.Run(5.5f);
                StartScript match = Find<StartScript>();
                Assert.True(match.StartBool);
                Assert.True(start.HomeGO.activeSelf);
                Assert.False(match.TimerText.gameObject.activeSelf);
                Swipe();
                Engine.Run(0.6f);
                Hit(GameObject.Find("Target1"));
                // Target1 gives 225 here, three times Target0's 75 in Level1.
                Assert.Equal(225, match.ScoreInt);
                // Even after 120 seconds StartBool is still true and the scene is still Practice,
                // so nothing ended the round.
                Engine.Run(120);
                Assert.True(match.StartBool);
                Assert.Equal("Practice", Engine.ActiveScene);
                NoErrors();
            }
        }

        [Fact]
        public void AFirstLaunchPlaysTheTutorialWithTheStartingCardAndKeepsItsReward()
        {
            using (Player.Boot())
            {
                Player.Play("PreloadScene");
                // On a fresh save PreloadScene must reach Tutorial within 10 seconds, and by the
                // next frame the Tutorial pref reads 1.
                Assert.True(Engine.RunUntil(() => Engine.ActiveScene == "Tutorial", 10));
                Engine.Step();
                Assert.Equal(1, ObscuredPrefs.GetInt("Tutorial"));
                Find<StartTutorial>().StartTutorialFunc(true);
                Engine.Run(3.5f);
                StartMultiPlayerGame start = Find<StartMultiPlayerGame>();
                TutorialScript steps = Find<TutorialScript>();
                MouseSwipe swipe = Find<MouseSwipe>();
                // The tutorial's expected swipe precision, lob and fake power shot; the floats are
                // compared to three decimals.
                Assert.Equal(2.44f, swipe.Prezision, 3);
                Assert.Equal(3.8f, swipe.LobFloat, 3);
                Assert.Equal(100f, Find<ShootScript>().FakePowerShot);
                // Each of the six steps is resumed with ContinueTutorial, then gets a swipe, a
                // direct Hit on the listed target and 3 seconds to play out; after all six,
                // TutorialCounterInt2 reads 5 and the seventh banner shows.
                string[] targets = { "Target0", "Target1", "Target0", "Target0", "Target0", "Target0" };
                foreach (string target in targets)
                {
                    start.ContinueTutorial();
                    Swipe();
                    Engine.Run(0.6f);
                    Hit(GameObject.Find(target));
                    Engine.Run(3);
                }
                Assert.Equal(5, steps.TutorialCounterInt2);
                Assert.True(steps.TutorialBanner_7.activeSelf);
                NoErrors();

                // Finishing goes back to MainMenu and pays out, so the save then holds 1050 gold
                // and 100 gems.
                steps.FinishTutorial();
                Loads("MainMenu");
                Engine.Step();
                Assert.Equal(1050, ObscuredPrefs.GetInt("Gold"));
                Assert.Equal(100, ObscuredPrefs.GetInt("Gems"));
                NoErrors();

                // Playing the tutorial again and finishing it leaves gold at 1050, so the reward
                // is paid only once.
                Application.LoadLevel("Tutorial");
                Loads("Tutorial");
                Engine.Step();
                Find<TutorialScript>().FinishTutorial();
                Loads("MainMenu");
                Assert.Equal(1050, ObscuredPrefs.GetInt("Gold"));
            }
        }

        /// <summary>Level1 in the mode given, counted down and started.</summary>
        static StartScript Started(int gameMode)
        {
            From("Level1", gameMode);
            Find<StartScene>().StartGame();
            Engine.Run(3.5f);
            return Find<StartScript>();
        }

        [Fact]
        public void LeavingMidMatchKeepsTheModesHighScore()
        {
            using (Player.Boot())
            {
                StartScript match = Started(6);
                Swipe();
                Engine.Run(0.6f);
                // In mode 6 one Target3 goal gives 150; GoOutIngame leaves mid-match, and that
                // score is still saved as the mode's high score.
                Hit(GameObject.Find("Target3"));
                Find<IngameGoOut>().GoOutIngame();
                Loads("MainMenu");
                Assert.Equal(150, ObscuredPrefs.GetInt("HighscorePolesChallenge"));
            }
        }

        [Fact]
        public void ATackleBeforeTheShotCostsTheMultiplierAndFreezesTheNextBall()
        {
            using (Player.Boot())
            {
                StartScript match = Started(1);
                // FindObjectsOfTypeAll also returns inactive objects, so the defender is found
                // even while hidden; Single requires exactly one.
                DefendersScript defender = Resources.FindObjectsOfTypeAll<DefendersScript>().Single();
                // Both tackle effects are switched on by hand and the counter is set to 4, so a
                // drop to 1 shows the reset.
                defender.ReducingMultiplierBool = true;
                defender.FreezingBool2 = true;
                match.MultiplierCounter = 4;
                GameObject ball = GameObject.Find("Ball");
                // The tackle is delivered as a collision message to the ball's DefenderHit_Ball,
                // not through physics.
                Engine.Send(ball.GetComponent<DefenderHit_Ball>(), "OnCollisionEnter", new Collision(defender.gameObject));
                Assert.Equal(1, match.MultiplierCounter);
                Assert.False(Find<MouseSwipe>().enabled);
                // After 2.5 seconds the player is frozen in ice with animator speed 0; one more
                // second restores speed 1 and turns swiping back on.
                Engine.Run(2.5f);
                Assert.True(match.FreezePlayerIceGO.activeSelf);
                Assert.Equal(0f, match.Player.GetComponent<Animator>().speed);
                Engine.Run(1);
                Assert.Equal(1f, match.Player.GetComponent<Animator>().speed);
                Assert.True(Find<MouseSwipe>().enabled);
                NoErrors();
            }
        }

        [Fact]
        public void ASeriesOfGoalsRaisesTheMultiplierTheKeeperAndTheMovingTarget()
        {
            using (Player.Boot())
            {
                StartScript match = Started(1);
                GameObject target = GameObject.Find("Target0");
                // Of six Target0 goals, the first five score 75 each and the sixth scores 150 at
                // x2, for 525 in all, and the keeper level rises to 2.
                for (int i = 0; i < 6; i++) Hit(target);
                Assert.Equal(5 * 75 + 150, match.ScoreInt);
                Assert.Equal(2, match.MultiPlayer);
                Assert.Equal("x2", match.MultiPlayerText.text);
                Assert.Equal(2, Find<projectileTargeter>().GoalKeeperlevelInt);
                ObsticlesScript obstacles = Find<ObsticlesScript>();
                // With ObistclesLevel3 at 2, the next ball brings an obstacle whose clone name
                // ends in 2(Clone), and MainTarget0 is active.
                obstacles.ObistclesLevel3 = 2;
                Find<ShootScript>().StartNewBall();
                Assert.True(GameObject.Find("MainTarget0").activeSelf);
                Assert.EndsWith("2(Clone)", obstacles.CreatedGO.name);
                // With NoObsticlesOnceBool set, CreateObsticle2 leaves CreatedGO null, which is
                // checked after a frame.
                obstacles.NoObsticlesOnceBool = true;
                obstacles.CreateObsticle2();
                Engine.Step();
                Assert.True(obstacles.CreatedGO == null);
                // A seventh goal adds another 150: 375 + 300 = 675.
                Hit(target);
                Assert.Equal(5 * 75 + 2 * 150, match.ScoreInt);
                NoErrors();
            }
        }

        [Fact]
        public void CardAbilitiesComeWithTheirSeries()
        {
            using (Player.Boot())
            {
                StartScript match = Started(1);
                // Card C3 at level 3: the test expects the fire ball and the defender's rage, but
                // no multiplier-counter increase.
                match.CreatePrefabs("C3", 3);
                Assert.True(match.FireBallBool);
                Assert.False(match.IncraseMultiplierCounterBool);
                Assert.True(Resources.FindObjectsOfTypeAll<DefendersScript>().Single().RageBool);
                ShootScript shoot = Find<ShootScript>();
                GameObject target = GameObject.Find("Target0");
                // Six goals leave PowerShotBool false, the seventh sets it, and the next ball then
                // shows its glow.
                for (int i = 0; i < 6; i++) Hit(target);
                Assert.False(shoot.PowerShotBool);
                Hit(target);
                Assert.True(shoot.PowerShotBool);
                shoot.StartNewBall();
                Assert.True(shoot.GlowGameObject.activeSelf);
                NoErrors();
            }
        }

        [Fact]
        public void TheOneShotMultiplierTheMultiplierDecreaseAndTheKeeperFreezeComeWithTheirSeries()
        {
            using (Player.Boot())
            {
                StartScript match = Started(1);
                // The current player is saved as C5 at level 2 before the three Z_ calls switch on
                // the decrease, the keeper freeze and the defender slow-down.
                ObscuredPrefs.SetString("CurrentPlayer", "C5");
                ES2.Save(2, "C5.txt?tag=CurrentLevel");
                match.CreatePrefabs("C2", 1);
                match.Z_Decreaseultiplier();
                match.Z_Activate_FreezeGoalKeeper();
                match.Z_SlowDownDefender();
                ShootScript shoot = Find<ShootScript>();
                GameObject target = GameObject.Find("Target0");
                for (int i = 0; i < 4; i++) Hit(target);
                // The fourth goal both freezes and slows the keeper: the freeze holds.
                shoot.StartNewBall();
                Assert.Equal(0f, match.GoalKeeperGO.GetComponent<Animator>().speed);
                // Goals five to eleven bring Matchmaker's MultiplierDecreaseInt2 to 1; after a
                // twelfth goal and a new ball the multiplier text reads x6.
                for (int i = 4; i < 11; i++) Hit(target);
                Assert.Equal(1, Find<Matchmaker>().MultiplierDecreaseInt2);
                Hit(target);
                shoot.StartNewBall();
                Assert.Equal("x6", match.MultiPlayerText.text);
                NoErrors();
            }
        }

        [Fact]
        public void WindWeatherAndStadiumFollowTheStage()
        {
            using (Player.Boot())
            {
                // The stage is saved before Started, so mode 2 opens at stage 55, with wind, night
                // and rain.
                ObscuredPrefs.SetInt("TargetScoreStage", 55);
                StartScript match = Started(2);
                WindScript wind = Find<WindScript>();
                Assert.NotNull(wind);
                GameObject ball = GameObject.Find("Ball");
                // OnTriggerStay with the ball's collider leaves a force with x 0.3 as the last one
                // recorded on the rigidbody.
                Engine.Send(wind, "OnTriggerStay", ball.GetComponent<Collider>());
                Assert.Equal(new Vector3(0.3f, 0, 0).x, ball.GetComponent<Rigidbody>().Forces.Last().x, 3);
                (Resources.Load("SuperBalls/Ball2") as GameObject).GetComponent<SuperBall>().CreateBall();
                // Ten direction changes after the Ball2 super ball is created: each strength stays
                // between 0.1/2.5 = 0.04 and 0.45/2.5 = 0.18.
                for (int i = 0; i < 10; i++)
                {
                    wind.ChangeDircetions();
                    Assert.InRange(wind.Strength, 0.1f / 2.5f, 0.45f / 2.5f);
                }
                // With StrongWindBreaker saved, the next change gives strength 0, and Directions
                // stays within 0..1.
                ObscuredPrefs.SetInt("StrongWindBreaker", 1);
                wind.ChangeDircetions();
                Assert.Equal(0f, wind.Strength);
                Assert.InRange(wind.Directions, 0, 1);

                WeatherScript weather = Find<WeatherScript>();
                Assert.True(weather.NightGOs[0].activeSelf);
                Assert.True(weather.Normal_Rain_GO.activeSelf);
                Assert.Equal(Color.grey, weather.Cloth_Material[0].color);
                // MultiplayerWeather(1) shows snow and hides the sun; MultiplayerWeather(2) shows
                // rain and hides the snow.
                weather.MultiplayerWeather(1);
                Assert.True(weather.SnowGO.activeSelf);
                Assert.False(weather.SunGO.activeSelf);
                weather.MultiplayerWeather(2);
                Assert.True(weather.RainGO.activeSelf);
                Assert.False(weather.SnowGO.activeSelf);
                NoErrors();
            }
            // A second boot starts over so that stage 75 can be loaded; it lands on location 8
            // with the Grass Winter floor.
            using (Player.Boot())
            {
                ObscuredPrefs.SetInt("TargetScoreStage", 75);
                Started(2);
                LocationScript location = Find<LocationScript>();
                Assert.Equal(8, location.LocationInt);
                Assert.Equal("Grass Winter", location.FloorMaterial.mainTexture.name);
            }
        }

        [Fact]
        public void TheNetTheZonesAndIceTimeSlowTheGame()
        {
            using (Player.Boot())
            {
                StartScript match = Started(1);
                GameObject ball = GameObject.Find("Ball");
                Rigidbody body = ball.GetComponent<Rigidbody>();
                Collider ballCollider = ball.GetComponent<Collider>();
                // Each zone is tested by setting a velocity, sending OnTriggerEnter with the
                // ball's collider and comparing ToString results, so the components match as
                // formatted rather than exactly.
                body.velocity = new Vector3(2, 3, -30);
                Engine.Send(Find<SlowDown>(), "OnTriggerEnter", ballCollider);
                Assert.Equal(new Vector3(0.1f, 0.2f, -1f).ToString(), body.velocity.ToString());
                body.velocity = new Vector3(10, 2, -20);
                // The net turns 10,2,-20 into 1,-4,-2, and the keeper zone below turns 4,2,-20
                // into 2,2,-6.
                Engine.Send(Find<NetImpact>(), "OnTriggerEnter", ballCollider);
                Assert.Equal(new Vector3(1, -4, -2).ToString(), body.velocity.ToString());
                body.velocity = new Vector3(4, 2, -20);
                Engine.Send(Find<SlowDownGoalKeeper>(), "OnTriggerEnter", ballCollider);
                Assert.Equal(new Vector3(2, 2, -6).ToString(), body.velocity.ToString());
                // At x 1.5 the goal trigger plays LeftNet last on the net's animator.
                ball.transform.position = new Vector3(1.5f, 1, -10);
                Engine.Send(Find<GoalHitTrigger>(), "OnTriggerEnter", ballCollider);
                Assert.Equal("LeftNet", GameObject.Find("Net").GetComponent<Animator>().Played.Last());

                // StartBool is cleared first; ice time then holds the timer unchanged for 5
                // seconds and, 9.5 seconds in, sets StartBool true again and hides its UI.
                match.StartBool = false;
                Find<IceTimeScript>().StartIceTime();
                Assert.True(Find<IceTimeScript>().IceTimeUIGO.activeSelf);
                float timer = match.Timer;
                Engine.Run(5);
                Assert.Equal(timer, match.Timer);
                Engine.Run(4.5f);
                Assert.True(match.StartBool);
                Assert.False(Find<IceTimeScript>().IceTimeUIGO.activeSelf);
                NoErrors();
            }
        }
    }
}
