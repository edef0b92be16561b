/*
 * Quest asset using coin tier settings, which add nothing to the base, and the base description.
 */
using UnityEngine;

namespace Zalvevex.Quests {
	
	[CreateAssetMenu(menuName = "Quests/Collect Coins")]
	public class CollectCoinsQuest : Quest {
		
		public CollectCoinsQuestTierSettings[] tierSettings;
		
		public override QuestTierSettings[] GetTierSettings() {
			return tierSettings;
		}
	}
	
}
