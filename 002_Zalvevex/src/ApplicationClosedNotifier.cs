using UnityEngine;
using Zenject;

namespace Zalvevex
{
	/// <summary>
	/// Tells every application-closed listener (the TV focus frame) that the application is quitting.
	/// </summary>
	public class ApplicationClosedNotifier : MonoBehaviour
	{
		[Inject] private readonly Contexts _contexts;

		private void OnApplicationQuit()
		{
			foreach (var entity in _contexts.meta.GetGroup(MetaMatcher.ApplicationClosedListener).GetEntities())
			{
				entity.applicationClosedListener.instance.OnApplicationClosed();
			}
		}
	}
}
