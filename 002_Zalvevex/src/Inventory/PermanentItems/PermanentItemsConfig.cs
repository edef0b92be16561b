/*
 * Editor-filled list of permanent item assets, searchable by exact runtime type or by asset name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Inventory.PermanentItems
{
    [CreateAssetMenu(menuName = "Inventory/Permanent Items/Permanent Items Config")]
    public class PermanentItemsConfig : ScriptableObject
    {
        public List<PermanentItem> permanentItems;

        public T GetItem<T>() where T : PermanentItem
        {
            // Only the exact type matches, so subclasses of T are not found. Returns null when
            // nothing matches.
            return (T)permanentItems.Find(item => item.GetType() == typeof(T));
        }

        public PermanentItem GetItem(string name)
        {
            return permanentItems.Find(item => item.name == name);
        }
    }
}
