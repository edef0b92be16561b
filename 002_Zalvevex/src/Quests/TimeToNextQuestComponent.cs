/*
 * Unique meta-context component holding one float value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Quests {
	[Meta, Unique]
	public class TimeToNextQuestComponent : IComponent {

		public float value;

	}
}
