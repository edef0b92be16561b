/*
 * Sets Unity's target frame rate to 60 once at initialisation.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Quality {
	public class SetTargetFramerateSystem : IInitializeSystem {
		
		public void Initialize() {
			Application.targetFrameRate = 60;
		}
		
	}
	
}
