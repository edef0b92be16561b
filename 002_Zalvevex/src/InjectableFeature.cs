/*
 * Entitas Feature that remembers every system added to it so one Zenject container can inject them
 * all. IncjectSelfAndChildren injects the feature, recurses into nested InjectableFeatures and
 * injects other systems directly. It has to be called after the systems are added and before any
 * of them use their injected fields.
 */
using System;
using Entitas;
using Entitas.Unity;
using Zenject;
using System.Collections.Generic;
using Zalvevex.Common;

namespace Zalvevex 
{
	public class InjectableFeature : Feature
	{
		private HashSet<ISystem> _allSystems;
		private object[] _inecjTargs;

		public InjectableFeature()
		{
			InitState();
		}

		public InjectableFeature(string name) : base(name)
		{
			InitState();
		}

		private void InitState()
		{
			_allSystems = new HashSet<ISystem>();
			_inecjTargs = new object[] {};
		}

		override public Systems Add(ISystem system)
		{
			var systems = base.Add(system);
			// The set keeps each system once, so a system added twice is injected only once.
			if (!_allSystems.Contains(system)) {
				_allSystems.Add(system);
			}

			return systems;
		}

		public void IncjectSelfAndChildren(DiContainer container)
		{
			container.Inject(this);
			InjectInChilndren(_allSystems, container);
		}

		private void InjectInChilndren(System.Collections.IEnumerable collection, DiContainer container)
		{
			foreach (var system in collection) {
				var feature = system as InjectableFeature;

				if (null != feature) {
					feature.IncjectSelfAndChildren(container);
				} else {
					container.Inject(system, _inecjTargs);
				}
			}
		}
	}
}
