/*
 * Entitas initialize system whose only work is calling Init on the injected LeaderboardConfig when
 * the systems initialize.
 */
using Entitas;
using Zenject;

namespace Zalvevex.GameCenter
{
    public class InitLeaderboardSystem : IInitializeSystem, ISystem
    {
        [Inject] private readonly LeaderboardConfig _leaderboardConfig;

        public InitLeaderboardSystem(Contexts contexts)
        {
        }

        public void Initialize()
        {
            _leaderboardConfig.Init();
        }
    }
}
