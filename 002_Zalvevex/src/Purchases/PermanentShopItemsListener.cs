/*
 * Meta-context component holding a listener that receives the full permanent item set on each
 * change.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;


namespace Zalvevex.Purchases
{
	[Meta]
	public class PermanentShopItemsListener : IComponent
	{
		public IPermanentShopItemsListener listener;
	}
}
