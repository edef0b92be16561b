using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Common
{
	/// <summary>
	/// The texts of every language, by key, and the language used first and as the fallback.
	/// </summary>
	[CreateAssetMenu(menuName = "Config/Localization Config")]
	public class LocalizationConfig : ScriptableObject
	{
		public LocalizationService.Language defaultLanguage;
		public List<LanguageTexts> languages;

		[Serializable]
		public class LanguageTexts
		{
			public LocalizationService.Language language;
			public List<LocalizedText> texts;
		}

		[Serializable]
		public class LocalizedText
		{
			public string key;
			public string text;
		}
	}
}
