using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.UI
{
	/// <summary>
	/// Views that must not overlap (banners, notices) queue up and are shown one at a time, in
	/// the order they asked.
	/// </summary>
	public abstract class QueueableView : MonoBehaviour
	{
		private static readonly Queue<QueueableView> Waiting = new Queue<QueueableView>();
		private static QueueableView _active;

		/// <summary>
		/// Shows the view at once if no view is shown, else when the views before it are done.
		/// </summary>
		protected void AddToQueue()
		{
			if (_active == null)
			{
				Activate(this);
			}
			else
			{
				Waiting.Enqueue(this);
			}
		}

		/// <summary>
		/// Ends this view's turn and shows the next view still alive.
		/// </summary>
		protected void DeactivateView()
		{
			if (_active != this)
			{
				return;
			}

			_active = null;
			while (Waiting.Count > 0)
			{
				var next = Waiting.Dequeue();
				if (next != null)
				{
					Activate(next);
					return;
				}
			}
		}

		protected abstract void OnViewActivated();

		private static void Activate(QueueableView view)
		{
			_active = view;
			view.OnViewActivated();
		}
	}
}
