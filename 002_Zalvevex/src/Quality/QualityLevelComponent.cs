/*
 * Meta-context components: a single unique quality level, and a source value recorded beside it.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using Zenject;

namespace Zalvevex.Quality {
	[Meta, Unique]
	public class QualityLevelComponent : IComponent {

		public QualityLevel value;

	}
	
	[Meta]
	public class QualitySourceComponent : IComponent {

		public QualitySource value;

	}
	
}
