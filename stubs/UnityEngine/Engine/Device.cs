// Stand-in for UnityEngine's Screen, SystemInfo and QualitySettings (Unity is not served by a registry here):
// the screen is the host's, the device facts are this machine's, and no GPU is used.
using System;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; private set; } = 1080;
		public static int height { get; private set; } = 1920;
		public static int sleepTimeout { get; set; } = -2;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class SystemInfo
	{
		// What Unity reports when it runs without graphics.
		public static string graphicsDeviceName { get { return "Null Device"; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
	}

	public static class QualitySettings
	{
		private static int s_level;

		public static int GetQualityLevel() { return s_level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { s_level = index; }
	}
}
