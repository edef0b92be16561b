/*
 * Zenject installer asset that binds the rarity map, the skin config and the skins service, then
 * queues every skin asset for injection.
 */
using System.Collections.Generic;
using Zalvevex.Inventory.Skins;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Skin/Installer")]
    public class SkinInstaller : ScriptableObjectInstaller
    {
        public SkinConfig skinConfig;
        public List<Rarity> rarityMap;

        public override void InstallBindings()
        {
            Container.BindInstance(rarityMap).AsSingle();
            // Sorted before binding, so every consumer, including the drawable list in
            // SkinsService, sees rarity order.
            skinConfig.SortSkinsByRarity();
            Container.BindInstance(skinConfig).AsSingle();
            Container.Bind<SkinsService>().AsSingle();

            foreach (var skin in skinConfig.skins)
            {
                Container.QueueForInject(skin);
            }
        }
    }
}
