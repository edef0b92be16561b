/*
 * Connects entity data to Unity objects in both the tiles and core contexts. Entities with a
 * Prefab get a pooled instance, and later changes to Position, Rotation or Scale are pushed onto
 * that instance. Entities flagged for destruction send their instance back to the pool. The
 * reactive systems rely on the order they are added in.
 */
using Entitas;
using Entitas.Unity;
using System.Collections.Generic;
using UnityEngine;
using Zenject;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
	public class ActorSystem : InjectableFeature
	{
		public ActorSystem(Contexts contexts)
		{
			// Constraints run first, so the positions written by LockPositionSystem are drawn in
			// the same frame.
			Add(new Zalvevex.Actor.ConstraintSystem(contexts));
			Add(new Zalvevex.Actor.ActorCoreSystem(contexts));
		}
	}
}

namespace Zalvevex.Actor
{
	public class ActorCoreSystem : InjectableFeature
	{	
		public ActorCoreSystem(Contexts contexts)
		{
			// Instantiation comes before the render systems, so a newly attached Actor enters
			// their groups and is placed, turned and scaled in the same update. Destruction comes
			// last.
			Add(new InstantiateActorSystem<TilesEntity>(contexts.tiles));
			Add(new InstantiateActorSystem<CoreEntity>(contexts.core));

			Add(new RenderActorPositionSystem<TilesEntity>(contexts.tiles));
			Add(new RenderActorPositionSystem<CoreEntity>(contexts.core));

			Add(new RenderActorRotationSystem<CoreEntity>(contexts.core));
			Add(new RenderActorRotationSystem<TilesEntity>(contexts.tiles));

			Add(new RenderActorScaleSystem<CoreEntity>(contexts.core));
			Add(new RenderActorScaleSystem<TilesEntity>(contexts.tiles));

			Add(new DestroyActorSystem<TilesEntity>(contexts.tiles));
			Add(new DestroyActorSystem<CoreEntity>(contexts.core));
		}
	}

	/// <summary>
	/// Returns an entity's view to the object pool once the entity has both Destroy and Actor. The
	/// Actor component itself is left on the entity.
	/// </summary>
	public class DestroyActorSystem<T> : ReactiveSystem<T> where T : class, IEntity, new() { 

		private readonly int _destroyId;
		private readonly int _actorId;

		/// <summary>
		/// Filled in by InjectableFeature.IncjectSelfAndChildren, so it stays null until that has
		/// run.
		/// </summary>
		[Inject]
		private readonly ObjectPoolService _objectPoolService;

		public DestroyActorSystem(IContext<T> context) : base(context) 
		{
			_destroyId = context.IndexOfComponentType<DestroyComponent>();
			_actorId = context.IndexOfComponentType<ActorComponent>();
		}

		protected override ICollector<T> GetTrigger(IContext<T> context)
		{
			// Triggers when an entity gains whichever of Destroy or Actor it was missing.
			return context.CreateCollector(Matcher<T>.AllOf(context.IndexOfComponentType<DestroyComponent>(), context.IndexOfComponentType<ActorComponent>()));
		}

		protected override bool Filter(T entity)
		{
			// Checks the components again because they may have been removed between collection
			// and Execute.
			return entity.HasComponent(_destroyId) && entity.HasComponent(_actorId);
		}

		protected override void Execute(List<T> entities)
		{
			foreach (var entity in entities) {
				var actor = (ActorComponent) entity.GetComponent(_actorId);
				_objectPoolService.Destroy(actor.instance.GetGameObject());
			}
		}
	}

	/// <summary>
	/// Spawns a view for each entity that gains a Prefab component, by handing the entity to
	/// ActorService.
	/// </summary>
	public class InstantiateActorSystem<T> : ReactiveSystem<T> where T : class, IEntity, new() { 

		[Inject]
		private readonly ActorService _actorService;

		private readonly IContext<T> _context;
		private readonly int _prefabComponentId;

		public InstantiateActorSystem(IContext<T> context) : base(context) 
		{
			_context = context;
			_prefabComponentId = _context.IndexOfComponentType<PrefabComponent>();
		}

		protected override ICollector<T> GetTrigger(IContext<T> context)
		{
			// ActorService removes Prefab afterwards, so adding a Prefab again triggers a new
			// spawn.
			return context.CreateCollector(Matcher<T>.AllOf(context.IndexOfComponentType<PrefabComponent>()));
		}

		protected override bool Filter(T entity)
		{
			return entity.HasComponent(_prefabComponentId);
		}

		protected override void Execute(List<T> entities)
		{
			foreach (var entity in entities) {
				SpawnPrefab(entity);
			}
		}

		private void SpawnPrefab(T entity)
		{
			var prefab = (PrefabComponent) entity.GetComponent(_prefabComponentId);
			_actorService.AddActorFromPrefab(entity, prefab.value);
		}
	}

