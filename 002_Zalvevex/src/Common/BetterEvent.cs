using System;
using System.Collections.Generic;

namespace Zalvevex.Common
{
	/// <summary>
	/// A list of handlers called in the order they were added. Handlers added while it is being
	/// invoked wait for the next invocation.
	/// </summary>
	public class BetterEvent
	{
		private readonly List<Action> _handlers;

		public BetterEvent(int capacity)
		{
			_handlers = new List<Action>(capacity);
		}

		public void Add(Action handler)
		{
			_handlers.Add(handler);
		}

		public void Remove(Action handler)
		{
			_handlers.Remove(handler);
		}

		public void Invoke()
		{
			for (int i = 0, count = _handlers.Count; i < count; i++) {
				_handlers[i]();
			}
		}
	}

	public class BetterEvent<T>
	{
		private readonly List<Action<T>> _handlers;

		public BetterEvent(int capacity)
		{
			_handlers = new List<Action<T>>(capacity);
		}

		public void Add(Action<T> handler)
		{
			_handlers.Add(handler);
		}

		public void Remove(Action<T> handler)
		{
			_handlers.Remove(handler);
		}

		public void Invoke(T value)
		{
			for (int i = 0, count = _handlers.Count; i < count; i++) {
				_handlers[i](value);
			}
		}
	}
}
