/*
 * Declares the Entitas components that describe an actor in the tiles and core contexts: its
 * IActor view, the prefab it is spawned from, position, facing and scale. It also declares parent
 * and children links and a core-only flag that turns on curved-world correction when the position
 * is drawn.
 */
using Entitas;
using Zalvevex.Common;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex
{
    [Tiles, Core]
    public class ActorComponent : IComponent
    {
        /// <summary>
        /// A primary index lets code look up the entity from its IActor, so one instance may belong
        /// to at most one entity per context.
        /// </summary>
        [PrimaryEntityIndex]
        public IActor instance;
    }
}

namespace Zalvevex.Actor
{
    [Tiles, Core]
    public class ChildrenComponent : IComponent
    {
        public List<IEntity> list;
    }

    [Core, UniquePrefix("flag")]
    public class CurvedWorldCorrectComponent : IComponent
    {
        
    }

    [Tiles, Core]
    public class ParentComponent : IComponent
    {
        public IEntity entity;
        public ParentDestroyedStrategy parentDestroyedStrategy;
    }
}

namespace Zalvevex
{
    [Tiles, Core]
    public class PositionComponent : IComponent
    {
        public Vector3 value;
    }

    [Core, Tiles]
    public class PrefabComponent : IComponent
    {
        public GameObject value;
    }
}

namespace Zalvevex.Actor
{
    [Tiles, Core]
    public class RotationComponent : IComponent
    {
        public Vector3 forward;
    }
}

namespace Zalvevex
{
    [Core, Tiles]
    public class ScaleComponent : IComponent
    {
        public Vector3 value;
    }
}
