/*
 * Value pair binding a quest asset to one of its tier settings.
 */
namespace Zalvevex.Quests {
	
	public struct QuestSettingsPair {

		public Quest quest;
		public QuestTierSettings settings;

		public QuestSettingsPair(Quest quest, QuestTierSettings settings) {
			this.quest = quest;
			this.settings = settings;
		}

	}
	
}
