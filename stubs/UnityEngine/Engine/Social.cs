// Stand-in for UnityEngine's Social API (Game Center / Google Play games are not rebuilt here): sign-in succeeds,
// and achievement progress and scores are recorded. The records and lastShownUI are not Unity API.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		private class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }
			public void Authenticate(Action<bool> callback) { authenticated = true; if (callback != null) callback(true); }
		}

		public static readonly Dictionary<string, double> achievementProgress = new Dictionary<string, double>();
		public static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
		public static string lastShownUI { get; private set; }

		public static ILocalUser localUser { get; } = new LocalUser();

		// Kept only for a signed-in user; an achievement and a board keep their highest value.
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			double was;
			if (localUser.authenticated)
				achievementProgress[achievementID] = achievementProgress.TryGetValue(achievementID, out was) ? Math.Max(was, progress) : progress;
			if (callback != null) callback(localUser.authenticated);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			long was;
			if (localUser.authenticated)
				bestScores[board] = bestScores.TryGetValue(board, out was) ? Math.Max(was, score) : score;
			if (callback != null) callback(localUser.authenticated);
		}

		public static void ShowAchievementsUI() { lastShownUI = "achievements"; Debug.Log("Social: achievements shown"); }
		public static void ShowLeaderboardUI() { lastShownUI = "leaderboards"; Debug.Log("Social: leaderboards shown"); }
	}
}
