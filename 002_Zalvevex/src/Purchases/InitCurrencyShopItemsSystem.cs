/*
 * Creates one meta entity for each configured currency shop item at startup, in config order.
 * Adding these entities is what triggers NotifyCurrencyShopItemsListeners, and duplicate config
 * entries give duplicate entities.
 */
using Entitas;
using Zenject;

namespace Zalvevex.Purchases
{
	public class InitCurrencyShopItemsSystem : IInitializeSystem
	{
		private readonly Contexts _contexts;

		[Inject]
		private readonly CurrencyShopItemsConfig _currencyShopItemsConfig;


		public InitCurrencyShopItemsSystem(Contexts contexts)
		{
			_contexts = contexts;
		}


		public void Initialize()
		{
			foreach (var item in _currencyShopItemsConfig.items)
			{
				var shopItemEntity = _contexts.meta.CreateEntity();
				shopItemEntity.AddCurrencyShopItem(item);
			}
		}
	}
}
