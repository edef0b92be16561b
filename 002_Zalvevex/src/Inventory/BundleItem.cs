/*
 * Item made of other items: receiving the bundle calls Receive on each contained item in list
 * order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Inventory
{
    [CreateAssetMenu(menuName = "Inventory/Bundle Item")]
    public class BundleItem : Item
    {
        public List<Item> items;

        public override void Receive()
        {
            foreach (var item in items)
            {
                item.Receive();
            }
        }
    }
}
