/*
 * Bundles four extra-lives systems into one feature, each given the same Contexts. They are added
 * as request consumption, reset, check, then notification of change listeners, so the listener
 * step is registered last.
 */
using Entitas;

namespace Zalvevex.Effect
{
    public class ExtraLifesSystem : InjectableFeature
    {
        public ExtraLifesSystem(Contexts contexts)
        {
            Add(new Zalvevex.Effect.ExtraLifes.ConsumeExtraLifesRequestSystem(contexts));
            Add(new Zalvevex.Effect.ExtraLifes.ResetExtraLifesSystem(contexts));
            Add(new Zalvevex.Effect.ExtraLifes.CheckExtraLifesSystem(contexts));
            Add(new Zalvevex.Effect.ExtraLifes.NotifyExtraLifesChangeListenersSystem(contexts));
        }
    }
}
