using CodeStage.AntiCheat.ObscuredTypes;
using GameServer;
using Host;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>Starts the program's scenes through the host, as the player does.</summary>
    static class Scenes
    {
        public static T Find<T>() where T : Object { return (T)Object.FindObjectOfType(typeof(T)); }

        /// <summary>The main menu loaded on its own, on a fresh save (holding what <paramref name="saved"/> keeps first).</summary>
        public static WebServices Menu(System.Action saved = null)
        {
            WebServices server = Player.Boot();
            saved?.Invoke();
            Player.Play("MainMenu");
            Engine.Step();
            return server;
        }

        /// <summary>The program started, signed in and gone on to the main menu (tutorial done).</summary>
        public static WebServices SignedInMenu()
        {
            WebServices server = Player.Boot();
            ObscuredPrefs.SetInt("Tutorial", 1);
            Player.Play("PreloadScene");
            Assert.True(Engine.RunUntil(() => Engine.ActiveScene == "MainMenu", 10));
            Engine.Step();
            return server;
        }

        /// <summary>Runs frames until the scene is loaded; fails when it is not within a few seconds.</summary>
        public static void Loads(string scene)
        {
            Assert.True(Engine.RunUntil(() => Engine.ActiveScene == scene, 3), "expected " + scene + ", in " + Engine.ActiveScene);
        }
    }
}
