/*
 * Meta component holding one ILastQuestClaimedDateListener reference.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Quests {
	[Meta]
	public class LastQuestClaimedDateListenerComponent : IComponent {
		public ILastQuestClaimedDateListener listener;
	}
}
