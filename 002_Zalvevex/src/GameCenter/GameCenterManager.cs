/*
 * Base for platform achievement and leaderboard services. The Request methods translate game-side
 * ids into platform ids through the injected configs and store the value locally under a prefixed
 * key. They call the abstract platform method only while the user is authenticated. Subclasses
 * implement the platform calls and call OnAuthenticationSucceed after sign-in, which runs
 * achievement sync and then leaderboard sync. DefaultLeaderboardsSync resends every stored score.
 */
using Entitas;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.GameCenter
{
    public abstract class GameCenterManager : ISocialManager
    {
        protected const string ACHIEVEMENT_STORE_KEY = "tbs.ach.";
        protected const string LEADERBOARD_STORE_KEY = "tbs.leaderboard.";
        
        [Inject] protected readonly AchievementConfig _achievementConfig;
        [Inject] protected readonly LeaderboardConfig _leaderboardConfig;
        [Inject] private IStorageService _storage;

        public abstract void CompleteAchievement(string achievementId);
        public abstract void ReportScore(long score, string scoreId);
        public abstract void Authenticate();
        public abstract bool IsUserAuthenticated();
        public abstract void ShowAchievementsWindow();
        public abstract void ShowLeaderboardWindow();
        public abstract void ResetAchievements();
        public abstract void SyncAchievements();
        public abstract void SyncLeaderBoards();

        public virtual void Initialize()
        {
        }

        public void RequestCompleteAchievement(string achievementId)
        {
            // An id with no platform mapping (null or empty) is ignored completely, and nothing is
            // stored.
            var platformDependentId = _achievementConfig.GetPlatformDependentId(achievementId);
            if (string.IsNullOrEmpty(platformDependentId))
                return;

            // Stored under the game-side id before the authentication check, so the completion is
            // kept even while signed out.
            _storage.SetBool(ACHIEVEMENT_STORE_KEY + achievementId, true);

            if (!IsUserAuthenticated())
                return;

            CompleteAchievement(platformDependentId);
        }

        public void RequestResetAchievements()
        {
            ResetAchievements();
            
            // After the platform reset, clears the local flag for every configured achievement.
            foreach (var achievement in _achievementConfig.achievements)
            {
                _storage.SetBool(ACHIEVEMENT_STORE_KEY + achievement.id, false);
            }
        }

        public void RequestReportScore(long score, string scoreId)
        {
            // Overwrites the previously stored value for this id; no comparison with an earlier
            // score is made here.
            _storage.SetLong(LEADERBOARD_STORE_KEY + scoreId, score);

            if (IsUserAuthenticated())
            {
                ReportScore(score, _leaderboardConfig.GetPlatformDependentId(scoreId));
            }
        }

        public void DefaultAchievementSync()
        {
        }

        public void DefaultLeaderboardsSync()
        {
            foreach (var leaderboard in _leaderboardConfig.leaderboards)
            {
                // Reads each configured leaderboard's stored score by game-side id and sends it
                // under its platform id.
                var score = _storage.GetLong(LEADERBOARD_STORE_KEY + leaderboard.id);
                ReportScore(score, _leaderboardConfig.GetPlatformDependentId(leaderboard.id));
            }
        }

        protected void OnAuthenticationSucceed()
        {
            SyncAchievements();
            SyncLeaderBoards();
        }
    }
}
