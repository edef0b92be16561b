/*
 * At startup sets a screen sleep timeout and a 60 fps target, then picks a quality level from the
 * injected config and stores it with a script source in the meta context, where SetQualitySystem
 * reacts.
 */
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Quality {
	public class InitQualitySystem : IInitializeSystem {

		private Contexts _contexts;

		[Inject]
		private readonly QualityConfig _qualityConfig;

		public InitQualitySystem(Contexts contexts) {
			_contexts = contexts;
		}
		
		public void Initialize() {
			Screen.sleepTimeout = 30;
			Application.targetFrameRate = 60;

			var level = _qualityConfig.GetQualityLevel();
			SetQualityLevel(level, QualitySource.SCRIPT);
		}

		public void SetQualityLevel(QualityLevel newLevel, QualitySource source) {
			_contexts.meta.ReplaceQualityLevel(newLevel);
			_contexts.meta.qualityLevelEntity.ReplaceQualitySource(source);
		}
		
	}
	
}
