/*
 * Meta component holding one integer tier value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Quests {
	[Meta]
	public class QuestTierComponent : IComponent {

		public int value;

	}
}
