// Stand-in for the game's web services, the versus part: the players on record (each request that
// names a Play Games player), the newest of them as the computer opponent's name, and the friends'
// presence and challenges (the game variant a friend is asked to join).
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class WebServices
    {
        /// <summary>A Facebook player's row: presence and the challenge waiting for them.</summary>
        class Friend { public string Online = ""; public int GameMode; public string GameRequest = ""; }

        /// <summary>The Play Games players on record, by id, in the order they first appeared.</summary>
        readonly List<KeyValuePair<string, string>> players = new List<KeyValuePair<string, string>>();
        readonly Dictionary<string, Friend> friends = new Dictionary<string, Friend>();

        void Remember(Request r)
        {
            string id = r["GooglePlayID"], name = r["GooglePlayName"];
            if (id == "" || name == "") return;
            int at = players.FindIndex(p => p.Key == id);
            if (at < 0) players.Add(new KeyValuePair<string, string>(id, name));
            else players[at] = new KeyValuePair<string, string>(id, name);
        }

        void VersusScripts()
        {
            // The newest player on record: name / number.
            scripts["GetMaxID.php"] = r => players.Count == 0 ? "" : players[players.Count - 1].Value + "/" + players.Count;
            scripts["UpdateOnline.php"] = r =>
            {
                if (!friends.TryGetValue(r["FacebookID"], out Friend f)) friends[r["FacebookID"]] = f = new Friend();
                f.Online = r["Online"];
                return "";
            };
            scripts["GetMaxGameMode.php"] = r => (friends.Count == 0 ? 0 : friends.Values.Max(f => f.GameMode)).ToString();
            // A challenge reaches only a player on record.
            scripts["UpdateGameMode.php"] = r =>
            {
                if (friends.TryGetValue(r["FacebookID"], out Friend f))
                {
                    int.TryParse(r["GameMode"], out f.GameMode);
                    f.GameRequest = r["GameRequest"];
                }
                return "";
            };
            scripts["DownloadGameMode.php"] = r => friends.TryGetValue(r["FacebookID"], out Friend f) ? f.GameMode.ToString() : "";
            scripts["EmptyGameMode.php"] = r =>
            {
                if (friends.TryGetValue(r["FacebookID"], out Friend f)) { f.GameMode = 0; f.GameRequest = ""; }
                return "";
            };
        }
    }
}
