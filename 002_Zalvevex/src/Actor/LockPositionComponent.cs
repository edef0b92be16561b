/*
 * Core component that points at the entity whose position is copied.
 */
using Entitas;

namespace Zalvevex.Actor
{
    [Core]
    public class LockPositionComponent : IComponent
    {
        public IPositionEntity target;
    }
}
