/*
 * Permanent item asset with no data; its type alone identifies it.
 */
using UnityEngine;

namespace Zalvevex.Inventory.PermanentItems
{
    [CreateAssetMenu(menuName = "Inventory/Permanent Items/Items/Free Revive")]
    public class FreeReviveItem : PermanentItem
    {
    }
}
