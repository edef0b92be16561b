/*
 * Quest asset whose description names the destructible type configured for the given tier.
 */
using System.Linq;
using Entitas;
using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex.Quests {
	
	[CreateAssetMenu(menuName = "Quests/Destructible")]
	public class DestructibleQuest : Quest {
		
		public string questDesc;
		
		public DestructibleQuestTierSettings[] tierSettings;

		public override QuestTierSettings[] GetTierSettings() {
			return tierSettings;
		}

		public override string GetDescription(int tier, int goal, string[] parameters) {
			var format = _localization.GetLocalizedText(questDesc);
			var destructibleName = _localization.GetLocalizedText(GetDestructibleType(tier).locString);
			// The localized destructible name fills {0} and the goal fills {1}.
			return string.Format(format, destructibleName, goal);
		}

		public BasicDestructible GetDestructibleType(int tier) {
			// First throws InvalidOperationException when no tier has this id, so GetDescription
			// does too.
			return tierSettings.First(ts => ts.questId == tier).type;
		}
	}
	
}
