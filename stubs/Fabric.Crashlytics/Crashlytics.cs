// Stand-in for Fabric's Crashlytics (crash reporting is not rebuilt here): a logged line goes to the game's log.
using UnityEngine;

namespace Fabric.Crashlytics
{
	public static class Crashlytics
	{
		public static void Log(string message) { Debug.Log("Crashlytics: " + message); }
	}
}
