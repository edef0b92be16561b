/*
 * Systems that keep the coin balance in the Meta context. Two initializers create the multiplier
 * and load the stored balance. Reactive systems then handle each CurrencyChanged entity that
 * CurrencyService leaves: they count coins for the round, log analytics, save the balance, update
 * views and notify listeners. All of these collectors see the same change entity, and the last
 * system destroys it, so any system that executes after the destroy in the same frame no longer
 * finds the component and skips the change. A separate system sets the multiplier from owned
 * permanent items.
 */
using System;
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zalvevex.Inventory.PermanentItems;
using Zenject;

namespace Zalvevex.Inventory.Currency
{
    /// <summary>
    /// Starts the coin multiplier at 1; AddCoinsMultiplierItemEffect raises it while the item is
    /// owned.
    /// </summary>
    public class InitCoinsMultiplierSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;

        public InitCoinsMultiplierSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            // Each call creates its own multiplier entity, and AddCoinsMultiplierItemEffect
            // replaces the value on all of them.
            _contexts.meta.CreateEntity().AddCoinsMultiplier(1f);
        }
    }

    /// <summary>
    /// Creates the balance entity from the stored balance (0 on a first run).
    /// </summary>
    public class LoadCurrencyOnStartSystem : IInitializeSystem
    {
        /// <summary>
        /// ChangeCurrencySystem writes the balance back under this same key.
        /// </summary>
        public const string CurrencyKey = "tbs.meta.currency";

        private readonly Contexts _contexts;
        [Inject] private readonly IStorageService _storage;

        public LoadCurrencyOnStartSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        /// <summary>
        /// CurrencyService.AddCurrency reads this balance entity directly, so the balance must be
        /// loaded before any coins change.
        /// </summary>
        public void Initialize()
        {
            // The stored int is wrapped in SecureInt, with 0 as the default when the key is
            // missing.
            _contexts.meta.CreateEntity().AddCurrency(new SecureInt(_storage.GetInt(CurrencyKey, 0)));
        }
    }

    /// <summary>
    /// Sets the coin multiplier to the multiplier of an owned CoinsMultiplierItem.
    /// </summary>
    public class AddCoinsMultiplierItemEffect : ReactiveSystem<MetaEntity>
    {
        private readonly IGroup<MetaEntity> _multipliers;

        public AddCoinsMultiplierItemEffect(Contexts contexts) : base(contexts.meta)
        {
            _multipliers = contexts.meta.GetGroup(MetaMatcher.CoinsMultiplier);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.PermanentItem);
        }

        protected override bool Filter(MetaEntity entity)
        {
            // Only permanent items whose value is a CoinsMultiplierItem pass the filter.
            return entity.hasPermanentItem && entity.permanentItem.value is CoinsMultiplierItem;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (var entity in entities)
            {
                // When one batch holds several such items, the last one processed wins, because
                // values are replaced and not multiplied together.
                var multiplier = ((CoinsMultiplierItem) entity.permanentItem.value).multiplier;
                foreach (var multiplierEntity in _multipliers.GetEntities())
                {
                    // The value goes onto every existing multiplier entity, so
                    // InitCoinsMultiplierSystem's entity must exist first; if there are none,
                    // nothing is set.
                    multiplierEntity.ReplaceCoinsMultiplier(multiplier);
                }
            }
        }
    }

    /// <summary>
    /// Coins gained while a round is played are added to the round's CurrencyCollected.
    /// </summary>
    public class CountCoinsInRoundSystem : ReactiveSystem<MetaEntity>
    {
        private readonly Contexts _contexts;

        public CountCoinsInRoundSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.CurrencyChanged);
        }

        protected override bool Filter(MetaEntity entity)
        {
            // Only gains pass; spends and zero changes are filtered out.
            return entity.hasCurrencyChanged && entity.currencyChanged.toValue > entity.currencyChanged.fromValue;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            var gameState = _contexts.meta.gameStateEntity;
            var round = _contexts.meta.roundEntity;
            // Gains made outside Gameplay, or while there is no round entity, are not counted for
            // the round.
            if (gameState == null || gameState.gameState.current != GameState.Gameplay || round == null)
            {
                return;
            }

            int collected = round.hasCurrencyCollected ? round.currencyCollected.value : 0;
            foreach (var entity in entities)
            {
                // Example: 10 already collected, plus changes from 40 to 45 and from 45 to 47,
                // gives 17.
                collected += entity.currencyChanged.toValue - entity.currencyChanged.fromValue;
            }

            // Replace is used because the component may already be there from earlier gains in
            // this round.
            round.ReplaceCurrencyCollected(collected);
        }
    }

    /// <summary>
    /// Logs every gain and spend of coins.
    /// </summary>
    public class ChangeCurrencyAnalyticsSystem : ReactiveSystem<MetaEntity>
    {
        [Inject] private readonly AnalyticsService _analyticsService;

        public ChangeCurrencyAnalyticsSystem(Contexts contexts) : base(contexts.meta)
        {
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.CurrencyChanged);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasCurrencyChanged;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (var entity in entities)
            {
                int change = entity.currencyChanged.toValue - entity.currencyChanged.fromValue;
                // Zero changes are not logged. The sign picks the event name and the value logged
                // is the magnitude, so spending 30 logs currency_spent with 30.
                if (change != 0)
                {
                    _analyticsService.LogEvent(change > 0 ? "currency_earned" : "currency_spent", "value", Math.Abs(change));
                }
            }
        }
    }

    /// <summary>
    /// Logs the coins collected in a round when the game is over.
    /// </summary>
    public class OneRunCurrencyAnalyticsSystem : ReactiveSystem<MetaEntity>
    {
        private readonly Contexts _contexts;
        [Inject] private readonly AnalyticsService _analyticsService;

        public OneRunCurrencyAnalyticsSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.GameState);
        }

        protected override bool Filter(MetaEntity entity)
        {
            // Only the step into GameOver passes, so setting GameOver again while already there
            // does not log a second time.
            return entity.hasGameState && entity.gameState.current == GameState.GameOver
                   && entity.gameState.previous != GameState.GameOver;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            var round = _contexts.meta.roundEntity;
            // With no round, or no coins collected, 0 is logged.
            int collected = round != null && round.hasCurrencyCollected ? round.currencyCollected.value : 0;
            _analyticsService.LogEvent("currency_one_run", "value", collected);
        }
    }

    /// <summary>
    /// Stores the balance after each change and requests a save.
    /// </summary>
    public class ChangeCurrencySystem : ReactiveSystem<MetaEntity>
    {
        private readonly Contexts _contexts;
        [Inject] private readonly IStorageService _storage;

        public ChangeCurrencySystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.CurrencyChanged);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasCurrencyChanged;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // The value written comes from the balance entity, not from the change, so several
            // changes in one batch end in a single write of the latest balance.
            _storage.SetInt(LoadCurrencyOnStartSystem.CurrencyKey, _contexts.meta.currency.value);
            // Sets the meta save-request flag, the same one SaveTopScoresSystem sets after writing
            // a best score.
            _contexts.meta.flagSaveRequest = true;
        }
    }

    /// <summary>
    /// Passes each change to every currency view, with the coin-fly request that targets the new
    /// balance, if one was added.
    /// </summary>
    public class UpdateCurrencyViewSystem : ReactiveSystem<MetaEntity>
    {
        private readonly IGroup<CoreEntity> _views;
        [Inject] private readonly AnimateCurrencyGainedService _animateCurrencyGainedService;

        public UpdateCurrencyViewSystem(Contexts contexts) : base(contexts.meta)
        {
            _views = contexts.core.GetGroup(CoreMatcher.CurrencyView);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.CurrencyChanged);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasCurrencyChanged;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (var entity in entities)
            {
                var change = entity.currencyChanged;
                // The lookup uses the balance after the change, so a coin-fly request has to be
                // registered under that target value to be passed along.
                var request = _animateCurrencyGainedService.GetRequest(change.toValue);
                foreach (var view in _views.GetEntities())
                {
                    // Views are Core entities while changes are Meta entities, so this system
                    // links the two contexts.
                    view.currencyView.instance.UpdateView(change.fromValue, change.toValue, request);
                }
            }
        }
    }

    /// <summary>
    /// Tells every CurrencyChangedListener about each change, then destroys the change entities.
    /// </summary>
    public class NotifyCurrencyChangedListenersSystem : ReactiveSystem<MetaEntity>
    {
        private readonly IGroup<MetaEntity> _listeners;

        public NotifyCurrencyChangedListenersSystem(Contexts contexts) : base(contexts.meta)
        {
            _listeners = contexts.meta.GetGroup(MetaMatcher.CurrencyChangedListener);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.CurrencyChanged);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasCurrencyChanged;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (var entity in entities)
            {
                foreach (var listener in _listeners.GetEntities())
                {
                    // Listeners get each change in batch order, so a gain of 5 and then 3 starting
                    // from 100 gives calls (100, 105) and then (105, 108).
                    listener.currencyChangedListener.listener.OnCurrencyChanged(entity.currencyChanged.fromValue, entity.currencyChanged.toValue);
                }

                // Destroying the entity removes its CurrencyChanged component, so any
                // CurrencyChanged system that executes later in the frame filters this change out;
                // this system has to run last among them.
                entity.Destroy();
            }
        }
    }
}
