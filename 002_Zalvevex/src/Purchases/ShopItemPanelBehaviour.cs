using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.Purchases
{
	/// <summary>
	/// A shop card for one item: it shows the price and buys the item on a click. Subclasses add
	/// their own reactions to the purchase result.
	/// </summary>
	public class ShopItemPanelBehaviour : MonoBehaviour
	{
		public Button buyButton;
		public TextMeshProUGUI priceLabel;

		[Inject] protected readonly Contexts _contexts;
		[Inject] private readonly PurchasesService _purchasesService;

		protected ShopItem _shopItem;

		protected virtual void Awake()
		{
			// Wired once here, so re-initialising a pooled card does not stack click handlers.
			buyButton.onClick.AddListener(OnBuyClick);
		}

		public virtual void Init(ShopItem item)
		{
			_shopItem = item;
		}

		public virtual void Refresh()
		{
			priceLabel.SetText(_shopItem.price.GetPriceString());
			buyButton.interactable = _shopItem.IsAvailable();
		}

		protected virtual void OnBuyClick()
		{
			_purchasesService.TryToPurchaseItem(_shopItem, OnPurchaseSuccess, OnPurchaseFail);
		}

		protected virtual void OnPurchaseSuccess()
		{
			Refresh();
		}

		protected virtual void OnPurchaseFail()
		{
		}
	}
}
