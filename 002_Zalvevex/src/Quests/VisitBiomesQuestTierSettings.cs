/*
 * Tier settings adding the biome named in the quest description.
 */
using System;
using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex.Quests
{
	[Serializable]
	public class VisitBiomesQuestTierSettings : QuestTierSettings
	{

		public Biome biome;

	}
}
