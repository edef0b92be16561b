/*
 * Serializable tier settings that add no fields to the base class.
 */
using System;
using UnityEngine;

namespace Zalvevex.Quests
{
	[Serializable]
	public class CollectCoinsQuestTierSettings : QuestTierSettings
	{
	}
}
