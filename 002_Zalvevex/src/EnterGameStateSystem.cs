/*
 * Base for reactive systems that run once when the meta game state switches to one chosen state.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex
{
    /// <summary>
    /// Calls OnEnter with the previous state each time the game state changes to the given one.
    /// </summary>
    public abstract class EnterGameStateSystem : ReactiveSystem<MetaEntity>
    {
        /// <summary>
        /// Protected so subclasses can reach the contexts inside OnEnter.
        /// </summary>
        protected Contexts _contexts;
        private readonly GameState _state;

        protected EnterGameStateSystem(Contexts contexts, GameState state) : base(contexts.meta)
        {
            _contexts = contexts;
            _state = state;
        }

        protected abstract void OnEnter(GameState previous);

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.GameState);
        }

        protected override bool Filter(MetaEntity entity)
        {
            // Requiring previous to differ skips replacements that keep the state. A change from X
            // to X does not call OnEnter again.
            return entity.hasGameState && entity.gameState.current == _state && entity.gameState.previous != _state;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // Values are read when the system executes, not when the change happened. If the state
            // passes through this one and moves on within a frame, current no longer matches and
            // OnEnter is skipped.
            OnEnter(entities[0].gameState.previous);
        }
    }
}
