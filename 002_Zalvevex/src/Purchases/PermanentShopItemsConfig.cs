/*
 * Config asset listing permanent shop items through the generic ShopItemsConfig base.
 */
using UnityEngine;

namespace Zalvevex.Purchases
{
    [CreateAssetMenu(menuName = "Purchases/Configs/Permanent Shop Items Config")]
    public class PermanentShopItemsConfig : ShopItemsConfig<PermanentShopItem>
    {

    }
}
