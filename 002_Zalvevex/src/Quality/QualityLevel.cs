/*
 * Quality enums plus a serializable setting that ties one level to GPU model names and to minimum
 * memory and CPU counts.
 */
namespace Zalvevex.Quality
{
    using System.Collections.Generic;
    using UnityEngine;

    public enum QualitySource { SCRIPT, LIVETUNE, DEV_SET, CONTROL_GROUP }

    /// <summary>
    /// The only member is set to 1, so an unset QualityLevel field holds 0, which is no named
    /// value.
    /// </summary>
    public enum QualityLevel { FASTEST = 1 }

    [System.Serializable]
    public struct QualitySetting
    {
        public QualityLevel level;
        public List<string> gpuModels;
        public int minMemory;
        public int minCpuCount;
    }
}
