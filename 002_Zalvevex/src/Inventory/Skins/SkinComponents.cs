/*
 * Entitas skin components across three contexts. Meta holds unlocked skins with their experience
 * and level plus a unique cache. Core holds the equipped skin. Requests carries one-shot unlock,
 * experience, change and equip requests.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Zalvevex;
using Zalvevex.Common;

namespace Zalvevex.Inventory.Skins
{
    [Meta, Unique]
    public class UnlockedSkinCacheComponent : IComponent
    {
        public HashSet<int> value;
    }

    [Meta]
    public class UnlockedSkinComponent : IComponent
    {
        public PlayerSkin skin;
    }

    [Meta]
    public class SkinExperienceComponent : IComponent
    {
        /// <summary>
        /// Stored as SecureInt; SkinProgressInfo turns these into plain ints when saving.
        /// </summary>
        public SecureInt value;
    }

    [Meta]
    public class SkinLevelComponent : IComponent
    {
        public SecureInt value;
    }

    [Core]
    public class CurrentEquippedSkinComponent : IComponent
    {
        public PlayerSkin value;
        /// <summary>
        /// Level of the equipped skin, kept next to the skin itself.
        /// </summary>
        public int level;

    }

    [Meta]
    public class NewUnlockedSkinListenerComponent : IComponent
    {
        public INewUnlockedSkinListener listener;
    }

    [Requests]
    public class UnlockSkinRequestComponent : IComponent
    {
        public PlayerSkin value;
    }

    [Requests]
    public class IncreaseSkinExperienceRequestComponent : IComponent
    {
        public PlayerSkin skin;
        /// <summary>
        /// Experience to add; SkinsService.UnlockSkin queues 1 for a duplicate unlock.
        /// </summary>
        public int amount;
    }

    [Requests]
    public class ChangeSkinRequestComponent : IComponent
    {
        public PlayerSkin skin;
        /// <summary>
        /// Level to equip together with the skin, as passed to SkinsService.ChangeSkin.
        /// </summary>
        public int level;
    }

    [Requests]
    public class EquipSkinRequestComponent : IComponent
    {
        public PlayerSkin value;
    }
}
