// Stand-in for Unity's Social API: it speaks to the platform that PlayGamesPlatform.Activate set.
using System;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        internal static PlayGamesPlatform Active;

        static PlayGamesPlatform Platform { get { return Active ?? PlayGamesPlatform.Instance; } }

        public static ILocalUser localUser { get { return Platform.localUser; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Platform.ReportProgress(achievementID, progress, callback); }

        public static void ReportScore(long score, string board, Action<bool> callback) { Platform.ReportScore(score, board, callback); }

        public static void ShowAchievementsUI() { Platform.ShowAchievementsUI(); }

        public static void ShowLeaderboardUI() { Platform.ShowLeaderboardUI(); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        Texture2D image { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }
}
