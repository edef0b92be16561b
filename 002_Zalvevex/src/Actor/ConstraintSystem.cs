/*
 * Makes core entities follow another entity. Each frame, every entity that has Position and
 * LockPosition gets a copy of its target's position, and ConstraintSystem groups this system for
 * injection.
 */
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Actor
{
	public class ConstraintSystem : InjectableFeature
	{	
		public ConstraintSystem(Contexts contexts)
		{
			Add(new LockPositionSystem(contexts));
		}
	}

	public class LockPositionSystem : IExecuteSystem
	{
		private readonly IGroup<CoreEntity> _group;

		public LockPositionSystem(Contexts contexts)
		{
			_group = contexts.core.GetGroup(CoreMatcher.AllOf(CoreMatcher.Position, CoreMatcher.LockPosition));
		}

		public void Execute()
		{
			foreach (var entity in _group) {
				LockPosition(entity);
			}
		}

		private void LockPosition(CoreEntity entity)
		{
			var target = entity.lockPosition.target;
			// With no target, or a target without Position, the entity keeps its own position for
			// that frame.
			if (null == target || !target.hasPosition) {
				return;
			}

			entity.ReplacePosition(target.position.value);
		}		
	}
}
