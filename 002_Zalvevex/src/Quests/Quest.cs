/*
 * Base for quest assets: subclasses supply tier settings, and this class looks tiers up by quest
 * id, checks availability against the meta level, and returns goals, rewards and descriptions.
 * Contexts and localization are injected, so the asset must be injected before these methods run.
 */
using System.Linq;
using Entitas;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Quests {
	
	public abstract class Quest : ScriptableObject {

		[Inject] protected Contexts _contexts;
		
		[Inject]
		protected LocalizationService _localization;
		
		public int notifyProgressInterval;
		public int goalMultiple;
		public bool isOneRunQuest;
		public string localizationKey;

		public abstract QuestTierSettings[] GetTierSettings();

		public virtual bool IsAvailable(int questId) {
			return GetSettingsWithId(questId).IsAvailable((int) _contexts.meta.metaLevel.value);
		}

		public QuestTierSettings GetSettingsWithId(int questId) {
			// First throws when no tier has the id; GetReward does the same lookup.
			return GetTierSettings().First(tierSetting => tierSetting.questId == questId);
		}

		public int GetHighestAvailableTier() {
			// Stays -1 when no tier is available at the current meta level.
			var highestTier = -1;

			foreach (var tierSettings in GetTierSettings()) {
				if(!tierSettings.IsAvailable((int) _contexts.meta.metaLevel.value)) continue;
				else {
					if(tierSettings.questId > highestTier)
						highestTier = tierSettings.questId;
				}
			}

			return highestTier;
		}

		public int GetLowestTier() {
			// These read the first and last entries, so they give the lowest and highest ids only
			// when tiers are ordered by id.
			return GetTierSettings()[0].questId;
		}

		public int GetHighestTier() {
			return GetTierSettings().Last().questId;
		}

		public int GetRandomGoal(int questId) {
			return GetSettingsWithId(questId).GetRandomGoal(goalMultiple);
		}

		public QuestReward GetReward(int questId) {
			return GetTierSettings().First(ts => ts.questId == questId).reward;
		}

		public virtual string[] GenerateQuestParameters(int questId) {
			// Base quests generate no parameters.
			return null;
		}

		public virtual string GetDescription(int questId, int goal, string[] parameters) {
			// The goal fills {0} in the localized text.
			return string.Format(_localization.GetLocalizedText(localizationKey), goal);
		}

	}
	
}
