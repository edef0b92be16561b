/*
 * Declares the board's Entitas components and the listener and view interfaces they hold. Each
 * attribute assigns a component to a context (Tiles, Meta, Core, Ui, Requests), and the code
 * generator derives the accessors used elsewhere, such as AddUnlockedBiome or
 * contexts.meta.startingBiomeEntity. Components without fields act as flags, and listener or view
 * components hold the object that systems call back.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Zalvevex.Board
{
    [Tiles]
    public class AccesibleComponent : IComponent
    {
    }

    [Meta]
    public class BiomeChangedListenerComponent : IComponent
    {
        /// <summary>
        /// Called by ChangeStartingBiomeSystem after the starting biome has been changed and saved.
        /// </summary>
        public IBiomeChangedListener listener;
    }

    [Tiles]
    public class BiomeComponent : IComponent
    {
        public Biome value;
    }

    [Ui]
    public class BiomeUnlockedViewComponent : IComponent
    {
        public IBiomeUnlockedView instance;
    }

    [Ui]
    public class BiomeVisitedViewComponent : IComponent
    {
        public IBiomeVisitedView instance;
    }

    [Meta]
    public class BlendedBiomeComponent : IComponent
    {
        public Biome value;
        public float startDistance;
    }

    [Meta]
    public class BlendingBiomeComponent : IComponent
    {
        public Biome biome;
        public int distance;
    }

    [Ui]
    public class BonfireViewComponent : IComponent
    {
        public IBonfireView instance;
    }

    /// <summary>
    /// Marks a throwaway meta entity; BonfireVisitedSystem destroys that entity when it handles the
    /// visit.
    /// </summary>
    [Meta]
    public class BonfireVisitedComponent : IComponent
    {
    }

    /// <summary>
    /// Read and destroyed by ChangeStartingBiomeSystem, which ignores biomes that are not unlocked.
    /// </summary>
    [Requests]
    public class ChangeStartingBiomeRequestComponent : IComponent
    {
        public Biome value;
    }

    [Core]
    public class CollisionComponent : IComponent
    {
        public IActor collidedObject;
        public IActor target;
    }

    [Meta]
    public class CountSpawnConditionComponent : IComponent
    {
        public Dictionary<ScriptableObject, int> values;
    }

    /// <summary>
    /// Unique, so it is read as contexts.meta.currentBiome. While it is present it is the starting
    /// point for finding the next biome, and each change notifies the biome-visited views.
    /// </summary>
    [Meta, Unique]
    public class CurrentBiomeComponent : IComponent
    {
        public Biome value;
        public float startDistance;
    }

    [Tiles]
    public class DeadlyComponent : IComponent
    {
    }

    [Tiles]
    public class DestructibleTypeComponent : IComponent
    {
        public BasicDestructible instance;
    }

    [Meta]
    public class DistanceIntervalSpawnConditionComponent : IComponent
    {
        public Dictionary<ScriptableObject, int> values;
    }

    /// <summary>
    /// UniquePrefix names the generated flag property flagDontSpawn instead of isDontSpawn.
    /// </summary>
    [Tiles, UniquePrefix("flag")]
    public class DontSpawnComponent : IComponent
    {
    }

    [Tiles]
    public class FallingComponent : IComponent
    {
    }

    [Tiles]
    public class ForcedSafeComponent : IComponent
    {
    }

    [Meta]
    public class GlobalZoneIntervalSpawnConditionComponent : IComponent
    {
        public List<NoSpawnZone> values;
    }

    [Tiles]
    public class HeightComponent : IComponent
    {
        public float value;
    }

    /// <summary>
    /// Only entities created by a bonfire unlock carry this, next to UnlockedBiome; those restored
    /// at start do not.
    /// </summary>
    [Meta]
    public class NewUnlockedBiomeComponent : IComponent
    {
        public Biome value;
    }

    [Meta]
    public class NewUnlockedBiomeListenerComponent : IComponent
    {
        public INewUnlockedBiomeListener listener;
    }

    [Meta]
    public class PerlinSeedComponent : IComponent
    {
        public Vector2 value;
    }

    [Meta]
    public class PreviousBiomeComponent : IComponent
    {
        public Biome value;
    }

    [Tiles]
    public class RandomizedWeightComponent : IComponent
    {
        public float value;
    }

    [Requests]
    public class RebuildBoardRequestComponent : IComponent
    {
    }

    /// <summary>
    /// Unique; InitBiomesSystem creates it once and ChangeStartingBiomeSystem replaces its value.
    /// </summary>
    [Meta, Unique]
    public class StartingBiomeComponent : IComponent
    {
        public Biome value;
    }

    /// <summary>
    /// Shared by the Core and Tiles contexts; TilePositionIndex keys tile entities by it, with x
    /// along world x and y along world z.
    /// </summary>
    [Core, Tiles]
    public class TileCoordsComponent : IComponent
    {
        public int x;
        public int y;
    }

    [Tiles]
    public class TileGenerationPhaseComponent : IComponent
    {
        public TileGenerationPhase value;
    }

    [Tiles]
    public class TileRotationComponent : IComponent
    {
        public float value;
    }

    [Tiles]
    public class TileTypeComponent : IComponent
    {
        public Tile value;
    }

    [Tiles]
    public class TilesetChildComponent : IComponent
    {
        public TilesEntity parent;
        public Vector2Int localPos;
    }

    [Tiles]
    public class TilesetInstanceComponent : IComponent
    {
        public Vector3 origin;
        public Tileset tileset;
    }

    /// <summary>
    /// One meta entity per unlocked biome; BiomeService checks this group and BonfireVisitedSystem
    /// saves its names.
    /// </summary>
    [Meta]
    public class UnlockedBiomeComponent : IComponent
    {
        public Biome value;
    }

    [Meta]
    public class UnlockedBiomeListenerComponent : IComponent
    {
        public IUnlockedBiomeListener listener;
    }

    [Tiles]
    public class ValidPathComponent : IComponent
    {
    }

    [Meta]
    public class ZoneIntervalSpawnConditionComponent : IComponent
    {
        public Dictionary<ScriptableObject, List<Vector3>> values;
    }

    public interface IBiomeUnlockedView
    {
    }

    public interface IBiomeVisitedView
    {
        void BiomeVisited(Biome biome);
    }

    public interface IBiomeChangedListener
    {
        void OnBiomeChanged(Biome biome);
    }

    public interface IBonfireView
    {
        void BonfireUnlocked(Biome biome);
        /// <summary>
        /// requiredLevel is the biome's playerLevel, the meta level the player has yet to reach.
        /// </summary>
        void BonfireInaccessible(Biome biome, int requiredLevel);
    }

    public interface INewUnlockedBiomeListener
    {
        void OnNewBiomeUnlocked(Biome biome);
    }

    public interface IUnlockedBiomeListener
    {
        void OnBiomeUnlocked(Biome biome);
    }
}
