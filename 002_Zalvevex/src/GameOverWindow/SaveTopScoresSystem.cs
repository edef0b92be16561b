using Zalvevex.Common;
using Zenject;

namespace Zalvevex.GameOverWindow
{
    /// <summary>
    /// Keeps the best distance and the best level of all runs. They are saved as the run ends, before
    /// the game-over window reads them, so a run that equals the best counts as a new best.
    /// </summary>
    public class SaveTopScoresSystem : EnterGameStateSystem
    {
        public const string TopDistanceKey = "tbs.meta.topDistance";
        public const string TopLevelKey = "tbs.meta.topLevel";

        [Inject] private readonly IStorageService _storageService;

        public SaveTopScoresSystem(Contexts contexts) : base(contexts, GameState.GameOver)
        {
        }

        protected override void OnEnter(GameState previous)
        {
            var round = _contexts.meta.roundEntity;
            var player = _contexts.core.playerEntity;
            if (round != null && round.hasDistance)
            {
                SaveBest(TopDistanceKey, (int)round.distance.value);
            }

            if (player != null && player.hasLevel)
            {
                SaveBest(TopLevelKey, player.level.value);
            }
        }

        private void SaveBest(string key, int value)
        {
            if (value > _storageService.GetInt(key))
            {
                _storageService.SetInt(key, value);
                _contexts.meta.flagSaveRequest = true;
            }
        }
    }
}
