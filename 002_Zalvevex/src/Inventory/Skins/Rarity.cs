using System;
using Zalvevex.Rarities;
using UnityEngine;

namespace Zalvevex.Inventory.Skins
{
    /// <summary>
    /// Maps a rarity to the background drawn behind skins of that rarity.
    /// </summary>
    [Serializable]
    public class Rarity
    {
        public RarityConfig config;
        public Sprite bgSprite;
    }
}
