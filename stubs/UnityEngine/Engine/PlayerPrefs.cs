// Stand-in for UnityEngine's PlayerPrefs (Unity is not served by a registry here): kept in PlayerPrefs.json under
// Application.persistentDataPath, written at every change.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private class Store
		{
			public Dictionary<string, int> ints = new Dictionary<string, int>();
			public Dictionary<string, float> floats = new Dictionary<string, float>();
			public Dictionary<string, string> strings = new Dictionary<string, string>();
		}

		private static string s_path;
		private static Store s_store;

		// Read again when the data folder changes (each test may have its own).
		private static Store Prefs
		{
			get
			{
				// Unity keeps PlayerPrefs in the platform's own store (the registry, a plist,
				// Android shared preferences), not in a JSON file under persistentDataPath.
				var path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
				if (path != s_path)
				{
					s_path = path;
					s_store = File.Exists(path) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(path)) : new Store();
				}
				return s_store;
			}
		}

		private static bool Remove(string key)
		{
			var p = Prefs;
			return p.ints.Remove(key) | p.floats.Remove(key) | p.strings.Remove(key);
		}

		private static void Put<T>(Dictionary<string, T> into, string key, T value)
		{
			Remove(key);
			into[key] = value;
			// Every set writes the whole file at once, whereas Unity keeps changes in memory until
			// Save is called or the application quits.
			Save();
		}

		public static void SetInt(string key, int value) { Put(Prefs.ints, key, value); }
		public static void SetFloat(string key, float value) { Put(Prefs.floats, key, value); }
		public static void SetString(string key, string value) { Put(Prefs.strings, key, value); }

		public static int GetInt(string key, int defaultValue = 0) { int v; return Prefs.ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { float v; return Prefs.floats.TryGetValue(key, out v) ? v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { string v; return Prefs.strings.TryGetValue(key, out v) ? v : defaultValue; }

		public static bool HasKey(string key) { var p = Prefs; return p.ints.ContainsKey(key) || p.floats.ContainsKey(key) || p.strings.ContainsKey(key); }

		public static void DeleteKey(string key) { if (Remove(key)) Save(); }

		public static void DeleteAll()
		{
			var p = Prefs;
			p.ints.Clear();
			p.floats.Clear();
			p.strings.Clear();
			Save();
		}

		public static void Save()
		{
			var p = Prefs;
			File.WriteAllText(s_path, JsonConvert.SerializeObject(p));
		}
	}
}
