/*
 * Pickup state: meta counters for extra lives, invincibility and level modifiers, plus core
 * components. These mark an entity as a pickup, store its owner once picked, hold its Pickup
 * config, and record contacts between actors and pickups or switches. Pickup is the config base
 * that CoinPickup and ExtraLifePickup derive from.
 */
using Entitas;

namespace Zalvevex.Effect.Pickup
{
    [Meta]
    public class ExtraLifeCountComponent : IComponent
    {
        public int value;
    }

    [Meta]
    public class InvincibilityCountComponent : IComponent
    {
        public int value;
    }

    [Meta]
    public class LevelModifierCountComponent : IComponent
    {
        public int value;
    }

    [Core]
    public class PickedComponent : IComponent
    {
        public CoreEntity owner;
    }

    [Core]
    public class PickupCollisionComponent : IComponent
    {
        public IActor pickupActor;
        public IActor target;
    }

    [Core]
    public class PickupComponent : IComponent
    {
    }

    [Core]
    public class PickupConfigComponent : IComponent
    {
        public Pickup configObject;
    }

    [Core]
    public class SwitchCollisionComponent : IComponent
    {
        public IActor switchActor;
    }

    public class Pickup
    {
    }
}
