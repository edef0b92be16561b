/*
 * Carries skin progress changes from the meta context to the UI. Each collected meta entity with
 * unlocked skin, experience and level makes every SkinView entity in the UI context redraw that
 * skin. With several changed skins, each view gets one UpdateView call per skin.
 */
using System.Collections.Generic;
using Entitas;


namespace Zalvevex.Inventory.Skins
{
    public class UpdateSkinViewSystem : ReactiveSystem<MetaEntity>
    {
        private readonly Contexts _contexts;
        private readonly IGroup<UiEntity> _skinElements;
        
        public UpdateSkinViewSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
            _skinElements = _contexts.ui.GetGroup(UiMatcher.SkinView);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            // Adding these components, for example by UnlockSkinSystem or InitUnlockedSkinsSystem,
            // counts as a change and makes the views redraw.
            return context.CreateCollector(MetaMatcher.AllOf(MetaMatcher.UnlockedSkin, MetaMatcher.SkinExperience, MetaMatcher.SkinLevel));
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasUnlockedSkin && entity.hasSkinExperience && entity.hasSkinLevel;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (var entity in entities)
            {
                UpdateView(entity.unlockedSkin.skin);
            }
        }

        private void UpdateView(PlayerSkin skin)
        {
            foreach (var skinElement in _skinElements)
            {
                skinElement.skinView.instance.UpdateView(skin);
            }
        }
    }
}
