// Plain stand-in for the Google Play Games plug-in (GooglePlayGames), not the service: its
// leaderboards load the scores that the Social stand-in kept for their id.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public ILeaderboard CreateLeaderboard()
        {
            return new Leaderboard();
        }

        class Leaderboard : ILeaderboard
        {
            public string id { get; set; }
            public string title => id;
            public IScore[] scores { get; private set; } = new IScore[0];

            public void LoadScores(Action<bool> callback)
            {
                scores = Social.scores.TryGetValue(id, out var kept) ? kept.ToArray() : new IScore[0];
                callback(true);
            }
        }
    }
}
