/*
 * Wraps the single perk-applying system from the Effect.Perk namespace as one feature.
 */
namespace Zalvevex
{
    public class PerkSystem : InjectableFeature
    {
        public PerkSystem(Contexts contexts)
        {
            Add(new Effect.Perk.ApplyPerksSystem(contexts));
        }
    }
}
