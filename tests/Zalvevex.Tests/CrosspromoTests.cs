/*
 * Tests drive a CrossPromo client against a local ApiServer. Each test copies the server's data
 * into its own temp root and points the device data variable there, so the client's saved list and
 * icon cache land under that root. Launch builds a small parent, view and background tree and
 * starts a client on it. Pump then runs PlayerLoop frames in real time until a condition holds or
 * time runs out, which lets the HTTP work finish. Assertions read the saved gamesInfo.json, the
 * server's request log, the view's CanvasGroup and the background's sprite size.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using CrosspromoApi;
using CrosspromoClient;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Zalvevex.Tests
{
	// The cross-promotion client against the API stand-in on loopback, frame by frame.
	[Collection("PlayerLoop")]
	public class CrosspromoTests : IDisposable
	{
		private class HostBehaviour : MonoBehaviour { }

		private const string TileRunUrl = "https://play.example/store/apps/details?id=com.example.tilerun";
		private const string CaveCrawlUrl = "https://play.example/store/apps/details?id=com.example.cavecrawl";
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own root, and Dispose
		/// deletes that root.
		/// </summary>
		private readonly string _root = Path.Combine(Path.GetTempPath(), "crosspromo-tests-" + Guid.NewGuid().ToString("N"));
		private readonly string _cache;
		private readonly ApiServer _api;
		private CanvasGroup _view;
		private Image _background;

		public CrosspromoTests()
		{
			// The collection attribute keeps these tests from running in parallel with others in
			// the collection, since they share the static player loop and Application state.
			PlayerLoop.Reset();
			Environment.SetEnvironmentVariable("ZALVEVEX_DATA", Path.Combine(_root, "device"));
			_cache = Path.Combine(_root, "device", "crosspromocache");
			var apiData = Path.Combine(_root, "api");
			// The icons folder is made beforehand because File.Copy does not create missing
			// folders.
			Directory.CreateDirectory(Path.Combine(apiData, "icons"));
			// The copy keeps relative paths, so SetApiData edits the copy and not the shared
			// default data.
			foreach (var file in Directory.GetFiles(ApiServer.DefaultDataDir, "*", SearchOption.AllDirectories))
				File.Copy(file, Path.Combine(apiData, Path.GetRelativePath(ApiServer.DefaultDataDir, file)));
			_api = new ApiServer(apiData);
			_api.Start(0);
			Application.platform = RuntimePlatform.Android;
			Application.identifier = "com.zalvevex.game";
		}

		public void Dispose()
		{
			_api.Stop();
			PlayerLoop.Reset();
			Environment.SetEnvironmentVariable("ZALVEVEX_DATA", null);
			Directory.Delete(_root, true);
		}

		// One launch of the host: a fresh scene and a client started on it.
		private CrossPromo Launch(string bundleId = "com.zalvevex.game", string apiUrl = null)
		{
			PlayerLoop.Reset();
			var parent = new GameObject("Crosspromo", typeof(HostBehaviour));
			var view = new GameObject("View", typeof(CanvasGroup));
			var background = new GameObject("Background", typeof(Image));
			view.transform.SetParent(parent.transform);
			background.transform.SetParent(view.transform);
			_view = view.GetComponent<CanvasGroup>();
			_background = background.GetComponent<Image>();
			var promo = new CrossPromo();
			// For example, the Android list is fetched as "GET /prod/Crosspromo?platform=droid",
			// going by the request log checked below.
			promo.Init(apiUrl ?? _api.Url + "prod/Crosspromo", bundleId, parent, view, background);
			return promo;
		}

		/// <summary>
		/// Waits up to 5 s until the saved list has the given version and every game is marked
		/// cached. A timeout is silent, so the assertions that follow report the failure.
		/// </summary>
		private void WaitForIcons(int version = 3)
		{
			Pump(() => Saved() != null && Saved().version == version && Saved().games.All(g => g.cached), 5);
		}

		// Refresh does nothing until the list is in, so the first game it shows marks the end of Init.
		private void ShowFirst(CrossPromo promo)
		{
			Pump(() => { promo.Refresh(); return _view.alpha == 1f; }, 5);
		}

		private GamesInfo Saved()
		{
			var file = Path.Combine(_cache, "gamesInfo.json");
			// This returns null until the client first saves, which keeps WaitForIcons waiting.
			return File.Exists(file) ? JsonUtility.FromJson<GamesInfo>(File.ReadAllText(file)) : null;
		}

		/// <summary>
		/// The condition is checked before each frame, so one already true runs no frame. Each
		/// frame passes 0.02 s, with a 2 ms sleep so background requests can complete; the deadline
		/// is wall-clock time.
		/// </summary>
		private static void Pump(Func<bool> done, double seconds)
		{
			var until = DateTime.UtcNow.AddSeconds(seconds);
			while (!done() && DateTime.UtcNow < until)
			{
				PlayerLoop.RunFrame(0.02f);
				Thread.Sleep(2);
			}
		}

		private void SetApiData(int version, string tileRunUrl)
		{
			var file = Path.Combine(_root, "api", "games.json");
			var data = JsonNode.Parse(File.ReadAllText(file));
			// games[0] is the entry whose url the tests expect to be TileRunUrl.
			data["version"] = version;
			data["games"][0]["url"] = tileRunUrl;
			File.WriteAllText(file, data.ToJsonString());
		}

		private void AssertShown(int iconSize)
		{
			Assert.Equal(1f, _view.alpha);
			Assert.True(_view.interactable && _view.blocksRaycasts);
			// The icon size is read both from the texture that LoadImage sized and from the
			// sprite's rect.
			Assert.Equal(iconSize, _background.sprite.texture.width);
			Assert.Equal(iconSize, (int)_background.sprite.rect.height);
		}

		[Theory]
		[InlineData(RuntimePlatform.Android, "droid", new[] { "tilerun", "zalvevex", "cavecrawl" })]
		[InlineData(RuntimePlatform.IPhonePlayer, "ios", new[] { "skyhop", "zalvevex" })]
		[InlineData(RuntimePlatform.LinuxPlayer, null, new string[0])]
		public void Init_FetchesThePlatformsList_SavesIt_AndDownloadsTheIconsOneByOne(RuntimePlatform platform, string query, string[] icons)
		{
			Application.platform = platform;
			Launch();
			// A null query stands for a platform with no list: after 0.3 s of frames there must be
			// no request and no cache folder.
			if (query == null)
			{
				Pump(() => false, 0.3);
				Assert.Empty(_api.Requests);
				Assert.False(Directory.Exists(_cache));
				return;
			}
			WaitForIcons(3);
			var expected = new[] { "GET /prod/Crosspromo?platform=" + query }.Concat(icons.Select(i => "GET /icons/" + i + ".png"));
			Assert.Equal(expected, _api.Requests);
			Assert.Equal(icons.Length, Saved().gamesCount);
			// A cache name is the bundle id with its dots removed, plus ".jpg". For example,
			// com.example.tilerun becomes comexampletilerun.jpg; the bytes must equal the served
			// PNG.
			foreach (var icon in icons)
				Assert.Equal(File.ReadAllBytes(Path.Combine(_root, "api", "icons", icon + ".png")),
					File.ReadAllBytes(Path.Combine(_cache, (icon == "zalvevex" ? "comzalvevexgame" : "comexample" + icon) + ".jpg")));
		}

		[Theory]
		[InlineData("com.zalvevex.game")]
		[InlineData("")]
		public void Refresh_ShowsTheNextCachedGame_SkippingTheHostsOwnBundleId_WhichAnEmptyOneTakesFromTheApp(string bundleId)
		{
			var promo = Launch(bundleId);
			WaitForIcons();
			// With three cached games, the host's own id is skipped. Refresh then cycles TileRun
			// (4 px), CaveCrawl (8 px) and back to TileRun. An empty bundle id must resolve to
			// Application.identifier to give the same cycle.
			promo.Refresh();
			AssertShown(4);
			promo.Refresh();
			AssertShown(8);
			promo.Refresh();
			AssertShown(4);
		}

		[Fact]
		public void Refresh_WithNoCachedGame_StaysHidden()
		{
			// The server is stopped before launch, so no list is ever saved and Refresh has
			// nothing to show.
			_api.Stop();
			var promo = Launch();
			Pump(() => false, 0.3);
			promo.Refresh();
			Assert.Equal(0f, _view.alpha);
			Assert.False(_view.interactable || _view.blocksRaycasts);
			Assert.Null(_background.sprite);
		}

		[Fact]
		public void OnClick_OpensTheShownGamesUrl_AndNothingBeforeAGameIsShown()
		{
			var promo = Launch();
			WaitForIcons();
			promo.OnClick();
			Assert.Null(Application.lastOpenedURL);
			promo.Refresh();
			promo.OnClick();
			Assert.Equal(TileRunUrl, Application.lastOpenedURL);
			promo.Refresh();
			promo.OnClick();
			Assert.Equal(CaveCrawlUrl, Application.lastOpenedURL);
		}

		[Fact]
		public void OnlyAStrictlyHigherOnlineVersion_ReplacesTheSavedList_AndResetsTheIconCache()
		{
			Launch();
			WaitForIcons();
			// stale.jpg is a marker that must survive an equal version (3) and a lower one (2).
			File.WriteAllText(Path.Combine(_cache, "stale.jpg"), "");
			foreach (var version in new[] { 3, 2 })
			{
				SetApiData(version, "https://play.example/changed");
				var promo = Launch();
				ShowFirst(promo);
				promo.OnClick();
				Assert.Equal(TileRunUrl, Application.lastOpenedURL);
				Assert.True(File.Exists(Path.Combine(_cache, "stale.jpg")));
			}
			SetApiData(4, "https://play.example/changed");
			// Four new requests are expected: the list plus the three icons fetched again after
			// the cache reset.
			int before = _api.Requests.Length;
			var newer = Launch();
			WaitForIcons(4);
			newer.Refresh();
			newer.OnClick();
			Assert.Equal("https://play.example/changed", Application.lastOpenedURL);
			Assert.Equal(4, Saved().version);
			Assert.False(File.Exists(Path.Combine(_cache, "stale.jpg")));
			Assert.Equal(4, _api.Requests.Length - before);
		}

		[Fact]
		public void AFailedRequest_FallsBackToTheSavedList()
		{
			Launch();
			WaitForIcons();
			// The second launch finds no server and must show TileRun from the list saved by the
			// first.
			_api.Stop();
			var promo = Launch();
			ShowFirst(promo);
			AssertShown(4);
			promo.OnClick();
			Assert.Equal(TileRunUrl, Application.lastOpenedURL);
		}
	}
}
