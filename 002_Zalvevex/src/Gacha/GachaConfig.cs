using Zalvevex.Purchases;
using UnityEngine;

namespace Zalvevex.Gacha
{
    /// <summary>
    /// The shop item that buys one gacha draw.
    /// </summary>
    [CreateAssetMenu(menuName = "Gacha/Config")]
    public class GachaConfig : ScriptableObject
    {
        public GachaShopItem gachaShopItem;
    }
}
