using System;
using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex.Common
{
    /// <summary>
    /// How many instances of a prefab the pool makes ahead of use.
    /// </summary>
    [Serializable]
    public class Prewarm
    {
        public GameObject prefab;
        public int count;
    }

    [Serializable]
    public class PrewarmMapEntry
    {
        public Biome biome;
        public PrewarmConfig config;
    }
}
