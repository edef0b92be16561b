/*
 * Permanent item asset that holds a coin multiplier value set in the editor.
 */
using UnityEngine;

namespace Zalvevex.Inventory.PermanentItems
{
    [CreateAssetMenu(menuName = "Inventory/Permanent Items/Items/Coins Multiplier")]
    public class CoinsMultiplierItem : PermanentItem
    {
        public float multiplier;
    }
}
