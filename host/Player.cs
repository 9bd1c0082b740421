using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.StandIn;

namespace Host
{
    /// <summary>What Unity's player does before the first scene: a clean engine, the build list, and the
    /// game's web services reached as the http_proxy.</summary>
    public static class Player
    {
        public static WebServices Boot()
        {
            Engine.Reset();
            // A new launch: the game's room and on-screen log, kept across scenes, start empty as in a new process.
            typeof(MultiplayerController).GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(DatafloxDebugConsole).GetField("s_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Scenes.Register();
            return new WebServices().Start();
        }

        /// <summary>Loads the scene as the first scene of the player.</summary>
        public static void Play(string scene) { Engine.Start(scene); }

        /// <summary>A new object in the scene being built, holding the script.</summary>
        public static T Put<T>(string objectName) where T : Component
        {
            return new GameObject(objectName).AddComponent<T>();
        }

        /// <summary>A new object in the scene being built, hidden until the game shows it.</summary>
        public static GameObject Hidden(string objectName)
        {
            GameObject go = new GameObject(objectName);
            go.SetActive(false);
            return go;
        }
    }
}
