using System.Collections.Generic;
using Zenject;

namespace Zalvevex.Common.GUI
{
	/// <summary>
	/// Remembers windows left for another one, and reopens the last of them when the top-level
	/// window that took its place closes. Windows nested in other windows (tabs, panels) are not
	/// places of their own.
	/// </summary>
	public class WindowsHistoryService : IWindowOpenedListener
	{
		private class Entry
		{
			public Window window;
			public Window replacedBy;
		}

		private readonly Stack<Entry> _history = new Stack<Entry>();
		private Window _lastOpened;

		[Inject]
		private void Init(Contexts contexts)
		{
			contexts.core.CreateEntity().AddWindowOpenedListener(this);
		}

		/// <summary>
		/// If the window is already closed, the window opened last took its place; otherwise the
		/// next top-level window opened after it closes does.
		/// </summary>
		public void AddWindow(Window window)
		{
			_history.Push(new Entry { window = window, replacedBy = window.IsActive ? null : _lastOpened });
		}

		public void OnWindowOpened(Window window, bool isOpened)
		{
			if (IsNested(window))
			{
				return;
			}

			var top = _history.Count > 0 ? _history.Peek() : null;
			if (isOpened)
			{
				_lastOpened = window;
				if (top != null && top.replacedBy == null && window != top.window && !top.window.IsActive)
				{
					top.replacedBy = window;
				}
			}
			else if (top != null && top.replacedBy == window)
			{
				_history.Pop();
				top.window.Open();
			}
		}

		private static bool IsNested(Window window)
		{
			for (var parent = window.transform.parent; parent != null; parent = parent.parent)
			{
				if (parent.GetComponent<Window>() != null)
				{
					return true;
				}
			}

			return false;
		}
	}
}
