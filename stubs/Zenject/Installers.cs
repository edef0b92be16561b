// Stand-in for Zenject's MonoInstaller and ScriptableObjectInstaller (Zenject is not served by a registry here).
using UnityEngine;

namespace Zenject
{
	public abstract class MonoInstaller : MonoBehaviour
	{
		[Inject] private DiContainer _container;

		protected DiContainer Container { get { return _container; } }

		public abstract void InstallBindings();
	}

	public abstract class ScriptableObjectInstaller : ScriptableObject
	{
		[Inject] private DiContainer _container;

		protected DiContainer Container { get { return _container; } }

		public abstract void InstallBindings();
	}
}
