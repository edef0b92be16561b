/*
 * Quest asset using heart tier settings, with the base Quest description and availability.
 */
using UnityEngine;

namespace Zalvevex.Quests {
	
	[CreateAssetMenu(menuName = "Quests/Collect Hearts")]
	public class CollectHeartsQuest : Quest {
		
		public CollectHeartsQuestTierSettings[] tierSettings;
		
		public override QuestTierSettings[] GetTierSettings() {
			return tierSettings;
		}
	}
	
}
