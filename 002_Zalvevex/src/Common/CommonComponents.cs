/*
 * An Entitas core component that carries a target GameState on an entity.
 */
using Entitas;

namespace Zalvevex.Common
{
    [Core]
    public class DelayedGameStateChangeComponent : IComponent
    {
        public GameState targetState;
    }
}
