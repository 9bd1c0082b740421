using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GameServer;
using Host;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;
using static Game.Tests.Scenes;

namespace Game.Tests
{
    public class MatchTests
    {
        readonly ITestOutputHelper output;
        public MatchTests(ITestOutputHelper output) { this.output = output; }

        void NoErrors()
        {
            foreach (System.Exception e in Engine.Exceptions) output.WriteLine(e.ToString());
            Assert.Empty(Engine.Exceptions);
        }

        /// <summary>A swipe from the bottom of the aiming rect up the screen.</summary>
        static void Swipe()
        {
            Input.SetMouseButton(0, true, new Vector3(540, 100, 0));
            Engine.Step();
            Input.SetMouseButton(0, false, new Vector3(600, 1200, 0));
            Engine.Step();
        }

        static void Hit(GameObject target)
        {
            GameObject ball = GameObject.Find("Ball");
            Engine.Send(ball.GetComponent<HitScript>(), "OnTriggerEnter", target.GetComponent<Collider>());
        }

        [Fact]
        public void ASinglePlayerMatchScoresCountsMissesAndPaysAtTheEnd()
        {
            using (Player.Boot())
            {
                Player.Play("MainMenu");
                Engine.Step();
                ObscuredPrefs.SetInt("GameMode", 1);
                Application.LoadLevel("Level1");
                Loads("Level1");
                Engine.Step();
                NoErrors();
                StartScript match = Find<StartScript>();
                Find<StartScene>().StartGame();
                Engine.Run(3.5f);
                Assert.True(match.StartBool);
                NoErrors();
                Swipe();
                Engine.Run(0.6f);
                NoErrors();
                Assert.Equal(1, match.TotalShootsStarted);
                Hit(GameObject.Find("Target0"));
                NoErrors();
                Assert.Equal(75, match.ScoreInt);
                Engine.Run(3);
                Assert.Equal("75", match.ScoreText.text);
                Assert.Contains(GameObject.Find("GoalKeeper").GetComponent<Animator>().Played, s => s.StartsWith("Look"));
                Swipe();
                Engine.Run(4);
                NoErrors();
                Assert.Equal(2, match.TotalShootsStarted);
                Assert.Equal(1, match.TotalShootsHitted);
                Assert.Equal(1, Find<Matchmaker>().MissingInt2);
                int gold = ObscuredPrefs.GetInt("Gold");
                Engine.Run(60);
                NoErrors();
                Assert.Equal(75, ObscuredPrefs.GetInt("HighscoreTimeAttack"));
                Assert.Equal(30, ObscuredPrefs.GetInt("Experience"));
                Assert.Equal(gold + 1, ObscuredPrefs.GetInt("Gold"));
                WinBoard board = Find<WinBoard>();
                Assert.Equal("75", board.TotalPointsText.text);
                Assert.Equal("50", board.PercentageText.text);
                board.Retry();
                Loads("Level1");
                board = null;
                Find<WinBoard>().Quit();
                Loads("MainMenu");
            }
        }
    }
}
