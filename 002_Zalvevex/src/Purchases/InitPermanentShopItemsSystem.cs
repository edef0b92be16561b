/*
 * At startup, adds a PermanentShopItem component to a new meta entity for each permanent shop item
 * in the config, in list order. These additions are what NotifyPermanentShopItemsListeners reacts
 * to.
 */
using Entitas;
using Zenject;

namespace Zalvevex.Purchases
{
	public class InitPermanentShopItemsSystem : IInitializeSystem
	{
		private readonly Contexts _contexts;

		[Inject]
		private readonly PermanentShopItemsConfig _permanentShopItemsConfig;


		public InitPermanentShopItemsSystem(Contexts contexts)
		{
			_contexts = contexts;
		}

		public void Initialize()
		{
			foreach (var item in _permanentShopItemsConfig.items)
			{
				var shopItemEntity = _contexts.meta.CreateEntity();
				shopItemEntity.AddPermanentShopItem(item);
			}
		}
	}
}
