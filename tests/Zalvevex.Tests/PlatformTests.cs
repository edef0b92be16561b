/*
 * Exercises platform behaviour by setting static hooks before Start: the device answers on
 * AndroidJavaObject, the screen resolution, the platform, RemoteSettings and the crosspromo URL
 * variable. It then checks contexts, scene objects and the records kept in Social. Those statics
 * outlive the session, so Dispose resets them for the next test in the shared collection. The
 * local Find searches the active scene's "Scene" root through Transform.Find, which also reaches
 * inactive children. This lets tests assert that activeSelf is false instead of getting null back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using CrosspromoApi;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Zalvevex.Common;
using Zalvevex.Quality;

namespace Zalvevex.Tests
{
	// The platform jobs: device quality, TV detection and layout, display, game services, gamepad navigation,
	// sessions, prewarming, the cross-promotion banner and the distance HUD, through the host's scene.
	[Collection("PlayerLoop")]
	public class PlatformTests : IDisposable
	{
		private const string Menu = "Scene/Canvas/MainMenu/";
		/// <summary>
		/// Two leaderboard ids and one achievement id, used as keys into Social.bestScores and
		/// Social.achievementProgress.
		/// </summary>
		private const string ScoreBoard = "CgkIzalvevexEAIQAg", DistanceBoard = "CgkIzalvevexEAIQAw", Level2 = "CgkIzalvevexEAIQAQ";
		private readonly GameSession _game = new GameSession();

		public void Dispose()
		{
			_game.Dispose();
			// Restores the defaults that other tests expect: no TV or PC answer, a 1080x1920
			// screen, empty social records and no crosspromo URL.
			AndroidJavaObject.AnswerTv = AndroidJavaObject.AnswerPc = false;
			Screen.SetResolution(1080, 1920, true);
			Social.achievementProgress.Clear();
			Social.bestScores.Clear();
			Environment.SetEnvironmentVariable("ZALVEVEX_CROSSPROMO_URL", null);
		}

		private static GameObject Find(string path)
		{
			// Strips the "Scene/" prefix before the relative lookup. First throws if no root
			// object is named "Scene".
			return SceneManager.GetActiveScene().GetRootGameObjects().First(r => r.name == "Scene").transform.Find(path.Substring("Scene/".Length)).gameObject;
		}

		[Fact]
		public void GraphicsQuality_FollowsTheDevicesMemoryAndCores()
		{
			_game.Start();

			// The tiers are: at least 4096 MB and 8 cores gives 5, at least 2048 MB and 2 cores
			// gives 3, anything else gives 1. For example, 3072 MB with 4 cores gives 3. Unity's
			// quality index is one lower, so that device gets index 2.
			var expected = SystemInfo.systemMemorySize >= 4096 && SystemInfo.processorCount >= 8 ? 5 : SystemInfo.systemMemorySize >= 2048 && SystemInfo.processorCount >= 2 ? 3 : 1;
			Assert.Equal(expected, (int)_game.contexts.meta.qualityLevelEntity.qualityLevel.value);
			Assert.Equal(QualitySource.SCRIPT, _game.contexts.meta.qualityLevelEntity.qualitySource.value);
			Assert.Equal(expected - 1, QualitySettings.GetQualityLevel());
			Assert.Equal(60, Application.targetFrameRate);
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void QualityConfig_AKnownGpuWinsOverLaterTiers_AndNoTierMetGivesFastest()
		{
			var config = ScriptableObject.CreateInstance<QualityConfig>();
			// Any device meets the first tier. The second tier names this machine's GPU and has an
			// unreachable memory minimum, yet its GPU match wins over the earlier tier and yields
			// 2.
			config.androidLevels = new List<QualitySetting> {
				new QualitySetting { level = (QualityLevel)4, minMemory = 0, minCpuCount = 0 },
				new QualitySetting { level = (QualityLevel)2, gpuModels = new List<string> { SystemInfo.graphicsDeviceName }, minMemory = int.MaxValue },
			};
			Assert.Equal((QualityLevel)2, config.GetQualityLevel());

			// When the only tier cannot be met, the result is FASTEST.
			config.androidLevels = new List<QualitySetting> { new QualitySetting { level = (QualityLevel)3, minMemory = int.MaxValue } };
			Assert.Equal(QualityLevel.FASTEST, config.GetQualityLevel());
		}

		[Theory]
		[InlineData(false, false, false, false)]
		[InlineData(true, false, true, false)]
		[InlineData(false, true, true, true)]
		public void TvAndChromebook_AreDetected_AndTheTvLayoutFollows(bool tv, bool pc, bool tvLayout, bool chromebook)
		{
			AndroidJavaObject.AnswerTv = tv;
			AndroidJavaObject.AnswerPc = pc;
			_game.Start();

			Assert.Equal(tvLayout, _game.contexts.core.isTvDevice);
			Assert.Equal(chromebook, _game.contexts.core.isChromebook);
			Assert.Equal(!tvLayout, Find("Scene/Canvas/Crosspromo/Banner").activeSelf);
			// The TV layout hides the crosspromo banner and widens the buttons from 200 to 300.
			Assert.Equal(tvLayout ? 300f : 200f, ((RectTransform)Find(Menu + "PlayGamesButtons").transform).sizeDelta.x);
			// The gamepad focus frame is for TVs only, and not for Chromebooks.
			Assert.Equal(tv && !pc, Find(Menu + "PlayButton/GamepadHover").activeSelf);
			Assert.Empty(_game.errors);
		}

		[Theory]
		[InlineData(RuntimePlatform.Android, 1125, 2436, 1334)]
		[InlineData(RuntimePlatform.IPhonePlayer, 1080, 1920, 1334)]
		[InlineData(RuntimePlatform.IPhonePlayer, 1125, 2436, 1624)]
		public void CanvasResolution_IsTallerOnNotchedIPhones(RuntimePlatform platform, int width, int height, float referenceHeight)
		{
			// A 1125x2436 screen raises the reference height from 1334 to 1624 only on
			// IPhonePlayer; Android keeps 1334.
			Application.platform = platform;
			Screen.SetResolution(width, height, true);
			_game.Start();

			Assert.Equal(new Vector2(750, referenceHeight), Find("Scene/Canvas").GetComponent<CanvasScaler>().referenceResolution);
			Assert.Empty(_game.errors);
		}

		[Theory]
		[InlineData(RuntimePlatform.Android)]
		[InlineData(RuntimePlatform.IPhonePlayer)]
		public void PlatformDependentObjects_OnlyTheRunningPlatformsStay(RuntimePlatform platform)
		{
			Application.platform = platform;
			_game.Start();

			// Only the running platform's button group stays active.
			Assert.Equal(platform == RuntimePlatform.Android, Find(Menu + "PlayGamesButtons").activeSelf);
			Assert.Equal(platform == RuntimePlatform.IPhonePlayer, Find(Menu + "GameCenterButtons").activeSelf);
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void ButtonTween_ShrinksWhilePressed_AndNotWhenTheButtonIsOff()
		{
			_game.Start();
			var button = Find(Menu + "PlayGamesButtons/Leaderboards");
			var data = new PointerEventData(EventSystem.current);

			// Pointer events are sent straight through ExecuteEvents, so no input simulation is
			// involved.
			ExecuteEvents.Execute(button, data, ExecuteEvents.pointerDownHandler);
			_game.Frames(10);
			// The scale is compared to 3 decimal places: 0.9 while pressed and back to 1 after
			// release.
			Assert.Equal(0.9f, button.transform.localScale.x, 3);
			ExecuteEvents.Execute(button, data, ExecuteEvents.pointerUpHandler);
			_game.Frames(10);
			Assert.Equal(1f, button.transform.localScale.x, 3);

			button.GetComponent<Button>().interactable = false;
			ExecuteEvents.Execute(button, data, ExecuteEvents.pointerDownHandler);
			_game.Frames(10);
			Assert.Equal(1f, button.transform.localScale.x, 3);
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void Gamepad_MovesTheFocus_Clicks_FollowsWindows_AndHidesOnAppClose()
		{
			AndroidJavaObject.AnswerTv = true;
			_game.Start();
			var hover = Find(Menu + "PlayButton/GamepadHover");
			// Queues one key press, then runs two frames so the focus change or click takes
			// effect.
			Action<KeyCode> press = key => { Input.QueueKeyPress(key); _game.Frames(2); };

			press(KeyCode.DownArrow);
			Assert.Equal("Achievements", hover.transform.parent.name);
			press(KeyCode.JoystickButton0);
			Assert.Equal("achievements", Social.lastShownUI);
			var leaderboardsButton = Find(Menu + "PlayGamesButtons/Leaderboards").GetComponent<Button>();
			leaderboardsButton.interactable = false;
			// Right from Achievements skips the non-interactable Leaderboards button, so the focus
			// stays on Achievements.
			press(KeyCode.RightArrow);
			Assert.Equal("Achievements", hover.transform.parent.name);
			leaderboardsButton.interactable = true;
			press(KeyCode.RightArrow);
			Assert.Equal("Leaderboards", hover.transform.parent.name);
			press(KeyCode.JoystickButton0);
			Assert.Equal("leaderboards", Social.lastShownUI);

			// Neighbours that lead round to each other, none of them interactable: the focus stays.
			var achievements = Find(Menu + "PlayGamesButtons/Achievements");
			// Reflection sets the private targetsLeft so that the two buttons point at each other
			// with both disabled. Left from Leaderboards must then end without moving the focus.
			var achievementsLeft = typeof(GamepadFocusTargetBehaviour).GetField("targetsLeft", BindingFlags.Instance | BindingFlags.NonPublic);
			achievementsLeft.SetValue(achievements.GetComponent<GamepadFocusTargetBehaviour>(), new[] { leaderboardsButton.GetComponent<GamepadFocusTargetBehaviour>() });
			achievements.GetComponent<Button>().interactable = leaderboardsButton.interactable = false;
			press(KeyCode.LeftArrow);
			Assert.Equal("Leaderboards", hover.transform.parent.name);
			achievements.GetComponent<Button>().interactable = leaderboardsButton.interactable = true;

			press(KeyCode.UpArrow);
			Assert.Equal("SkinsButton", hover.transform.parent.name);
			press(KeyCode.JoystickButton0);
			Assert.True(Find("Scene/Canvas/Skins").activeSelf);
			// Opening Skins moves the focus to its Close button, and closing the window returns it
			// to PlayButton.
			Assert.Equal("Close", hover.transform.parent.name);
			press(KeyCode.JoystickButton0);
			Assert.False(Find("Scene/Canvas/Skins").activeSelf);
			Assert.Equal("PlayButton", hover.transform.parent.name);

			// The shop and the select-biome window open on their default targets and close back to the menu.
			press(KeyCode.UpArrow);
			press(KeyCode.JoystickButton0);
			Assert.True(Find("Scene/Canvas/Shop").activeSelf);
			// The hover's grandparent is checked here because the shop's default target sits one
			// level below the object named Shop.
			Assert.Equal("Shop", hover.transform.parent.parent.name);
			press(KeyCode.JoystickButton0);
			Assert.False(Find("Scene/Canvas/Shop").activeSelf);
			press(KeyCode.UpArrow);
			press(KeyCode.RightArrow);
			press(KeyCode.JoystickButton0);
			// Up and then Right reach the button that opens SelectBiome. Its default target is
			// Next, and Down moves to Back, which closes the window.
			Assert.Equal("Next", hover.transform.parent.name);
			press(KeyCode.DownArrow);
			Assert.Equal("Back", hover.transform.parent.name);
			press(KeyCode.JoystickButton0);
			Assert.False(Find("Scene/Canvas/SelectBiome").activeSelf);

			// A run, and from its game over back to the menu.
			Assert.Equal("PlayButton", hover.transform.parent.name);
			press(KeyCode.JoystickButton0);
			_game.Run(10, 0, 1);
			Assert.Equal("Continue", hover.transform.parent.name);
			_game.Frames(90);
			press(KeyCode.JoystickButton0);
			Assert.Equal(GameState.MainMenu, _game.contexts.meta.gameState.current);
			Assert.Equal("PlayButton", hover.transform.parent.name);

			PlayerLoop.Quit();
			// Quitting the app hides the gamepad focus frame.
			Assert.False(hover.activeSelf);
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void SessionCount_GrowsWithEachStart()
		{
			_game.Start();
			Assert.Equal(1, _game.contexts.meta.sessionsCount.value);
			_game.Start();
			// Each Start on the same data folder increases the saved session count by one.
			Assert.Equal(2, _game.contexts.meta.sessionsCount.value);
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void GameServices_SignIn_Level2_ScoresAtGameOver_AndTheNativeScreens()
		{
			_game.Start();
			Assert.True(Social.localUser.authenticated);
			Assert.Equal(0, Social.bestScores[ScoreBoard]);

			LevelUpTo2();
			Assert.Equal(2, _game.contexts.meta.metaLevel.value);
			// Reaching level 2 reports the achievement as 100 percent complete.
			Assert.Equal(100.0, Social.achievementProgress[Level2]);

			_game.Click(Menu + "PlayGamesButtons/Achievements");
			Assert.Equal("achievements", Social.lastShownUI);
			_game.Click(Menu + "PlayGamesButtons/Leaderboards");
			Assert.Equal("leaderboards", Social.lastShownUI);

			// Run's third argument goes to the score board. The distance 42.6 is reported as 42.
			_game.Run(42.6f, 0, 17);
			Assert.Equal(17, Social.bestScores[ScoreBoard]);
			Assert.Equal(42, Social.bestScores[DistanceBoard]);
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void GameServices_OnAPlatformWithoutIds_SendNothing_ButKeepTheScores()
		{
			// On WindowsEditor no ids apply, so nothing is reported, but the best score of 9 is
			// still saved locally.
			Application.platform = RuntimePlatform.WindowsEditor;
			_game.Start();
			LevelUpTo2();
			_game.Run(3f, 0, 9);

			Assert.Empty(Social.achievementProgress);
			Assert.Empty(Social.bestScores);
			Assert.Equal(9, _game.container.Resolve<IStorageService>().GetLong("tbs.leaderboard.Highest Score"));
			Assert.Empty(_game.errors);
		}

		private void LevelUpTo2()
		{
			// Sets the experience to exactly the level-1 cost, then requests a level-up, which is
			// processed over two frames.
			_game.contexts.meta.experienceEntity.ReplaceExperience(new SecureInt(_game.container.Resolve<ExperienceConfig>().GetLevelUpCost(1)));
			_game.contexts.requests.CreateEntity().isLevelUp = true;
			_game.Frames(2);
		}

		[Fact]
		public void Prewarm_FillsThePoolForTheStartingBiome()
		{
			_game.Start();

			// Pooled copies are the inactive root objects. The starting biome gets 30 tiles and 20
			// coins, none of the other biome's tiles are created, and the request flag is cleared.
			var copies = SceneManager.GetActiveScene().GetRootGameObjects().Where(go => !go.activeSelf).Select(go => go.name).ToList();
			Assert.Equal(30, copies.Count(n => n.StartsWith("Tile_Meadow")));
			Assert.Equal(20, copies.Count(n => n.StartsWith("Coin")));
			Assert.DoesNotContain(copies, n => n.StartsWith("Tile_Caves"));
			Assert.False(_game.contexts.requests.isPrewarmAssetsRequest);

			// Another biome's pool is added; the coins both biomes use stay one pool.
			PlayerPrefs.SetString("tbs.meta.unlockedBiomes", "Biome_Caves");
			_game.Start();
			_game.contexts.requests.CreateEntity().AddChangeStartingBiomeRequest(_game.container.Resolve<List<Board.Biome>>()[1]);
			_game.Frames(2);
			copies = SceneManager.GetActiveScene().GetRootGameObjects().Where(go => !go.activeSelf).Select(go => go.name).ToList();
			Assert.Equal(30, copies.Count(n => n.StartsWith("Tile_Caves")));
			// The coin pool stays at 20 instead of growing to 40.
			Assert.Equal(20, copies.Count(n => n.StartsWith("Coin")));
			Assert.Empty(_game.errors);
		}

		[Fact]
		public void CrosspromoBanner_ShowsAGameAfterARound_AndOpensItsPage()
		{
			// A local API server answers the crosspromo requests, and the game finds it through
			// the environment variable set below.
			var api = new ApiServer(ApiServer.DefaultDataDir);
			api.Start(0);
			try {
				Environment.SetEnvironmentVariable("ZALVEVEX_CROSSPROMO_URL", api.Url + "prod/Crosspromo");
				_game.Start();
				var cache = Path.Combine(Application.persistentDataPath, "crosspromocache");
				// Polls for up to five seconds of real time, running frames, until three jpg
				// images are cached; the short sleep gives the download time to progress.
				for (var until = DateTime.UtcNow.AddSeconds(5); (!Directory.Exists(cache) || Directory.GetFiles(cache, "*.jpg").Length < 3) && DateTime.UtcNow < until; Thread.Sleep(2))
					_game.Frames(1);
				var banner = Find("Scene/Canvas/Crosspromo/Banner").GetComponent<CanvasGroup>();
				Assert.Equal(0f, banner.alpha);

				// Switched off remotely, leaving gameplay shows nothing; then each round that ends shows the next game.
				RemoteSettings.Set("showCrosspromo", false);
				_game.Run(10f, 0, 5);
				Assert.Equal(0f, banner.alpha);
				RemoteSettings.Set("showCrosspromo", true);
				// Each round that ends shows the banner, and clicking it opens the page of the
				// next game in turn. The third round wraps back to the first game.
				foreach (var game in new[] { "tilerun", "cavecrawl", "tilerun" }) {
					_game.Run(10f, 0, 5);
					Assert.Equal(1f, banner.alpha);
					Assert.NotNull(Find("Scene/Canvas/Crosspromo/Banner/Background").GetComponent<Image>().sprite);
					_game.Click("Scene/Canvas/Crosspromo/Banner");
					Assert.Equal("https://play.example/store/apps/details?id=com.example." + game, Application.lastOpenedURL);
				}
				// The first request carries the platform as a query parameter.
				Assert.Equal("GET /prod/Crosspromo?platform=droid", api.Requests[0]);
				Assert.Empty(_game.errors);
			} finally {
				// The finally block stops the server and restores the remote setting even when an
				// assertion fails.
				api.Stop();
				RemoteSettings.Set("showCrosspromo", true);
			}
		}

		[Fact]
		public void DistanceHud_ShowsTheTilesThePlayerCovered()
		{
			_game.Start();
			_game.Run(7, 0, 1);
			// The HUD shows the distance given to Run, followed by " m".
			Assert.Equal("7 m", Find("Scene/Canvas/Hud/Distance").GetComponent<TextMeshProUGUI>().text);
			Assert.Empty(_game.errors);
		}
	}
}
