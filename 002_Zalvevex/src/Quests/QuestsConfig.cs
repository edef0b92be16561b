using System.Collections.Generic;
using Zalvevex.Inventory.PermanentItems;
using UnityEngine;
using Zenject;

namespace Zalvevex.Quests {
	/// <summary>
	/// The quests handed out, how many may be active at once, and the seconds between two new
	/// quests. Owning unlimitedQuestsItem removes the wait.
	/// </summary>
	[CreateAssetMenu(menuName = "Quests/Quests Config")]
	public class QuestsConfig : ScriptableObject {
		public List<Quest> quests;
		public int maxActiveQuests;
		public int claimQuestInterval;
		public PermanentItem unlimitedQuestsItem;

		/// <summary>
		/// Binds this config and queues every quest asset so its [Inject] fields are filled.
		/// </summary>
		public void BindConfigs(DiContainer container) {
			container.BindInstance(this);
			foreach (var quest in quests) {
				container.QueueForInject(quest);
			}
		}

		public Quest GetQuest(string questName) {
			return quests.Find(quest => quest.name == questName);
		}
	}
}
