// Stand-in for UnityEngine's ColorUtility (Unity is not served by a registry here).
using System;

namespace UnityEngine
{
	public static class ColorUtility
	{
		public static string ToHtmlStringRGB(Color color) { return Hex(color.r) + Hex(color.g) + Hex(color.b); }

		private static string Hex(float channel) { return ((int)Math.Round(Mathf.Clamp01(channel) * 255f)).ToString("X2"); }
	}
}
