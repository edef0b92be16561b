/*
 * Quest asset using biome-unlock tier settings, whose tiers carry an optional condition.
 */
using UnityEngine;

namespace Zalvevex.Quests {
	
	[CreateAssetMenu(menuName = "Quests/Unlock Biome Quest")]
	public class UnlockBiomeQuest : Quest {
		
		public UnlockBiomeQuestTierSettings[] tierSettings;
		
		public override QuestTierSettings[] GetTierSettings() {
			return tierSettings;
		}
	}
	
}
