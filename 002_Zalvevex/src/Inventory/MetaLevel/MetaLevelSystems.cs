/*
 * Entitas systems that hold the player's meta level and experience in the meta context.
 * Initialization reads both values from storage. One reactive system recomputes the
 * ready-to-level-up flag whenever either value changes. A LevelUp request spends experience on as
 * many levels as it covers, stores both values, raises a save request and leaves a
 * MetaLevelChanged entity. A last system passes each change to every registered listener and then
 * destroys it. ExperienceConfig supplies the per-level cost, and a negative cost allows no further
 * level.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Inventory.MetaLevel
{
    /// <summary>
    /// Creates the meta level entity from the stored level (1 on a first run), and the experience
    /// entity from the stored experience unless it exists already.
    /// </summary>
    public class InitMetaLevelSystem : IInitializeSystem
    {
        /// <summary>
        /// MetaLevelUpSystem writes its values under these same keys, and Initialize reads them
        /// back.
        /// </summary>
        public const string MetaLevelKey = "tbs.meta.metaLevel";
        public const string ExperienceKey = "tbs.meta.experience";

        private readonly Contexts _contexts;
        [Inject] private readonly IStorageService _storage;

        public InitMetaLevelSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            // The level entity is created with no check, so MetaLevel must not exist yet; a second
            // one would make metaLevelEntity throw. Experience is only created if it is absent.
            _contexts.meta.CreateEntity().AddMetaLevel(new SecureInt(_storage.GetInt(MetaLevelKey, 1)));
            if (_contexts.meta.experienceEntity == null)
            {
                _contexts.meta.CreateEntity().AddExperience(new SecureInt(_storage.GetInt(ExperienceKey, 0)));
            }
        }
    }

    /// <summary>
    /// Keeps meta.isPlayerReadyToLevelUp true while the experience covers the cost of the next
    /// level.
    /// </summary>
    public class FlagPlayerLevelUpReadySystem : ReactiveSystem<MetaEntity>
    {
        private readonly Contexts _contexts;
        [Inject] private readonly ExperienceConfig _experienceConfig;

        public FlagPlayerLevelUpReadySystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.AnyOf(MetaMatcher.MetaLevel, MetaMatcher.Experience));
        }

        protected override bool Filter(MetaEntity entity)
        {
            // An entity that has lost both components since it was collected is skipped.
            return entity.hasMetaLevel || entity.hasExperience;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            var meta = _contexts.meta;
            // Both singletons are needed. If either is missing, the flag stays as it was.
            if (meta.metaLevelEntity == null || meta.experienceEntity == null)
            {
                return;
            }

            int cost = _experienceConfig.GetLevelUpCost(meta.metaLevel.value);
            // Example: a cost of 100 with 120 experience sets the flag. A negative cost clears it,
            // whatever the experience.
            meta.isPlayerReadyToLevelUp = cost >= 0 && meta.experience.value >= cost;
        }
    }

    /// <summary>
    /// On a LevelUp request, raises the level as far as the experience allows. Each level's cost is
    /// taken from the experience. Both are stored and a MetaLevelChanged entity is left.
    /// </summary>
    public class MetaLevelUpSystem : ReactiveSystem<RequestsEntity>
    {
        private readonly Contexts _contexts;
        [Inject] private readonly ExperienceConfig _experienceConfig;
        [Inject] private readonly IStorageService _storage;

        public MetaLevelUpSystem(Contexts contexts) : base(contexts.requests)
        {
            _contexts = contexts;
        }

        protected override ICollector<RequestsEntity> GetTrigger(IContext<RequestsEntity> context)
        {
            return context.CreateCollector(RequestsMatcher.LevelUp);
        }

        protected override bool Filter(RequestsEntity entity)
        {
            return entity.isLevelUp;
        }

        protected override void Execute(List<RequestsEntity> entities)
        {
            // Every collected request is marked with flagDestroy, so several requests in one frame
            // lead to a single level-up pass.
            foreach (var request in entities)
            {
                request.flagDestroy = true;
            }

            var meta = _contexts.meta;
            int oldLevel = meta.metaLevel.value;
            int level = oldLevel;
            int experience = meta.experience.value;
            int cost = _experienceConfig.GetLevelUpCost(level);
            // Example: at level 3 with 250 experience and costs of 100, 120 and 200, the loop
            // spends 100 (level 4, 150 left) and 120 (level 5, 30 left), then stops because 200 is
            // more than 30.
            while (cost >= 0 && experience >= cost)
            {
                experience -= cost;
                level++;
                cost = _experienceConfig.GetLevelUpCost(level);
            }

            // If not even one level was affordable, nothing is replaced, stored or announced.
            if (level == oldLevel)
            {
                return;
            }

            // Both replacements trigger FlagPlayerLevelUpReadySystem again, which then compares
            // the reduced experience with the new level's cost.
            meta.experienceEntity.ReplaceExperience(new SecureInt(experience));
            meta.metaLevelEntity.ReplaceMetaLevel(new SecureInt(level));
            meta.CreateEntity().AddMetaLevelChanged(oldLevel, level);
            // The values are stored under the keys InitMetaLevelSystem reads, and flagSaveRequest
            // then raises a single save request.
            _storage.SetInt(InitMetaLevelSystem.MetaLevelKey, level);
            _storage.SetInt(InitMetaLevelSystem.ExperienceKey, experience);
            meta.flagSaveRequest = true;
        }
    }

    /// <summary>
    /// Tells every MetaLevelListener about each level change, then destroys the change entities.
    /// </summary>
    public class NotifyMetaLevelListenersSystem : ReactiveSystem<MetaEntity>
    {
        private readonly IGroup<MetaEntity> _listeners;

        public NotifyMetaLevelListenersSystem(Contexts contexts) : base(contexts.meta)
        {
            // The group stays live, so listeners added later are included.
            _listeners = contexts.meta.GetGroup(MetaMatcher.MetaLevelListener);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.MetaLevelChanged);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasMetaLevelChanged;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (var entity in entities)
            {
                // GetEntities returns an array, so this loop goes over the listeners present when
                // it started.
                foreach (var listener in _listeners.GetEntities())
                {
                    listener.metaLevelListener.listener.OnMetaLevelChanged(entity.metaLevelChanged.oldLevel, entity.metaLevelChanged.newLevel);
                }

                // Each change entity is destroyed after all listeners have heard it, so each
                // change is announced once.
                entity.Destroy();
            }
        }
    }
}
