// Stand-in for the Google Play Games plug-in: PlayGamesPlatform takes its client from the game's own
// GooglePlayGames.PlayGamesClientFactory; NativeClient (with AndroidClient) signs in the local player,
// whose id, name and picture come from the settings; achievements and scores reported are kept and
// answered with success while signed in (StandIn/Settings.cs); DummyClient, the editor's, never does.
using System;
using System.Collections.Generic;
using System.Reflection;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        static PlayGamesPlatform instance;
        static PlayGamesClientConfiguration configuration = PlayGamesClientConfiguration.DefaultConfiguration;
        readonly IPlayGamesClient client;
        readonly PlayGamesLocalUser user;

        /// <summary>
        /// Unlike the plug-in, the client comes from looking up
        /// GooglePlayGames.PlayGamesClientFactory by name in the loaded assemblies and invoking its
        /// GetPlatformPlayGamesClient with the configuration.
        /// </summary>
        PlayGamesPlatform(PlayGamesClientConfiguration config)
        {
            MethodInfo factory = null;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType("GooglePlayGames.PlayGamesClientFactory");
                if (t != null) factory = t.GetMethod("GetPlatformPlayGamesClient", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (factory != null) break;
            }
            client = (IPlayGamesClient)factory.Invoke(null, new object[] { config });
            user = new PlayGamesLocalUser(this);
        }

        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance
        {
            get { return instance ?? (instance = new PlayGamesPlatform(configuration)); }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration config)
        {
            configuration = config;
            instance = new PlayGamesPlatform(config);
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        /// <summary>
        /// This is not part of the plug-in. It clears the stub's static state, so the next test
        /// starts signed out, with no instance, no records and a fresh room.
        /// </summary>
        internal static void Reset()
        {
            instance = null;
            configuration = PlayGamesClientConfiguration.DefaultConfiguration;
            Native.NativeClient.SignedIn = false;
            Native.NativeClient.Achievements.Clear();
            Native.NativeClient.Scores.Clear();
            Native.NativeClient.Shown.Clear();
            BasicApi.Multiplayer.RealTimeService.Room = new BasicApi.Multiplayer.RealTimeService();
            Social.Active = null;
        }

        internal IPlayGamesClient Client { get { return client; } }

        public ILocalUser localUser { get { return user; } }

        public BasicApi.Multiplayer.IRealTimeMultiplayerClient RealTime { get { return BasicApi.Multiplayer.RealTimeService.Room; } }

        public bool IsAuthenticated() { return client.IsAuthenticated(); }
        public string GetUserId() { return client.GetUserId(); }
        public string GetUserDisplayName() { return client.GetUserDisplayName(); }
        public string GetUserImageUrl() { return client.GetUserImageUrl(); }
        public void SignOut() { client.SignOut(); }

        internal void ReportProgress(string id, double progress, Action<bool> callback) { client.UnlockAchievement(id, progress, callback); }
        internal void ReportScore(long score, string board, Action<bool> callback) { client.SubmitScore(board, score, callback); }
        internal void ShowAchievementsUI() { client.ShowUI("achievements"); }
        internal void ShowLeaderboardUI() { client.ShowUI("leaderboards"); }
    }

    class PlayGamesLocalUser : ILocalUser
    {
        readonly PlayGamesPlatform platform;

        internal PlayGamesLocalUser(PlayGamesPlatform platform) { this.platform = platform; }

        public void Authenticate(Action<bool> callback) { platform.Client.Authenticate(callback); }

        public bool authenticated { get { return platform.IsAuthenticated(); } }

        public Texture2D image { get { return authenticated ? new Texture2D(96, 96) { name = platform.GetUserDisplayName() } : null; } }
    }

    /// <summary>The platform side of a native client.</summary>
    public interface IClientImpl
    {
    }
}

namespace GooglePlayGames.BasicApi
{
    public interface IPlayGamesClient
    {
        void Authenticate(Action<bool> callback);
        bool IsAuthenticated();
        void SignOut();
        string GetUserId();
        string GetUserDisplayName();
        string GetUserImageUrl();
        void UnlockAchievement(string id, double progress, Action<bool> callback);
        void SubmitScore(string board, long score, Action<bool> callback);
        void ShowUI(string which);
    }

    public struct PlayGamesClientConfiguration
    {
        public static readonly PlayGamesClientConfiguration DefaultConfiguration = new Builder().Build();

        public class Builder
        {
            /// <summary>
            /// Nothing is recorded here. The plug-in's builder turns saved games on for the
            /// configuration it builds.
            /// </summary>
            public Builder EnableSavedGames() { return this; }

            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }

