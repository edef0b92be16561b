/*
 * Quest asset that picks a target enemy per quest and words its description around it.
 * GenerateQuestParameters returns a one-element array holding an enemy asset name, and
 * GetDescription reads that name back from parameters[0] to localise it, appending a one-run
 * suffix when the tier's settings are marked one-run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Zalvevex.Board;
using Zalvevex.Combat;
using UnityEngine;
using Zenject;

namespace Zalvevex.Quests {
	
	[CreateAssetMenu(menuName = "Quests/KillMonsters")]
	public class KillMonstersQuest : Quest {

		[Inject] 
		private readonly EnemiesConfig _enemiesConfig;
		
		[Inject] 
		private readonly List<Biome> _biomes;

		[Inject]
		private readonly BiomeService _biomeService;
		
		/// <summary>
		/// Localization key appended to the description when the tier's isOneRunQuest is set.
		/// </summary>
		string inOneRunLocKey = "kill_monters_in_one_run";
		
		public KillMonstersQuestTierSettings[] tierSettings;

		public override QuestTierSettings[] GetTierSettings() {
			return tierSettings;
		}

		public override string GetDescription(int questId, int goal, string[] parameters) {
			var loc = _localization.GetLocalizedText(localizationKey);
			var questSettings = GetSettingsWithId(questId) as KillMonstersQuestTierSettings;
			var stringBuilder = new StringBuilder();
			// The goal fills {0} and the localized enemy name fills {1}.
			stringBuilder.Append(string.Format(loc, goal, GetEnemyName(parameters[0])));
			if (questSettings.isOneRunQuest) {
				stringBuilder.Append(_localization.GetLocalizedText(inOneRunLocKey));
			}
			
			return stringBuilder.ToString();
		}

		public string GetEnemyName(string enemyAssetName) {
			// A missing name yields the literal NULL instead of an enemy lookup.
			if (string.IsNullOrEmpty(enemyAssetName)) {
				return "NULL";
			}
			return _localization.GetLocalizedText(GetEnemy(enemyAssetName).localizationKey);
		}

		public Enemy GetEnemy(string enemyAssetName) {
			return _enemiesConfig.GetEnemy(enemyAssetName);
		}

		public override string[] GenerateQuestParameters(int questId) {
			var questSettings = GetSettingsWithId(questId) as KillMonstersQuestTierSettings;
			var enemiesOfRarity = new List<Enemy>();
			var enemies = new List<Enemy>();
			
			var topBiome = _biomeService.GetTopUnlockedBiome();
			
			var rarity = questSettings.monsterRarity;
			
			// fromBiome is 1-based: a value of 1 reads _biomes[0].
			foreach (var enemy in _biomes[questSettings.fromBiome - 1].enemies) {
				if (enemy.rarity == rarity) {
					enemiesOfRarity.Add(enemy);
				}
				enemies.Add(enemy);
			}

			// Prefers a random enemy of the tier's rarity, falling back to any enemy of the biome;
			// integer Random.Range excludes its max, so 3 matches give indices 0 to 2.
			return enemiesOfRarity.Count > 0 ? new[] {enemiesOfRarity[UnityEngine.Random.Range(0, enemiesOfRarity.Count)].name} : new[] {enemies[UnityEngine.Random.Range(0, enemies.Count)].name};
		}
	}
	
}
