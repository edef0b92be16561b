// Stand-in for Entitas' systems: Systems/Feature and the reactive systems (Entitas is not served by a registry here).
using System.Collections.Generic;

namespace Entitas {
	public interface ISystem { }

	public interface IInitializeSystem : ISystem { void Initialize(); }
	public interface IExecuteSystem : ISystem { void Execute(); }
	public interface ICleanupSystem : ISystem { void Cleanup(); }
	public interface ITearDownSystem : ISystem { void TearDown(); }

	public interface IReactiveSystem : IExecuteSystem {
		void Activate();
		void Deactivate();
		void Clear();
	}

	// Runs its children phase by phase, each phase in the order the children were added.
	public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem, ITearDownSystem {
		protected readonly List<IInitializeSystem> _initializeSystems = new List<IInitializeSystem>();
		protected readonly List<IExecuteSystem> _executeSystems = new List<IExecuteSystem>();
		protected readonly List<ICleanupSystem> _cleanupSystems = new List<ICleanupSystem>();
		protected readonly List<ITearDownSystem> _tearDownSystems = new List<ITearDownSystem>();

		public virtual Systems Add(ISystem system) {
			var initializeSystem = system as IInitializeSystem;
			if (initializeSystem != null) _initializeSystems.Add(initializeSystem);
			var executeSystem = system as IExecuteSystem;
			if (executeSystem != null) _executeSystems.Add(executeSystem);
			var cleanupSystem = system as ICleanupSystem;
			if (cleanupSystem != null) _cleanupSystems.Add(cleanupSystem);
			var tearDownSystem = system as ITearDownSystem;
			if (tearDownSystem != null) _tearDownSystems.Add(tearDownSystem);
			return this;
		}

		public virtual void Initialize() {
			foreach (var system in _initializeSystems) system.Initialize();
		}

		public virtual void Execute() {
			foreach (var system in _executeSystems) system.Execute();
		}

		public virtual void Cleanup() {
			foreach (var system in _cleanupSystems) system.Cleanup();
		}

		public virtual void TearDown() {
			foreach (var system in _tearDownSystems) system.TearDown();
		}

		public void ActivateReactiveSystems() { ForEachReactive(system => system.Activate()); }
		public void DeactivateReactiveSystems() { ForEachReactive(system => system.Deactivate()); }
		public void ClearReactiveSystems() { ForEachReactive(system => system.Clear()); }

		void ForEachReactive(System.Action<IReactiveSystem> action) {
			foreach (var system in _executeSystems) {
				var reactive = system as IReactiveSystem;
				if (reactive != null) action(reactive);
				var nested = system as Systems;
				if (nested != null) nested.ForEachReactive(action);
			}
		}
	}

	public class Feature : Systems {
		public readonly string name;

		public Feature() : this(null) { }

		public Feature(string name) {
			this.name = name ?? GetType().Name;
		}

		public override string ToString() {
			return name;
		}
	}

	// Runs Execute(entities) with the collected entities that pass Filter, once per Execute call
	// that finds any.
	public abstract class ReactiveSystem<TEntity> : IReactiveSystem where TEntity : class, IEntity {
		readonly ICollector<TEntity> _collector;
		readonly List<TEntity> _buffer = new List<TEntity>();

		protected ReactiveSystem(IContext<TEntity> context) {
			_collector = GetTrigger(context);
		}

		protected ReactiveSystem(ICollector<TEntity> collector) {
			_collector = collector;
		}

		protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);
		protected abstract bool Filter(TEntity entity);
		protected abstract void Execute(List<TEntity> entities);

		/// <summary>
		/// This stub has no finalizer. Entitas's ReactiveSystem calls Deactivate from its
		/// finalizer, so here a dropped system's collector stays subscribed to its groups until
		/// Deactivate is called.
		/// </summary>
		public void Activate() { _collector.Activate(); }
		public void Deactivate() { _collector.Deactivate(); }
		public void Clear() { _collector.ClearCollectedEntities(); }

		public void Execute() {
			if (_collector.count == 0) return;
			foreach (var entity in _collector.collectedEntities) {
				if (Filter(entity)) {
					entity.Retain(this);
					_buffer.Add(entity);
				}
			}
			_collector.ClearCollectedEntities();
			RunBuffer(_buffer, this, Execute);
		}

		internal static void RunBuffer(List<TEntity> buffer, object owner, System.Action<List<TEntity>> execute) {
			if (buffer.Count == 0) return;
			try {
				execute(buffer);
			} finally {
				foreach (var entity in buffer) entity.Release(owner);
				buffer.Clear();
			}
		}

		public override string ToString() {
			return GetType().Name;
		}
	}

	// A reactive system fed by collectors of several contexts.
	public abstract class MultiReactiveSystem<TEntity, TContexts> : IReactiveSystem
		where TEntity : class, IEntity where TContexts : class, IContexts {
		readonly ICollector[] _collectors;
		readonly HashSet<TEntity> _collected = new HashSet<TEntity>();
		readonly List<TEntity> _buffer = new List<TEntity>();

		protected MultiReactiveSystem(TContexts contexts) {
			_collectors = GetTrigger(contexts);
		}

		protected abstract ICollector[] GetTrigger(TContexts contexts);
		protected abstract bool Filter(TEntity entity);
		protected abstract void Execute(List<TEntity> entities);

		public void Activate() {
			foreach (var collector in _collectors) collector.Activate();
		}

		public void Deactivate() {
			foreach (var collector in _collectors) collector.Deactivate();
		}

		public void Clear() {
			foreach (var collector in _collectors) collector.ClearCollectedEntities();
		}

		public void Execute() {
			foreach (var collector in _collectors) {
				if (collector.count == 0) continue;
				foreach (var entity in collector.GetCollectedEntities<TEntity>()) {
					if (_collected.Add(entity)) entity.Retain(this);
				}
				collector.ClearCollectedEntities();
			}
			foreach (var entity in _collected) {
				if (Filter(entity)) _buffer.Add(entity);
				else entity.Release(this);
			}
			_collected.Clear();
			ReactiveSystem<TEntity>.RunBuffer(_buffer, this, Execute);
		}

		public override string ToString() {
			return GetType().Name;
		}
	}
}
