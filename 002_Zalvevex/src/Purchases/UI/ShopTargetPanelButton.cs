using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.Purchases.UI
{
	/// <summary>
	/// Points the shop at one of its panels: the shop window scrolls to it when it opens, or at
	/// once when it is open already.
	/// </summary>
	[RequireComponent(typeof(Button))]
	public class ShopTargetPanelButton : MonoBehaviour
	{
		public GameObject panel;

		[Inject] private readonly Contexts _contexts;

		private void Awake()
		{
			GetComponent<Button>().onClick.AddListener(OnClick);
		}

		private void OnClick()
		{
			// The target is unique: a second click before the shop opens replaces it.
			if (_contexts.ui.hasShopTargetPanel)
				_contexts.ui.shopTargetPanelEntity.ReplaceShopTargetPanel(panel);
			else
				_contexts.ui.CreateEntity().AddShopTargetPanel(panel);
		}
	}
}
