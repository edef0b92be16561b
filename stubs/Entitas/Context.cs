// Stand-in for Entitas' contexts: entity creation, reuse after release, groups and entity indices (Entitas is not served by a registry here).
using System;
using System.Collections.Generic;

namespace Entitas {
	public class ContextInfo {
		public readonly string name;
		public readonly string[] componentNames;
		public readonly Type[] componentTypes;

		public ContextInfo(string name, string[] componentNames, Type[] componentTypes) {
			this.name = name;
			this.componentNames = componentNames;
			this.componentTypes = componentTypes;
		}

		internal static ContextInfo Unnamed(int totalComponents) {
			var names = new string[totalComponents];
			for (int i = 0; i < names.Length; i++) names[i] = "Index " + i;
			return new ContextInfo("No Context", names, null);
		}
	}

	public interface IContexts {
		IContext[] allContexts { get; }
	}

	public interface IContext {
		int totalComponents { get; }
		int count { get; }
		ContextInfo contextInfo { get; }
		void DestroyAllEntities();
		void Reset();
		void AddEntityIndex(IEntityIndex entityIndex);
		IEntityIndex GetEntityIndex(string name);
	}

	public interface IContext<TEntity> : IContext where TEntity : class, IEntity {
		TEntity CreateEntity();
		TEntity[] GetEntities();
		IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
	}

	public class Context<TEntity> : IContext<TEntity> where TEntity : class, IEntity {
		readonly int _totalComponents;
		readonly int _startCreationIndex;
		readonly ContextInfo _contextInfo;
		readonly Func<IEntity, IAERC> _aercFactory;
		readonly Func<TEntity> _entityFactory;
		readonly Stack<IComponent>[] _componentPools;
		readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
		readonly Stack<TEntity> _reusableEntities = new Stack<TEntity>();
		readonly Dictionary<IMatcher<TEntity>, Group<TEntity>> _groups = new Dictionary<IMatcher<TEntity>, Group<TEntity>>();
		readonly List<Group<TEntity>>[] _groupsForIndex;
		readonly Dictionary<string, IEntityIndex> _entityIndices = new Dictionary<string, IEntityIndex>();
		readonly EntityComponentChanged _onComponentAddedOrRemoved;
		readonly EntityComponentReplaced _onComponentReplaced;
		readonly EntityEvent _onEntityReleased;
		readonly EntityEvent _onDestroyEntity;
		int _creationIndex;
		TEntity[] _entitiesCache;

		public Context(int totalComponents) : this(totalComponents, 0, null, null, null) { }

		public Context(int totalComponents, int startCreationIndex, ContextInfo contextInfo, Func<IEntity, IAERC> aercFactory, Func<TEntity> entityFactory) {
			_totalComponents = totalComponents;
			_startCreationIndex = _creationIndex = startCreationIndex;
			_contextInfo = contextInfo ?? ContextInfo.Unnamed(totalComponents);
			if (_contextInfo.componentNames.Length != totalComponents) {
				// This check and the ones below throw a plain EntitasException, where Entitas
				// throws its own subclasses of it (ContextInfoException, EntityIndexException and
				// the like). Only a catch of the base type behaves the same.
				throw new EntitasException(_contextInfo.name + " has " + _contextInfo.componentNames.Length + " component names for " + totalComponents + " components");
			}
			_aercFactory = aercFactory ?? (entity => new SafeAERC(entity));
			_entityFactory = entityFactory ?? (() => Activator.CreateInstance<TEntity>());
			_componentPools = new Stack<IComponent>[totalComponents];
			_groupsForIndex = new List<Group<TEntity>>[totalComponents];
			_onComponentAddedOrRemoved = UpdateGroupsComponentAddedOrRemoved;
			_onComponentReplaced = UpdateGroupsComponentReplaced;
			_onEntityReleased = OnEntityReleased;
			_onDestroyEntity = OnDestroyEntity;
		}

		public int totalComponents { get { return _totalComponents; } }
		public int count { get { return _entities.Count; } }
		public ContextInfo contextInfo { get { return _contextInfo; } }

