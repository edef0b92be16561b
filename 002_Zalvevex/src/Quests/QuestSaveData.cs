using System;
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Quests {
	/// <summary>
	/// JsonUtility snapshot of the active quests ("tbs.meta.activeQuests"). Quests are named by
	/// asset name and dates are kept as ticks.
	/// </summary>
	[Serializable]
	public class QuestSaveDataContainer {
		[Serializable]
		public class QuestSaveData {
			public string quest;
			public int tier;
			public int goal;
			public int progress;
			public string[] parameters;
			public long claimedTime;
			public bool forced;
		}

		public List<QuestSaveData> quests = new List<QuestSaveData>();

		public QuestSaveDataContainer() {
		}

		public QuestSaveDataContainer(MetaEntity[] entities) {
			foreach (var e in entities) {
				if (!e.hasQuestAsset || !e.hasQuestTier || !e.hasQuestGoal || !e.hasProgress || !e.hasClaimedTime) {
					continue;
				}

				quests.Add(new QuestSaveData {
					quest = e.questAsset.asset.name,
					tier = e.questTier.value,
					goal = e.questGoal.value,
					progress = e.progress.value,
					parameters = e.hasQuestParameters ? e.questParameters.parameters : null,
					claimedTime = e.claimedTime.value.Ticks,
					forced = e.quest.forced
				});
			}
		}
	}

	/// <summary>
	/// JsonUtility snapshot of the tier the player has reached in each quest
	/// ("tbs.meta.playerQuestsTiers"). Only the tier records (QuestAsset and QuestTier without
	/// Quest) are kept, not the active quests.
	/// </summary>
	[Serializable]
	public class PlayerQuestsTiers {
		[Serializable]
		public class QuestTierData {
			public string quest;
			public int tier;
		}

		public List<QuestTierData> tiers = new List<QuestTierData>();

		public PlayerQuestsTiers() {
		}

		public PlayerQuestsTiers(MetaEntity[] entities) {
			foreach (var e in entities) {
				if (e.hasQuest || !e.hasQuestAsset || !e.hasQuestTier) {
					continue;
				}

				tiers.Add(new QuestTierData {quest = e.questAsset.asset.name, tier = e.questTier.value});
			}
		}

		/// <summary>
		/// The tier record entity of this quest among records (QuestAsset and QuestTier without
		/// Quest), or null.
		/// </summary>
		public static MetaEntity FindRecord(IGroup<MetaEntity> records, Quest quest) {
			foreach (var e in records) {
				if (e.questAsset.asset == quest) {
					return e;
				}
			}

			return null;
		}
	}
}
