/*
 * Loads the stored next free coins date into a new meta entity at startup. An absent value reads
 * as 0, the earliest DateTime, so coins are free at once. Setting the date also triggers
 * SaveFreeCoinsAvailableDateSystem to write it back.
 */
using System;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Purchases
{
    public class InitNextFreeCoinsDateSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;
        [Inject] private readonly IStorageService _storageService;

        public InitNextFreeCoinsDateSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            var availableDateBinary = _storageService.GetLong("tbs.meta.nextFreeCoinsDate", 0);
            var meta = _contexts.meta.CreateEntity();
            meta.ReplaceFreeCoinsAvailableDate(DateTime.FromBinary(availableDateBinary));
        }
    }
}
