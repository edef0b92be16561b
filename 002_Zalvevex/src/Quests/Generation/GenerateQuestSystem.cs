using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Quests.Generation {
	/// <summary>
	/// Hands out a new quest when one is forced (a replaced quest), or when the next quest date has
	/// passed and fewer than maxActiveQuests are active. The quest is drawn at random among the
	/// configured quests that are not active, not just replaced, and have a tier available at the
	/// current meta level.
	/// </summary>
	public class GenerateQuestSystem : IExecuteSystem {
		private readonly Contexts _contexts;
		private readonly IGroup<MetaEntity> _quests;
		private readonly IGroup<MetaEntity> _tierRecords;
		private readonly List<Quest> _candidates = new List<Quest>();
		[Inject] private readonly QuestsConfig _questsConfig;

		public GenerateQuestSystem(Contexts contexts) {
			_contexts = contexts;
			_quests = contexts.meta.GetGroup(MetaMatcher.AllOf(MetaMatcher.Quest, MetaMatcher.QuestAsset));
			_tierRecords = contexts.meta.GetGroup(MetaMatcher.AllOf(MetaMatcher.QuestAsset, MetaMatcher.QuestTier)
				.NoneOf(MetaMatcher.Quest));
		}

		public void Execute() {
			var meta = _contexts.meta;
			if (meta.metaLevelEntity == null || !meta.hasNextQuestAvailableDate) {
				return;
			}

			var now = UnbiasedTime.Instance.Now();
			var forced = meta.isNewQuestForced;
			if (!forced && (_quests.count >= _questsConfig.maxActiveQuests || meta.nextQuestAvailableDate.value > now)) {
				return;
			}

			meta.isNewQuestForced = false;
			var quest = PickQuest();
			if (quest == null) {
				return;
			}

			var tier = GetTier(quest);
			var e = meta.CreateEntity();
			e.AddQuest(forced);
			e.AddQuestAsset(quest);
			e.AddQuestTier(tier);
			e.AddQuestGoal(quest.GetRandomGoal(tier));
			e.AddQuestParameters(quest.GenerateQuestParameters(tier));
			e.AddProgress(0);
			e.AddClaimedTime(now);
		}

		private Quest PickQuest() {
			_candidates.Clear();
			var rerolled = _contexts.meta.hasLastRerolledQuest ? _contexts.meta.lastRerolledQuestEntity.lastRerolledQuest.value : null;
			foreach (var quest in _questsConfig.quests) {
				if (quest != rerolled && !IsActive(quest) && GetTier(quest) >= 0) {
					_candidates.Add(quest);
				}
			}

			return _candidates.Count > 0 ? _candidates[Random.Range(0, _candidates.Count)] : null;
		}

		private bool IsActive(Quest quest) {
			foreach (var e in _quests) {
				if (e.questAsset.asset == quest && !e.flagDestroy) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// The tier the player has reached in this quest (the lowest at first), or the highest tier
		/// available at the current meta level when that one is not available; -1 when none is.
		/// </summary>
		private int GetTier(Quest quest) {
			var record = PlayerQuestsTiers.FindRecord(_tierRecords, quest);
			var tier = record != null ? record.questTier.value : quest.GetLowestTier();
			return quest.IsAvailable(tier) ? tier : quest.GetHighestAvailableTier();
		}
	}
}
