/*
 * Meta component holding one integer value per entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Quests {
	[Meta]
	public class ProgressComponent : IComponent {

		public int value;

	}
}
