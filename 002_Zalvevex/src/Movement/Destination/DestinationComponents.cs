/*
 * Core-context component that stores one entity as a movement destination target.
 */
using Entitas;

namespace Zalvevex.Movement.Destination
{
    [Core]
    public class DestinationTargetEntityComponent : IComponent
    {
        public CoreEntity target;
    }
}
