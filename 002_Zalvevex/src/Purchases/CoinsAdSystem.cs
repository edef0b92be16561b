/*
 * Gathers the coin-ad and free-coins systems into one feature, added in paired stages: initialize,
 * update time left, flag availability, notify listeners, then save.
 */
namespace Zalvevex.Purchases
{
	public class CoinsAdSystem : InjectableFeature
	{
		public CoinsAdSystem(Contexts contexts)
		{
			// Each stage adds the coins-ad system before its free-coins counterpart.
			Add(new InitNextCoinsAdAvailableSystem(contexts));
			Add(new InitNextFreeCoinsDateSystem(contexts));
			
			Add(new UpdateTimeLeftToCoinsAdSystem(contexts));
			Add(new UpdateTimeLeftToFreeCoinsSystem(contexts));

			Add(new FlagCoinsAdAvailableSystem(contexts));
			Add(new FlagFreeCoinsAvailableSystem(contexts));
			
			Add(new NotifyCoinsAdAvailableListenersSystem(contexts));
			Add(new NotifyFreeCoinsAvailableListenersSystem(contexts));

			// The save systems are added after every other stage.
			Add(new SaveNextCoinsAdAvailableSystem(contexts));
			Add(new SaveFreeCoinsAvailableDateSystem(contexts));
		}
	}
}
