/*
 * Serializable snapshot of owned permanent items, stored as asset names for JSON storage.
 */
using System;
using System.Collections.Generic;

namespace Zalvevex.Inventory.PermanentItems
{
    [Serializable]
    public class PermanentItemsNamesContainer
    {
        public List<string> itemNames;

        public PermanentItemsNamesContainer(MetaEntity[] entities)
        {
            itemNames = new List<string>();
            // Names keep the entity order given; duplicate items give duplicate names.
            foreach (var entity in entities)
            {
                itemNames.Add(entity.permanentItem.value.name);
            }
        }
    }
}
