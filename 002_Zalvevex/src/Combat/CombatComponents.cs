/*
 * Declares the combat components of the Core, Tiles and Ui contexts, the listener and view
 * interfaces they reference, and the Enemy asset. Damage, collision and kill data travel as
 * components on core entities, and listener components hold the objects that are told about enemy
 * events.
 */
using Entitas;
using UnityEngine;
using Zalvevex.Common;
using Zalvevex.Rarities;

namespace Zalvevex.Combat
{
    [Core]
    public class DamageComponent : IComponent
    {
        /// <summary>
        /// Source and target are typed only as IEntity, so either can belong to any context.
        /// </summary>
        public IEntity source;
        public IEntity target;
    }

    [Core]
    public class DamageNeutralizedComponent : IComponent
    {
    }

    [Core, Tiles]
    public class DamageTypeComponent : IComponent
    {
        public DamageType value;
    }

    [Core]
    public class DefeatableEnemiesSpawnedComponent : IComponent
    {
        public int number;
    }

    [Core]
    public class EnemiesKilledCountComponent : IComponent
    {
        public int value;
    }

    [Core]
    public class EnemyCollisionComponent : IComponent
    {
        public IActor enemyActor;
        public IActor otherActor;
    }

    [Core]
    public class EnemyComponent : IComponent
    {
    }

    [Core]
    public class EnemyFocusedListenerComponent : IComponent
    {
        public IEnemyFocusedListener instance;
    }

    [Core]
    public class EnemyKilledListenerComponent : IComponent
    {
        public IEnemyKilledListener listener;
    }

    [Core]
    public class EnemyTypeComponent : IComponent
    {
        public Enemy value;
    }

    [Core]
    public class GroundedComponent : IComponent
    {
    }

    [Core]
    public class KilledComponent : IComponent
    {
        /// <summary>
        /// Keeps the type of damage that made the kill.
        /// </summary>
        public DamageType damageType;
    }

    [Core]
    public class LevelComponent : IComponent
    {
        /// <summary>
        /// Read as the player's level; the game-over score casts this value to int.
        /// </summary>
        public SecureInt value;
    }

    [Core]
    public class LevelViewComponent : IComponent
    {
        public CoreEntity levelEntity;
        public ILevelView instance;
    }

    [Core]
    public class LevelViewDisabledComponent : IComponent
    {
    }

    [Ui]
    public class NeutralizeDamageViewComponent : IComponent
    {
        public IDamageNeutralizeView instance;
    }

    public interface IDamageNeutralizeView
    {
    }

    public interface IEnemyFocusedListener
    {
    }

    public interface IEnemyKilledListener
    {
    }

    public interface ILevelView
    {
    }

    public enum DamageType
    {
    }

    public class Enemy : ScriptableObject
    {
        public string localizationKey;
        public RarityConfig rarity;
        /// <summary>
        /// The sort key of EnemyLevelComparer, which orders enemies from lowest to highest.
        /// </summary>
        public int level;
    }
}
