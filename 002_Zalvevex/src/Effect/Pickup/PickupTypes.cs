namespace Zalvevex.Effect.Pickup
{
    /// <summary>
    /// Pickup configs that quests count by type.
    /// </summary>
    public class CoinPickup : Pickup
    {
    }

    public class ExtraLifePickup : Pickup
    {
    }
}
