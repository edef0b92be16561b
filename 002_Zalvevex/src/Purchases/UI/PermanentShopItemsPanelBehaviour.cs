using UnityEngine;
using Zenject;

namespace Zalvevex.Purchases.UI
{
	/// <summary>
	/// Shows the permanent shop items on the cards below it, one item a card in config order;
	/// cards without an item are hidden.
	/// </summary>
	public class PermanentShopItemsPanelBehaviour : MonoBehaviour, IPermanentShopItemsListener
	{
		[Inject] private readonly Contexts _contexts;

		private PermanentShopItemPanelBehaviour[] _panels;

		private void Awake()
		{
			_panels = GetComponentsInChildren<PermanentShopItemPanelBehaviour>(true);
			// Items created before this panel registered will not notify again.
			OnPermanentShopItemsChanged(_contexts.meta.GetGroup(MetaMatcher.PermanentShopItem).GetEntities());
			_contexts.meta.CreateEntity().AddPermanentShopItemsListener(this);
		}

		public void OnPermanentShopItemsChanged(MetaEntity[] permanentShopItemsEntities)
		{
			for (var i = 0; i < _panels.Length; i++)
			{
				var shown = i < permanentShopItemsEntities.Length;
				_panels[i].gameObject.SetActive(shown);
				if (shown)
				{
					_panels[i].Init(permanentShopItemsEntities[i].permanentShopItem.item);
					_panels[i].Refresh();
				}
			}
		}
	}

	/// <summary>
	/// A permanent item is bought once: its card stops selling it when it is owned.
	/// </summary>
	public class PermanentShopItemPanelBehaviour : ShopItemPanelBehaviour
	{
		public override void Refresh()
		{
			base.Refresh();
			buyButton.interactable = !((PermanentShopItem) _shopItem).IsOwned();
		}
	}
}
