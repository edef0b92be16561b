/*
 * Base for reactive systems that turn events from any context into quest progress. Subclasses give
 * the trigger, filter and HandleQuest, and this class supplies the matching quests.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Quests {
	/// <summary>
	/// Hands every collected entity to HandleQuest once per active, unfinished quest whose asset is a
	/// TQuest.
	/// </summary>
	public abstract class QuestHandlerSystem<TQuest, TEntity> : ReactiveSystem<TEntity>
		where TQuest : Quest where TEntity : class, IEntity {

		private readonly IGroup<MetaEntity> _quests;

		protected QuestHandlerSystem(IContext<TEntity> context, IContext<MetaEntity> meta) : base(context) {
			_quests = meta.GetGroup(MetaMatcher.AllOf(MetaMatcher.Quest, MetaMatcher.QuestAsset, MetaMatcher.QuestTier,
				MetaMatcher.Progress).NoneOf(MetaMatcher.CompleteQuest));
		}

		protected abstract void HandleQuest(TEntity entity, MetaEntity questEntity, TQuest quest);

		protected override void Execute(List<TEntity> entities) {
			// The snapshot is taken once per batch: a quest that gains CompleteQuest inside
			// HandleQuest leaves the group but still gets this batch's remaining entities.
			var quests = _quests.GetEntities();
			foreach (var entity in entities) {
				foreach (var questEntity in quests) {
					var quest = questEntity.questAsset.asset as TQuest;
					if (quest != null) {
						HandleQuest(entity, questEntity, quest);
					}
				}
			}
		}
	}
}
