/*
 * Applies the meta quality level to Unity whenever it is added or replaced.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.Quality {
	public class SetQualitySystem : ReactiveSystem<MetaEntity> {
		public SetQualitySystem(Contexts contexts) : base(contexts.meta) {
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context) {
			return context.CreateCollector(MetaMatcher.QualityLevel);
		}

		protected override bool Filter(MetaEntity entity) {
			return entity.hasQualityLevel;
		}

		protected override void Execute(List<MetaEntity> entities) {
			var level = (int)entities[0].qualityLevel.value;
			// Value minus one, clamped to 0–4: a value of 1 maps to index 0, 7 to index 4; only
			// the first entity is read since the level is unique.
			QualitySettings.SetQualityLevel(Mathf.Clamp(level - 1, 0, 4));
		}
	}
	
}
