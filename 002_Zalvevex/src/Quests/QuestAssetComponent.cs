/*
 * Meta component linking an entity to its Quest asset.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Quests {
	[Meta]
	public class QuestAssetComponent : IComponent {

		public Quest asset;

	}
}
