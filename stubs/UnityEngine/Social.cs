// Stand-in for Unity's Social API: it speaks to the platform that PlayGamesPlatform.Activate set.
using System;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        internal static PlayGamesPlatform Active;

        public static ILocalUser localUser { get { return (Active ?? PlayGamesPlatform.Instance).localUser; } }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }
}
