/*
 * Permanent item asset that holds an experience bonus amount set in the editor.
 */
using UnityEngine;

namespace Zalvevex.Inventory.PermanentItems
{
    [CreateAssetMenu(menuName = "Inventory/Permanent Items/Items/Experience Bonus")]
    public class ExperienceBonusItem : PermanentItem
    {
        public float bonus;
    }
}
