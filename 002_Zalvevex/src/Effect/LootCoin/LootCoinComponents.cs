/*
 * Loot coin drops: a core chance value, a request carrying a new chance, a dropped flag, and a
 * holder for the view of a drop.
 */
using Entitas;

namespace Zalvevex.Effect.LootCoin
{
    [Core]
    public class LootCoinChanceComponent : IComponent
    {
        public float value;
    }

    [Requests]
    public class LootCoinChanceRequestComponent : IComponent
    {
        public float chance;
    }

    [Core]
    public class LootCoinDroppedComponent : IComponent
    {
    }

    [Core]
    public class LootCoinDroppedViewComponent : IComponent
    {
        public ILootCoinDroppedView instance;
    }

    public interface ILootCoinDroppedView
    {
    }
}
