// Stand-in for Entitas' entity indices (lookup of entities by a component value; Entitas is not served by a registry here).
using System;
using System.Collections.Generic;

namespace Entitas {
	public interface IEntityIndex {
		string name { get; }
	}

	// Follows its group: an entity is filed under the key of the component that put it in the group,
	// and refiled when that component is replaced. Each filed entity is retained by the index.
	public abstract class AbstractEntityIndex<TEntity, TKey> : IEntityIndex where TEntity : class, IEntity {
		readonly string _name;
		readonly IGroup<TEntity> _group;
		readonly Func<TEntity, IComponent, TKey> _getKey;

		protected AbstractEntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey) {
			_name = name;
			_group = group;
			_getKey = getKey;
			var indices = group.matcher.indices;
			foreach (var entity in group) {
				Add(entity, getKey(entity, indices.Length == 1 ? entity.GetComponent(indices[0]) : null));
			}
			group.OnEntityAdded += (g, entity, index, component) => Add(entity, _getKey(entity, component));
			group.OnEntityRemoved += (g, entity, index, component) => Remove(entity, _getKey(entity, component));
		}

		public string name { get { return _name; } }

		protected abstract void Add(TEntity entity, TKey key);
		protected abstract void Remove(TEntity entity, TKey key);

		public override string ToString() {
			return GetType().Name.Split('`')[0] + "(" + _name + ")";
		}
	}

	public class EntityIndex<TEntity, TKey> : AbstractEntityIndex<TEntity, TKey> where TEntity : class, IEntity {
		// Field initialisers run before the base constructor files the group's present members.
		readonly Dictionary<TKey, HashSet<TEntity>> _index = new Dictionary<TKey, HashSet<TEntity>>();

		public EntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey) : base(name, group, getKey) { }

		public HashSet<TEntity> GetEntities(TKey key) {
			HashSet<TEntity> entities;
			if (!_index.TryGetValue(key, out entities)) {
				entities = new HashSet<TEntity>();
				_index.Add(key, entities);
			}
			return entities;
		}

		protected override void Add(TEntity entity, TKey key) {
			if (GetEntities(key).Add(entity)) entity.Retain(this);
		}

		protected override void Remove(TEntity entity, TKey key) {
			if (GetEntities(key).Remove(entity)) entity.Release(this);
		}
	}

	public class PrimaryEntityIndex<TEntity, TKey> : AbstractEntityIndex<TEntity, TKey> where TEntity : class, IEntity {
		readonly Dictionary<TKey, TEntity> _index = new Dictionary<TKey, TEntity>();

		public PrimaryEntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey) : base(name, group, getKey) { }

		public TEntity GetEntity(TKey key) {
			TEntity entity;
			_index.TryGetValue(key, out entity);
			return entity;
		}

		protected override void Add(TEntity entity, TKey key) {
			if (_index.ContainsKey(key)) {
				throw new EntitasException("Entity for key '" + key + "' already exists in " + this + "; only one entity per key is allowed");
			}
			_index.Add(key, entity);
			entity.Retain(this);
		}

		protected override void Remove(TEntity entity, TKey key) {
			TEntity filed;
			if (_index.TryGetValue(key, out filed) && filed == entity) {
				_index.Remove(key);
				entity.Release(this);
			}
		}
	}
}
