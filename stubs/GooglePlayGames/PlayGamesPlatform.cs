// Stand-in for the Google Play Games plug-in and its game server. Sign-in succeeds as the player
// named by the environment variable PLAY_GAMES_PLAYER and is refused when it is unset; while
// signed in, ReportScore keeps the player's best score per leaderboard, in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();

        public static PlayGamesPlatform Instance { get; private set; }
        public static bool DebugLogEnabled;

        /// <summary>
        /// The configuration is ignored here, whereas the plug-in sets up its client from it.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => Instance = new PlayGamesPlatform();

        /// <summary>Makes Play Games the platform that Social routes to.</summary>
        public static PlayGamesPlatform Activate()
        {
            Instance ??= new PlayGamesPlatform();
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => user;

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            bool signedIn = user.id != null;
            if (signedIn)
            {
                Dictionary<string, long> scores = Board(board);
                scores[user.id] = scores.TryGetValue(user.id, out long best) ? Math.Max(best, score) : score;
            }
            if (DebugLogEnabled) Debug.Log("Play Games: score " + score + " to " + board + (signedIn ? " kept" : " refused, not signed in"));
            callback(signedIn);
        }

        /// <summary>
        /// Writes every board to the log, best score first, where the plug-in shows its leaderboard
        /// screen.
        /// </summary>
        public void ShowLeaderboardUI() =>
            Debug.Log("Leaderboards" + string.Concat(boards.Select(board => "\n  " + board.Key + ":" +
                string.Concat(board.Value.OrderByDescending(s => s.Value).Select(s => " " + s.Key + " " + s.Value)))));

        /// <summary>
        /// Only the signed-in user can be found; the plug-in loads other players' profiles too.
        /// </summary>
        public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback) =>
            callback(userIDs.Contains(user.id) ? new IUserProfile[] { user } : new IUserProfile[0]);

        public void LoadScores(string leaderboardId, LeaderboardStart start, int rowCount, LeaderboardCollection collection,
            LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback) =>
            callback(new LeaderboardScoreData
            {
                Id = leaderboardId,
                Scores = Board(leaderboardId).OrderByDescending(s => s.Value).Take(rowCount).Select(s => (IScore)new Score(s.Key, s.Value)).ToArray()
            });

        Dictionary<string, long> Board(string id)
        {
            if (!boards.ContainsKey(id)) boards[id] = new Dictionary<string, long>();
            return boards[id];
        }
    }

    class PlayGamesLocalUser : ILocalUser
    {
        public string id { get; private set; }
        public string userName => id;

        public void Authenticate(Action<bool> callback)
        {
            string player = Environment.GetEnvironmentVariable("PLAY_GAMES_PLAYER");
            id = string.IsNullOrEmpty(player) ? null : player;
            callback(id != null);
        }
    }

    class Score : IScore
    {
        public Score(string userID, long value) { this.userID = userID; formattedValue = value.ToString(); }

        public string userID { get; }
        public string formattedValue { get; }
    }
}
