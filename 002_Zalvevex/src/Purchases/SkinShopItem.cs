/*
 * Shop item for a skin; it is available only while the skin service reports the skin as not
 * unlocked, and its name and description come from that service.
 */
using Zalvevex.Inventory;
using Zalvevex.Inventory.Skins;
using UnityEngine;
using Zenject;

namespace Zalvevex.Purchases
{
	[CreateAssetMenu(menuName = "Purchases/Shop Items/Skin Shop Item")]
	public class SkinShopItem : ShopItem
	{
		[Inject]
		private readonly SkinsService _skinsService;

		public override void Receive()
		{
			item.Receive();
		}

		public override bool IsAvailable()
		{
			return !_skinsService.IsUnlocked(this);
		}

		public override string GetLocalizedName()
		{
			// Requires item to be a SkinItem so that its skin can be looked up.
			return _skinsService.GetLocalizedSkinName((item as SkinItem).skin);
		}

		public override string GetDescription()
		{
			return _skinsService.GetLocalizedDescription((item as SkinItem).skin);
		}
	}
}
