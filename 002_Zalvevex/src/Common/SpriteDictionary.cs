using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Common
{
	/// <summary>
	/// Sprites the code asks for by id (icons of modals and notices).
	/// </summary>
	[CreateAssetMenu(menuName = "Config/Sprite Dictionary")]
	public class SpriteDictionary : ScriptableObject
	{
		public List<Entry> sprites;

		[Serializable]
		public class Entry
		{
			public string id;
			public Sprite sprite;
		}

		/// <summary>
		/// Null for an unknown id.
		/// </summary>
		public Sprite GetById(string id)
		{
			foreach (var entry in sprites)
			{
				if (entry.id == id)
				{
					return entry.sprite;
				}
			}

			return null;
		}
	}
}
