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

        /// <summary>Application.persistentDataPath (GAME_DATA_PATH).</summary>
        public static string PersistentDataPath = Env("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-data"));

        /// <summary>The signed-in Google Play Games player's id (GAME_PLAYER_ID).</summary>
        public static string PlayerId = Env("GAME_PLAYER_ID", "g0000000001");

        /// <summary>The signed-in Google Play Games player's display name (GAME_PLAYER_NAME).</summary>
        public static string PlayerName = Env("GAME_PLAYER_NAME", "Player1");

        /// <summary>The phone's device id, as AndroidJavaObject answers it (GAME_DEVICE_ID).</summary>
        public static string DeviceId = Env("GAME_DEVICE_ID", "device0001");
    }
}