    /// <summary>The editor's client: nobody signs in.</summary>
    public class DummyClient : IPlayGamesClient
    {
        public void Authenticate(Action<bool> callback) { callback?.Invoke(false); }
        public bool IsAuthenticated() { return false; }
        public void SignOut() { }
        public string GetUserId() { return "DummyID"; }
        public string GetUserDisplayName() { return "Player"; }
        public string GetUserImageUrl() { return null; }
        public void UnlockAchievement(string id, double progress, Action<bool> callback) { callback?.Invoke(false); }
        public void SubmitScore(string board, long score, Action<bool> callback) { callback?.Invoke(false); }
        public void ShowUI(string which) { }
    }
}

namespace GooglePlayGames.Native
{
    /// <summary>The phone's client: signing in signs in the local player of the settings.</summary>
    public class NativeClient : IPlayGamesClient
    {
        /// <summary>The phone's account stays signed in for every client, until SignOut.</summary>
        internal static bool SignedIn;

        /// <summary>
        /// Both arguments are ignored here, while the plug-in's client keeps and uses them.
        /// </summary>
        public NativeClient(PlayGamesClientConfiguration configuration, IClientImpl clientImpl) { }

        public void Authenticate(Action<bool> callback)
        {
            // Sign-in succeeds at once, with no account screen or network, unlike the plug-in.
            SignedIn = true;
            Debug.Log("Play Games: signed in " + UnityEngine.StandIn.Settings.PlayerName + " (" + UnityEngine.StandIn.Settings.PlayerId + ")");
            callback?.Invoke(true);
        }

        public bool IsAuthenticated() { return SignedIn; }
        public void SignOut() { SignedIn = false; }
        public string GetUserId() { return SignedIn ? UnityEngine.StandIn.Settings.PlayerId : null; }
        public string GetUserDisplayName() { return SignedIn ? UnityEngine.StandIn.Settings.PlayerName : null; }
        public string GetUserImageUrl() { return SignedIn ? UnityEngine.StandIn.Settings.PlayerImageUrl : null; }

        /// <summary>The achievements reported while signed in, with their progress.</summary>
        public static readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();

        /// <summary>The scores submitted while signed in: the last score of each leaderboard.</summary>
        public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

        /// <summary>The Play Games screens shown, in order.</summary>
        public static readonly List<string> Shown = new List<string>();

        public void UnlockAchievement(string id, double progress, Action<bool> callback)
        {
            if (SignedIn) Achievements[id] = progress;
            callback?.Invoke(SignedIn);
        }

        public void SubmitScore(string board, long score, Action<bool> callback)
        {
            if (SignedIn) Scores[board] = score;
            callback?.Invoke(SignedIn);
        }

        /// <summary>
        /// No screen opens. The name is only recorded, and only while signed in.
        /// </summary>
        public void ShowUI(string which) { if (SignedIn) Shown.Add(which); }
    }
}

namespace GooglePlayGames.Android
{
    public class AndroidClient : IClientImpl
    {
    }
}

namespace GooglePlayGames.OurUtils
{
    public static class Logger
    {
        public static void d(string msg)
        {
            if (PlayGamesPlatform.DebugLogEnabled) Debug.Log(" *** [Play Games Plugin] DEBUG: " + msg);
        }
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public interface IRealTimeMultiplayerClient
    {
        void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener);
        void SendMessageToAll(bool reliable, byte[] data);
        void LeaveRoom();
    }

    /// <summary>
    /// The real-time service: a quick game keeps its listener and reports progress; a test or the
    /// host connects an opponent and delivers its messages; what is sent is kept.
    /// </summary>
    public class RealTimeService : IRealTimeMultiplayerClient
    {
        public static RealTimeService Room = new RealTimeService();

        public RealTimeMultiplayerListener Listener { get; private set; }
        public uint Variant { get; private set; }
        public readonly List<byte[]> Sent = new List<byte[]>();

        public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
        {
            Listener = listener;
            Variant = variant;
            // Setup stops at 20 percent. The room connects only when the host or a test calls
            // Connect, not through any server.
            listener.OnRoomSetupProgress(20f);
        }

        /// <summary>An opponent joins the room.</summary>
        public void Connect(string participantId)
        {
            Listener.OnPeersConnected(new[] { participantId });
            Listener.OnRoomConnected(true);
        }

        /// <summary>A message from the opponent arrives.</summary>
        public void Deliver(string senderId, byte[] data) { Listener.OnRealTimeMessageReceived(true, senderId, data); }

        /// <summary>
        /// The data is only kept in Sent; no opponent receives it.
        /// </summary>
        public void SendMessageToAll(bool reliable, byte[] data) { Sent.Add(data); }

        public void LeaveRoom()
        {
            RealTimeMultiplayerListener left = Listener;
            Listener = null;
            left?.OnLeftRoom();
        }
    }

    public class Participant
    {
    }

    public interface RealTimeMultiplayerListener
    {
        void OnRoomSetupProgress(float percent);
        void OnRoomConnected(bool success);
        void OnLeftRoom();
        void OnParticipantLeft(Participant participant);
        void OnPeersConnected(string[] participantIds);
        void OnPeersDisconnected(string[] participantIds);
        void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data);
    }
}
