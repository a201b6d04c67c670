// Plain stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms) as the
// Google Play Games plug-in serves it, not the sign-in service itself: the host signs in, reports are
// printed and scores are kept in memory for the run.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        static LocalUser user = new LocalUser();
        internal static readonly Dictionary<string, List<IScore>> scores = new Dictionary<string, List<IScore>>();

        public static ILocalUser localUser => user;

        public static void ShowAchievementsUI()
        {
            Debug.Log("Social: achievements shown");
        }

        /// <summary>
        /// Calls back true only when signed in.
        /// </summary>
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("Social: progress " + progress + " on " + achievementID);
            callback(user.authenticated);
        }

        /// <summary>
        /// Keeps the score under the board's id when signed in, and calls back whether it did.
        /// </summary>
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("Social: score " + score + " to " + board);
            if (user.authenticated)
            {
                if (!scores.ContainsKey(board))
                {
                    scores[board] = new List<IScore>();
                }
                scores[board].Add(new Score { userID = user.id, value = score });
            }
            callback(user.authenticated);
        }

        public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
        {
            callback(userIDs.Select(id => new UserProfile { id = id }).ToArray());
        }

        internal static void Reset()
        {
            user = new LocalUser();
            scores.Clear();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IScore
    {
        string userID { get; }
    }

    public interface ILeaderboard
    {
        string id { get; set; }
        string title { get; }
        IScore[] scores { get; }
        void LoadScores(Action<bool> callback);
    }

    class UserProfile : IUserProfile
    {
        public string id { get; set; }
    }

    class LocalUser : UserProfile, ILocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            id = "local";
            authenticated = true;
            Debug.Log("Social: signed in as " + id);
            callback(true);
        }
    }

    class Score : IScore
    {
        public string userID { get; set; }
        public long value;
    }
}
