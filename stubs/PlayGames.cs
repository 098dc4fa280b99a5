// Stand-in for the sign-in and leaderboard plug-in: a plain local platform. Sign-in answers as
// signInAccepted says (the player accepts by default); reports are kept, not sent.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static PlayGamesPlatform Instance = new PlayGamesPlatform();
        public static bool signInAccepted = true;
        public readonly List<string> reported = new List<string>();
        bool signedIn;

        internal static void Reset() { Instance = new PlayGamesPlatform(); signInAccepted = true; }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            Debug.Log("[play games] activated");
            return Instance;
        }

        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get { return signedIn; } }

        /// <summary>
        /// The callback runs before Authenticate returns, answering with signInAccepted; the real
        /// plug-in answers later, after its sign-in flow.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            signedIn = signInAccepted;
            Debug.Log("[play games] sign-in " + (signedIn ? "done" : "refused"));
            callback(signedIn);
        }

        /// <summary>
        /// Reports are only listed in reported, never sent to the service.
        /// </summary>
        void Report(string what, Action<bool> callback)
        {
            if (signedIn) reported.Add(what);
            Debug.Log("[play games] " + what + (signedIn ? " reported" : " not reported: not signed in"));
            callback(signedIn);
        }

        public void ReportScore(long score, string board, Action<bool> callback) { Report("score " + score + " on " + board, callback); }
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) { Report("achievement " + achievementID + " " + progress + "%", callback); }
        public void ShowAchievementsUI() { Debug.Log("[play games] achievements board opens"); }
        public void ShowLeaderboardUI(string board) { Debug.Log("[play games] leaderboard " + board + " opens"); }
    }
}
