using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

namespace Zalvevex.Board
{
    /// <summary>
    /// Answers which biomes the player has unlocked (a meta entity with UnlockedBiome each) and
    /// which one the runs start in.
    /// </summary>
    public class BiomeService
    {
        private readonly Contexts _contexts;
        private readonly List<Biome> _biomes;
        private readonly IGroup<MetaEntity> _unlockedBiomes;

        public BiomeService(Contexts contexts, List<Biome> biomes)
        {
            _contexts = contexts;
            _biomes = biomes;
            _unlockedBiomes = contexts.meta.GetGroup(MetaMatcher.UnlockedBiome);
        }

        public bool IsUnlocked(Biome biome)
        {
            return _unlockedBiomes.Any(e => e.unlockedBiome.value == biome);
        }

        public bool IsStartingBiome(Biome biome)
        {
            return _contexts.meta.hasStartingBiome && _contexts.meta.startingBiome.value == biome;
        }

        /// <summary>
        /// The unlocked biome with the highest playerLevel (the installer sorts the list by it), or
        /// null while none is unlocked.
        /// </summary>
        public Biome GetTopUnlockedBiome()
        {
            return _biomes.LastOrDefault(IsUnlocked);
        }
    }

    /// <summary>
    /// Finds the tile entity at board coordinates (x along world x, y along world z). It follows
    /// the tiles that have TileCoords, so it is current as tiles are added, moved and removed.
    /// </summary>
    public class TilePositionIndex
    {
        private readonly EntityIndex<TilesEntity, Vector2Int> _index;

        public TilePositionIndex(Contexts contexts)
        {
            _index = new EntityIndex<TilesEntity, Vector2Int>("TilePosition",
                contexts.tiles.GetGroup(TilesMatcher.TileCoords), (e, c) =>
                {
                    var coords = (TileCoordsComponent) (c ?? e.tileCoords);
                    return new Vector2Int(coords.x, coords.y);
                });
        }

        public TilesEntity Get(int x, int y)
        {
            return _index.GetEntities(new Vector2Int(x, y)).FirstOrDefault();
        }

        public TilesEntity Get(TileCoordsComponent coords)
        {
            return Get(coords.x, coords.y);
        }

        public TilesEntity Get(Vector3 position)
        {
            return Get(Mathf.RoundToInt(position.x), Mathf.RoundToInt(position.z));
        }
    }

    public class BoardService
    {
    }

    public class TilesetSpawnService
    {
    }

    public class TilesetAccessiblityCache
    {
    }
}
