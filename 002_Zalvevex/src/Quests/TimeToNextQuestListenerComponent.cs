/*
 * Meta component holding one ITimeToNextQuestListener reference.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Quests {
	[Meta]
	public class TimeToNextQuestListenerComponent : IComponent {
		public ITimeToNextQuestListener listener;
	}
}
