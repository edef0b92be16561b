/*
 * Meta-context component that ties an entity to one CurrencyShopItem; adding it triggers listener
 * notification.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Purchases
{
	[Meta]
	public class CurrencyShopItemComponent : IComponent
	{
		public CurrencyShopItem item;
	}
}
