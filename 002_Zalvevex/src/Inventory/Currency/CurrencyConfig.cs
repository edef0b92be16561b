using Zalvevex.Inventory.PermanentItems;
using UnityEngine;

namespace Zalvevex.Inventory.Currency
{
    [CreateAssetMenu(menuName = "Config/Currency Config")]
    public class CurrencyConfig : ScriptableObject
    {
        /// <summary>
        /// The permanent item that multiplies collected coins (the ring of wealth).
        /// </summary>
        public CoinsMultiplierItem coinsMultiplierItem;
    }
}
