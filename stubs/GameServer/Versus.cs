// Part of the stand-in for the game's web services (WebServices.cs): the versus scripts, the newest
// player on record as the computer opponent's name, and the friends' presence and challenges (the
// game variant a friend is asked to join).
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class WebServices
    {
        /// <summary>A Facebook player's row: the game mode of the challenge waiting for them.</summary>
        class Friend { public int GameMode; }

        readonly Dictionary<string, Friend> friends = new Dictionary<string, Friend>();

        void VersusScripts()
        {
            // The newest player on record: name / number.
            scripts["GetMaxID.php"] = r => players.Count == 0 ? "" : players.Values.Last().Name + "/" + players.Count;
            scripts["UpdateOnline.php"] = r =>
            {
                if (!friends.ContainsKey(r["FacebookID"])) friends[r["FacebookID"]] = new Friend();
                return "";
            };
            scripts["GetMaxGameMode.php"] = r => (friends.Count == 0 ? 0 : friends.Values.Max(f => f.GameMode)).ToString();
            // A challenge reaches only a player on record.
            scripts["UpdateGameMode.php"] = r =>
            {
                if (friends.TryGetValue(r["FacebookID"], out Friend f)) f.GameMode = Number(r["GameMode"]);
                return "";
            };
            scripts["DownloadGameMode.php"] = r => friends.TryGetValue(r["FacebookID"], out Friend f) ? f.GameMode.ToString() : "";
            scripts["EmptyGameMode.php"] = r =>
            {
                if (friends.TryGetValue(r["FacebookID"], out Friend f)) f.GameMode = 0;
                return "";
            };
        }
    }
}
