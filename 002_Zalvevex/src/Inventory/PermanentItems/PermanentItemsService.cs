/*
 * Answers whether a permanent item is owned by scanning a live group of meta entities that hold
 * permanent item components.
 */
using Entitas;
using Zenject;

namespace Zalvevex.Inventory.PermanentItems
{
    public class PermanentItemsService
    {
        [Inject] Contexts _contexts;

        IGroup<MetaEntity> _items;

        /// <summary>
        /// Runs after field injection, so _contexts is already set when the group is built.
        /// </summary>
        [Inject]
        public void Init()
        {
            _items = _contexts.meta.GetGroup(MetaMatcher.PermanentItem);
        }

        public bool IsItemOwned(PermanentItem item)
        {
            foreach (var itemEntity in _items)
            {
                if (itemEntity.permanentItem.value == item)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
