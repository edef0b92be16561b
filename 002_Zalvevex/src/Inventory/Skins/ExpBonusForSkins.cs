/*
 * One bonus tier: the experience bonus granted once enough skin variants are owned.
 */
using System;

namespace Zalvevex.Inventory.Skins
{
    [Serializable]
    public class ExpBonusForSkins
    {
        public int skinsRequired;
        public float expBonus;
    }
}
