/*
 * Unique meta-context flag component with no data fields.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Quests {
	[Meta, Unique]
	public class NewQuestForcedComponent : IComponent {}
	
}
