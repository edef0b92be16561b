/*
 * Unique meta-context component holding one integer value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Quests {
	[Meta, Unique]
	public class StartingQuestsProgressComponent : IComponent {

		public int value;

	}
}
