/*
 * Counts sessions in three steps. One initializer loads the stored count onto a new meta entity, a
 * second adds one for the running session, and a reactive system writes every change back and
 * raises the save flag. The increment reads the entity the loader created, so whoever adds these
 * initializers must run the loader first.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Session
{
    /// <summary>
    /// Loads the number of sessions played before this one.
    /// </summary>
    public class InitSessionsCountSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;
        [Inject] private readonly IStorageService _storageService;

        public InitSessionsCountSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            // Shares its storage key with the saver, so a load reads exactly what the last save
            // wrote.
            _contexts.meta.CreateEntity().AddSessionsCount(_storageService.GetInt(SaveSessionsCountSystem.Key));
        }
    }

    /// <summary>
    /// Counts this session, so the count includes the one running.
    /// </summary>
    public class IncrementSessionsCountSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;

        public IncrementSessionsCountSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            // Example: a stored 7 becomes 8, and this replace also triggers the saver, which then
            // stores 8.
            _contexts.meta.sessionsCountEntity.ReplaceSessionsCount(_contexts.meta.sessionsCount.value + 1);
        }
    }

    public class SaveSessionsCountSystem : ReactiveSystem<MetaEntity>
    {
        public const string Key = "tbs.meta.sessionsCount";

        private readonly Contexts _contexts;
        [Inject] private readonly IStorageService _storageService;

        public SaveSessionsCountSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.SessionsCount);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasSessionsCount;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // Reads only the first entity, since SessionsCount is unique and at most one entity
            // holds it.
            _storageService.SetInt(Key, entities[0].sessionsCount.value);
            _contexts.meta.flagSaveRequest = true;
        }
    }
}
