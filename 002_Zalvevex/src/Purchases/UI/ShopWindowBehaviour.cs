/*
 * Moves the shop's scroll content vertically to bring a target panel into view. On window open it
 * uses the pending target panel held in the ui context, or scrolls back to the top, and it also
 * refocuses whenever that target is set.
 */
using Zalvevex.Common.GUI;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.Purchases.UI {
	[RequireComponent(typeof(Window))]
	public class ShopWindowBehaviour : MonoBehaviour, IShopTargetPanelListener {

		public ScrollRect panelsScroll;

		[Inject]
		private readonly Contexts _contexts;
		
		private void Awake() {
			GetComponent<Window>().Opened.Add(OnWindowOpen);
			
			_contexts.ui.CreateEntity().AddShopTargetPanelListener(this);
		}

		private void OnWindowOpen() {
			if(_contexts.ui.hasShopTargetPanel)
				FocusOnPanel(_contexts.ui.shopTargetPanel.go);
			else
				panelsScroll.content.anchoredPosition = new Vector2(panelsScroll.content.anchoredPosition.x, 0f);
		}

		public void OnShopTargetPanel(UiEntity entity, GameObject panel) {
			FocusOnPanel(panel);
		}

		private void FocusOnPanel(GameObject panel) {
			var scrollRect = panelsScroll.GetComponent<RectTransform>();
			var content = panelsScroll.content;
			var panelRect = panel.GetComponent<RectTransform>();
			// Example: panel y -800, panel height 200, viewport height 1000 gives 800 - 500 + 100
			// = 400.
			var newOffset = -panelRect.anchoredPosition.y - scrollRect.rect.height / 2f + panelRect.rect.height / 2;					
			content.anchoredPosition = new Vector2(content.anchoredPosition.x, newOffset);
			// The target is consumed here, so the next open without a new target resets to the
			// top.
			_contexts.ui.RemoveShopTargetPanel();
		}

	}

}
