/*
 * Base asset for items kept for good. Receiving one adds a meta entity that holds it, and
 * ownership is found through the entity index on that component.
 */
using Entitas;
using System.Linq;
using UnityEngine;
using Zenject;

namespace Zalvevex.Inventory.PermanentItems
{
    public abstract class PermanentItem : Item
    {
        [Inject] protected readonly Contexts _contexts;

        public override void Receive()
        {
            var entity = _contexts.meta.CreateEntity();
            entity.AddPermanentItem(this);
        }

        public bool IsOwned()
        {
            var items = _contexts.meta.GetEntitiesWithPermanentItem(this);

            // The index lookup may return null or an empty set; either case means the item is not
            // owned.
            return items != null && items.FirstOrDefault(entity => entity.permanentItem.value == this) != null;
        }
    }
}
