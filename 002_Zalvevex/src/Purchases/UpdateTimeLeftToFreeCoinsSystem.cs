/*
 * Each run replaces the seconds left until free coins with the stored date minus now. A date 90
 * seconds ahead gives 90, and a past date gives a negative value.
 */
using Entitas;

namespace Zalvevex.Purchases
{
    public class UpdateTimeLeftToFreeCoinsSystem : IExecuteSystem
    {
        private readonly Contexts _contexts;

        public UpdateTimeLeftToFreeCoinsSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Execute()
        {
            _contexts.meta.ReplaceTimeLeftToFreeCoins((float) (_contexts.meta.freeCoinsAvailableDate.value.Subtract(UnbiasedTime.Instance.Now()).TotalSeconds) );
        }
    }
}
