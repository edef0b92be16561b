/*
 * Tracks when the coins ad can be watched again and tells UI listeners when that changes.
 * InitNextCoinsAdAvailableSystem loads the stored date once, and UpdateTimeLeftToCoinsAdSystem
 * needs that date before it can rewrite the seconds left on each run. FlagCoinsAdAvailableSystem
 * turns those seconds into the availability flag, and NotifyCoinsAdAvailableListenersSystem passes
 * each flag change to every listener entity. SaveNextCoinsAdAvailableSystem writes the date back
 * to storage whenever it is set or replaced, including right after loading.
 */
using System;
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;

namespace Zalvevex.Purchases
{
    public class FlagCoinsAdAvailableSystem : ReactiveSystem<MetaEntity>
    {
        private readonly Contexts _contexts;

        public FlagCoinsAdAvailableSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.TimeLeftToCoinsAd);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasTimeLeftToCoinsAd;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // The flag is written only when it flips, because the update system replaces the time
            // on every run and would otherwise trigger notification each frame. Example: 3.5
            // seconds left gives false, and once the value reaches -0.02 the flag turns true,
            // once.
            var isCoinsAdAvailable = _contexts.meta.isCoinsAdAvailable;
            var nextValue = _contexts.meta.timeLeftToCoinsAd.value <= 0;

            if (nextValue != isCoinsAdAvailable)
            {
                _contexts.meta.isCoinsAdAvailable = nextValue;
            }
        }
    }

    public class UpdateTimeLeftToCoinsAdSystem : IExecuteSystem
    {
        private readonly Contexts _contexts;

        public UpdateTimeLeftToCoinsAdSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Execute()
        {
            // Time left is the stored date minus now, in seconds, and turns negative once the date
            // has passed. The default date from an empty store gives a very large negative number.
            _contexts.meta.ReplaceTimeLeftToCoinsAd((float) (_contexts.meta.coinsAdAvailableDate.value.Subtract(UnbiasedTime.Instance.Now()).TotalSeconds));
        }
    }

    public class InitNextCoinsAdAvailableSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;
        [Zenject.Inject] private readonly IStorageService _storageService;

        public InitNextCoinsAdAvailableSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            var meta = _contexts.meta.CreateEntity();
            // A missing stored value reads as 0, which FromBinary turns into the earliest
            // DateTime, so the ad counts as available at once.
            meta.ReplaceCoinsAdAvailableDate(DateTime.FromBinary(_storageService.GetLong("tbs.meta.nextDailyAdCurrencyDate", 0)));
        }
    }

    public class SaveNextCoinsAdAvailableSystem : ReactiveSystem<MetaEntity>
    {
        private readonly Contexts _contexts;
        [Zenject.Inject] private readonly IStorageService _storageService;

        public SaveNextCoinsAdAvailableSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.CoinsAdAvailableDate);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasCoinsAdAvailableDate;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // The date is unique, so the first collected entity carries it; ToBinary keeps the
            // DateTime kind, which matches FromBinary on load.
            var availableDateBinary = entities[0].coinsAdAvailableDate.value.ToBinary();
            _storageService.SetLong("tbs.meta.nextDailyAdCurrencyDate", availableDateBinary);
            _contexts.meta.flagSaveRequest = true;
        }
    }

    public class NotifyCoinsAdAvailableListenersSystem : ReactiveSystem<MetaEntity>
    {
        private readonly Contexts _contexts;
        private IGroup<MetaEntity> listeners;

        public NotifyCoinsAdAvailableListenersSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
            listeners = _contexts.meta.GetGroup(MetaMatcher.CoinsAdAvailableListener);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            // Listening for both adding and removing catches the flag turning on and off. Filter
            // accepts every entity because one whose flag was removed no longer has anything to
            // test.
            return context.CreateCollector(MetaMatcher.CoinsAdAvailable.AddedOrRemoved());
        }

        protected override bool Filter(MetaEntity entity)
        {
            return true;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (var listenerEntity in listeners)
            {
                listenerEntity.coinsAdAvailableListener.listener.OnCoinsAdAvailableChanged(_contexts.meta.isCoinsAdAvailable);
            }
        }
    }
}
