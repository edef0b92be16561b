/*
 * Meta-context component that links an entity to one PermanentShopItem and triggers permanent
 * listener notification.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Purchases
{
	[Meta]
	public class PermanentShopItemComponent : IComponent
	{
		public PermanentShopItem item;
	}
}
