/*
 * Adds experience to unlocked skins. Each increase request is matched by skin against every entity
 * in the meta UnlockedSkin group, and each match gets the amount added. The result is clamped to
 * the skin's last experience threshold. Requests are flagged for destruction whether or not any
 * skin matched, so a request for a skin that is not unlocked is dropped.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Inventory.Skins
{
    public class IncreaseSkinExperienceSystem : ReactiveSystem<RequestsEntity>
    {
        
        private Contexts _contexts;
        private IGroup<MetaEntity> _unlockedSkins;
        [Inject] private readonly SkinConfig _skinConfig;
        
        public IncreaseSkinExperienceSystem(Contexts contexts) : base(contexts.requests)
        {
            _contexts = contexts;
            _unlockedSkins = _contexts.meta.GetGroup(MetaMatcher.UnlockedSkin);
        }

        protected override ICollector<RequestsEntity> GetTrigger(IContext<RequestsEntity> context)
        {
            return context.CreateCollector(RequestsMatcher.IncreaseSkinExperienceRequest);
        }

        protected override bool Filter(RequestsEntity entity)
        {
            return entity.hasIncreaseSkinExperienceRequest;
        }

        protected override void Execute(List<RequestsEntity> entities)
        {
            foreach (var request in entities)
            {
                // More than one unlocked entity for the same skin would each receive the full
                // amount.
                foreach (var unlockedSkinEntity in _unlockedSkins)
                {
                    if (unlockedSkinEntity.unlockedSkin.skin == request.increaseSkinExperienceRequest.skin)
                    {
                        AddSkinExperience(unlockedSkinEntity, request);
                    }
                }
                request.flagDestroy = true;
            }
        }

        private void AddSkinExperience(MetaEntity unlockedSkin, RequestsEntity request)
        {
            // An entity without a SkinExperience component starts from the request amount alone.
            var exp = unlockedSkin.hasSkinExperience
                ? unlockedSkin.skinExperience.value + request.increaseSkinExperienceRequest.amount
                : request.increaseSkinExperienceRequest.amount;

            
            // The clamp keeps experience between 0 and the last entry of expRequiredForLevels. For
            // example, with 80 stored, 30 added and a last threshold of 100, 110 is stored as 100;
            // a negative amount cannot take it below 0.
            unlockedSkin.ReplaceSkinExperience(new SecureInt(
                Mathf.Clamp(exp,0,
                    unlockedSkin.unlockedSkin.skin.expRequiredForLevels.Last())));
        }
    }
}
