// Stand-in for UnityEngine's RemoteSettings (Unity Analytics is not served here): a key answers what the host
// set for it, else the caller's default. Set is not Unity API.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class RemoteSettings
	{
		private static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();

		public static void Set(string key, object value) { s_values[key] = value; }

		public static bool GetBool(string key, bool defaultValue)
		{
			object v;
			return s_values.TryGetValue(key, out v) ? Convert.ToBoolean(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return s_values.TryGetValue(key, out v) ? Convert.ToInt32(v, CultureInfo.InvariantCulture) : defaultValue;
		}
	}
}
