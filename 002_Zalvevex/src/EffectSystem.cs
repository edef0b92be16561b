/*
 * Composes the effect features into one top-level feature and hands each of them the same
 * Contexts. Each nested feature adds its own systems in turn.
 */
using Entitas;

namespace Zalvevex
{
    public class EffectSystem : InjectableFeature
    {
        public EffectSystem(Contexts contexts)
        {
            // Pickup handling is added first, followed by perks, then the per-effect features from
            // invincibility through magnet.
            Add(new Zalvevex.Effect.PickupSystem(contexts));
            Add(new PerkSystem(contexts));
            Add(new Zalvevex.Effect.InvincibilitySystem(contexts));
            Add(new Zalvevex.Effect.ImmortalitySystem(contexts));
            Add(new Zalvevex.Effect.ExtraLifesSystem(contexts));
            Add(new Zalvevex.Effect.LevelModifierSystem(contexts));
            Add(new Zalvevex.Effect.VelocityModifierSystem(contexts));
            Add(new Zalvevex.Effect.ResetCoreTimersSystem(contexts));
            Add(new Zalvevex.Effect.LootCoinSystem(contexts));
            Add(new Zalvevex.Effect.ExpBonusSystem(contexts));
            Add(new Zalvevex.Effect.MagnetSystem(contexts));
        }
    }
}
