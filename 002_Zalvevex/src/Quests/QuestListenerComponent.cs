/*
 * Meta component holding one IQuestListener reference.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Quests {
	[Meta]
	public class QuestListenerComponent : IComponent {

		public IQuestListener listener;

	}
}
