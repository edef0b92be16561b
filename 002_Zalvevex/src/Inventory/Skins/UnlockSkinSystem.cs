/*
 * Turns each unlock-skin request into a new meta entity for that skin, starting at level 1 with 0
 * experience, and flags the request for destruction. Creating the entity starts LevelUpSkinSystem,
 * SaveUnlockedSkinSystem and UpdateSkinViewSystem, which all react to the same three components.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;


namespace Zalvevex.Inventory.Skins
{
    public class UnlockSkinSystem : ReactiveSystem<RequestsEntity>
    {
        private Contexts _contexts;
        public UnlockSkinSystem(Contexts contexts) : base(contexts.requests)
        {
            _contexts = contexts;
        }

        protected override ICollector<RequestsEntity> GetTrigger(IContext<RequestsEntity> context)
        {
            return context.CreateCollector(RequestsMatcher.UnlockSkinRequest);
        }

        protected override bool Filter(RequestsEntity entity)
        {
            return entity.hasUnlockSkinRequest;
        }

        protected override void Execute(List<RequestsEntity> entities)
        {
            foreach (var request in entities)
            {
                // No existing entity is checked, so a request for a skin that is already unlocked
                // adds a second entity for it.
                var unlockedSkin = _contexts.meta.CreateEntity();
                unlockedSkin.AddUnlockedSkin(request.unlockSkinRequest.value);
                unlockedSkin.AddSkinExperience(new SecureInt(0));
                unlockedSkin.AddSkinLevel(new SecureInt(1));
                request.flagDestroy = true;
            }
        }
    }
}
