using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex
{
    /// <summary>
    /// Total experience needed to reach each meta level, indexed by level.
    /// </summary>
    [CreateAssetMenu(menuName = "Config/Experience Config")]
    public class ExperienceConfig : ScriptableObject
    {
        public List<int> expRequiredForLevels;

        /// <summary>
        /// Experience needed to go from this level to the next one, or -1 at the highest level.
        /// </summary>
        public int GetLevelUpCost(int level)
        {
            if (level < 0 || level + 1 >= expRequiredForLevels.Count)
            {
                return -1;
            }

            return expRequiredForLevels[level + 1] - expRequiredForLevels[level];
        }
    }
}
