// Stand-in for Entitas' groups and collectors (Entitas is not served by a registry here).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Entitas {
	public delegate void GroupChanged<TEntity>(IGroup<TEntity> group, TEntity entity, int index, IComponent component) where TEntity : class, IEntity;
	public delegate void GroupUpdated<TEntity>(IGroup<TEntity> group, TEntity entity, int index, IComponent previousComponent, IComponent newComponent) where TEntity : class, IEntity;

	public interface IGroup<TEntity> : IEnumerable<TEntity> where TEntity : class, IEntity {
		event GroupChanged<TEntity> OnEntityAdded;
		event GroupChanged<TEntity> OnEntityRemoved;
		event GroupUpdated<TEntity> OnEntityUpdated;

		int count { get; }
		IMatcher<TEntity> matcher { get; }
		bool ContainsEntity(TEntity entity);
		TEntity[] GetEntities();
		List<TEntity> GetEntities(List<TEntity> buffer);
		TEntity GetSingleEntity();
	}

	// The entities of one context that match a matcher, kept current by the context.
	public class Group<TEntity> : IGroup<TEntity> where TEntity : class, IEntity {
		public event GroupChanged<TEntity> OnEntityAdded;
		public event GroupChanged<TEntity> OnEntityRemoved;
		public event GroupUpdated<TEntity> OnEntityUpdated;

		readonly IMatcher<TEntity> _matcher;
		readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
		TEntity[] _entitiesCache;

		public Group(IMatcher<TEntity> matcher) {
			_matcher = matcher;
		}

		public int count { get { return _entities.Count; } }
		public IMatcher<TEntity> matcher { get { return _matcher; } }

		// Settles membership and returns the event the caller is to raise (null for none).
		public GroupChanged<TEntity> HandleEntity(TEntity entity) {
			// Entitas's group retains each entity it adds and releases it when the entity is
			// removed. This stub does neither, so an entity's retainCount never counts the groups
			// that hold it.
			if (_matcher.Matches(entity) && entity.isEnabled) {
				return Change(_entities.Add(entity)) ? OnEntityAdded : null;
			}
			return Change(_entities.Remove(entity)) ? OnEntityRemoved : null;
		}

		// A member whose component was replaced leaves and re-enters, so collectors on Added see it.
		public void UpdateEntity(TEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
			if (!_entities.Contains(entity)) return;
			if (OnEntityRemoved != null) OnEntityRemoved(this, entity, index, previousComponent);
			if (OnEntityAdded != null) OnEntityAdded(this, entity, index, newComponent);
			if (OnEntityUpdated != null) OnEntityUpdated(this, entity, index, previousComponent, newComponent);
		}

		bool Change(bool changed) {
			if (changed) _entitiesCache = null;
			return changed;
		}

		public bool ContainsEntity(TEntity entity) {
			return _entities.Contains(entity);
		}

		public TEntity[] GetEntities() {
			if (_entitiesCache == null) {
				_entitiesCache = new TEntity[_entities.Count];
				_entities.CopyTo(_entitiesCache);
			}
			return _entitiesCache;
		}

		public List<TEntity> GetEntities(List<TEntity> buffer) {
			buffer.Clear();
			buffer.AddRange(_entities);
			return buffer;
		}

		public TEntity GetSingleEntity() {
			if (_entities.Count > 1) {
				// Entitas throws a GroupSingleEntityException here, and this stub throws a plain
				// EntitasException.
				throw new EntitasException("Group " + _matcher + " holds " + _entities.Count + " entities where one was expected");
			}
			return _entities.FirstOrDefault();
		}

		// Walks a snapshot, so members may leave or join while a caller iterates.
		public IEnumerator<TEntity> GetEnumerator() {
			// Entitas's group enumerates its live set instead, and there a member joining or
			// leaving during the loop makes the enumerator throw.
			return ((IEnumerable<TEntity>)GetEntities()).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}

		public override string ToString() {
			return "Group(" + _matcher + ")";
		}
	}

	public enum GroupEvent : byte {
		Added,
		Removed,
		AddedOrRemoved
	}

	public struct TriggerOnEvent<TEntity> where TEntity : class, IEntity {
		public readonly IMatcher<TEntity> matcher;
		public readonly GroupEvent groupEvent;

		public TriggerOnEvent(IMatcher<TEntity> matcher, GroupEvent groupEvent) {
			this.matcher = matcher;
			this.groupEvent = groupEvent;
		}
	}

	public static class TriggerOnEventMatcherExtension {
		public static TriggerOnEvent<TEntity> Added<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity {
			return new TriggerOnEvent<TEntity>(matcher, GroupEvent.Added);
		}

		public static TriggerOnEvent<TEntity> Removed<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity {
			return new TriggerOnEvent<TEntity>(matcher, GroupEvent.Removed);
		}

		public static TriggerOnEvent<TEntity> AddedOrRemoved<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity {
			return new TriggerOnEvent<TEntity>(matcher, GroupEvent.AddedOrRemoved);
		}
	}

	public interface ICollector {
		int count { get; }
		void Activate();
		void Deactivate();
		void ClearCollectedEntities();
		IEnumerable<TCast> GetCollectedEntities<TCast>() where TCast : class, IEntity;
	}

	public interface ICollector<TEntity> : ICollector where TEntity : class, IEntity {
		HashSet<TEntity> collectedEntities { get; }
	}

	// Gathers the entities that entered (or left) its groups since the last clear, holding a
	// reference to each so a destroyed one is not reused meanwhile.
	public class Collector<TEntity> : ICollector<TEntity> where TEntity : class, IEntity {
		readonly HashSet<TEntity> _collectedEntities = new HashSet<TEntity>();
		readonly IGroup<TEntity>[] _groups;
		readonly GroupEvent[] _groupEvents;
		readonly GroupChanged<TEntity> _addEntity;

		public Collector(IGroup<TEntity> group, GroupEvent groupEvent) : this(new[] { group }, new[] { groupEvent }) { }

		public Collector(IGroup<TEntity>[] groups, GroupEvent[] groupEvents) {
			if (groups.Length != groupEvents.Length) {
				// Entitas throws a CollectorException for this mismatch, and this stub throws a
				// plain EntitasException.
				throw new EntitasException("A collector needs one group event per group: " + groups.Length + " groups, " + groupEvents.Length + " events");
			}
			_groups = groups;
			_groupEvents = groupEvents;
			_addEntity = AddEntity;
			Activate();
		}

		public HashSet<TEntity> collectedEntities { get { return _collectedEntities; } }
		public int count { get { return _collectedEntities.Count; } }

		public void Activate() {
			for (int i = 0; i < _groups.Length; i++) {
				var group = _groups[i];
				group.OnEntityAdded -= _addEntity;
				group.OnEntityRemoved -= _addEntity;
				if (_groupEvents[i] != GroupEvent.Removed) group.OnEntityAdded += _addEntity;
				if (_groupEvents[i] != GroupEvent.Added) group.OnEntityRemoved += _addEntity;
			}
		}

		public void Deactivate() {
			foreach (var group in _groups) {
				group.OnEntityAdded -= _addEntity;
				group.OnEntityRemoved -= _addEntity;
			}
			ClearCollectedEntities();
		}

		public void ClearCollectedEntities() {
			var entities = _collectedEntities.ToArray();
			_collectedEntities.Clear();
			foreach (var entity in entities) entity.Release(this);
		}

		public IEnumerable<TCast> GetCollectedEntities<TCast>() where TCast : class, IEntity {
			return _collectedEntities.Cast<TCast>();
		}

		void AddEntity(IGroup<TEntity> group, TEntity entity, int index, IComponent component) {
			if (_collectedEntities.Add(entity)) entity.Retain(this);
		}
	}

	public static class CollectorContextExtension {
		public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher) where TEntity : class, IEntity {
			return context.CreateCollector(matcher.Added());
		}

		public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, params TriggerOnEvent<TEntity>[] triggers) where TEntity : class, IEntity {
			var groups = triggers.Select(trigger => context.GetGroup(trigger.matcher)).ToArray();
			return new Collector<TEntity>(groups, triggers.Select(trigger => trigger.groupEvent).ToArray());
		}
	}
}
