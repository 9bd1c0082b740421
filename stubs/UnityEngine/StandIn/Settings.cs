// The stand-ins' settings: read from the environment, with plain defaults; the host and the tests may set them.
using System;
using System.IO;

namespace UnityEngine.StandIn
{
    public static class Settings
    {
        static string Env(string name, string fallback)
        {
            string v = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(v) ? fallback : v;
        }

        /// <summary>The default data folder: one for this process, emptied by Engine.Reset as on a new install.</summary>
        internal static readonly string DefaultDataPath = Path.Combine(Path.GetTempPath(), "game-data-" + Environment.ProcessId);

        /// <summary>Application.persistentDataPath (GAME_DATA_PATH).</summary>
        public static string PersistentDataPath = Env("GAME_DATA_PATH", DefaultDataPath);

        /// <summary>The Resources folder that ships with the game (GAME_RESOURCES; else the one beside Game.csproj).</summary>
        public static string ResourcesPath = Env("GAME_RESOURCES", FindResources());

        static string FindResources()
        {
            for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "Game.csproj"))) return Path.Combine(d.FullName, "Resources");
            return Path.Combine(AppContext.BaseDirectory, "Resources");
        }

        /// <summary>The signed-in Google Play Games player's id (GAME_PLAYER_ID).</summary>
        public static string PlayerId = Env("GAME_PLAYER_ID", "g0000000001");

        /// <summary>The signed-in Google Play Games player's display name (GAME_PLAYER_NAME).</summary>
        public static string PlayerName = Env("GAME_PLAYER_NAME", "Player1");

        /// <summary>The address of the signed-in player's picture (GAME_PLAYER_IMAGE_URL; none by default).</summary>
        public static string PlayerImageUrl = Env("GAME_PLAYER_IMAGE_URL", "");

        /// <summary>The player signed in to Facebook (GAME_FACEBOOK_ID; none by default: not signed in).</summary>
        public static string FacebookId = Env("GAME_FACEBOOK_ID", "");

        /// <summary>That Facebook player's name (GAME_FACEBOOK_NAME).</summary>
        public static string FacebookName = Env("GAME_FACEBOOK_NAME", "");

        /// <summary>The phone has no connection (GAME_OFFLINE=1): Application.internetReachability says so and requests fail.</summary>
        public static bool Offline = Env("GAME_OFFLINE", "") == "1";

        /// <summary>The phone's device id, as AndroidJavaObject answers it (GAME_DEVICE_ID).</summary>
        public static string DeviceId = Env("GAME_DEVICE_ID", "device0001");
    }
}
