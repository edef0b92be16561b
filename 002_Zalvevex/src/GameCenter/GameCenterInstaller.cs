/*
 * Zenject installer asset that binds both configs as single instances and maps the abstract
 * GameCenterManager to AndroidGameCenterManager. As a result, every injected GameCenterManager
 * shares that one instance.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex.GameCenter
{
    [CreateAssetMenu(menuName = "Game Center/Game Center Installer")]
    public class GameCenterInstaller : ScriptableObjectInstaller
    {
        public AchievementConfig achievementConfig;
        public LeaderboardConfig leaderboardConfig;

        public override void InstallBindings()
        {
            Container.BindInstance(achievementConfig).AsSingle();
            Container.BindInstance(leaderboardConfig).AsSingle();
            Container.Bind<GameCenterManager>().To<global::Zalvevex.Common.AndroidGameCenterManager>().AsSingle();
        }
    }
}
