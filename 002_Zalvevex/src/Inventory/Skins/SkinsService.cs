/*
 * Central skin logic over the meta, core and requests contexts. Changes are not applied directly:
 * unlocking, gaining experience and changing skins each create a requests entity for the skin
 * systems to process later. Queries mostly read a cached group of meta entities that carry
 * unlocked skin, experience and level together. Random unlocks draw from configured skins not
 * excluded from the gacha, weighted by rarity, with the total weight cached once at injection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Zalvevex.Common;
using Zalvevex.Effect.Perk;
using Zalvevex.Purchases;
using UnityEngine;
using Zenject;

namespace Zalvevex.Inventory.Skins
{
    public class SkinsService
    {
        [Inject] private readonly Contexts _contexts;
        [Inject] private readonly List<Rarity> _rarityData;
        [Inject] private readonly LocalizationService _localizationService;
        [Inject] private readonly SkinConfig _skinConfig;

        /// <summary>
        /// Skins that can be picked by random draws; filled during injection.
        /// </summary>
        private List<PlayerSkin> _drawableSkins = null;
        /// <summary>
        /// Sum of the drawable skins' rarity weights; this is the upper bound of the roll in
        /// DrawSkin.
        /// </summary>
        private float _totalSkinsWeight = 0;

        /// <summary>
        /// Only entities with all three components count here, while UnlockedSkinsCount uses a
        /// looser group that needs only the unlocked-skin component.
        /// </summary>
        private IGroup<MetaEntity> _unlockedSkinsGroup;

        /// <summary>
        /// Runs after field injection, so _contexts exists when the group is built. An empty
        /// drawable list makes CacheSkinsTotalWeight throw, which fails injection.
        /// </summary>
        [Inject]
        private void Inject(SkinConfig skinConfig)
        {
            _drawableSkins = skinConfig.skins.Where(x => !x.dontDrawInGacha).ToList();

            CacheSkinsTotalWeight();

            _unlockedSkinsGroup = _contexts.meta.GetGroup(
                MetaMatcher.AllOf(MetaMatcher.UnlockedSkin, MetaMatcher.SkinExperience, MetaMatcher.SkinLevel));
        }


        /// <summary>
        /// A skin not yet unlocked gets an unlock request. An unlocked skin gets one experience
        /// point through a request, unless HasMaxLevelAndExp says it is fully progressed, in which
        /// case nothing happens. The pending request has no unlocked-skin component, so two calls
        /// before the unlock system runs queue two unlock requests.
        /// </summary>
        public void UnlockSkin(PlayerSkin skin)
        {
            var entity = GetUnlockedSkinEntity(skin);
            if (entity == null)
            {
                var request = _contexts.requests.CreateEntity();
                request.AddUnlockSkinRequest(skin);
            }
            else if (!HasMaxLevelAndExp(entity))
            {
                IncreaseSkinExperience(skin, 1);
            }
        }

        /// <summary>
        /// Only queues the request; level and experience change once the experience and level-up
        /// systems run.
        /// </summary>
        public void IncreaseSkinExperience(PlayerSkin skin, int amount)
        {
            var request = _contexts.requests.CreateEntity();
            request.AddIncreaseSkinExperienceRequest(skin, amount);
        }

        /// <summary>
        /// Queued; the analytics logger and ChangeSkinSystem react to this request.
        /// </summary>
        public void ChangeSkin(PlayerSkin skin, int skinLevel)
        {
            _contexts.requests.CreateEntity().AddChangeSkinRequest(skin, skinLevel);
        }

        /// <summary>
        /// Compares by rarity asset name; shop items that are not skins never match.
        /// </summary>
        public bool MachesRarity(ShopItem shopItem, string target)
        {
            if (shopItem.item is SkinItem)
            {
                var rarity = ((SkinItem) shopItem.item).skin.rarity;
                return rarity.name == target;
            }

            return false;
        }

        /// <summary>
        /// Counts every entity with the unlocked-skin component, including any that lack experience
        /// or level.
        /// </summary>
        public int UnlockedSkinsCount()
        {
            return _contexts.meta.GetGroup(MetaMatcher.UnlockedSkin).count;
        }

        /// <summary>
        /// Treats each level as one owned variant and adds up levels. Example: skins at levels 1
        /// and 3 give 4.
        /// </summary>
        public int UnlockedSkinsVariantsCount()
        {
            int count = 0;

            foreach (var unlockedSkinEntity in _unlockedSkinsGroup)
            {
                count += unlockedSkinEntity.skinLevel.value;
            }

            return count;
        }

        /// <summary>
        /// Uses the looser unlocked-skin group and matches rarity by asset name.
        /// </summary>
        public int UnlockedSkinsCount(string rarity)
        {
            var unlockedSkins = _contexts.meta.GetGroup(MetaMatcher.UnlockedSkin);
            var list = unlockedSkins.GetEntities().ToList();

            return list.FindAll(e => e.unlockedSkin.skin.rarity.name == rarity).Count;
        }

        /// <summary>
        /// Shop items that are not skins always count as unlocked. Skin items are matched by
        /// reference against each unlocked-skin entity.
        /// </summary>
        public bool IsUnlocked(ShopItem shopItem)
        {
            if (shopItem.item is SkinItem)
            {
                var unlockedSkins = _contexts.meta.GetGroup(MetaMatcher.UnlockedSkin);

                var entities = unlockedSkins.GetEntities();
                foreach (var entity in entities)
                {
                    var shopSkin = ((SkinItem) shopItem.item).skin;
                    if (entity.unlockedSkin.skin == shopSkin)
                    {
                        return true;
                    }
                }
            }
            else
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Uses the stricter cached group, so it can differ from IsUnlocked(ShopItem) for entities
        /// missing experience or level.
        /// </summary>
        public bool IsUnlocked(PlayerSkin skin)
        {
            foreach (var entity in _unlockedSkinsGroup)
            {
                if (entity.unlockedSkin.skin == skin)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Requires the core player entity to carry an equipped-skin component.
        /// </summary>
        public bool IsEquiped(PlayerSkin skin)
        {
            return skin == _contexts.core.playerEntity.currentEquippedSkin.value;
        }

        public PlayerSkin GetEquiped()
        {
            return _contexts.core.playerEntity.currentEquippedSkin.value;
        }

        /// <summary>
        /// isNew tells whether the drawn skin was locked before the draw. With avoidDuplicates,
        /// draws repeat until a locked skin appears. If every drawable skin is already unlocked,
        /// the flag is cleared so the loop stops after one draw. The result then goes through
        /// UnlockSkin, so a duplicate becomes experience.
        /// </summary>
        public PlayerSkin UnlockRandomSkin(out bool isNew, bool avoidDuplicates = false)
        {
            if (avoidDuplicates && _drawableSkins.TrueForAll(IsUnlocked))
            {
                avoidDuplicates = false;
            }

            PlayerSkin skin;

            do
            {
                skin = DrawSkin(_drawableSkins);
                isNew = IsUnlocked(skin) == false;
            } while (avoidDuplicates && !isNew);

            UnlockSkin(skin);

            return skin;
        }

        /// <summary>
        /// Returns the rarity entry whose config is the skin's rarity asset, or null if there is
        /// none.
        /// </summary>
        public Rarity GetRarityMap(PlayerSkin skin)
        {
            return _rarityData.Find(r => r.config == skin.rarity);
        }

        /// <summary>
        /// Roulette selection: a roll in [0, total] walks down the list, losing each skin's weight
        /// until it fits within one. Example: weights 10 and 30 give a total of 40; a roll of 25
        /// exceeds 10, drops to 15, and picks the second skin.
        /// </summary>
        private PlayerSkin DrawSkin(List<PlayerSkin> skins)
        {
            var randomWeight = UnityEngine.Random.Range(0, _totalSkinsWeight);
            PlayerSkin result = null;

            foreach (var skin in skins)
            {
                if (randomWeight <= skin.rarity.weight)
                {
                    result = skin;
                    break;
                }

                randomWeight -= skin.rarity.weight;
            }

            return result;
        }

        /// <summary>
        /// Throws on an empty drawable list, so DrawSkin never runs with a total weight of zero.
        /// </summary>
        private void CacheSkinsTotalWeight()
        {
            if (_drawableSkins.Count == 0)
            {
                throw new Exception("Skins config is empty!");
            }

            _totalSkinsWeight = 0;

            for (var i = 0; i < _drawableSkins.Count; i++)
            {
                _totalSkinsWeight += _drawableSkins[i].rarity.weight;
            }
        }

        public string GetLocalizedSkinName(PlayerSkin skin)
        {
            return _localizationService.GetLocalizedText(skin.name);
        }

        /// <summary>
        /// The description key is the skin asset name with "_desc" appended.
        /// </summary>
        public string GetLocalizedDescription(PlayerSkin skin)
        {
            return _localizationService.GetLocalizedText(skin.name + "_desc");
        }

        /// <summary>
        /// Puts dashes around the localized rarity name, so X becomes -X-.
        /// </summary>
        public string GetLocalizedRarity(Rarity rarity)
        {
            return $"-{_localizationService.GetLocalizedText(rarity.config.name)}-";
        }

        public string GetSkinExpString(MetaEntity unlockedSkinEntity)
        {
            return string.Empty;
        }

        public int GetNextLevelExp(MetaEntity unlockedSkinEntity)
        {
            return GetNextLevelExp(unlockedSkinEntity.unlockedSkin.skin, unlockedSkinEntity.skinLevel.value);
        }

        /// <summary>
        /// Entry skinLevel of expRequiredForLevels is the experience needed for the next level, and
        /// past the end of the array the result is 1. Example: with {5, 10}, level 1 gives 10 and
        /// level 2 gives 1.
        /// </summary>
        public int GetNextLevelExp(PlayerSkin skin, int skinLevel)
        {
            var expRequiredForLevels = skin.expRequiredForLevels;

            return skinLevel < expRequiredForLevels.Length ? expRequiredForLevels[skinLevel] : 1;
        }

        /// <summary>
        /// Max level is reached when the level equals or exceeds the length of
        /// expRequiredForLevels, so two entries mean a max of level 2. A missing entity, component,
        /// skin or table is logged to Crashlytics and treated as not max.
        /// </summary>
        public bool IsUnlockedSkinMaxLevel(MetaEntity unlockedSkinEntity)
        {
            if (unlockedSkinEntity == null)
            {
                Fabric.Crashlytics.Crashlytics.Log("UnlockedSkinEntity is null in IsUnlockedSkinMaxLevel!");
                return false;
            }

            if (!unlockedSkinEntity.hasSkinLevel)
            {
                Fabric.Crashlytics.Crashlytics.Log("UnlockedSkinEntity doesn't have skinLevel!");
                return false;
            }

            if (!unlockedSkinEntity.hasSkinLevel)
            {
                Fabric.Crashlytics.Crashlytics.Log("UnlockedSkinEntity doesn't have skinLevel!");
                return false;
            }

            if (!unlockedSkinEntity.hasUnlockedSkin)
            {
                Fabric.Crashlytics.Crashlytics.Log("UnlockedSkinEntity doesn't have unlockedSkin!");
                return false;
            }

            if (unlockedSkinEntity.unlockedSkin.skin == null)
            {
                Fabric.Crashlytics.Crashlytics.Log("UnlockedSkinEntity unlockedSkinEntity.unlockedSkin.skin is null!");
                return false;
            }

            if (unlockedSkinEntity.unlockedSkin.skin.expRequiredForLevels == null)
            {
                Fabric.Crashlytics.Crashlytics.Log("UnlockedSkinEntity unlockedSkinEntity.unlockedSkin.skin.expRequiredForLevels is null!");
                return false;
            }

            return unlockedSkinEntity.skinLevel.value >=
                   unlockedSkinEntity.unlockedSkin.skin.expRequiredForLevels.Length;
        }

        /// <summary>
        /// At max level, 1 or more experience marks the skin as fully progressed, matching the 1
        /// that GetNextLevelExp returns past the last level.
        /// </summary>
        public bool HasMaxLevelAndExp(MetaEntity unlockedSkinEntity)
        {
            return IsUnlockedSkinMaxLevel(unlockedSkinEntity) &&
                   unlockedSkinEntity.skinExperience.value >= 1;
        }

        public bool IsUnlockedSkinMaxLevel(PlayerSkin skin)
        {
            var entity = GetUnlockedSkinEntity(skin);
            if (entity == null)
            {
                return false;
            }
            else
            {
                return IsUnlockedSkinMaxLevel(entity);
            }
        }

        /// <summary>
        /// Returns -1 when the skin is not in the cached unlocked group.
        /// </summary>
        public int GetUnlockedSkinLevel(PlayerSkin playerSkin)
        {
            var entity = GetUnlockedSkinEntity(playerSkin);
            if (entity == null)
            {
                return -1;
            }
            else
            {
                return entity.skinLevel.value;
            }
        }

        /// <summary>
        /// Linear scan of the cached group by skin reference; returns null when the skin is not
        /// unlocked.
        /// </summary>
        public MetaEntity GetUnlockedSkinEntity(PlayerSkin playerSkin)
        {
            foreach (var entity in _unlockedSkinsGroup)
            {
                if (entity.unlockedSkin.skin == playerSkin)
                {
                    return entity;
                }
            }

            return null;
        }

        /// <summary>
        /// Levels start at 1 and levelsMaterials starts at 0, so level 1 uses element 0. Level 0 or
        /// -1 would be out of range.
        /// </summary>
        public Material GetSkinLevelMaterial(PlayerSkin skin, int level)
        {
            return skin.levelsMaterials[level - 1];
        }

        /// <summary>
        /// Only the exact max level, equal to the table length, gets maxLevelSkinPerks. Every other
        /// level, including -1 for a locked skin, gets the regular perks.
        /// </summary>
        public List<PerkConfig> GetSkinLevelPerks(PlayerSkin skin, int level)
        {
            return level == skin.expRequiredForLevels.Length ? skin.maxLevelSkinPerks : skin.skinPerks;
        }

        /// <summary>
        /// A locked skin passes -1 here and so receives the regular perks.
        /// </summary>
        public List<PerkConfig> GetUnlockedSkinPerks(PlayerSkin playerSkin)
        {
            return GetSkinLevelPerks(playerSkin, GetUnlockedSkinLevel(playerSkin));
        }

        /// <summary>
        /// Counts every possible variant: one for each entry in each skin's expRequiredForLevels,
        /// which is also that skin's max level. Matches UnlockedSkinsVariantsCount when all skins
        /// are maxed.
        /// </summary>
        public int TotalSkinsCount()
        {
            int total = 0;
            foreach (var skin in _skinConfig.skins)
            {
                total += skin.expRequiredForLevels.Length;
            }
            return total;
        }
    }
}
