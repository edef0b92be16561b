/*
 * Bundles five invincibility systems into one feature, each given the same Contexts. They are
 * added as request consumption, decreasing kills left, check, then view update.
 */
using Entitas;

namespace Zalvevex.Effect
{
    public class InvincibilitySystem : InjectableFeature
    {
        public InvincibilitySystem(Contexts contexts)
        {
            Add(new Zalvevex.Effect.Invincibility.ConsumeInvincibilityRequestSystem(contexts));
            Add(new Zalvevex.Effect.Invincibility.DecreaseKillsLeftSystem(contexts));
            Add(new Zalvevex.Effect.Invincibility.CheckInvincibilitySystem(contexts));
            Add(new Zalvevex.Effect.Invincibility.UpdateInvincibilityViewSystem(contexts));
            // Effect removal is added after the view update, making it the last system in this
            // feature.
            Add(new Zalvevex.Effect.Invincibility.RemoveInvincibilityEffect(contexts));
        }
    }
}
