/*
 * Permanent item asset that defines a pull range and pull speed, both set in the editor.
 */
using UnityEngine;

namespace Zalvevex.Inventory.PermanentItems
{
    [CreateAssetMenu(menuName = "Inventory/Permanent Items/Items/Magnet")]
    public class MagnetItem : PermanentItem
    {
        public float range;
        public float pullSpeed;
    }
}
