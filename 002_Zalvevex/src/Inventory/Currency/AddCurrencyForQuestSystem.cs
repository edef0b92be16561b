/*
 * Reacts when the ClaimQuestReward flag is added to meta entities and pays the gold of the quest's
 * reward for its tier through CurrencyService, which also records the change.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex.Inventory.Currency
{
    /// <summary>
    /// Pays the gold of each quest whose reward is claimed.
    /// </summary>
    public class AddCurrencyForQuestSystem : ReactiveSystem<MetaEntity>
    {
        [Inject] private readonly CurrencyService _currencyService;

        public AddCurrencyForQuestSystem(Contexts contexts) : base(contexts.meta)
        {
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.ClaimQuestReward);
        }

        protected override bool Filter(MetaEntity entity)
        {
            // The flag is checked again at execution, and both quest components are needed because
            // the reward comes from the asset for the given tier.
            return entity.flagClaimQuestReward && entity.hasQuestAsset && entity.hasQuestTier;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (var e in entities)
            {
                _currencyService.AddCurrency(e.questAsset.asset.GetReward(e.questTier.value).gold);
            }
        }
    }
}
