/*
 * Shop item that grants a fixed amount of one currency; it is always available and has a localized
 * name but no description.
 */
using Zalvevex.Common;
using UnityEngine;

namespace Zalvevex.Purchases
{
	[CreateAssetMenu(menuName = "Purchases/Shop Items/Currency Shop Item")]
	public class CurrencyShopItem : ShopItem
	{
		public string localizationKey;


		public override void Receive()
		{
			// Adds the pack's value to the currency that the CurrencyItem refers to.
			GetItem().currency.AddCurrency(GetItem().value);
		}

		public override bool IsAvailable()
		{
			return true;
		}

		public override string GetLocalizedName()
		{
			return _localizationService.GetLocalizedText(localizationKey);
		}

		public override string GetDescription()
		{
			return string.Empty;
		}

		public Inventory.CurrencyItem GetItem()
		{
			// The cast requires item to be an Inventory.CurrencyItem.
			return (Inventory.CurrencyItem)item;
		}
	}
}
