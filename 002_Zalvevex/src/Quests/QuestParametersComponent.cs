/*
 * Meta component holding a string array of quest parameters.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Quests {
	[Meta]
	public class QuestParametersComponent : IComponent {

		public string[] parameters;

	}
}
