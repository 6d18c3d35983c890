/*
 * Keeps one persistent Google Play Games manager across scenes. It configures Play Games with
 * saved games, activates it as the Social platform, and then authenticates in Start, storing the
 * result in isAutenticated. Other calls report a score to the GPGSIds.Ranking leaderboard, show
 * the leaderboard UI, request scores, or log a leaderboard's entries with player names.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GPGManager : MonoBehaviour
{
    public bool isAutenticated { get; internal set; }
    public static GPGManager instance;
    void Awake()
    {
        // The first instance keeps itself across scene loads; any later copy destroys its whole
        // GameObject.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
            Init();
        }
        else
        {
            Destroy(gameObject);
        }
    }
    void Init()
    {
        isAutenticated = false;
        // This runs from Awake, so the platform is activated before Start calls Authenticate
        // through Social.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
       .EnableSavedGames()
       .Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
    }
    void Start()
    {
        Authenticate();
    }

    static Action<bool> onAutenticated;
    public void Authenticate()
    {
        Social.localUser.Authenticate(success =>
        {
            // On failure the flag is set to false; nothing else happens.
            isAutenticated = success;
        });
    }

    public void ReportScore(int score)
    {
        // The callback ignores the result, so a failed report goes unnoticed.
        Social.ReportScore(score, GPGSIds.Ranking, success =>
        {
        });
    }

    public void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }

    public void LoadScores()
    {
        // Requests up to 100 public all-time scores centered on the player; the callback discards
        // the data.
        PlayGamesPlatform.Instance.LoadScores(
            GPGSIds.Ranking,
            LeaderboardStart.PlayerCentered,
            100,
            LeaderboardCollection.Public,
            LeaderboardTimeSpan.AllTime,
            (LeaderboardScoreData data) => {
            });
}
    static Action<LeaderboardScoreData> onLoadLeaderBoard;

    /// <summary>
    /// Collects every score's user ID, then loads those profiles and builds one log entry per
    /// score.
    /// </summary>
    internal void LoadUsersAndDisplay(ILeaderboard lb)
    {
        // Get the user IDs
        List<string> userIds = new List<string>();
        foreach (IScore score in lb.scores)
        {
            userIds.Add(score.userID);
        }
        // Load the profile and display it
        Social.LoadUsers(userIds.ToArray(), (users) =>
        {
            string result = "Leaderboard loading: " + lb.title
                + " count = " + lb.scores.Length;
            foreach (IScore score in lb.scores)
            {
                // Scores whose user profile was not returned are shown with a placeholder
                // containing the raw user ID.
                IUserProfile user = System.Array.Find(users,
                     v => v.id == score.userID);
                result += "\n" + score.formattedValue + " by " +
                ((user != null) ? user.userName : "**unk_" + score.userID
                + "**");
            }
            Debug.Log(result);
        });
    }
}
