/*
 * Writes the free coins date to storage whenever it is set or replaced, and raises the save
 * request flag. It uses DateTime.ToBinary so that InitNextFreeCoinsDateSystem can read the date
 * back with FromBinary.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;

namespace Zalvevex.Purchases
{
    public class SaveFreeCoinsAvailableDateSystem : ReactiveSystem<MetaEntity>
    {
        private readonly Contexts _contexts;
        [Zenject.Inject] private readonly IStorageService _storageService;
        
        public SaveFreeCoinsAvailableDateSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.FreeCoinsAvailableDate);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasFreeCoinsAvailableDate;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // The date is unique, so the first collected entity is the one holding it.
            _storageService.SetLong("tbs.meta.nextFreeCoinsDate", entities[0].freeCoinsAvailableDate.value.ToBinary());
            _contexts.meta.flagSaveRequest = true;
        }
    }
}
