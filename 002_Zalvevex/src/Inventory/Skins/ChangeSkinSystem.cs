using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Inventory.Skins
{
    /// <summary>
    /// Applies change-skin requests from the requests context. The first request in a batch becomes
    /// the player entity's current equipped skin and level, and every entity in the core SkinView
    /// group is told to redraw. Every request in the batch is flagged for destruction.
    /// </summary>
    public class ChangeSkinSystem : ReactiveSystem<RequestsEntity>
    {
        private readonly Contexts _contexts;
        [Inject] private readonly SkinConfig _skinConfig;
        private IGroup<CoreEntity> _skinViews;
        public ChangeSkinSystem(Contexts contexts) : base(contexts.requests)
        {
            _contexts = contexts;
            // The group is fetched once and stays live, so skin views added to the core context
            // later, such as each EquipSkinLevelButton in its Awake, are still notified.
            _skinViews = _contexts.core.GetGroup(CoreMatcher.SkinView);
        }

        protected override ICollector<RequestsEntity> GetTrigger(IContext<RequestsEntity> context)
        {
            return context.CreateCollector(RequestsMatcher.ChangeSkinRequest);
        }

        protected override bool Filter(RequestsEntity entity)
        {
            return entity.hasChangeSkinRequest;
        }

        protected override void Execute(List<RequestsEntity> entities)
        {
            // Only the first request of a batch is applied; the others are flagged as well.
            ChangeSkin(entities[0]);
            foreach (var e in entities)
            {
                e.flagDestroy = true;
            }
        }

        void ChangeSkin(RequestsEntity request)
        {
            var skin = request.changeSkinRequest.skin;
            var skinLevel = request.changeSkinRequest.level;
            // The equipped skin is replaced before the views are notified, so views that read
            // currentEquippedSkin while redrawing already see the new value.
            _contexts.core.playerEntity.ReplaceCurrentEquippedSkin(skin, skinLevel);
            NotifySkinViews(skin, skinLevel);
            request.flagDestroy = true;
        }

        private void NotifySkinViews(PlayerSkin newSkin, int skinLevel)
        {
            foreach (var skinView in _skinViews)
            {
                // Each view gets both the skin and the level; EquipSkinLevelButton ignores them
                // and refreshes from its swiper's current selection instead.
                skinView.skinView.instance.ChangeSkin(newSkin, skinLevel);
            }
        }
    }
}
