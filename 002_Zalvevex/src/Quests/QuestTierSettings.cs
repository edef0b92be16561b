using System;
using UnityEngine;

namespace Zalvevex.Quests {
	/// <summary>
	/// One tier of a quest: the meta level window it is offered in, its goal range and its reward.
	/// A maxMetaLevel of 0 leaves the window open upwards.
	/// </summary>
	[Serializable]
	public class QuestTierSettings {
		public int questId;
		public int minMetaLevel;
		public int maxMetaLevel;
		public int minGoal;
		public int maxGoal;
		public bool isOneRunQuest;
		public QuestReward reward;

		public bool IsAvailable(int metaLevel) {
			return metaLevel >= minMetaLevel && (maxMetaLevel <= 0 || metaLevel <= maxMetaLevel) && IsConditionFulfilled();
		}

		/// <summary>
		/// A goal between minGoal and maxGoal, rounded to the nearest multiple of goalMultiple (never
		/// below one multiple).
		/// </summary>
		public int GetRandomGoal(int goalMultiple) {
			var goal = UnityEngine.Random.Range(minGoal, Mathf.Max(minGoal, maxGoal) + 1);
			if (goalMultiple <= 1) {
				return goal;
			}

			return Mathf.Max(goalMultiple, Mathf.RoundToInt((float) goal / goalMultiple) * goalMultiple);
		}

		protected virtual bool IsConditionFulfilled() {
			return true;
		}
	}
}
