using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.GameCenter
{
    /// <summary>
    /// An achievement or leaderboard: the game's own id and its id on each platform.
    /// </summary>
    [Serializable]
    public class PlatformDependentId
    {
        public string id;
        public string androidId;
        public string iosId;

        public string ForPlatform(RuntimePlatform platform)
        {
            switch (platform)
            {
                case RuntimePlatform.Android:
                    return androidId ?? "";
                case RuntimePlatform.IPhonePlayer:
                case RuntimePlatform.tvOS:
                    return iosId ?? "";
                default:
                    return "";
            }
        }
    }

    public abstract class PlatformDependentIdConfig : ScriptableObject
    {
        private Dictionary<string, string> _platformIds;

        protected abstract List<PlatformDependentId> Entries { get; }

        /// <summary>
        /// Maps every logical id to its id on the running platform.
        /// </summary>
        public void Init()
        {
            _platformIds = new Dictionary<string, string>();
            foreach (var entry in Entries)
            {
                _platformIds[entry.id] = entry.ForPlatform(Application.platform);
            }
        }

        /// <summary>
        /// "" when the platform has no id for it. Sign-in may sync before the Init systems run, so
        /// the map is made on first use too.
        /// </summary>
        public string GetPlatformDependentId(string id)
        {
            if (_platformIds == null)
                Init();

            string platformId;
            return _platformIds.TryGetValue(id, out platformId) ? platformId : "";
        }
    }

    [CreateAssetMenu(menuName = "Game Center/Achievement Config")]
    public class AchievementConfig : PlatformDependentIdConfig
    {
        public List<PlatformDependentId> achievements;

        protected override List<PlatformDependentId> Entries { get { return achievements; } }
    }

    [CreateAssetMenu(menuName = "Game Center/Leaderboard Config")]
    public class LeaderboardConfig : PlatformDependentIdConfig
    {
        public List<PlatformDependentId> leaderboards;

        protected override List<PlatformDependentId> Entries { get { return leaderboards; } }
    }
}
