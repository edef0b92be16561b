// Stand-in for Zenject's SceneContext (Zenject is not served by a registry here).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Zenject
{
	// The host fills the installer lists as Unity would from the scene, with the scene inactive. Activating the
	// scene wakes this first (it is the first object): it installs and injects the scene in its Awake, so injection
	// comes before the other objects' Awake, as in Zenject.
	public class SceneContext : MonoBehaviour
	{
		private void Awake()
		{
			Run();
		}

		public List<MonoInstaller> Installers = new List<MonoInstaller>();
		public List<ScriptableObjectInstaller> ScriptableObjectInstallers = new List<ScriptableObjectInstaller>();

		public DiContainer Container { get; private set; }

		public void Run()
		{
			if (Container != null) {
				throw new ZenjectException("SceneContext.Run was called twice");
			}
			Container = new DiContainer();

			// Scene objects are queued first, so they are injected before the objects the installers queue.
			foreach (var root in SceneManager.GetActiveScene().GetRootGameObjects()) {
				foreach (var behaviour in root.GetComponentsInChildren<MonoBehaviour>(true)) {
					Container.QueueForInject(behaviour);
				}
			}

			foreach (var installer in ScriptableObjectInstallers) {
				CheckSlot(installer);
				Container.Inject(installer);
				installer.InstallBindings();
			}
			foreach (var installer in Installers) {
				CheckSlot(installer);
				Container.Inject(installer);
				installer.InstallBindings();
			}

			Container.ResolveRoots();
		}

		private void CheckSlot(Object installer)
		{
			if (installer == null) {
				throw new ZenjectException("SceneContext '" + name + "' has an empty slot in its installer lists");
			}
		}
	}
}
