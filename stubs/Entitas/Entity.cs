// Stand-in for Entitas' entity, component and reference counting (Entitas is not served by a registry here).
using System;
using System.Collections.Generic;

namespace Entitas {
	public interface IComponent { }

	public delegate void EntityComponentChanged(IEntity entity, int index, IComponent component);
	public delegate void EntityComponentReplaced(IEntity entity, int index, IComponent previousComponent, IComponent newComponent);
	public delegate void EntityEvent(IEntity entity);

	public class EntitasException : Exception {
		public EntitasException(string message) : base(message) { }
		public EntitasException(string message, string hint) : base(hint != null ? message + "\n" + hint : message) { }
	}

	public interface IEntity {
		event EntityComponentChanged OnComponentAdded;
		event EntityComponentChanged OnComponentRemoved;
		event EntityComponentReplaced OnComponentReplaced;
		event EntityEvent OnEntityReleased;
		event EntityEvent OnDestroyEntity;

		bool isEnabled { get; }

		void Initialize(int creationIndex, int totalComponents, Stack<IComponent>[] componentPools, ContextInfo contextInfo = null, IAERC aerc = null);
		void Reactivate(int creationIndex);
		IComponent GetComponent(int index);
		bool HasComponents(int[] indices);
		bool HasAnyComponent(int[] indices);
		void Retain(object owner);
		void Release(object owner);
		void Destroy();
		void InternalDestroy();
		void RemoveAllOnEntityReleasedHandlers();
	}

	// Automatic entity reference counting: who holds an entity, so a destroyed one is reused only once nobody does.
	public interface IAERC {
		int retainCount { get; }
		void Retain(object owner);
		void Release(object owner);
	}

	public sealed class SafeAERC : IAERC {
		readonly IEntity _entity;
		readonly HashSet<object> _owners = new HashSet<object>();

		public SafeAERC(IEntity entity) { _entity = entity; }

		public int retainCount { get { return _owners.Count; } }

		public void Retain(object owner) {
			// A second retain by the same owner, or a release by an owner that does not hold the
			// entity, throws a plain EntitasException here. Entitas throws
			// EntityIsAlreadyRetainedByOwnerException and EntityIsNotRetainedByOwnerException.
			if (!_owners.Add(owner)) {
				throw new EntitasException("Entity " + _entity + " is already retained by " + owner);
			}
		}

		public void Release(object owner) {
			if (!_owners.Remove(owner)) {
				throw new EntitasException("Entity " + _entity + " is not retained by " + owner);
			}
		}
	}

	public class Entity : IEntity {
		public event EntityComponentChanged OnComponentAdded;
		public event EntityComponentChanged OnComponentRemoved;
		public event EntityComponentReplaced OnComponentReplaced;
		public event EntityEvent OnEntityReleased;
		public event EntityEvent OnDestroyEntity;

		int _creationIndex;
		bool _isEnabled;
		IComponent[] _components;
		Stack<IComponent>[] _componentPools;
		ContextInfo _contextInfo;
		IAERC _aerc;

		public int creationIndex { get { return _creationIndex; } }
		public bool isEnabled { get { return _isEnabled; } }
		public int retainCount { get { return _aerc.retainCount; } }

		public void Initialize(int creationIndex, int totalComponents, Stack<IComponent>[] componentPools, ContextInfo contextInfo = null, IAERC aerc = null) {
			Reactivate(creationIndex);
			_components = new IComponent[totalComponents];
			_componentPools = componentPools;
			_contextInfo = contextInfo ?? ContextInfo.Unnamed(totalComponents);
			_aerc = aerc ?? new SafeAERC(this);
		}

		public void Reactivate(int creationIndex) {
			_creationIndex = creationIndex;
			_isEnabled = true;
		}

