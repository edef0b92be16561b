/*
 * Skin assets and the collection of all skins. PlayerSkin holds a skin's rarity, prefab, per-level
 * materials, experience table, perks and sounds. SkinConfig looks skins up by name, orders them by
 * rarity weight, and picks the experience bonus earned for owned skin variants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalvevex.Effect.Perk;
using Zalvevex.Inventory.Skins;
using Zalvevex.Sound;
using UnityEngine;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Skin/Skin")]
    public class PlayerSkin : ScriptableObject
    {
        public Rarities.RarityConfig rarity;
        public GameObject prefab;
        public Material[] levelsMaterials; // 1st material means level 1
        /// <summary>
        /// Its length is the skin's max level; entry n is the experience needed to go from level n
        /// to n+1.
        /// </summary>
        public int[] expRequiredForLevels;
        public int idleId;
        public List<PerkConfig> skinPerks;
        public List<PerkConfig> maxLevelSkinPerks;
        /// <summary>
        /// When set, SkinsService leaves the skin out of random draws.
        /// </summary>
        public bool dontDrawInGacha;

        public CharacterSoundsSetConfig soundSet;
    }

    [CreateAssetMenu(menuName = "Skin/Config")]
    public class SkinConfig : ScriptableObject
    {
        public List<PlayerSkin> skins;
        public List<ExpBonusForSkins> skinsVariantsRequiredForExpBonus;

        public PlayerSkin GetSkin(string name)
        {
            return skins.Find(s => s.name.Equals(name));
        }

        public void SortSkinsByRarity()
        {
            // Highest weight comes first, and ties are ordered by name.
            skins = skins.OrderByDescending(skin => skin.rarity.weight).ThenBy(skin => skin.name).ToList();
        }

        /// <summary>
        /// Picks the largest bonus among tiers whose requirement is met, whatever the tier order.
        /// Example: tiers (5, 0.1) and (10, 0.2) with 7 owned give 0.1; with no tier met the result
        /// is 0.
        /// </summary>
        public float GetExpBonus(int ownedSkins)
        {
            float bonus = 0;

            foreach (var tier in skinsVariantsRequiredForExpBonus)
            {
                if (ownedSkins >= tier.skinsRequired && tier.expBonus > bonus)
                {
                    bonus = tier.expBonus;
                }
            }

            return bonus;
        }
    }
}
