/*
 * Restores owned permanent items at startup. It reads a JSON list of item names stored under
 * "tbs.meta.permanentItems", resolves each name against the injected config, and creates one meta
 * entity per match.
 */
using Entitas;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Inventory.PermanentItems
{
    public class InitPermanentItemsSystem : IInitializeSystem
    {
        readonly Contexts _contexts;

        [Inject] readonly IStorageService _storageService;
        [Inject] readonly PermanentItemsConfig _permanentItemsConfig;

        public InitPermanentItemsSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            var json = _storageService.GetString("tbs.meta.permanentItems", null);

            // No saved data means nothing has been owned yet, so the meta context stays empty.
            if (json == null)
            {
                return;
            }

            var itemsContainer = JsonUtility.FromJson<PermanentItemsNamesContainer>(json);

            if (itemsContainer == null)
            {
                return;
            }

            foreach (var name in itemsContainer.itemNames)
            {
                var item = _permanentItemsConfig.GetItem(name);

                // Names missing from the config are skipped instead of stopping the whole load.
                if (item == null)
                {
                    continue;
                }

                var entity = _contexts.meta.CreateEntity();
                entity.AddPermanentItem(item);
            }
        }
    }
}
