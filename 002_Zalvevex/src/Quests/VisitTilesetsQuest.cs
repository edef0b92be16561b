/*
 * Quest asset whose description names the tileset group configured for the given tier.
 */
using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex.Quests {
	[CreateAssetMenu(menuName = "Quests/Visit Tilesets")]
	public class VisitTilesetsQuest : Quest {
		
		public VisitTilesetsQuestTierSettings[] tierSettings;

		public override QuestTierSettings[] GetTierSettings() {
			return tierSettings;
		}

		public override string GetDescription(int tier, int goal, string[] parameters) {
			var settings = GetSettingsWithId(tier) as VisitTilesetsQuestTierSettings;
			
			// Only the group's localized name fills {0}; the goal is not formatted in.
			return string.Format(_localization.GetLocalizedText(localizationKey),
				_localization.GetLocalizedText(settings.tilesets.name_key));
		}
	}
	
}
