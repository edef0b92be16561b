/*
 * Unique meta-context flag component with no data; its presence is the signal.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Quests {
	[Meta, UniquePrefix("flag")]
	public class ClaimQuestRewardComponent : IComponent {}
}
