using System.Collections.Generic;
using Entitas;
using Zenject;
using Window = Zalvevex.Common.GUI.Window;

namespace Zalvevex.GameOverWindow
{
    /// <summary>
    /// Opens the game-over window when a run ends, after the features before it have handled the
    /// end of the run. Every other state hides the window with its panels; the panels are hidden
    /// without closing, so the flow does not move on.
    /// </summary>
    public class GameOverWindowSystem : ReactiveSystem<MetaEntity>
    {
        [Inject] private readonly GameOverWindowBehaviour _gameOverWindow;

        public GameOverWindowSystem(Contexts contexts) : base(contexts.meta)
        {
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.GameState);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasGameState;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            var state = entities[0].gameState;
            var window = _gameOverWindow.GetComponent<Window>();
            if (state.current == GameState.GameOver)
            {
                if (state.previous != GameState.GameOver)
                {
                    window.Open();
                }
                return;
            }

            foreach (var panel in _gameOverWindow.panelsFlow)
            {
                panel.gameObject.SetActive(false);
            }
            window.Close();
        }
    }
}
