/*
 * Writes the progress of every unlocked skin to storage as JSON whenever any meta entity with
 * unlocked skin, level and experience is collected. The collected entities only trigger the save:
 * the full group is read each time, so one change rewrites all entries. InitUnlockedSkinsSystem
 * reads the same key back at startup.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Inventory.Skins
{
    public class SaveUnlockedSkinSystem : ReactiveSystem<MetaEntity>
    {
        /// <summary>
        /// A reused buffer, cleared at the start of each save; 20 is only its starting capacity,
        /// and it can grow.
        /// </summary>
        private List<SkinProgressInfo> _skinProgressInfoBuffer;
        private Contexts _contexts;
        private IGroup<MetaEntity> _unlockedSkins;
        [Inject] private IStorageService _storageService;

        public SaveUnlockedSkinSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
            _skinProgressInfoBuffer = new List<SkinProgressInfo>(20);
            // This group needs the same three components as the trigger, so every collected entity
            // also appears in the saved list.
            _unlockedSkins = _contexts.meta.GetGroup(
                MetaMatcher.AllOf(
                    MetaMatcher.UnlockedSkin, 
                    MetaMatcher.SkinExperience, 
                    MetaMatcher.SkinLevel
                ));
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.AllOf(
                MetaMatcher.UnlockedSkin, MetaMatcher.SkinLevel, MetaMatcher.SkinExperience));
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasUnlockedSkin && entity.hasSkinExperience && entity.hasSkinLevel;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            SaveSkins();
        }

        private void SaveSkins()
        {
            _skinProgressInfoBuffer.Clear();
            foreach (var e in _unlockedSkins)
            {
                _skinProgressInfoBuffer.Add(
                    new SkinProgressInfo(e.unlockedSkin.skin.name, e.skinLevel.value, e.skinExperience.value));
            }
            _storageService.SetString("tbs.meta.unlockedSkinsProgress", JsonUtility.ToJson(new SkinsProgressList(_skinProgressInfoBuffer)));
            // The storage value is set before the save flag, so a save triggered by the flag
            // includes the new JSON.
            _contexts.meta.flagSaveRequest = true;
        }
    }
}
