/*
 * Groups the game-center systems into one feature. They are added in this order: manager setup and
 * sign-in, the achievement and leaderboard config setup, the level-2 achievement check, and the
 * two game-over score reports.
 */
using Entitas;

namespace Zalvevex.GameCenter
{
    public class GameCenterSystem : InjectableFeature
    {
        public GameCenterSystem(Contexts contexts)
        {
            Add(new InitGameCenterSystem(contexts));
            Add(new InitAchiementsSystem(contexts));
            Add(new InitLeaderboardSystem(contexts));
            Add(new TestLevel2AchievementSystem(contexts));
            Add(new ReportRoundScoreSystem(contexts));
            Add(new ReportRoundDistanceSystem(contexts));
        }
    }
}
