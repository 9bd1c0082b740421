/*
 * Drives the login flow of the preload scene against a local WebServices host and checks what
 * sign-in leaves behind: the login component's state, the player values saved in ObscuredPrefs and
 * the scene that loads next. Each test boots its own server inside a using block, so the server is
 * disposed before the next boot. Parallel runs are turned off for the assembly because these tests
 * work through static Settings, ObscuredPrefs and Engine members.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using GameServer;
using Host;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class SignInTests
    {
        /// <summary>
        /// Looks the component up by the scene object's name on every call, so it returns the one
        /// in the scene loaded at that moment.
        /// </summary>
        static Ingame_Login Login() { return GameObject.Find("GPlay_Login").GetComponent<Ingame_Login>(); }

        [Fact]
        public void SignsInKeepsThePlayerAndLoadsTheNextScene()
        {
            // The finally block puts the name back to Player1, so later tests see the default even
            // when an assertion here fails.
            Settings.PlayerName = "Max12";
            try
            {
                using (WebServices server = Player.Boot())
                {
                    Player.Play("PreloadScene");
                    Assert.True(Engine.RunUntil(() => Engine.ActiveScene == "Tutorial", 10));
                    // Looks up what the server received on OnlineStatus.php, the request that
                    // sign-in goes through.
                    Scenes.Landed(server, "OnlineStatus.php");
                    Assert.True(Login().LoggedIN);
                    Assert.Equal(Settings.PlayerId, ObscuredPrefs.GetString("GplayNameDataBase"));
                    // A player name of Max12 is expected to be saved as the display name Max.
                    Assert.Equal("Max", ObscuredPrefs.GetString("GplayName"));
                    Assert.Equal(1, ObscuredPrefs.GetInt("Done"));
                }
                // The second boot sets Tutorial to 1 before playing, and the same preload scene
                // then lands on MainMenu instead of Tutorial.
                using (WebServices server = Player.Boot())
                {
                    ObscuredPrefs.SetInt("Tutorial", 1);
                    Player.Play("PreloadScene");
                    Assert.True(Engine.RunUntil(() => Engine.ActiveScene == "MainMenu", 10));
                }
            }
            finally { Settings.PlayerName = "Player1"; }
        }

        [Fact]
        public void WithoutConnectionShowsThePanelAndLoadsNothingUntilRetried()
        {
            using (WebServices server = Player.Boot())
            {
                // Stopping the server before the scene plays makes the first connection attempt
                // fail, so the panel shows and no scene loads.
                server.Stop();
                Player.Play("PreloadScene");
                Engine.Run(5);
                Ingame_Login login = Login();
                Assert.True(login.NoInternetConnectionGO.activeSelf);
                Assert.Equal("PreloadScene", Engine.ActiveScene);
                Assert.False(login.LoggedIN);

                server.Start();
                // A reachable server that answers Maintenance is handled like no connection: the
                // panel stays and the scene stays on PreloadScene.
                server.Handle("OnlineStatus.php", r => "Maintenance");
                login.RetryConnect();
                Engine.Run(5);
                Assert.True(login.NoInternetConnectionGO.activeSelf);
                Assert.Equal("PreloadScene", Engine.ActiveScene);

                // An Online answer lets the next RetryConnect go on to Tutorial and hide the
                // panel.
                server.Handle("OnlineStatus.php", r => "Online");
                login.RetryConnect();
                Assert.True(Engine.RunUntil(() => Engine.ActiveScene == "Tutorial", 10));
                Assert.False(login.NoInternetConnectionGO.activeSelf);
            }
        }

        [Fact]
        public void ReLoginSignsInAgain()
        {
            using (WebServices server = Player.Boot())
            {
                Player.Play("PreloadScene");
                // One step lets the login component start before the platform session is signed
                // out and LoggedIN cleared, so ReLogin has to authenticate again.
                Engine.Step();
                PlayGamesPlatformSignOut();
                Ingame_Login login = Login();
                login.LoggedIN = false;
                login.ReLogin();
                Assert.True(login.LoggedIN);
                Assert.True(Social.localUser.authenticated);
            }
        }

        static void PlayGamesPlatformSignOut() { GooglePlayGames.PlayGamesPlatform.Instance.SignOut(); }
    }
}
