/*
 * Shop item for a permanent inventory item; it is always offered, and its ownership is read from
 * the item itself.
 */
using Zalvevex.Common;
using Zalvevex.Inventory.PermanentItems;
using UnityEngine;

namespace Zalvevex.Purchases
{
	[CreateAssetMenu(menuName = "Purchases/Shop Items/Permanent Item")]
	public class PermanentShopItem : ShopItem
	{
		public string localizeKey;
		public string descriptionLocalizeKey;


		public override void Receive()
		{
			item.Receive();
		}

		public override bool IsAvailable()
		{
			return true;
		}

		public bool IsOwned()
		{
			// Requires item to be a PermanentItem, which decides ownership.
			return (item as PermanentItem).IsOwned();
		}


		public override string GetLocalizedName()
		{
			return _localizationService.GetLocalizedText(localizeKey);
		}

		public override string GetDescription()
		{
			return _localizationService.GetLocalizedText(descriptionLocalizeKey);
		}
	}
}
