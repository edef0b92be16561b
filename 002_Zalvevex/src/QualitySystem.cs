/*
 * Groups the quality systems, initialising the level before the reactive system that applies it.
 */
using Entitas;
using Zalvevex.Quality;
using UnityEngine;

namespace Zalvevex {
	public class QualitySystem : InjectableFeature {
		
		public QualitySystem(Contexts contexts) {
			Add(new InitQualitySystem(contexts));
			Add(new SetQualitySystem(contexts));
		}
		
	}
	
}
