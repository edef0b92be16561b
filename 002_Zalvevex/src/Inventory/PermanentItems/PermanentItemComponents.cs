/*
 * Meta components. One marks an entity as owning a permanent item and is indexed by item; the
 * other registers a listener for additions.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Inventory.PermanentItems
{
    [Meta]
    public class PermanentItemComponent : IComponent
    {
        [EntityIndex] public PermanentItem value;
    }

    [Meta]
    public class PermanentItemsListenerComponent : IComponent
    {
        public IPermanentItemsListener listener;
    }
}
