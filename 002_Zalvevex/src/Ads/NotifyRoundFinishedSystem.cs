using Zenject;

namespace Zalvevex.Ads
{
    /// <summary>
    /// Tells the ad flow the score of each finished round (the player's level, as the game-over
    /// score shows it), which makes the next game-over interstitial eligible.
    /// </summary>
    public class NotifyRoundFinishedSystem : EnterGameStateSystem
    {
        [Inject] private readonly IAdFlowController _adFlowController;

        public NotifyRoundFinishedSystem(Contexts contexts) : base(contexts, GameState.GameOver)
        {
        }

        protected override void OnEnter(GameState previous)
        {
            _adFlowController.NotifyRoundFinished((int)_contexts.core.playerEntity.level.value);
        }
    }
}
