/*
 * Bundles the four loot coin systems into one feature, adding them so that consuming requests
 * comes first and updating the loot drop view comes last.
 */
namespace Zalvevex.Effect
{
    public class LootCoinSystem : InjectableFeature
    {
        public LootCoinSystem(Contexts contexts)
        {
            Add(new LootCoin.ConsumeLootCoinRequestSystem(contexts));
            Add(new LootCoin.DrawLootCoinSystem(contexts));
            Add(new LootCoin.AddDroppedCoinSystem(contexts));
            Add(new LootCoin.UpdateLootDropViewSystem(contexts));
        }
    }
}
