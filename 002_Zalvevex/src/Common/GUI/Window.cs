using UnityEngine;

namespace Zalvevex.Common.GUI
{
	/// <summary>
	/// A screen or panel that opens and closes by activating its object. Opening and closing are
	/// raised to its own handlers and to every core entity with a WindowOpenedListener.
	/// </summary>
	public class Window : MonoBehaviour
	{
		public readonly BetterEvent Opened = new BetterEvent(4);
		public readonly BetterEvent Closed = new BetterEvent(4);

		public bool IsActive
		{
			get { return gameObject.activeSelf; }
		}

		/// <summary>
		/// Opening an open window raises Opened again, so its views refresh.
		/// </summary>
		public void Open()
		{
			gameObject.SetActive(true);
			Opened.Invoke();
			NotifyListeners(true);
		}

		/// <summary>
		/// Only an open window closes. It is inactive before anyone hears of it.
		/// </summary>
		public void Close()
		{
			if (!IsActive)
			{
				return;
			}

			gameObject.SetActive(false);
			Closed.Invoke();
			NotifyListeners(false);
		}

		private void NotifyListeners(bool isOpened)
		{
			foreach (var entity in Contexts.sharedInstance.core.GetGroup(CoreMatcher.WindowOpenedListener).GetEntities())
			{
				entity.windowOpenedListener.instance.OnWindowOpened(this, isOpened);
			}
		}
	}
}
