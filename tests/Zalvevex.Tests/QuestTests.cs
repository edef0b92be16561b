/*
 * Runs the game through a GameSession, moved on by frames, runs, bonfires and clicks on scene
 * paths, then checks the quest entities in the meta context, the PlayerPrefs strings they are
 * saved to, and which game-over, summary and biome panels exist. xUnit creates a new instance, and
 * so a new session, for each test. Several tests write PlayerPrefs keys before Start and expect
 * that start to load them. Quests, Shown, Text and ClickModalButton turn entity groups and paths
 * under Scene/Canvas into values the asserts compare. The PlayerLoop collection keeps these tests
 * from running in parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using Xunit;
using Zalvevex.Board;
using Zalvevex.Common;
using Zalvevex.Quests;

namespace Zalvevex.Tests
{
	// Quests handed out, progressed, completed and claimed, and the game-over panels, through the host's scene.
	// The run itself stays out of the build: a test plays it with the host's run and bonfire commands.
	[Collection("PlayerLoop")]
	public class QuestTests : IDisposable
	{
		/// <summary>
		/// Built with the instance, so each test starts with its own session; Dispose releases it
		/// after the test.
		/// </summary>
		private readonly GameSession _game = new GameSession();

		public void Dispose()
		{
			_game.Dispose();
		}

		/// <summary>
		/// Returns only entities that have both a quest and a quest asset component, as a fresh
		/// array on each call. Entity references a test keeps go on showing later component values,
		/// which is how progress is read after a run.
		/// </summary>
		private MetaEntity[] Quests()
		{
			return _game.contexts.meta.GetGroup(MetaMatcher.AllOf(MetaMatcher.Quest, MetaMatcher.QuestAsset)).GetEntities();
		}

		/// <summary>
		/// True when Host.Program.Find returns an object for the path under Scene/Canvas; a null
		/// result means the panel is not shown.
		/// </summary>
		private bool Shown(string path)
		{
			return Host.Program.Find("Scene/Canvas/" + path) != null;
		}

		private void ClickModalButton()
		{
			// The modal must be on screen. With no Modal object this line throws, and with no
			// ModalButton under it Last throws. The last button found is the one pressed.
			var button = Host.Program.Find("Scene/Canvas/Modal").GetComponentsInChildren<Common.GUI.ModalButton>().Last();
			Host.Program.Click("Scene/Canvas/Modal/" + button.name);
			// One frame runs after the click, so the caller's asserts see what the click did.
			_game.Frames(1);
		}

		[Fact]
		public void QuestsAreHandedOutOnATimerAndLoadedOnTheNextStart()
		{
			_game.Start();
			_game.Frames(2);
			// Two frames after Start hand out exactly one quest. Its goal lies within the min and
			// max of its tier's settings, and it starts with no progress.
			var first = Assert.Single(Quests());
			var settings = first.questAsset.asset.GetSettingsWithId(first.questTier.value);
			Assert.InRange(first.questGoal.value, settings.minGoal, settings.maxGoal);
			Assert.Equal(0, first.progress.value);
			// The next hand-out must be set more than 1700 seconds after now.
			Assert.True(_game.contexts.meta.nextQuestAvailableDate.value > DateTime.Now.AddSeconds(1700));

			// The wait has passed: the next quest is another one, and the wait starts again.
			_game.contexts.meta.ReplaceNextQuestAvailableDate(DateTime.Now.AddSeconds(-1));
			// Two frames after the date has passed give a second quest with a different asset, and
			// the next date is in the future again.
			_game.Frames(2);
			Assert.Equal(2, Quests().Length);
			Assert.Equal(2, Quests().Select(q => q.questAsset.asset).Distinct().Count());
			Assert.True(_game.contexts.meta.nextQuestAvailableDate.value > DateTime.Now);
			// Each quest becomes its asset name followed by its goal, so an asset named A with
			// goal 12 gives A12. Sorting makes the later comparison ignore entity order.
			var saved = Quests().Select(q => q.questAsset.asset.name + q.questGoal.value).OrderBy(s => s).ToList();

			// A second Start must load the same assets and goals, which checks what the first
			// start saved.
			_game.Start();
			_game.Frames(2);
			Assert.Equal(saved, Quests().Select(q => q.questAsset.asset.name + q.questGoal.value).OrderBy(s => s).ToList());
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void TheUnlimitedQuestsItemHandsOutEveryAvailableQuestAtOnce()
		{
			_game.Start();
			// Receiving the unlimited quests item from the config, then three frames, hands out
			// every quest open at the current level.
			_game.container.Resolve<QuestsConfig>().unlimitedQuestsItem.Receive();
			_game.Frames(3);

			// At level 1 two of the three quests are available; the third needs level 3.
			Assert.Equal(2, Quests().Length);
			Assert.DoesNotContain(Quests(), q => q.questAsset.asset is UnlockBiomeQuest);
			// While the item is held, the next quest date is DateTime.MinValue rather than a time
			// in the future.
			Assert.Equal(DateTime.MinValue, _game.contexts.meta.nextQuestAvailableDate.value);
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void RunsCompleteADistanceAndACoinsQuestAndProgressStopsThere()
		{
			_game.Start();
			_game.container.Resolve<QuestsConfig>().unlimitedQuestsItem.Receive();
			_game.Frames(3);
			var distance = Quests().Single(q => q.questAsset.asset is PassDistanceQuest);
			var coins = Quests().Single(q => q.questAsset.asset is CollectCoinsQuest);
			// Run takes distance, coins and score. Running one short of each goal (e.g. 9 for a
			// goal of 10) leaves both quests open, with progress at goal minus one.
			_game.Run(distance.questGoal.value - 1, coins.questGoal.value - 1, 1);
			Assert.False(distance.flagCompleteQuest || coins.flagCompleteQuest);
			Assert.Equal(distance.questGoal.value - 1, distance.progress.value);
			Assert.Equal(coins.questGoal.value - 1, coins.progress.value);
			// Continue leaves the game-over summary before the second run.
			_game.Click("Scene/Canvas/GameOver/Summary/Continue");

			// Two more of each overshoots by one (e.g. 9 + 2 = 11 for a goal of 10). Both quests
			// must still complete with progress capped at the goal.
			_game.Run(2, 2, 1);
			Assert.True(distance.flagCompleteQuest && coins.flagCompleteQuest);
			Assert.Equal(distance.questGoal.value, distance.progress.value);
			Assert.Equal(coins.questGoal.value, coins.progress.value);
			// The saved active quests JSON must hold the capped value as "progress": followed by
			// the distance goal.
			Assert.Contains("\"progress\":" + distance.questGoal.value, PlayerPrefs.GetString("tbs.meta.activeQuests"));
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void EachQuestCountsItsOwnEventsAndOneRunQuestsStartOverInTheMenu()
		{
			// Level 5 and a saved tier 2 for the distance quest are written before Start; the
			// assert below checks the quest was loaded at tier 2.
			PlayerPrefs.SetInt("tbs.meta.metaLevel", 5);
			PlayerPrefs.SetString("tbs.meta.playerQuestsTiers", "{\"tiers\":[{\"quest\":\"Quest_PassDistance\",\"tier\":2}]}");
			_game.Start();
			_game.container.Resolve<QuestsConfig>().unlimitedQuestsItem.Receive();
			_game.Frames(3);
			var distance = Quests().Single(q => q.questAsset.asset is PassDistanceQuest);
			var coins = Quests().Single(q => q.questAsset.asset is CollectCoinsQuest);
			Assert.Equal(2, distance.questTier.value);

			// Distance 3 and coins 4 are each counted only by their own quest.
			_game.Run(3, 4, 1);
			Assert.Equal(3, distance.progress.value);
			Assert.Equal(4, coins.progress.value);

			// Going to the main menu resets the distance quest to 0, while the coins quest keeps
			// its 4.
			_game.container.Resolve<GameStateService>().SetState(GameState.MainMenu);
			_game.Frames(1);
			Assert.Equal(0, distance.progress.value);
			Assert.Equal(4, coins.progress.value);
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void GameOverClaimsCompletedQuestsThenSummarisesTheRunWithOneNotice()
		{
			_game.Start();
			_game.Frames(1);
			// This is the only quest after one frame. Its tier's reward and the coins before the
			// run are kept for the sums below.
			var quest = Quests()[0];
			var asset = quest.questAsset.asset;
			var reward = asset.GetReward(quest.questTier.value);
			var coins = (int)_game.contexts.meta.currency.value;

			// This run completes the quest, so game over opens on a single completed-quest notice
			// instead of the summary.
			_game.Run(250, 50, 7);
			Assert.True(Shown("GameOver/CompletedQuests/Panels/Quest1"));
			Assert.False(Shown("GameOver/CompletedQuests/Panels/Quest2"));
			Assert.False(Shown("GameOver/Summary"));

			// The reward is claimed when the notice's content has slid in, the notice itself in its place.
			_game.Frames(30);
			var notice = Host.Program.Find("Scene/Canvas/GameOver/CompletedQuests/Panels/Quest1").transform;
			Assert.Equal(Vector3.zero, notice.localPosition);
			// Precision 3 compares x to three decimal places.
			Assert.Equal(0f, notice.Find("Content").localPosition.x, 3);
			// Currency is the start plus the run's 50 coins plus the reward gold, e.g. 100 + 50 +
			// 20 = 170. Experience must equal the reward's experience.
			Assert.Equal(coins + 50 + reward.gold, (int)_game.contexts.meta.currency.value);
			Assert.Equal(reward.experience, (int)_game.contexts.meta.experience.value);
			// The claimed quest is gone, and its asset is saved at tier 1.
			Assert.DoesNotContain(Quests(), q => q.questAsset.asset == asset);
			Assert.Contains("\"quest\":\"" + asset.name + "\",\"tier\":1", PlayerPrefs.GetString("tbs.meta.playerQuestsTiers"));

			_game.Click("Scene/Canvas/GameOver/CompletedQuests/Continue");
			Assert.True(Shown("GameOver/Summary"));
			Assert.Equal("250 m", Text("GameOver/Summary/Distance"));
			// Exactly one of these seven summary notices may be shown.
			var notices = new[] { "Coins", "Gacha", "FreeCoins", "CoinsRing", "QuestsRing", "NextQuest", "RateUs" };
			Assert.Single(notices, n => Shown("GameOver/Summary/Panels/" + n));

			_game.Click("Scene/Canvas/GameOver/Summary/Continue");
			// After one frame the state is MainMenu and the GameOver panel is gone.
			_game.Frames(1);
			Assert.Equal(GameState.MainMenu, _game.contexts.meta.gameState.current);
			Assert.False(Shown("GameOver"));
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void DoubleCoinsOrQuestGoldByRewardedAd()
		{
			_game.Start();
			_game.Frames(1);

			// Coins are read after the claim, so doubling must add the quest gold and the run's 50
			// once more, e.g. 270 + 20 + 50 = 340.
			var quest = Quests()[0];
			var gold = quest.questAsset.asset.GetReward(quest.questTier.value).gold;
			_game.Run(250, 50, 3);
			_game.Frames(30);
			var coins = (int)_game.contexts.meta.currency.value;

			// The ad plays a second.
			_game.Click("Scene/Canvas/GameOver/CompletedQuests/DoubleRewards/Button");
			// The sum is checked forty frames after the click. By then the doubling offer must be
			// gone.
			_game.Frames(40);
			Assert.Equal(coins + gold + 50, (int)_game.contexts.meta.currency.value);
			Assert.False(Shown("GameOver/CompletedQuests/DoubleRewards"));
			_game.Click("Scene/Canvas/GameOver/CompletedQuests/Continue");
			_game.Click("Scene/Canvas/GameOver/Summary/Continue");

			// A run with coins and no completed quest offers to double the coins.
			_game.Run(50, 120, 1);
			Assert.False(Shown("GameOver/CompletedQuests"));
			var before = (int)_game.contexts.meta.currency.value;
			_game.Click("Scene/Canvas/GameOver/Summary/Panels/Coins/DoubleCoins");
			_game.Frames(40);
			Assert.Equal(before + 120, (int)_game.contexts.meta.currency.value);
			Assert.True(_game.container.Resolve<Inventory.Currency.MonetizationService>().AdWatched);
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void ReplaceAnUnfinishedQuestByRewardedAd()
		{
			_game.Start();
			_game.Frames(1);
			var old = Quests()[0].questAsset.asset;
			// A run of 50 with no coins leaves the quest unfinished, so its summary panel offers
			// Replace.
			_game.Run(50, 0, 3);
			Assert.True(Shown("GameOver/Summary/Panels/Quest1/Content/Replace"));

			_game.Click("Scene/Canvas/GameOver/Summary/Panels/Quest1/Content/Replace");
			Assert.True(Shown("Modal"));
			// The modal's last button is pressed, then forty frames pass before the replacement is
			// checked.
			ClickModalButton();
			_game.Frames(40);

			// The new quest is forced and never the one replaced; the schedule does not move.
			var quest = Assert.Single(Quests());
			Assert.NotSame(old, quest.questAsset.asset);
			Assert.True(quest.quest.forced);
			Assert.Equal(0, quest.progress.value);
			Assert.True(_game.contexts.meta.nextQuestAvailableDate.value > DateTime.Now);
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void LevelUpThenRateUsFollowAGoodRun()
		{
			_game.Start();
			_game.Frames(1);
			// Experience is raised to 60 before the run; with the quest reward, this run is
			// expected to reach the level-up panel.
			_game.contexts.meta.experienceEntity.ReplaceExperience(new SecureInt(60));
			_game.Run(250, 50, 4);
			_game.Frames(30);

			_game.Click("Scene/Canvas/GameOver/CompletedQuests/Continue");
			Assert.True(Shown("GameOver/LevelUp"));
			// The button waits for the animation.
			_game.Click("Scene/Canvas/GameOver/LevelUp/Continue");
			Assert.True(Shown("GameOver/LevelUp"));
			// After ninety frames the level reads 2 and the next Continue click takes effect.
			_game.Frames(90);
			Assert.Equal(2, (int)_game.contexts.meta.metaLevel.value);

			_game.Click("Scene/Canvas/GameOver/LevelUp/Continue");
			Assert.True(Shown("GameOver/RateUs"));
			Assert.True(Shown("Modal"));
			// Pressing the rate-us modal's last button closes RateUs and opens the summary.
			ClickModalButton();
			Assert.False(Shown("GameOver/RateUs"));
			Assert.True(Shown("GameOver/Summary"));
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void WithoutCompletedQuestsOrAGoodRunOnlyTheSummaryShows()
		{
			_game.Start();
			_game.Frames(1);
			// Distance 10, no coins and score 1 complete nothing, so only the summary shows, with
			// the one open quest as Quest1.
			_game.Run(10, 0, 1);
			Assert.False(Shown("GameOver/CompletedQuests"));
			Assert.False(Shown("GameOver/LevelUp"));
			Assert.False(Shown("GameOver/RateUs"));
			Assert.True(Shown("GameOver/Summary"));
			Assert.True(Shown("GameOver/Summary/Panels/Quest1"));
			Assert.False(Shown("GameOver/Summary/Panels/Quest2"));
			Assert.Empty(_game.errors);
		}

		private string Text(string path)
		{
			// Throws when the path is missing or holds no TextMeshProUGUI.
			return Host.Program.Find("Scene/Canvas/" + path).GetComponent<TextMeshProUGUI>().text;
		}

		[Fact]
		public void TheRunSummaryKeepsTheBestDistanceAndLevelOfAllRuns()
		{
			_game.Start();
			_game.Frames(1);
			// Distance 60 and score 7 become the bests shown in the summary.
			_game.Run(60, 0, 7);
			Assert.Equal("Best: 60 m", Text("GameOver/Summary/BestDistance"));
			_game.Click("Scene/Canvas/GameOver/Summary/Continue");

			_game.Start();
			_game.Frames(1);
			_game.Run(30.9f, 0, 3);
			// A returning player's first game over of the session begins with an interstitial ad.
			Assert.False(Shown("GameOver/Summary"));
			_game.Frames(70);
			// 30.9 shows as 30 m, so the fraction is dropped rather than rounded. The bests of 60
			// m and 7 remain.
			Assert.Equal("30 m", Text("GameOver/Summary/Distance"));
			Assert.Equal("Best: 60 m", Text("GameOver/Summary/BestDistance"));
			Assert.Equal("Score: 3", Text("GameOver/Summary/Score/Score"));
			Assert.Equal("Best: 7", Text("GameOver/Summary/Score/HighScore"));
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void BonfiresUnlockTheNextBiomeWhichCanThenBeChosenToStartIn()
		{
			_game.Start();
			// The second biome in the resolved list; the texts below name it Caves.
			var caves = _game.container.Resolve<List<Biome>>()[1];
			_game.Click("Scene/Canvas/MainMenu/PlayButton");
			// The bonfire waits for the curved world's controller to place its canvas.
			var curvedWorld = Host.Program.Find("Scene/CurvedWorld");
			// The curved world is off while the level checks run, and is switched back on before
			// the run ends.
			curvedWorld.SetActive(false);
			_game.Bonfire();

			// Too low a level: the bonfire shows the level it needs and stays out, the biome locked.
			var bonfire = Host.Program.Find("Scene/Board/Bonfire(Clone)").GetComponent<BonfireBehaviour>();
			// At level 1 the bonfire shows 3 in red, its particle stays off, and Caves stays
			// locked.
			Assert.Equal("3", bonfire.levelRequiredValue.text);
			Assert.Equal(Color.red, bonfire.levelRequiredValue.color);
			Assert.False(bonfire.particle.isPlaying);
			Assert.False(_game.container.Resolve<BiomeService>().IsUnlocked(caves));
			Assert.False(_game.container.Resolve<FirstRunService>().IsFirstRun);
			curvedWorld.SetActive(true);
			_game.Run(10, 0, 1);
			_game.Click("Scene/Canvas/GameOver/Summary/Continue");

			// A bonfire without a canvas group (a label and a particle only) lights all the same.
			var prefab = (GameObject)typeof(Host.Board).GetField("_bonfirePrefab", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_game.scene.board);
			prefab.GetComponent<BonfireBehaviour>().canvasGroup = null;
			// Level 3 meets the requirement the bonfire showed earlier.
			_game.contexts.meta.metaLevelEntity.ReplaceMetaLevel(new SecureInt(3));
			_game.Click("Scene/Canvas/MainMenu/PlayButton");
			_game.Bonfire();
			bonfire = Host.Program.Find("Scene/Board/Bonfire(Clone)").GetComponent<BonfireBehaviour>();
			Assert.True(bonfire.particle.isPlaying);
			Assert.True(_game.container.Resolve<BiomeService>().IsUnlocked(caves));
			_game.Run(10, 0, 1);
			_game.Click("Scene/Canvas/GameOver/Summary/Continue");

			_game.Click("Scene/Canvas/MainMenu/SelectBiome");
			// The picker opens on Meadow with Confirm hidden; thirty frames pass before Next is
			// pressed.
			Assert.Equal("Meadow", Text("SelectBiome/Name"));
			Assert.False(Shown("SelectBiome/Confirm"));
			_game.Frames(30);
			_game.Click("Scene/Canvas/SelectBiome/Next");
			_game.Frames(40);
			Assert.Equal("Caves", Text("SelectBiome/Name"));
			Assert.True(Shown("SelectBiome/NewUnlocked"));
			// Confirm on the unlocked Caves makes it the starting biome.
			_game.Click("Scene/Canvas/SelectBiome/Confirm");
			Assert.Same(caves, _game.contexts.meta.startingBiome.value);

			// A locked biome tells what it needs and cannot be chosen.
			_game.Click("Scene/Canvas/SelectBiome/Next");
			_game.Frames(40);
			Assert.Equal("Volcano", Text("SelectBiome/Name"));
			Assert.Contains("5", Text("SelectBiome/Requirement"));
			// Confirm on the locked Volcano leaves the starting biome at Caves.
			_game.Click("Scene/Canvas/SelectBiome/Confirm");
			_game.Click("Scene/Canvas/SelectBiome/Back");
			Assert.Same(caves, _game.contexts.meta.startingBiome.value);

			_game.Start();
			// After the restart the biome is matched by name, not by reference.
			Assert.Equal(caves.name, _game.contexts.meta.startingBiome.value.name);
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void EnteringABiomeShowsItsNameForAWhile()
		{
			_game.Start();
			_game.Click("Scene/Canvas/MainMenu/PlayButton");
			// The NewLocation banner names the biome entered. Its canvas group alpha must be above
			// 0.5 after 20 frames and 0 after 80 more.
			var banner = Host.Program.Find("Scene/Canvas/NewLocation");
			Assert.Equal("Meadow", banner.GetComponentInChildren<TextMeshProUGUI>().text);
			_game.Frames(20);
			Assert.True(banner.GetComponent<CanvasGroup>().alpha > 0.5f);
			_game.Frames(80);
			Assert.Equal(0f, banner.GetComponent<CanvasGroup>().alpha);
			Assert.Empty(_game.errors);
		}
	}
}
