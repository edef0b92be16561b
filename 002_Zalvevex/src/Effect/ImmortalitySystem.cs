/*
 * Bundles four immortality systems into one feature over a shared Contexts. They are added as
 * request consumption, check, indicator view update, then timer-ended handling, so the timer step
 * is registered last.
 */
using Entitas;

namespace Zalvevex.Effect
{
    public class ImmortalitySystem : InjectableFeature
    {
        public ImmortalitySystem(Contexts contexts)
        {
            Add(new Zalvevex.Effect.Immortality.ConsumeImmortalityRequestSystem(contexts));
            Add(new Zalvevex.Effect.Immortality.CheckImmortalitySystem(contexts));
            Add(new Zalvevex.Effect.Immortality.UpdateIndicatorViewSystem(contexts));
            Add(new Zalvevex.Effect.Immortality.ImmortalityTimerEndedSystem(contexts));
        }
    }
}
