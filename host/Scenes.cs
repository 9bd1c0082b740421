/*
 * Registers every scene in the build list with the engine, each paired with a method that creates
 * that scene's objects. Register walks BuildList in order, and Builder maps each name either to a
 * builder here or to one on another class. The selection builder ties the ball picker, the hidden
 * loading screens and the LoadLevel object together through their fields.
 */
using UnityEngine;
using UnityEngine.StandIn;

namespace Host
{
    /// <summary>The build list and what each scene holds.</summary>
    public static class Scenes
    {
        /// <summary>
        /// The position in this array is the build index; Program loads index 0, PreloadScene, when
        /// no scene is given.
        /// </summary>
        public static readonly string[] BuildList =
            { "PreloadScene", "MainMenu", "Level1", "Level2", "Tutorial", "Practice", "SelectionScene", "EmptyScene" };

        public static void Register()
        {
            foreach (string name in BuildList) Engine.AddScene(name, Builder(name));
        }

        static System.Action Builder(string name)
        {
            switch (name)
            {
                case "PreloadScene": return PreloadScene;
                case "MainMenu": return MainMenuScene.Build;
                case "SelectionScene": return SelectionScene;
                case "Level1": return MatchScene.Level1;
                case "Level2": return MatchScene.Level2;
                case "Practice": return MatchScene.Practice;
                case "Tutorial": return MatchScene.Tutorial;
                case "EmptyScene": return EmptyScene;
                // A name with no case here is registered with a null builder.
                default: return null;
            }
        }

        /// <summary>The ball choice before a match, and the loading screen that shows the ball.</summary>
        static void SelectionScene()
        {
            SelectionBall balls = Player.Put<SelectionBall>("SelectionBall");
            balls.LockedGO = Player.Hidden("BallLockedGO");
            GameObject loading = Player.Hidden("LoadingScreen");
            LoadingScreenBall shown = loading.AddComponent<LoadingScreenBall>();
            // Each asset under SuperBalls is cast to GameObject and added, so the loading screen
            // holds every ball in that folder.
            foreach (Object ball in Resources.LoadAll("SuperBalls")) shown.AllAvaibleBalls.Add((GameObject)ball);
            GameObject buttons = new GameObject("LoadLevel");
            // The one object handed to ShowGameObject is the hidden loading screen that holds
            // LoadingScreenBall.
            buttons.AddComponent<ShowGameObject>().ShowGameObjectGO = new[] { loading };
            LoadLevel load = buttons.AddComponent<LoadLevel>();
            load.SelectionBallGO = balls.gameObject;
            load.LoadingScreen = Player.Hidden("LoadingScreenGO");
        }

        /// <summary>The scene between two scenes: it loads the one kept in SceneTOSwitch.</summary>
        static void EmptyScene() { Player.Put<TransferToRealScene>("TransferToRealScene"); }

        /// <summary>Build index 0: the sign-in.</summary>
        static void PreloadScene()
        {
            Ingame_Login login = Player.Put<Ingame_Login>("GPlay_Login");
            login.NoInternetConnectionGO = Player.Hidden("NoInternetConnectionGO");
            ExtrasScene.PreloadScene();
        }
    }
}
