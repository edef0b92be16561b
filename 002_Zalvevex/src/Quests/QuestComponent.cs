/*
 * Meta component carrying a single forced flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Quests {
	[Meta]
	public class QuestComponent : IComponent {

		public bool forced;

	}
}
