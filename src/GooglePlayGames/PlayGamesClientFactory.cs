/*
 * Picks the Play Games client implementation for the running platform and holds the plugin's
 * version constants. Inside the Unity editor a DummyClient is returned and the configuration goes
 * unused; elsewhere a NativeClient is built from the configuration and a new AndroidClient.
 */
using System;
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames
{
    internal class PlayGamesClientFactory
    {
        internal static IPlayGamesClient GetPlatformPlayGamesClient(PlayGamesClientConfiguration config)
        {
            if (Application.isEditor)
            {
                OurUtils.Logger.d("Creating IPlayGamesClient in editor, using DummyClient.");
                return new DummyClient();
            }
            else
            {
                OurUtils.Logger.d("Creating Android IPlayGamesClient Client");
                // Each call constructs a fresh client; nothing here caches it.
                return new GooglePlayGames.Native.NativeClient(config, new GooglePlayGames.Android.AndroidClient());
            }
        }
    }



    /// <summary>
    /// Information about the version of the Play Games plugin for Unity
    /// </summary>
    public class PluginVersion
    {

        // Version strings
        public const string VersionKeyCPP = "00911";
        public const string VersionKeyU5 = "00915";
        public const string VersionKey27Patch = "00927a";
        public const string VersionKeyJarResolver = "00928";
        public const string VersionKeyNativeCRM = "00930";
        public const string VersionKeyJNIStats = "00934";
        public const string VersionKeyJarResolverDLL = "00935";

        /// <summary>
        /// VersionString, VersionInt and VersionKey describe the current release, while the
        /// VersionKey constants above keep earlier keys.
        /// </summary>
        public const int VersionInt = 2358;
        public const string VersionString = "0.9.36";
        public const string VersionKey = "00936";

        public const int MinGmsCoreVersionCode = 8487000;
        public const string PlayServicesVersionConstraint = "9+";
    }
}
