/*
 * Picks the skin to equip at startup. It starts from the player config's default skin and the
 * stored level, which defaults to 1, then uses the stored skin name when that skin is unlocked. On
 * first run, with no stored skin, it logs unlock and equip analytics events for the default skin
 * and stores its name. The player's skin view is then told to change, and the player entity's
 * equipped skin is replaced with the chosen skin and level.
 */
using Entitas;
using Zalvevex.Common;
using UnityEngine;
using Zenject;
using Random = UnityEngine.Random;

namespace Zalvevex.Inventory.Skins
{
    public class InitCurrentSkinSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;
        [Inject] private readonly IStorageService _storage;
        [Inject] private readonly PlayerConfig _playerConfig;
        [Inject] private readonly SkinsService _skinService;
        [Inject] private readonly SkinConfig _skinConfig;
        [Inject] private readonly AnalyticsService _analyticsService;

        public InitCurrentSkinSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            InitCurrentSkin();
        }

        void InitCurrentSkin()
        {
            
            var currentSkin = _playerConfig.defaultSkin;
            // The stored level is read before the stored skin is checked, so the same level is
            // kept if the stored skin is accepted.
            var skinLevel = _storage.GetInt("tbs.meta.currentSkinLevel", 1);
            if (_storage.HasKey("tbs.meta.currentSkin"))
            {
                var skinName = _storage.GetString("tbs.meta.currentSkin");
                var skin = _skinConfig.GetSkin(skinName);
                // A stored skin that fails IsUnlocked leaves the default skin in place, at level 1,
                // since the stored level belongs to the stored skin.
                if (_skinService.IsUnlocked(skin))
                {
                    currentSkin = skin;
                }
                else
                {
                    skinLevel = 1;
                }
            }
            else
            {
                _analyticsService.LogEvent("skin_unlocked", "skin_id", currentSkin.name);
                _analyticsService.LogEvent("skin_equipped", "skin_id", currentSkin.name);
                // Only the name is written here; the level key stays unset and is read back as 1
                // on the next start.
                _storage.SetString("tbs.meta.currentSkin", currentSkin.name);
            }

            // The view is changed before the equipped skin component is set; both use the same
            // skin and level.
            _contexts.core.playerEntity.skinView.instance.ChangeSkin(currentSkin, skinLevel);
            _contexts.core.playerEntity.ReplaceCurrentEquippedSkin(currentSkin, skinLevel);
        }
    }
}
