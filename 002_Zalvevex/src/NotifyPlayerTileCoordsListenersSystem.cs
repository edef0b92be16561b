/*
 * Reacts to TileCoords being added or replaced on any core entity and lets Filter keep only the
 * player. It then forwards the player's x and y to every entity that holds a
 * PlayerTileCoordsListener.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex
{
    /// <summary>
    /// Tells every PlayerTileCoords listener (the distance HUD) where the player now stands.
    /// </summary>
    public class NotifyPlayerTileCoordsListenersSystem : ReactiveSystem<CoreEntity>
    {
        private IGroup<CoreEntity> _listeners;

        public NotifyPlayerTileCoordsListenersSystem(Contexts contexts) : base(contexts.core)
        {
            _listeners = contexts.core.GetGroup(CoreMatcher.PlayerTileCoordsListener);
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.TileCoords);
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.isPlayer && entity.hasTileCoords;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            // Execute runs only when something passed Filter, so index 0 exists. If several player
            // entities were collected, only the first one's coords are sent.
            var coords = entities[0].tileCoords;
            foreach (var listener in _listeners.GetEntities())
            {
                listener.playerTileCoordsListener.listner.OnPlayerTileCoordsChanged(coords.x, coords.y);
            }
        }
    }
}
