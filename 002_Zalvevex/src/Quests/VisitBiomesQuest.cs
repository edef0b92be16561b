using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex.Quests {
	[CreateAssetMenu(menuName = "Quests/Visit Biomes")]
	public class VisitBiomesQuest : Quest {
		
		public VisitBiomesQuestTierSettings[] tierSettings;
		
		public override QuestTierSettings[] GetTierSettings() {
			return tierSettings;
		}

		/// <summary>
		/// The tier is looked up by questId. Only the biome name is formatted, never the goal.
		/// </summary>
		public override string GetDescription(int questId, int goal, string[] parameters) {
			var settings = GetSettingsWithId(questId) as VisitBiomesQuestTierSettings;
			return string.Format(_localization.GetLocalizedText(localizationKey),
				_localization.GetLocalizedText(settings.biome.biomeName));
		}
	}
	
}
