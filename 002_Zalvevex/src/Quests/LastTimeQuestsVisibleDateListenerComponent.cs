/*
 * Meta component holding one ILastTimeQuestsVisibleDateListener reference.
 */
using Entitas;

namespace Zalvevex.Quests {
	[Meta]
	public class LastTimeQuestsVisibleDateListenerComponent : IComponent {
		public ILastTimeQuestsVisibleDateListener listener;
	}
}
