/*
 * Zenject installer asset that binds the permanent item config and eagerly creates the permanent
 * items service.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex.Inventory.PermanentItems
{
    [CreateAssetMenu(menuName = "Inventory/Permanent Items/Permanent Items Instaler")]
    public class ItemsInstaller : ScriptableObjectInstaller
    {
        public ItemsConfig itemsConfig;
        public PermanentItemsConfig permanentItemsConfig;

        public override void InstallBindings()
        {
            Container.BindInstance(permanentItemsConfig);
            Container.Bind<PermanentItemsService>().AsSingle().NonLazy();

            foreach (var item in itemsConfig.items)
            {
                // Item assets are not built by the container, so they are queued here to have
                // their injected fields filled.
                Container.QueueForInject(item);
            }
        }
    }
}
