/*
 * Board configuration assets and the comparers used to order them; a biome holds its unlock level,
 * its enemies and its tilesets.
 */
using System.Collections.Generic;
using UnityEngine;
using Zalvevex.Combat;

namespace Zalvevex.Board
{
    public class Biome : ScriptableObject
    {
        public string biomeName;
        /// <summary>
        /// The meta level a bonfire visit needs before it unlocks this biome.
        /// </summary>
        public int playerLevel;
        public List<Enemy> enemies;
        public List<Tileset> tilesets;
    }

    public class Tileset : ScriptableObject
    {
    }

    // Orders tilesets by asset name, so each biome's list has one stable order whatever the asset order.
    public class TilesetComparer : IComparer<Tileset>
    {
        public int Compare(Tileset x, Tileset y)
        {
            // Ordinal comparison ignores culture, so uppercase names sort before lowercase ones,
            // for example B before a.
            return string.CompareOrdinal(x.name, y.name);
        }
    }

    // Orders enemies by ascending level.
    public class EnemyLevelComparer : IComparer<Enemy>
    {
        public int Compare(Enemy x, Enemy y)
        {
            // Example: levels 3 and 1 compare as positive, so the level-1 enemy sorts first.
            return x.level.CompareTo(y.level);
        }
    }

    public class BoardConfig : ScriptableObject
    {
    }

    public class TileAnimationParams : ScriptableObject
    {
    }

    public class BaseTerrainGenerator : ScriptableObject
    {
    }

    public class BasicDestructible : ScriptableObject
    {
        public string locString;
    }

    public class Tile
    {
    }

    public class NoSpawnZone
    {
    }

    public enum TileGenerationPhase
    {
    }
}