	/// <summary>
	/// Copies Position onto the actor's local position. Core entities flagged for curved-world
	/// correction are first mapped through the CurvedWorld controller.
	/// </summary>
	public class RenderActorPositionSystem<T> : ReactiveSystem<T> where T : class, IEntity, new() { 

		private readonly int _actorId;
		private readonly int _positionId;

		public RenderActorPositionSystem(IContext<T> context) : base(context) 
		{
			_positionId = context.IndexOfComponentType<PositionComponent>();
			_actorId  	= context.IndexOfComponentType<ActorComponent>();
		}

		protected override ICollector<T> GetTrigger(IContext<T> context)
		{
			// In Entitas, replacing a component also raises the group's added event, so each
			// ReplacePosition, for example from LockPositionSystem, is collected here and drawn
			// again.
			return context.CreateCollector(Matcher<T>.AllOf(context.IndexOfComponentType<ActorComponent>(), context.IndexOfComponentType<PositionComponent>()));
		}

		protected override bool Filter(T entity)
		{
			// Checks the components again because Position or Actor may have been removed after
			// collection.
			return entity.HasComponent(_positionId) && entity.HasComponent(_actorId);
		}

		protected override void Execute(List<T> entities)
		{
			foreach (var entity in entities) {

				var actor = (ActorComponent) entity.GetComponent(_actorId);
				actor.instance.SetPosition(GetCorrectedPosition(entity));
			}
		}

		protected Vector3 GetCorrectedPosition(T entity)
		{
			var position = (PositionComponent) entity.GetComponent(_positionId); 
			var pos = position.value;

			// Only core entities can carry the flag, so tiles entities always use their raw
			// position.
			var coreEntity = entity as CoreEntity;
			if (null != coreEntity && coreEntity.flagCurvedWorldCorrect) {
				pos = CorrectedPosition(pos);
			}

			return pos;
		}

		protected Vector3 CorrectedPosition(Vector3 position)
		{
			// Relies on the CurvedWorld controller's static instance being present when this runs.
			return VacuumShaders.CurvedWorld.CurvedWorld_Controller.get.TransformPoint(position, VacuumShaders.CurvedWorld.BEND_TYPE.ClassicRunner);	
		}
	}

	/// <summary>
	/// Pushes Rotation.forward onto the actor whenever an entity with an Actor gains or replaces
	/// Rotation.
	/// </summary>
	public class RenderActorRotationSystem<T> : ReactiveSystem<T> where T : class, IEntity, new() { 

		private readonly int _actorId;
		private readonly int _rotationId;

		public RenderActorRotationSystem(IContext<T> context) : base(context) 
		{
			_actorId 		= context.IndexOfComponentType<ActorComponent>();
			_rotationId  	= context.IndexOfComponentType<RotationComponent>();
		}

		protected override ICollector<T> GetTrigger(IContext<T> context)
		{
			return context.CreateCollector(Matcher<T>.AllOf(context.IndexOfComponentType<ActorComponent>(), context.IndexOfComponentType<RotationComponent>()));
		}

		protected override bool Filter(T entity)
		{
			return entity.HasComponent(_actorId) && entity.HasComponent(_rotationId);
		}

		protected override void Execute(List<T> entities)
		{
			foreach (var entity in entities) {
				UpdateRotation(entity);
			}
		}

		private void UpdateRotation(T entity)
		{
			var rotation = (RotationComponent) entity.GetComponent(_rotationId); 
			var actor = (ActorComponent) entity.GetComponent(_actorId);
			actor.instance.SetRotation(rotation.forward);
		}
	}

	/// <summary>
	/// Pushes Scale onto the actor's local scale whenever an entity with an Actor gains or replaces
	/// Scale.
	/// </summary>
	public class RenderActorScaleSystem<T> : ReactiveSystem<T> where T : class, IEntity, new() { 

		private readonly int _actorId;
		private readonly int _scaleId;

		public RenderActorScaleSystem(IContext<T> context) : base(context) 
		{
			_scaleId = context.IndexOfComponentType<ScaleComponent>();
			_actorId = context.IndexOfComponentType<ActorComponent>();
		}

		protected override ICollector<T> GetTrigger(IContext<T> context)
		{
			return context.CreateCollector(Matcher<T>.AllOf(context.IndexOfComponentType<ActorComponent>(), context.IndexOfComponentType<ScaleComponent>()));
		}

		protected override bool Filter(T entity)
		{
			return entity.HasComponent(_scaleId) && entity.HasComponent(_actorId);
		}

		protected override void Execute(List<T> entities)
		{
			foreach (var entity in entities) {
				var scale = (ScaleComponent) entity.GetComponent(_scaleId);
				var actor = (ActorComponent) entity.GetComponent(_actorId);
				actor.instance.SetScale(scale.value);
			}
		}
	}
}
