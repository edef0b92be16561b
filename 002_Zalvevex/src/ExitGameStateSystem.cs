using System.Collections.Generic;
using Entitas;

namespace Zalvevex
{
    /// <summary>
    /// Calls OnExit with the new state each time the game state leaves the given one.
    /// </summary>
    public abstract class ExitGameStateSystem : ReactiveSystem<MetaEntity>
    {
        /// <summary>
        /// Protected so subclasses can use the contexts inside OnExit.
        /// </summary>
        protected Contexts _contexts;
        private readonly GameState _state;

        protected ExitGameStateSystem(Contexts contexts, GameState state) : base(contexts.meta)
        {
            _contexts = contexts;
            _state = state;
        }

        protected abstract void OnExit(GameState current);

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.GameState);
        }

        protected override bool Filter(MetaEntity entity)
        {
            // Leaving state X for Y passes, so OnExit receives Y. A replacement from X to X fails,
            // because current still equals X.
            return entity.hasGameState && entity.gameState.previous == _state && entity.gameState.current != _state;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // Only the latest previous/current pair is seen at execution. If two changes happen in
            // one frame, an exit from the first state goes unreported.
            OnExit(entities[0].gameState.current);
        }
    }
}
