/*
 * Runs the meta-context quest lifecycle: restore at start, completion, reward claim, listener
 * updates and cleanup. Active quests carry Quest plus asset, tier, goal, parameters, progress and
 * claim time. Entities with QuestAsset and QuestTier but no Quest are tier records that keep the
 * tier the player reached in each quest. A claim flags the quest Destroy and requests a save, and
 * DestroyQuestsSystem removes it in cleanup, so the reactive systems of that frame still read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Zalvevex.Common;
using Zalvevex.Inventory.MetaLevel;
using UnityEngine;
using Zenject;

namespace Zalvevex.Quests {
	/// <summary>
	/// Restores the quest dates, the player's quest tiers and the active quests from storage. A first
	/// start makes the first quest available at once.
	/// </summary>
	public class LoadQuestsOnStartSystem : IInitializeSystem {
		private readonly Contexts _contexts;
		[Inject] private readonly IStorageService _storageService;
		[Inject] private readonly QuestsConfig _questsConfig;

		public LoadQuestsOnStartSystem(Contexts contexts) {
			_contexts = contexts;
		}

		public void Initialize() {
			var meta = _contexts.meta;
			// Missing dates fall back to DateTime.MinValue, except the next quest date, which
			// defaults to now. GenerateQuestSystem only holds back while that date is later than
			// now.
			meta.ReplaceLastQuestClaimedDate(_storageService.GetDate("tbs.meta.lastQuestClaimedDate", DateTime.MinValue));
			meta.ReplaceNextQuestAvailableDate(_storageService.GetDate("tbs.meta.nextQuestAvailableDate", UnbiasedTime.Instance.Now()));
			meta.ReplaceLastTimeQuestsVisibleDate(_storageService.GetDate("tbs.meta.lastTimeQuestsVisibleDate", DateTime.MinValue));

			// Entries whose quest GetQuest cannot resolve are skipped. Records get no Quest
			// component, which keeps them out of every active-quest group.
			var tiers = JsonUtility.FromJson<PlayerQuestsTiers>(_storageService.GetString("tbs.meta.playerQuestsTiers"));
			if (tiers != null) {
				foreach (var data in tiers.tiers) {
					var quest = _questsConfig.GetQuest(data.quest);
					if (quest != null) {
						var record = meta.CreateEntity();
						record.AddQuestAsset(quest);
						record.AddQuestTier(data.tier);
					}
				}
			}

			var saved = JsonUtility.FromJson<QuestSaveDataContainer>(_storageService.GetString("tbs.meta.activeQuests"));
			if (saved != null) {
				foreach (var data in saved.quests) {
					var quest = _questsConfig.GetQuest(data.quest);
					if (quest != null) {
						var e = meta.CreateEntity();
						e.AddQuest(data.forced);
						e.AddQuestAsset(quest);
						e.AddQuestTier(data.tier);
						e.AddQuestGoal(data.goal);
						e.AddQuestParameters(data.parameters);
						e.AddProgress(data.progress);
						// claimedTime is stored as ticks.
						e.AddClaimedTime(new DateTime(data.claimedTime));
					}
				}
			}
		}
	}

	/// <summary>
	/// Marks a quest complete once its progress reaches the goal.
	/// </summary>
	public class CompleteQuestsSystem : ReactiveSystem<MetaEntity> {
		public CompleteQuestsSystem(Contexts contexts) : base(contexts.meta) {
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context) {
			// A ReplaceProgress re-adds the entity to this group, so the collector fires on every
			// progress change and not only on the first match.
			return context.CreateCollector(MetaMatcher.AllOf(MetaMatcher.Quest, MetaMatcher.QuestGoal, MetaMatcher.Progress));
		}

		protected override bool Filter(MetaEntity entity) {
			// Values are re-checked because they may change after collection. Example: goal 10
			// with progress 9 is skipped; ReplaceProgress(10) flags it, and the flag check stops
			// repeats.
			return entity.hasQuest && entity.hasQuestGoal && entity.hasProgress && !entity.flagCompleteQuest &&
			       entity.progress.value >= entity.questGoal.value;
		}

		protected override void Execute(List<MetaEntity> entities) {
			foreach (var e in entities) {
				e.flagCompleteQuest = true;
			}
		}
	}

	/// <summary>
	/// Pays the experience of a claimed quest (its gold is paid by AddCurrencyForQuestSystem), moves
	/// the player to the next tier of that quest and flags the quest for destruction.
	/// </summary>
	public class ClaimQuestRewardSystem : ReactiveSystem<MetaEntity> {
		private readonly Contexts _contexts;
		private readonly IGroup<MetaEntity> _tierRecords;
		[Inject] private readonly IStorageService _storageService;

		public ClaimQuestRewardSystem(Contexts contexts) : base(contexts.meta) {
			_contexts = contexts;
			_tierRecords = contexts.meta.GetGroup(MetaMatcher.AllOf(MetaMatcher.QuestAsset, MetaMatcher.QuestTier)
				.NoneOf(MetaMatcher.Quest));
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context) {
			return context.CreateCollector(MetaMatcher.ClaimQuestReward);
		}

		protected override bool Filter(MetaEntity entity) {
			return entity.flagClaimQuestReward && entity.hasQuestAsset && entity.hasQuestTier && !entity.flagDestroy;
		}

		protected override void Execute(List<MetaEntity> entities) {
			foreach (var e in entities) {
				var quest = e.questAsset.asset;
				var tier = e.questTier.value;
				AddExperience(quest.GetReward(tier).experience);

				// The next tier is the smallest tier id above the claimed one; with none above, it
				// stays the claimed tier. Example: ids 1, 2, 4 give 4 from tier 2, and 4 from tier
				// 4.
				var nextTier = quest.GetTierSettings().Select(ts => ts.questId).Where(id => id > tier).DefaultIfEmpty(tier).Min();
				// The record only moves up: one already at or above nextTier is left unchanged.
				var record = PlayerQuestsTiers.FindRecord(_tierRecords, quest);
				if (record == null) {
					record = _contexts.meta.CreateEntity();
					record.AddQuestAsset(quest);
					record.AddQuestTier(nextTier);
				}
				else if (nextTier > record.questTier.value) {
					record.ReplaceQuestTier(nextTier);
				}

				e.flagDestroy = true;
			}

			_contexts.meta.flagSaveRequest = true;
		}

		private void AddExperience(int experience) {
			var entity = _contexts.meta.experienceEntity;
			// The sum goes both into the unique Experience entity, which must exist, and straight
			// into storage under the level system's key.
			var total = entity.experience.value + experience;
			entity.ReplaceExperience(new SecureInt(total));
			_storageService.SetInt(InitMetaLevelSystem.ExperienceKey, total);
		}
	}

	/// <summary>
	/// Tells every quest listener about quests that appeared, progressed or went away.
	/// </summary>
	public class NotifyQuestListenersSystem : ReactiveSystem<MetaEntity> {
		private readonly IGroup<MetaEntity> _listeners;

		public NotifyQuestListenersSystem(Contexts contexts) : base(contexts.meta) {
			_listeners = contexts.meta.GetGroup(MetaMatcher.QuestListener);
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context) {
			// Destroying a quest removes its components, so destroyed quests are collected too.
			return context.CreateCollector(MetaMatcher.AllOf(MetaMatcher.Quest, MetaMatcher.Progress).AddedOrRemoved());
		}

		protected override bool Filter(MetaEntity entity) {
			// Every collected entity passes, so listeners also get quests that lost Quest or
			// Progress and must check what is left.
			return true;
		}

		protected override void Execute(List<MetaEntity> entities) {
			foreach (var listener in _listeners.GetEntities()) {
				foreach (var e in entities) {
					listener.questListener.listener.OnQuestChanged(e);
				}
			}
		}
	}

	/// <summary>
	/// Destroys claimed and replaced quests at the end of the frame, after every system has read
	/// them.
	/// </summary>
	public class DestroyQuestsSystem : ICleanupSystem {
		private readonly IGroup<MetaEntity> _destroyed;

		public DestroyQuestsSystem(Contexts contexts) {
			// Tier records lack Quest, so this system never destroys them.
			_destroyed = contexts.meta.GetGroup(MetaMatcher.AllOf(MetaMatcher.Quest, MetaMatcher.Destroy));
		}

		public void Cleanup() {
			// GetEntities returns an array, so destroying entities does not disturb the loop.
			foreach (var e in _destroyed.GetEntities()) {
				e.Destroy();
			}
		}
	}
}
