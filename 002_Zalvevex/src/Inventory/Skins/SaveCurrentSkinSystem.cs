/*
 * Saves the equipped skin's name and level to storage when a change-skin request is collected,
 * then sets the meta save-request flag. Like ChangeSkinSystem it uses only the first request of
 * the batch, so the saved skin matches the one applied. It leaves request destruction to
 * ChangeSkinSystem.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Inventory.Skins
{
    public class SaveCurrentSkinSystem : ReactiveSystem<RequestsEntity>
    {
        [Inject] private readonly IStorageService _storage;
        private Contexts _contexts;
        public SaveCurrentSkinSystem(Contexts contexts) : base(contexts.requests)
        {
            _contexts = contexts;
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
            SaveSkin(entities[0]);
        }

        void SaveSkin(RequestsEntity request)
        {
            var skin = request.changeSkinRequest.skin;
            _storage.SetString("tbs.meta.currentSkin", skin.name);
            // These keys are read back by InitCurrentSkinSystem at startup, which falls back to
            // the default skin at level 1 when the stored skin is not unlocked.
            _storage.SetInt("tbs.meta.currentSkinLevel", request.changeSkinRequest.level);
            // The flag is set after both keys are written, so a save triggered by it includes the
            // name and the level.
            _contexts.meta.flagSaveRequest = true;
        }
    }
}
