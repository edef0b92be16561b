/*
 * Stores the names of every owned permanent item whenever a permanent item component is added,
 * then sets the meta context's save-request flag. It writes under the same key the init system
 * reads at startup.
 */
using Entitas;
using System.Collections.Generic;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Inventory.PermanentItems
{
    public class SavePermanentItemsSystem : ReactiveSystem<MetaEntity>
    {
        private readonly Contexts _contexts;

        IGroup<MetaEntity> _permanentItemsGroup;

        [Inject] readonly IStorageService _storageService;

        public SavePermanentItemsSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;

            // The whole group is serialized, not only the collected entities, so each save
            // rewrites the complete owned list.
            _permanentItemsGroup = _contexts.meta.GetGroup(MetaMatcher.PermanentItem);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.PermanentItem);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasPermanentItem;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            _storageService.SetString("tbs.meta.permanentItems", JsonUtility.ToJson(new PermanentItemsNamesContainer(_permanentItemsGroup.GetEntities())));
            // Raised after the new JSON is written, so anything reacting to the flag finds the
            // updated value.
            _contexts.meta.flagSaveRequest = true;
        }
    }
}
