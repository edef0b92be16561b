/*
 * Keeps the player's biome progress in the meta context and in storage. InitBiomesSystem loads the
 * unlocked biomes (one meta entity each) and the unique starting biome once. Change requests and
 * bonfire visits then alter them, write either the comma-joined names or the single name under the
 * two keys, and raise the meta save-request flag. Listener and view entities are told of each
 * change, and the configured biome list gives the order both for loading and for finding the next
 * biome.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Board
{
    /// <summary>
    /// The player's biomes: which are unlocked, which one runs start in, and bonfire visits that
    /// unlock the next biome.
    /// </summary>
    public class BiomeSystem : InjectableFeature
    {
        public const string UNLOCKED_BIOMES_KEY = "tbs.meta.unlockedBiomes";
        public const string STARTING_BIOME_KEY = "tbs.meta.startingBiome";

        public BiomeSystem(Contexts contexts)
        {
            // InitBiomesSystem is the only initializer here; it creates the entities that
            // ChangeStartingBiomeSystem and BonfireVisitedSystem read and replace.
            Add(new InitBiomesSystem(contexts));
            Add(new ChangeStartingBiomeSystem(contexts));
            Add(new BonfireVisitedSystem(contexts));
            Add(new NotifyBiomeVisitedViewsSystem(contexts));
        }
    }

    /// <summary>
    /// Restores the unlocked biomes and the starting biome. The lowest biome is always unlocked
    /// and is the starting biome when none was saved.
    /// </summary>
    public class InitBiomesSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;
        [Inject] private readonly IStorageService _storage;
        [Inject] private readonly List<Biome> _biomes;

        public InitBiomesSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            // The saved value is read as comma-separated biome asset names, the form that Unlock
            // writes.
            var savedNames = _storage.GetString(BiomeSystem.UNLOCKED_BIOMES_KEY).Split(',');
            // Iterating the configured list keeps its order and ignores unknown or repeated names,
            // and the first biome is unlocked whatever was saved. With biomes [A, B, C] and saved
            // names C,X,C, the unlocked biomes are A and C.
            var unlocked = _biomes.Where(b => b == _biomes[0] || savedNames.Contains(b.name)).ToList();
            foreach (var biome in unlocked)
            {
                _contexts.meta.CreateEntity().AddUnlockedBiome(biome);
            }

            var savedName = _storage.GetString(BiomeSystem.STARTING_BIOME_KEY);
            // The saved starting biome counts only if it is unlocked; otherwise, or if no name
            // matches, the first biome is used. The configured list must not be empty, since
            // _biomes[0] is read.
            _contexts.meta.CreateEntity().AddStartingBiome(unlocked.FirstOrDefault(b => b.name == savedName) ?? _biomes[0]);
        }
    }

    /// <summary>
    /// Makes an unlocked biome the starting one, saves it and tells the biome-changed listeners.
    /// Requests for locked biomes are dropped.
    /// </summary>
    public class ChangeStartingBiomeSystem : ReactiveSystem<RequestsEntity>
    {
        private readonly Contexts _contexts;
        private readonly IGroup<MetaEntity> _listeners;
        [Inject] private readonly IStorageService _storage;
        [Inject] private readonly BiomeService _biomeService;

        public ChangeStartingBiomeSystem(Contexts contexts) : base(contexts.requests)
        {
            _contexts = contexts;
            _listeners = contexts.meta.GetGroup(MetaMatcher.BiomeChangedListener);
        }

        protected override ICollector<RequestsEntity> GetTrigger(IContext<RequestsEntity> context)
        {
            return context.CreateCollector(RequestsMatcher.ChangeStartingBiomeRequest);
        }

        protected override bool Filter(RequestsEntity entity)
        {
            return entity.hasChangeStartingBiomeRequest;
        }

        protected override void Execute(List<RequestsEntity> entities)
        {
            foreach (var entity in entities)
            {
                var biome = entity.changeStartingBiomeRequest.value;
                // The request is destroyed before the check, so a request for a locked biome is
                // dropped without effect.
                entity.Destroy();
                if (!_biomeService.IsUnlocked(biome))
                {
                    continue;
                }

                // Relies on the unique starting-biome entity that InitBiomesSystem created and
                // updates its value in place.
                _contexts.meta.startingBiomeEntity.ReplaceStartingBiome(biome);
                _storage.SetString(BiomeSystem.STARTING_BIOME_KEY, biome.name);
                _contexts.meta.flagSaveRequest = true;
                foreach (var listener in _listeners.GetEntities())
                {
                    listener.biomeChangedListener.listener.OnBiomeChanged(biome);
                }
            }
        }
    }

    /// <summary>
    /// A bonfire visit concerns the biome after the current one (after the starting biome when no
    /// run is on). If that biome is still locked, it is unlocked when the player's level reaches its
    /// playerLevel, and the bonfire views are told it is inaccessible otherwise.
    /// </summary>
    public class BonfireVisitedSystem : ReactiveSystem<MetaEntity>
    {
        private readonly Contexts _contexts;
        private readonly IGroup<MetaEntity> _unlockedBiomes;
        private readonly IGroup<MetaEntity> _unlockedListeners;
        private readonly IGroup<MetaEntity> _newUnlockedListeners;
        private readonly IGroup<UiEntity> _bonfireViews;
        [Inject] private readonly IStorageService _storage;
        [Inject] private readonly BiomeService _biomeService;
        [Inject] private readonly List<Biome> _biomes;

        public BonfireVisitedSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
            _unlockedBiomes = contexts.meta.GetGroup(MetaMatcher.UnlockedBiome);
            _unlockedListeners = contexts.meta.GetGroup(MetaMatcher.UnlockedBiomeListener);
            _newUnlockedListeners = contexts.meta.GetGroup(MetaMatcher.NewUnlockedBiomeListener);
            _bonfireViews = contexts.ui.GetGroup(UiMatcher.BonfireView);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.BonfireVisited);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.isBonfireVisited;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (var entity in entities)
            {
                // The visit marker is destroyed first, so each visit is handled once even when it
                // leads nowhere.
                entity.Destroy();
                var biome = GetNextBiome();
                // Nothing happens past the last biome or when the next biome is already unlocked.
                if (biome == null || _biomeService.IsUnlocked(biome))
                {
                    continue;
                }

                // Example: a next biome with playerLevel 5 and a meta level of 4 sends
                // BonfireInaccessible(biome, 5) to every bonfire view, while a meta level of 5
                // unlocks the biome.
                if (_contexts.meta.metaLevel.value < biome.playerLevel)
                {
                    foreach (var view in _bonfireViews.GetEntities())
                    {
                        view.bonfireView.instance.BonfireInaccessible(biome, biome.playerLevel);
                    }
                    continue;
                }

                Unlock(biome);
            }
        }

        private Biome GetNextBiome()
        {
            // A running round's current biome wins over the starting biome; with neither, from is
            // null.
            var from = _contexts.meta.hasCurrentBiome ? _contexts.meta.currentBiome.value
                : _contexts.meta.hasStartingBiome ? _contexts.meta.startingBiome.value : null;
            // IndexOf returns -1 for null or an unknown biome, giving index 0, the first biome,
            // which InitBiomesSystem always unlocks and Execute therefore skips. With three biomes
            // and from at index 2, index 3 is out of range and null is returned.
            var index = _biomes.IndexOf(from) + 1;
            return index < _biomes.Count ? _biomes[index] : null;
        }

        private void Unlock(Biome biome)
        {
            // The new entity carries both components; NewUnlockedBiome sets it apart from the
            // entities restored at start.
            var unlocked = _contexts.meta.CreateEntity();
            unlocked.AddUnlockedBiome(biome);
            unlocked.AddNewUnlockedBiome(biome);

            // The saved list is rebuilt from every UnlockedBiome entity, including the one just
            // added. Its order follows the group, and loading reorders it by the configured list.
            _storage.SetString(BiomeSystem.UNLOCKED_BIOMES_KEY,
                string.Join(",", _unlockedBiomes.GetEntities().Select(e => e.unlockedBiome.value.name).ToArray()));
            _contexts.meta.flagSaveRequest = true;

            // Notifications go in a fixed order: new-unlock listeners, then unlocked-biome
            // listeners, then bonfire views.
            foreach (var listener in _newUnlockedListeners.GetEntities())
            {
                listener.newUnlockedBiomeListener.listener.OnNewBiomeUnlocked(biome);
            }

            foreach (var listener in _unlockedListeners.GetEntities())
            {
                listener.unlockedBiomeListener.listener.OnBiomeUnlocked(biome);
            }

            foreach (var view in _bonfireViews.GetEntities())
            {
                view.bonfireView.instance.BonfireUnlocked(biome);
            }
        }
    }

    /// <summary>
    /// Tells the new-location views of each biome the run enters.
    /// </summary>
    public class NotifyBiomeVisitedViewsSystem : ReactiveSystem<MetaEntity>
    {
        private readonly IGroup<UiEntity> _views;

        public NotifyBiomeVisitedViewsSystem(Contexts contexts) : base(contexts.meta)
        {
            _views = contexts.ui.GetGroup(UiMatcher.BiomeVisitedView);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.CurrentBiome);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasCurrentBiome;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (var view in _views.GetEntities())
            {
                // Only the first collected entity is read because the component is unique, so
                // several changes within one frame reach the views once, with the biome the entity
                // holds now.
                view.biomeVisitedView.instance.BiomeVisited(entities[0].currentBiome.value);
            }
        }
    }
}