		public TEntity CreateEntity() {
			TEntity entity;
			if (_reusableEntities.Count > 0) {
				entity = _reusableEntities.Pop();
				entity.Reactivate(_creationIndex++);
			} else {
				entity = _entityFactory();
				entity.Initialize(_creationIndex++, _totalComponents, _componentPools, _contextInfo, _aercFactory(entity));
			}
			_entities.Add(entity);
			entity.Retain(this);
			_entitiesCache = null;
			entity.OnComponentAdded += _onComponentAddedOrRemoved;
			entity.OnComponentRemoved += _onComponentAddedOrRemoved;
			entity.OnComponentReplaced += _onComponentReplaced;
			entity.OnEntityReleased += _onEntityReleased;
			entity.OnDestroyEntity += _onDestroyEntity;
			return entity;
		}

		public TEntity[] GetEntities() {
			if (_entitiesCache == null) {
				_entitiesCache = new TEntity[_entities.Count];
				_entities.CopyTo(_entitiesCache);
			}
			return _entitiesCache;
		}

		public void DestroyAllEntities() {
			foreach (var entity in GetEntities()) entity.Destroy();
		}

		public void Reset() {
			DestroyAllEntities();
			_creationIndex = _startCreationIndex;
		}

		public IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher) {
			Group<TEntity> group;
			if (_groups.TryGetValue(matcher, out group)) return group;
			group = new Group<TEntity>(matcher);
			foreach (var entity in GetEntities()) group.HandleEntity(entity);
			_groups.Add(matcher, group);
			foreach (var index in matcher.indices) {
				var list = _groupsForIndex[index] ?? (_groupsForIndex[index] = new List<Group<TEntity>>());
				list.Add(group);
			}
			return group;
		}

		public void AddEntityIndex(IEntityIndex entityIndex) {
			if (_entityIndices.ContainsKey(entityIndex.name)) {
				throw new EntitasException(_contextInfo.name + " already has an entity index named " + entityIndex.name);
			}
			_entityIndices.Add(entityIndex.name, entityIndex);
		}

		public IEntityIndex GetEntityIndex(string name) {
			IEntityIndex entityIndex;
			if (!_entityIndices.TryGetValue(name, out entityIndex)) {
				throw new EntitasException(_contextInfo.name + " has no entity index named " + name);
			}
			return entityIndex;
		}

		// Every group on this index first settles its membership, then the events go out, so a
		// handler sees all groups up to date.
		void UpdateGroupsComponentAddedOrRemoved(IEntity entity, int index, IComponent component) {
			var groups = _groupsForIndex[index];
			if (groups == null) return;
			var tEntity = (TEntity)entity;
			var events = new GroupChanged<TEntity>[groups.Count];
			for (int i = 0; i < events.Length; i++) events[i] = groups[i].HandleEntity(tEntity);
			for (int i = 0; i < events.Length; i++) {
				if (events[i] != null) events[i](groups[i], tEntity, index, component);
			}
		}

		void UpdateGroupsComponentReplaced(IEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
			var groups = _groupsForIndex[index];
			if (groups == null) return;
			foreach (var group in groups.ToArray()) group.UpdateEntity((TEntity)entity, index, previousComponent, newComponent);
		}

		void OnDestroyEntity(IEntity entity) {
			var tEntity = (TEntity)entity;
			if (!_entities.Remove(tEntity)) {
				throw new EntitasException(_contextInfo.name + " does not hold " + entity);
			}
			_entitiesCache = null;
			tEntity.InternalDestroy();
			tEntity.Release(this);
		}

		// The last owner let go of a destroyed entity: it may now be handed out again.
		void OnEntityReleased(IEntity entity) {
			if (entity.isEnabled) {
				throw new EntitasException("Cannot release " + entity + ": it is not destroyed");
			}
			entity.RemoveAllOnEntityReleasedHandlers();
			_reusableEntities.Push((TEntity)entity);
		}
	}

	public static class ContextExtension {
		public static TEntity[] GetEntities<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher) where TEntity : class, IEntity {
			return context.GetGroup(matcher).GetEntities();
		}
	}
}
