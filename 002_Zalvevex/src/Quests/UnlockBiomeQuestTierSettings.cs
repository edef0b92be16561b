/*
 * Tier settings whose condition check passes when no condition is set, and otherwise defers to
 * that condition.
 */
using System;
using Zalvevex.Board;
using Zalvevex.Combat;
using Zalvevex.Conditions;
using UnityEngine;

namespace Zalvevex.Quests {
	[Serializable]
	public class UnlockBiomeQuestTierSettings : QuestTierSettings {
        
		public Condition condition;

		protected override bool IsConditionFulfilled() {
			return condition == null || condition.IsFulfilled();
		}
	}
	
}
