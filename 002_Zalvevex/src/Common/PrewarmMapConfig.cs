/*
 * Asset mapping biomes to prewarm configs; GetPrewarmConfig scans the entries in order and returns
 * the first match's config, or null when no entry lists the biome.
 */
using System.Collections.Generic;
using Zalvevex.Board;
using Zalvevex.Common.PrewarmAssets;
using UnityEngine;

namespace Zalvevex.Common
{
    [CreateAssetMenu(menuName = "Config/Prewarm Map Config")]
    public class PrewarmMapConfig : ScriptableObject
    {
        public List<PrewarmMapEntry> prewarmConfigMap;

        public PrewarmConfig GetPrewarmConfig(Biome biome)
        {
            foreach (var entry in prewarmConfigMap)
            {
                if (entry.biome == biome) return entry.config;
            }

            return null;
        }
    }
}
