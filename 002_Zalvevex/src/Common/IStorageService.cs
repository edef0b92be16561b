/*
 * Stores the game's values by key, with the interface stating the reads and writes and
 * PlayerPrefsStorageService putting them on PlayerPrefs. Longs and dates go through string
 * storage, and any value that is missing or cannot be parsed reads as the caller's default.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Zalvevex.Common
{
	/// <summary>
	/// The game's saved values, by key. A missing key reads as the default.
	/// </summary>
	public interface IStorageService
	{
		bool HasKey(string key);
		int GetInt(string key, int defaultValue = 0);
		long GetLong(string key, long defaultValue = 0);
		string GetString(string key, string defaultValue = "");
		DateTime GetDate(string key, DateTime defaultValue);
		void SetInt(string key, int value);
		void SetLong(string key, long value);
		void SetBool(string key, bool value);
		void SetString(string key, string value);
		void SetDate(string key, DateTime value);
	}

	/// <summary>
	/// Keeps the values in PlayerPrefs: bools as 0/1 ints, longs as decimal strings and dates as
	/// the string of DateTime.ToBinary.
	/// </summary>
	public class PlayerPrefsStorageService : IStorageService
	{
		public bool HasKey(string key)
		{
			return PlayerPrefs.HasKey(key);
		}

		public int GetInt(string key, int defaultValue = 0)
		{
			return PlayerPrefs.GetInt(key, defaultValue);
		}

		public long GetLong(string key, long defaultValue = 0)
		{
			long value;
			// A missing key gives null, which TryParse rejects, so both missing and unparsable
			// text return defaultValue.
			return long.TryParse(PlayerPrefs.GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value)
				? value
				: defaultValue;
		}

		public string GetString(string key, string defaultValue = "")
		{
			return PlayerPrefs.GetString(key, defaultValue);
		}

		public DateTime GetDate(string key, DateTime defaultValue)
		{
			// HasKey is checked first so that a missing key returns defaultValue, not the date
			// decoded from GetLong's 0.
			return HasKey(key) ? DateTime.FromBinary(GetLong(key)) : defaultValue;
		}

		public void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}

		public void SetLong(string key, long value)
		{
			// The invariant culture keeps the text the same on every device locale, so GetLong
			// parses it back.
			PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public void SetBool(string key, bool value)
		{
			PlayerPrefs.SetInt(key, value ? 1 : 0);
		}

		public void SetString(string key, string value)
		{
			PlayerPrefs.SetString(key, value);
		}

		public void SetDate(string key, DateTime value)
		{
			// ToBinary also encodes the DateTime's Kind along with its ticks, so FromBinary in
			// GetDate restores both.
			SetLong(key, value.ToBinary());
		}
	}
}
