/*
 * Tier settings that add a serialized condition reference to the base.
 */
using System;
using Zalvevex.Conditions;
using UnityEngine;

namespace Zalvevex.Quests {
	[Serializable]
	public class CollectHeartsQuestTierSettings : QuestTierSettings {
		public Condition condition;
	}
	
}
