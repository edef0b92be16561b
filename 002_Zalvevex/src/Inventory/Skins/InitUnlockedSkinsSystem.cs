/*
 * Creates the meta entities for unlocked skins at startup from the JSON progress list in storage.
 * Each saved entry gives one entity with its skin, experience and level. When the key is missing
 * or the list is null or empty, only the default skin is created, with 0 experience at level 1.
 * SaveUnlockedSkinSystem writes the same key in the same shape.
 */
using Entitas;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Inventory.Skins
{
    public class InitUnlockedSkinsSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;
        [Inject] private readonly IStorageService _storage;
        [Inject] private readonly PlayerConfig _playerConfig;
        [Inject] private readonly SkinConfig _skinConfig;

        public InitUnlockedSkinsSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            InitUnlockedSkins();
        }

        private void InitUnlockedSkins()
        {
            var skinsProgressList = _storage.HasKey("tbs.meta.unlockedSkinsProgress") ? 
                JsonUtility.FromJson<SkinsProgressList>(_storage.GetString("tbs.meta.unlockedSkinsProgress")) : null;
            
            // A stored list that is present but empty is handled like a first run, so the default
            // skin is unlocked again.
            if (skinsProgressList != null && skinsProgressList.list != null && skinsProgressList.list.Count > 0)
            {
                foreach (var info in skinsProgressList.list)
                {
                    // The saved config name is looked up in SkinConfig, and the entity gets
                    // whatever skin that lookup returns.
                    var skin = _skinConfig.GetSkin(info.skinConfigName);
                    var entity = _contexts.meta.CreateEntity();
                    entity.AddUnlockedSkin(skin);
                    entity.AddSkinExperience(new SecureInt(info.experience));
                    entity.AddSkinLevel(new SecureInt(info.level));
                }
            }
            else
            {
                var entity = _contexts.meta.CreateEntity();
                entity.AddUnlockedSkin(_playerConfig.defaultSkin);
                entity.AddSkinExperience(new SecureInt(0));
                entity.AddSkinLevel(new SecureInt(1));
            }
        }
    }
}