		public void AddComponent(int index, IComponent component) {
			Require(_isEnabled, "Cannot add {0} to destroyed {1}", index);
			Require(!HasComponent(index), "Cannot add {0}: {1} already has it", index);
			_components[index] = component;
			if (OnComponentAdded != null) OnComponentAdded(this, index, component);
		}

		public void RemoveComponent(int index) {
			Require(_isEnabled, "Cannot remove {0} from destroyed {1}", index);
			Require(HasComponent(index), "Cannot remove {0}: {1} does not have it", index);
			Swap(index, null);
		}

		public void ReplaceComponent(int index, IComponent component) {
			Require(_isEnabled, "Cannot replace {0} on destroyed {1}", index);
			if (HasComponent(index)) {
				Swap(index, component);
			} else if (component != null) {
				AddComponent(index, component);
			}
		}

		// Installs the replacement (null removes) and hands the previous instance back to the pool.
		void Swap(int index, IComponent replacement) {
			var previous = _components[index];
			if (replacement == previous) {
				if (OnComponentReplaced != null) OnComponentReplaced(this, index, previous, replacement);
				return;
			}
			_components[index] = replacement;
			if (replacement != null) {
				if (OnComponentReplaced != null) OnComponentReplaced(this, index, previous, replacement);
			} else if (OnComponentRemoved != null) {
				OnComponentRemoved(this, index, previous);
			}
			GetComponentPool(index).Push(previous);
		}

		public IComponent GetComponent(int index) {
			Require(HasComponent(index), "Cannot get {0}: {1} does not have it", index);
			return _components[index];
		}

		public bool HasComponent(int index) {
			return _components[index] != null;
		}

		public bool HasComponents(int[] indices) {
			foreach (var index in indices) {
				if (_components[index] == null) return false;
			}
			return true;
		}

		public bool HasAnyComponent(int[] indices) {
			foreach (var index in indices) {
				if (_components[index] != null) return true;
			}
			return false;
		}

		public Stack<IComponent> GetComponentPool(int index) {
			return _componentPools[index] ?? (_componentPools[index] = new Stack<IComponent>());
		}

		public T CreateComponent<T>(int index) where T : new() {
			var pool = GetComponentPool(index);
			return pool.Count > 0 ? (T)pool.Pop() : new T();
		}

		public void Retain(object owner) {
			_aerc.Retain(owner);
		}

		public void Release(object owner) {
			_aerc.Release(owner);
			if (_aerc.retainCount == 0 && OnEntityReleased != null) {
				OnEntityReleased(this);
			}
		}

		public void Destroy() {
			Require(_isEnabled, "Cannot destroy {1}: it is already destroyed", -1);
			if (OnDestroyEntity != null) OnDestroyEntity(this);
		}

		// Called by the context: removes every component (groups see each removal) and drops the
		// component listeners. OnEntityReleased stays until the last owner lets go.
		public void InternalDestroy() {
			_isEnabled = false;
			for (int i = 0; i < _components.Length; i++) {
				if (_components[i] != null) Swap(i, null);
			}
			OnComponentAdded = null;
			OnComponentRemoved = null;
			OnComponentReplaced = null;
			OnDestroyEntity = null;
		}

		public void RemoveAllOnEntityReleasedHandlers() {
			OnEntityReleased = null;
		}

		/// <summary>
		/// Every failed check throws a plain EntitasException in this stub. Entitas throws its
		/// subclasses instead, such as EntityIsNotEnabledException,
		/// EntityAlreadyHasComponentException or EntityDoesNotHaveComponentException, so a catch of
		/// those specific types never fires here.
		/// </summary>
		void Require(bool condition, string message, int index) {
			if (!condition) {
				var name = index >= 0 && index < _contextInfo.componentNames.Length ? _contextInfo.componentNames[index] : "component " + index;
				throw new EntitasException(string.Format(message, name, this));
			}
		}

		public override string ToString() {
			return _contextInfo.name + "Entity_" + _creationIndex;
		}
	}
}
