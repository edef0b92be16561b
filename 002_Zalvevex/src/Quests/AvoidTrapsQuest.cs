/*
 * Quest asset with plain tier settings from the inspector and the base goal-only description.
 */
using UnityEngine;

namespace Zalvevex.Quests {
	
	[CreateAssetMenu(menuName = "Quests/Avoid Traps Quest")]
	public class AvoidTrapsQuest : Quest {

		public QuestTierSettings[] tierSettings;
		
		public override QuestTierSettings[] GetTierSettings() {
			return tierSettings;
		}

	}
	
}
