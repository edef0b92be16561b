namespace Zalvevex.Common
{
    /// <summary>
    /// A platform's social service (achievements and leaderboards).
    /// </summary>
    public interface ISocialManager
    {
        void Authenticate();
        bool IsUserAuthenticated();
        void ShowAchievementsWindow();
        void ShowLeaderboardWindow();
    }
}
