/*
 * On entering GameOver, reports the round entity's distance, cast to long, to the "Longest
 * distance" leaderboard. RequestReportScore stores it and sends it only while the user is signed
 * in.
 */
using Zenject;

namespace Zalvevex.GameCenter
{
    public class ReportRoundDistanceSystem : EnterGameStateSystem
    {
        [Inject] private readonly GameCenterManager _gameCenterManager;

        public ReportRoundDistanceSystem(Contexts contexts) : base(contexts, GameState.GameOver)
        {
            
        }

        protected override void OnEnter(GameState previous)
        {
            _gameCenterManager.RequestReportScore(
                (long)_contexts.meta.roundEntity.distance.value,
                "Longest distance");
        }
    }
}
