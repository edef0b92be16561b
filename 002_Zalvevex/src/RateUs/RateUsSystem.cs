/*
 * Loads the rate-us state from storage at start and writes it back whenever either component is
 * added or replaced. The loader puts the rated flag on a new meta entity and sets the last-shown
 * date through the unique replace helper. The saver stores any change and then raises the meta
 * save flag, so the actual write to disk is left to whatever reacts to that flag.
 */
using System;
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.RateUs
{
    /// <summary>
    /// Loads and saves whether the player has rated the game and when the prompt was last shown.
    /// </summary>
    public class RateUsSystem : InjectableFeature
    {
        public RateUsSystem(Contexts contexts)
        {
            Add(new LoadRateUsOnStartSystem(contexts));
            Add(new SaveRateUsSystem(contexts));
        }
    }

    public class LoadRateUsOnStartSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;
        [Inject] private readonly IStorageService _storageService;

        public LoadRateUsOnStartSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            // Stored as an int: 1 means rated, and anything else, including the default 0 for a
            // missing key, means not rated.
            _contexts.meta.CreateEntity().AddHasRatedUs(_storageService.GetInt("tbs.meta.hasRatedUs", 0) == 1);
            // A missing key yields DateTime.MinValue, the earliest possible date.
            _contexts.meta.ReplaceLastRateUsShownDate(_storageService.GetDate("tbs.meta.lastRateUsShownDate", DateTime.MinValue));
        }
    }

    public class SaveRateUsSystem : ReactiveSystem<MetaEntity>
    {
        private readonly Contexts _contexts;
        [Inject] private readonly IStorageService _storageService;

        public SaveRateUsSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            // Fires when either component is added or replaced. The loads at start count as
            // additions, so the first execution writes the loaded values back unchanged.
            return context.CreateCollector(MetaMatcher.AnyOf(MetaMatcher.HasRatedUs, MetaMatcher.LastRateUsShownDate));
        }

        protected override bool Filter(MetaEntity entity)
        {
            // The flag and the date can sit on different entities, so each entity is kept if it
            // holds either one, and Execute checks both.
            return entity.hasHasRatedUs || entity.hasLastRateUsShownDate;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (var e in entities)
            {
                if (e.hasHasRatedUs)
                {
                    _storageService.SetInt("tbs.meta.hasRatedUs", e.hasRatedUs.value ? 1 : 0);
                }

                if (e.hasLastRateUsShownDate)
                {
                    _storageService.SetDate("tbs.meta.lastRateUsShownDate", e.lastRateUsShownDate.value);
                }
            }

            // Raised once per batch, after all the values have been written.
            _contexts.meta.flagSaveRequest = true;
        }
    }
}
