using System;
using System.Collections.Generic;
using Zenject;

namespace Zalvevex.Common
{
	/// <summary>
	/// Gives the text of a key in the current language, from the LocalizationConfig. A key the
	/// language lacks falls back to the config's default language; an unknown key gives "".
	/// </summary>
	public class LocalizationService
	{
		public enum Language
		{
			English,
			French,
			German,
			Italian,
			Spanish,
			Portuguese,
			Russian,
			Polish,
			Turkish,
			Japanese,
			Korean,
			ChineseSimplified
		}

		public event Action OnLanguageChange;

		private readonly Dictionary<string, string> _texts = new Dictionary<string, string>();
		private LocalizationConfig _config;

		[Inject]
		private void Init(LocalizationConfig config)
		{
			_config = config;
			SetLanguage(config.defaultLanguage);
		}

		public void SetLanguage(Language language)
		{
			_texts.Clear();
			AddTexts(language);
			AddTexts(_config.defaultLanguage);

			if (OnLanguageChange != null)
			{
				OnLanguageChange();
			}
		}

		public string GetLocalizedText(string key)
		{
			string text;
			return key != null && _texts.TryGetValue(key, out text) ? text : string.Empty;
		}

		/// <summary>
		/// Keys already present keep their text.
		/// </summary>
		private void AddTexts(Language language)
		{
			foreach (var table in _config.languages)
			{
				if (table.language != language)
				{
					continue;
				}

				foreach (var entry in table.texts)
				{
					if (!_texts.ContainsKey(entry.key))
					{
						_texts[entry.key] = entry.text;
					}
				}
			}
		}
	}
}
