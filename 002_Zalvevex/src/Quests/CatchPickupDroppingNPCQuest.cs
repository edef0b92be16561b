/*
 * Quest asset with plain tier settings from the inspector and the base goal-only description.
 */
using UnityEngine;

namespace Zalvevex.Quests {
	
	[CreateAssetMenu(menuName = "Quests/Catch Pickup Dropping NPC")]
	public class CatchPickupDroppingNPCQuest : Quest {
		
		public QuestTierSettings[] tierSettings;

		public override QuestTierSettings[] GetTierSettings() {
			return tierSettings;
		}
	}
	
}
