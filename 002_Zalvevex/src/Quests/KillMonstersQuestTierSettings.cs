/*
 * Adds the target enemy rarity and a 1-based biome index for picking enemies.
 */
using System;
using Zalvevex.Rarities;
using UnityEngine;

namespace Zalvevex.Quests
{
	[Serializable]
	public class KillMonstersQuestTierSettings : QuestTierSettings
	{
		public RarityConfig monsterRarity;
		public int fromBiome;
	}
}
