/*
 * Meta component holding one integer goal value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Quests {
	[Meta]
	public class QuestGoalComponent : IComponent {

		public int value;

	}
}
