/*
 * Bundles the two experience-bonus systems into one feature over a shared Contexts, with request
 * consumption added before the reset system.
 */
using Entitas;

namespace Zalvevex.Effect
{
    public class ExpBonusSystem : InjectableFeature
    {
        public ExpBonusSystem(Contexts contexts)
        {
            Add(new Zalvevex.Effect.ExpBonus.ConsumeExpBonusRequestSystem(contexts));
            Add(new Zalvevex.Effect.ExpBonus.ResetExpBonusSystem(contexts));
        }
    }
}
