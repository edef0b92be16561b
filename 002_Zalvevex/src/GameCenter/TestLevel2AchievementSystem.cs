/*
 * Completes the "Level 2" achievement when a meta entity's MetaLevel is added or replaced with the
 * value 2; any other value is filtered out. RequestCompleteAchievement stores the completion
 * locally and sends it only while signed in. Reaching level 2 again repeats the same request.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.GameOverWindow;
using Zenject;

namespace Zalvevex.GameCenter
{
    public class TestLevel2AchievementSystem : ReactiveSystem<MetaEntity>
    {
        [Inject] private readonly GameCenterManager _gameCenterManager;

        public TestLevel2AchievementSystem(Contexts contexts) : base(contexts.meta)
        {
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context) =>
            context.CreateCollector(MetaMatcher.MetaLevel);

        protected override bool Filter(MetaEntity entity) => entity.hasMetaLevel && entity.metaLevel.value == 2;

        protected override void Execute(List<MetaEntity> entities) => _gameCenterManager.RequestCompleteAchievement("Level 2");
    }
}
