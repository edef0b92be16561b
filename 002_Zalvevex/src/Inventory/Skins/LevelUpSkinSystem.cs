/*
 * Raises a skin's level when its experience reaches the next threshold. It reacts to meta entities
 * that have unlocked skin, level and experience, skips skins that SkinsService reports at max
 * level, and compares experience with expRequiredForLevels indexed by the current level. On a
 * level-up the threshold is subtracted, so the leftover experience carries into the new level.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Inventory.Skins
{
    public class LevelUpSkinSystem : ReactiveSystem<MetaEntity>
    {
        [Inject] private readonly SkinsService _skinsService;
        
        public LevelUpSkinSystem(Contexts contexts) : base(contexts.meta)
        {
            
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.AllOf(MetaMatcher.UnlockedSkin, MetaMatcher.SkinLevel,
                MetaMatcher.SkinExperience));
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasUnlockedSkin && entity.hasSkinLevel && entity.hasSkinExperience;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (var entity in entities)
            {
                CheckSkinToLevelUp(entity);
            }
        }

        private void CheckSkinToLevelUp(MetaEntity entity)
        {
            if (_skinsService.IsUnlockedSkinMaxLevel(entity))
            {
                return;
            }
            
            var skin = entity.unlockedSkin.skin;
            // The current level is used directly as the index of the next threshold. For example,
            // at level 1 with thresholds [0, 50, 100], index 1 gives 50.
            int nextLevelExp = skin.expRequiredForLevels[entity.skinLevel.value];

            if (entity.skinExperience.value >= nextLevelExp)
            {
                // At most one level is gained per entity in each Execute call.
                IncreaseSkinLevel(entity, nextLevelExp);
            }
        }

        private static void IncreaseSkinLevel(MetaEntity entity, int nextLevelExp)
        {
            entity.ReplaceSkinLevel(new SecureInt(entity.skinLevel.value + 1));
            // Continuing the example, 70 experience at level 1 becomes level 2 with 20 experience,
            // since 70 - 50 = 20.
            entity.ReplaceSkinExperience(new SecureInt(entity.skinExperience.value - nextLevelExp));
        }
    }
}
