using System;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
	/// <summary>
	/// Starts the game: builds the root features, injects them, initializes them, then runs them every frame.
	/// </summary>
	public class BootStrapper : MonoBehaviour
	{
		public static event Action BootDone;

		[Inject]
		private readonly DiContainer _container;

		[Inject]
		private readonly Contexts _contexts;

		private InjectableFeature _systems;

		private void Start()
		{
			_systems = new InjectableFeature("Systems");
			_systems.IncjectSelfAndChildren(_container);
			_systems.Initialize();

			if (BootDone != null) {
				BootDone();
			}
		}

		private void Update()
		{
			_systems.Execute();
			_systems.Cleanup();
		}

		private void OnDestroy()
		{
			if (_systems != null) {
				_systems.TearDown();
			}
		}
	}
}
