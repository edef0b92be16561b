/*
 * Reacts to MetaLevel being added or replaced on a meta entity and reports the level to the
 * "Player Level" leaderboard. RequestReportScore stores the value and sends it only while the user
 * is signed in.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex.GameCenter
{
    public class ReportPlayerLevelScoreSystem : ReactiveSystem<MetaEntity>
    {
        [Inject] private readonly GameCenterManager _gameCenterManager;

        public ReportPlayerLevelScoreSystem(Contexts contexts) : base(contexts.meta)
        {
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context) =>
            context.CreateCollector(MetaMatcher.MetaLevel);

        protected override bool Filter(MetaEntity entity) => entity.hasMetaLevel;

        /// <summary>
        /// Only the first collected entity is reported; for example, a level change to 5 sends 5.
        /// </summary>
        protected override void Execute(List<MetaEntity> entities) =>
            _gameCenterManager.RequestReportScore(
                entities[0].metaLevel.value,
                "Player Level");
    }
}
