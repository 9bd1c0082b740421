using System.Linq;
using System.Net.Http;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;
using GameServer;
using Host;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    /// <summary>Starts the program's scenes through the host, as the player does.</summary>
    static class Scenes
    {
        public static T Find<T>() where T : Object { return (T)Object.FindObjectOfType(typeof(T)); }

        public static int Pref(string key) { return ObscuredPrefs.GetInt(key); }

        /// <summary>The main menu loaded on its own, on a fresh save (holding what <paramref name="saved"/> keeps first).</summary>
        public static WebServices Menu(System.Action<WebServices> saved = null)
        {
            WebServices server = Player.Boot();
            saved?.Invoke(server);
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

        /// <summary>Another phone posting to the web services.</summary>
        public static void Post(WebServices server, string script, string fields)
        {
            using (HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }))
                client.PostAsync(server.Url + "/" + script, new StringContent(fields, Encoding.UTF8, "application/x-www-form-urlencoded")).Result.Dispose();
        }

        /// <summary>Waits until the web services answered a script so many times: the game does not wait for its posts.</summary>
        public static Request[] Landed(WebServices server, string script, int times = 1)
        {
            System.Func<Request[]> got = () => { lock (server.Received) return server.Received.Where(r => r.Script == script).ToArray(); };
            Assert.True(System.Threading.SpinWait.SpinUntil(() => got().Length >= times, 5000), script);
            return got();
        }

        /// <summary>Fails on any exception a message or coroutine threw, printing them.</summary>
        public static void NoErrors(ITestOutputHelper output)
        {
            foreach (System.Exception e in Engine.Exceptions) output.WriteLine(e.ToString());
            Assert.Empty(Engine.Exceptions);
        }

        /// <summary>A swipe from the bottom of the aiming rect up the screen.</summary>
        public static void Swipe()
        {
            Input.SetMouseButton(0, true, new Vector3(540, 100, 0));
            Engine.Step();
            Input.SetMouseButton(0, false, new Vector3(600, 1200, 0));
            Engine.Step();
        }

        public static void Hit(GameObject target)
        {
            GameObject ball = GameObject.Find("Ball");
            Engine.Send(ball.GetComponent<HitScript>(), "OnTriggerEnter", target.GetComponent<Collider>());
        }

        /// <summary>Runs frames until the scene is loaded; fails when it is not within a few seconds.</summary>
        public static void Loads(string scene)
        {
            Assert.True(Engine.RunUntil(() => Engine.ActiveScene == scene, 3), "expected " + scene + ", in " + Engine.ActiveScene);
        }
    }
}
