/*
 * Entitas components for traps and their projectiles, split by attribute between two contexts. The
 * Tiles context holds trap tiles, their tile objects and state-change requests, and the Core
 * context holds projectiles and their launch data. The trap marker and the trap id are declared
 * for both contexts, so entities on either side can carry the same trap id. The plain classes at
 * the end are the data these components point to, with TrapTile as the base of the cycle, shooter
 * and projectile tiles.
 */
using Entitas;
using UnityEngine;
using Zalvevex.Combat;

namespace Zalvevex.Traps
{
    [Tiles]
    public class CycleTrapTileComponent : IComponent
    {
        public CycleTrapTile instance;
    }

    [Tiles]
    public class CycleTrapTypeComponent : IComponent
    {
        public CycleTrapTile.TrapType type;
    }

    [Core]
    public class ProjectileComponent : IComponent
    {
        public Projectile config;
    }

    [Tiles]
    public class ProjectileTrapComponent : IComponent
    {
        public ProjectileTrapTile trapTile;
    }

    [Tiles]
    public class RequestTrapStateChange : IComponent
    {
        public bool newTrapState;
    }

    [Core]
    public class RollingProjectileComponent : IComponent
    {
    }

    [Tiles]
    public class ScheduleTrapAlertIndicatorComponent : IComponent
    {
        public float scheduledTime;
    }

    /// <summary>
    /// Holds the launching actor, a direction and a distance value, where StartProjectileComponent
    /// holds only the actor.
    /// </summary>
    [Core]
    public class ScheduledStartProjectileComponent : IComponent
    {
        public IActor actor;
        public Vector3 direction;
        public float distanceNeeded;
    }

    [Tiles]
    public class ShooterCycleTrapComponent : IComponent
    {
    }

    [Core]
    public class ShooterCycleTrapProjectileComponent : IComponent
    {
    }

    [Core]
    public class StartProjectileComponent : IComponent
    {
        public IActor actor;
    }

    [Tiles]
    public class SwitchTileComponent : IComponent
    {
        public SwitchTile instance;
    }

    /// <summary>
    /// Links a Core entity to a Tiles entity, the only field in this file that refers to an entity
    /// of another context.
    /// </summary>
    [Core]
    public class ThreateningShooterTrapComponent : IComponent
    {
        public TilesEntity value;
    }

    [Tiles]
    public class TrapBehaviourComponent : IComponent
    {
        public ITrapBehaviour instance;
    }

    [Core, Tiles]
    public class TrapComponent : IComponent
    {
    }

    [Core, Tiles]
    public class TrapIdComponent : IComponent
    {
        public int value;
    }

    [Tiles]
    public class TrapTileComponent : IComponent
    {
        public TrapTile instance;
    }

    /// <summary>
    /// A projectile config lists the damage types it ignores; shooter tiles carry one through their
    /// projectile field.
    /// </summary>
    public class Projectile
    {
        public DamageType[] ignoredDamageTypes;
    }

    public class TrapTile
    {
    }

    public class CycleTrapTile : TrapTile
    {
        public enum TrapType
        {
        }
    }

    public class ShooterCycleTrapTile : CycleTrapTile
    {
        public Projectile projectile;
    }

    public class ProjectileTrapTile : TrapTile
    {
    }

    public class SwitchTile
    {
    }
}
