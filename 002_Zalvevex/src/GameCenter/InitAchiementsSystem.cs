/*
 * Entitas initialize system whose only work is calling Init on the injected AchievementConfig when
 * the systems initialize.
 */
using Entitas;
using Zenject;

namespace Zalvevex.GameCenter
{
    public class InitAchiementsSystem : IInitializeSystem, ISystem
    {
        [Inject] private readonly AchievementConfig _achievementConfig;

        public InitAchiementsSystem(Contexts contexts)
        {
        }

        public void Initialize()
        {
            _achievementConfig.Init();
        }
    }
}
