/*
 * Config asset of currency shop items. GetInApps hands back the inherited items list itself, not a
 * copy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Zalvevex.Purchases
{
    [CreateAssetMenu(menuName = "Purchases/Configs/Currency Shop Items Config")]
    public class CurrencyShopItemsConfig : ShopItemsConfig<CurrencyShopItem>
    {
        public List<CurrencyShopItem> GetInApps()
        {
            return items;
        }
    }
}
