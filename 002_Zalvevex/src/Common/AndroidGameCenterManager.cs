/*
 * Signs in to Google Play games and reports achievements and scores through Unity's Social API,
 * putting the GameCenterManager operations onto it. Sign-in is asynchronous: its callback runs
 * OnAuthenticationSucceed on success and only logs a warning on failure. The window methods try a
 * sign-in first when needed. Reset is not supported here, and sync uses the base class defaults.
 */
using UnityEngine;
using Zalvevex.GameCenter;

namespace Zalvevex.Common
{
    /// <summary>
    /// Google Play games through Unity's Social API.
    /// </summary>
    public class AndroidGameCenterManager : GameCenterManager
    {
        public override void Authenticate()
        {
            // The result arrives in the callback, not when this call returns.
            Social.localUser.Authenticate(success =>
            {
                if (success)
                    OnAuthenticationSucceed();
                else
                    Debug.LogWarning("Game services sign-in failed");
            });
        }

        public override bool IsUserAuthenticated()
        {
            return Social.localUser.authenticated;
        }

        public override void CompleteAchievement(string achievementId)
        {
            // Progress 100.0 is the Social API's value for a fully completed achievement.
            Social.ReportProgress(achievementId, 100.0, success => LogFailure(success, "achievement " + achievementId));
        }

        /// <summary>
        /// A leaderboard with no id on this platform is skipped.
        /// </summary>
        public override void ReportScore(long score, string scoreId)
        {
            if (string.IsNullOrEmpty(scoreId))
                return;

            Social.ReportScore(score, scoreId, success => LogFailure(success, "score on " + scoreId));
        }

        /// <summary>
        /// The native screens need a signed-in user, so a signed-out user is asked to sign in first.
        /// </summary>
        public override void ShowAchievementsWindow()
        {
            // The second check passes only if sign-in has finished by the time Authenticate
            // returns; otherwise nothing is shown on this call.
            if (!IsUserAuthenticated())
                Authenticate();
            if (IsUserAuthenticated())
                Social.ShowAchievementsUI();
        }

        public override void ShowLeaderboardWindow()
        {
            if (!IsUserAuthenticated())
                Authenticate();
            if (IsUserAuthenticated())
                Social.ShowLeaderboardUI();
        }

        /// <summary>
        /// Nothing is reset; the call only logs a warning.
        /// </summary>
        public override void ResetAchievements()
        {
            Debug.LogWarning("Google Play achievements can only be reset from the Play Console");
        }

        public override void SyncAchievements()
        {
            DefaultAchievementSync();
        }

        public override void SyncLeaderBoards()
        {
            DefaultLeaderboardsSync();
        }

        /// <summary>
        /// Success is silent and only failures are logged.
        /// </summary>
        private static void LogFailure(bool success, string what)
        {
            if (!success)
                Debug.LogWarning("Game services could not record the " + what);
        }
    }
}
