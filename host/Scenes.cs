using UnityEngine.StandIn;

namespace Host
{
    /// <summary>The build list and what each scene holds.</summary>
    public static class Scenes
    {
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
                default: return null;
            }
        }

        /// <summary>Build index 0: the sign-in.</summary>
        static void PreloadScene()
        {
            Ingame_Login login = Player.Put<Ingame_Login>("GPlay_Login");
            login.NoInternetConnectionGO = Player.Hidden("NoInternetConnectionGO");
        }
    }
}
