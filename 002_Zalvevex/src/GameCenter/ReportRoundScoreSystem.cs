/*
 * On entering GameOver, reports the player entity's level value to the "Highest Score"
 * leaderboard. RequestReportScore stores it locally and sends it only while the user is signed in.
 */
using Zenject;

namespace Zalvevex.GameCenter
{
    public class ReportRoundScoreSystem : EnterGameStateSystem
    {
        [Inject] private readonly GameCenterManager _gameCenterManager;

        public ReportRoundScoreSystem(Contexts contexts) : base(contexts, GameState.GameOver)
        {
            
        }

        protected override void OnEnter(GameState previous)
        {
            _gameCenterManager.RequestReportScore(
                _contexts.core.playerEntity.level.value,
                "Highest Score");
        }
    }
}
