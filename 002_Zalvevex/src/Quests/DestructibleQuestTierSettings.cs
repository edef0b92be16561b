/*
 * Tier settings adding the destructible type that the tier's description names.
 */
using System;
using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex.Quests {
	[Serializable]
	public class DestructibleQuestTierSettings : QuestTierSettings {
		public BasicDestructible type;
	}
	
}
