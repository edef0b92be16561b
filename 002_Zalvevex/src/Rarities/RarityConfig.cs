using UnityEngine;

namespace Zalvevex.Rarities
{
    /// <summary>
    /// A rarity tier. The weight is its share in weighted random draws.
    /// </summary>
    [CreateAssetMenu(menuName = "Rarity/Config")]
    public class RarityConfig : ScriptableObject
    {
        public float weight;
    }
}
