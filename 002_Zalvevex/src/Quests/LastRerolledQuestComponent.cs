/*
 * Unique meta-context component holding a reference to a Quest asset.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Quests {
	[Meta, Unique]
	public class LastRerolledQuestComponent : IComponent {

		public Quest value;

	}
}
