// Stand-in for UnityEngine.Events' UnityEvent and UnityAction (Unity is not served by a registry here).
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private readonly List<UnityAction> _listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { _listeners.Add(call); }

		public void Invoke()
		{
			foreach (var listener in _listeners.ToArray()) listener();
		}
	}
}
