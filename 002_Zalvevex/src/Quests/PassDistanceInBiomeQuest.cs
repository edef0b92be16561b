/*
 * Quest asset whose description names the biome configured for the given tier.
 */
using System.Linq;
using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex.Quests {
	
	[CreateAssetMenu(menuName = "Quests/Pass Distance in Biome")]
	public class PassDistanceInBiomeQuest : Quest {

		private const string PASS_DISTANCE_IN_BIOME_DESC = "pass_distance_in_biome_desc";

		public PassDistanceInBiomeQuestTierSettings[] tierSettings;

		public override string GetDescription(int tier, int goal, string[] parameters) {
			// Uses a fixed key, not localizationKey: the goal fills {0} and the localized biome
			// name fills {1}.
			return string.Format(_localization.GetLocalizedText(PASS_DISTANCE_IN_BIOME_DESC), goal, _localization.GetLocalizedText(GetBiome(tier).biomeName));
		}

		public override QuestTierSettings[] GetTierSettings() {
			return tierSettings;
		}
		
		public Biome GetBiome(int tier) {
			// First throws when no tier has this id.
			return tierSettings.First(ts => ts.questId == tier).biome;
		}
	}
	
}
