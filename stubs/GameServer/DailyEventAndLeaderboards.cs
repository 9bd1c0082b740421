// Part of the stand-in for the game's web services (WebServices.cs): the daily event (the pot of the
// entry fees, the day's scores, the rewards settled when the day ends), the high-score and rank
// leaderboards and the player profiles they open. Every field of a reply ends with '/' or '@', as its
// caller splits it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class WebServices
    {
        /// <summary>Rows of the top ten and of each leaderboard.</summary>
        const int ListRows = 10;

        /// <summary>The last name and card that each player posted.</summary>
        readonly Dictionary<string, (string Name, string Card)> players = new Dictionary<string, (string, string)>();
        readonly Dictionary<string, int> highScores = new Dictionary<string, int>();
        readonly Dictionary<string, int> rankScores = new Dictionary<string, int>();
        /// <summary>The day's scores of the daily event: only a player who scored has a rank.</summary>
        readonly Dictionary<string, int> dailyScores = new Dictionary<string, int>();
        /// <summary>The claimReward.php reply of each player ranked when a day ended, until claimed.</summary>
        readonly Dictionary<string, string> rewards = new Dictionary<string, string>();
        int dailyPot, dailyEntries;

        /// <summary>When the event's day ends (midnight UTC); the first request after it settles the rewards.</summary>
        public DateTime DailyEventEnd = DateTime.UtcNow.Date.AddDays(1);

        void DailyEventAndLeaderboardScripts()
        {
            scripts["dailypricepot.php"] = r => { Day(); dailyPot += Number(r["EntyFee"]); dailyEntries++; return ""; };
            scripts["getdailypot.php"] = r =>
            {
                Day();
                int paid = PaidPlaces();
                return Slashed(dailyPot, dailyEntries, paid, Prize(1, paid), Prize(paid, paid));
            };
            scripts["Rank.php"] = r =>
            {
                Day();
                int pos = DailyPosition(r["GooglePlayID"]);
                return Slashed(pos == 0 ? 0 : Prize(pos, PaidPlaces()), pos);
            };
            scripts["time.php"] = scripts["servertime.php"] = r => { Day(); return ((int)(DailyEventEnd - DateTime.UtcNow).TotalSeconds).ToString(); };
            scripts["dailyhighscore.php"] = r =>
            {
                Day();
                if (Number(r["HighScore"]) > 0) dailyScores[Keep(r)] = Number(r["HighScore"]);
                return "";
            };
            scripts["claimReward.php"] = r => { Day(); return rewards.Remove(r["GooglePlayID"], out string reward) ? reward : "empty/"; };
            scripts["getTopTen.php"] = r =>
            {
                Day();
                int paid = PaidPlaces();
                List<string> rows = Ranked(dailyScores).Select((e, i) =>
                    Slashed(players[e.Key].Name, e.Value, i < paid ? Prize(i + 1, paid) : 0, players[e.Key].Card, e.Key)).ToList();
                while (rows.Count < ListRows) rows.Add(Slashed("dummy", 0, 0, "dummy", "dummy"));
                return string.Concat(rows.Take(ListRows));
            };
            scripts["Update_L_Highscore.php"] = r => { highScores[Keep(r)] = Number(r["HighScore"]); return ""; };
            scripts["DLYourPosHighscore.php"] = r => Position(highScores, r["Score"]);
            scripts["DL_Highscore.php"] = r => Board(highScores);
            scripts["UpdateRankScore.php"] = r => { rankScores[Keep(r)] = Number(r["RankScore"]); return ""; };
            scripts["DLYourPosRankScore.php"] = r => Position(rankScores, r["Score"]);
            scripts["DL_RankScore.php"] = r => Board(rankScores);
            // The name, then label/value pairs; games played, cards, level and wins are never posted, so they stay 0.
            scripts["DownloadGplayUser.php"] = r =>
            {
                Day();
                string id = r["GooglePlayID"];
                if (!players.TryGetValue(id, out var player)) return "";
                return player.Name + "@" + Slashed("GamesPlayed", 0, "Cards", 0, "Level", 0, "Score", rankScores.GetValueOrDefault(id),
                    "HighScore", highScores.GetValueOrDefault(id), "Wins", 0, "DailyRank", DailyPosition(id));
            };
        }

        /// <summary>Ends the event's day once its end has passed: each ranked player's reward is kept for the claim,
        /// and the pot, the entries and the scores start again.</summary>
        void Day()
        {
            if (DateTime.UtcNow < DailyEventEnd) return;
            int paid = PaidPlaces(), pos = 0;
            foreach (KeyValuePair<string, int> e in Ranked(dailyScores).ToList())
            {
                pos++;
                rewards[e.Key] = pos <= paid ? Slashed(2, Prize(pos, paid), pos, paid) : Slashed(1, 0, pos, paid);
            }
            dailyScores.Clear();
            dailyPot = dailyEntries = 0;
            DailyEventEnd = DateTime.UtcNow.Date.AddDays(1);
        }

        /// <summary>The places paid: a quarter of the entries, at least one, at most the top 25.</summary>
        int PaidPlaces() { return Math.Clamp(dailyEntries / 4, 1, 25); }

        /// <summary>The pot shared by the paid places, the first the most and each next one step less.</summary>
        int Prize(int pos, int paid) { return dailyPot * 2 * (paid - pos + 1) / (paid * (paid + 1)); }

        int DailyPosition(string id)
        {
            return dailyScores.ContainsKey(id) ? Ranked(dailyScores).TakeWhile(e => e.Key != id).Count() + 1 : 0;
        }

        /// <summary>The best score first; on a tie, who posted first.</summary>
        static IEnumerable<KeyValuePair<string, int>> Ranked(Dictionary<string, int> scores) { return scores.OrderByDescending(e => e.Value); }

        static string Position(Dictionary<string, int> scores, string score)
        {
            return (scores.Values.Count(s => s > Number(score)) + 1).ToString();
        }

        string Board(Dictionary<string, int> scores)
        {
            return string.Concat(Ranked(scores).Take(ListRows).Select(e => players[e.Key].Name + "@" + e.Value + "@" + players[e.Key].Card + "@" + e.Key + "@"));
        }

        /// <summary>Keeps the name and card that a player posted; returns the player's id.</summary>
        string Keep(Request r)
        {
            players[r["GooglePlayID"]] = (r["GooglePlayName"], r["PictureUrl"]);
            return r["GooglePlayID"];
        }

        static int Number(string s) { return int.TryParse(s, out int n) ? n : 0; }

        static string Slashed(params object[] fields) { return string.Concat(fields.Select(f => f + "/")); }
    }
}
