/*
 * Unique meta-context component holding one boolean value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Quests {
	[Meta, Unique]
	public class HasFinishedStartingQuestsComponent : IComponent {

		public bool value;

	}
}
