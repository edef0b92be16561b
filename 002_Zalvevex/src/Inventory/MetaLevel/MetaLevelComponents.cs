/*
 * Entitas components for the meta level: a LevelUp request, the unique level, a unique ready flag,
 * per-change old and new levels, and listeners that are told of each change.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Zalvevex.Common;

namespace Zalvevex.Inventory.MetaLevel
{
    [Requests]
    public class LevelUpComponent : IComponent
    {
    }

    [Meta]
    public class MetaLevelChangedComponent : IComponent
    {
        public int oldLevel;
        public int newLevel;
    }

    [Meta, Unique]
    public class MetaLevelComponent : IComponent
    {
        public SecureInt value;
    }

    [Meta]
    public class MetaLevelListenerComponent : IComponent
    {
        public IMetaLevelListener listener;
    }

    [Meta, Unique]
    public class PlayerReadyToLevelUpComponent : IComponent
    {
    }

    public interface IMetaLevelListener
    {
        void OnMetaLevelChanged(int oldLevel, int newLevel);
    }
}
