/*
 * Tier settings adding the named tileset group for that tier.
 */
using System;
using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex.Quests
{
	[Serializable]
	public class VisitTilesetsQuestTierSettings : QuestTierSettings
	{
		public NamedTilesets tilesets;
	}
}
