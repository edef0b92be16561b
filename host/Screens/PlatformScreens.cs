using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zalvevex;
using Zalvevex.GameCenter;
using Zalvevex.GUI;

namespace Host
{
	// The canvas scaler per display, the game-services buttons (Play Games on Android, Game Center on iOS), the
	// cross-promotion banner, the distance HUD, the TV layout marks, the gamepad focus frame and its focus targets
	// on the other screens' buttons, and the app-close notifier. Runs after the other screens' partials.
	// ZALVEVEX_CROSSPROMO_URL, when set, points the banner at another cross-promotion API (the stand-in's).
	public partial class Scene
	{
		static partial void BuildPlatformScreens(Scene scene, GameObject canvas, AssetLoader assets)
		{
			canvas.AddComponent<DisplayCanvasScaler>().GetComponent<CanvasScaler>().referenceResolution = new Vector2(750, 1334);
			scene.bootStrapper.gameObject.AddComponent<ApplicationClosedNotifier>();
			var mainMenu = Child(canvas, "MainMenu");

			var playGames = GameServicesButtons(mainMenu, "PlayGamesButtons", PlatformDependentView.Platform.Android);
			GameServicesButtons(mainMenu, "GameCenterButtons", PlatformDependentView.Platform.iOS);
			playGames.AddComponent<UpdateAnchorsOnTv>();

			var crosspromo = Add<Crosspromo>(canvas, "Crosspromo");
			crosspromo.CrosspromoConfig = (CrosspromoConfig)assets.Get("CrosspromoConfig.json");
			var url = Environment.GetEnvironmentVariable("ZALVEVEX_CROSSPROMO_URL");
			if (url != null) crosspromo.CrosspromoConfig.ApiBaseUrl = url;
			crosspromo.ParentObj = crosspromo.gameObject;
			crosspromo.ViewObj = Add<CanvasGroup>(crosspromo.gameObject, "Banner").gameObject;
			crosspromo.ViewObj.AddComponent<DisableOnTv>();
			crosspromo.ViewObj.AddComponent<Button>().onClick.AddListener(crosspromo.OnClick);
			crosspromo.Background = Add<Image>(crosspromo.ViewObj, "Background").gameObject;

			Add<TextMeshProUGUI>(Child(canvas, "Hud"), "Distance").gameObject.AddComponent<DistanceViewBehaviour>();

			// Gamepad focus: the frame starts on the play button; arrows move between the menu's buttons. Each other
			// window has a default target; a target that can't be clicked is passed over in its direction.
			var play = Focus(mainMenu, "PlayButton", true);
			var skins = Focus(mainMenu, "SkinsButton", false);
			var shop = Focus(mainMenu, "ShopButton", false);
			var selectBiome = Focus(mainMenu, "SelectBiome", false);
			var achievements = Focus(playGames, "Achievements", false);
			var leaderboards = Focus(playGames, "Leaderboards", false);
			Links(play, shop, achievements, null, skins);
			Links(skins, selectBiome, leaderboards, play, null);
			Links(shop, null, play, null, selectBiome);
			Links(selectBiome, null, skins, shop, null);
			Links(achievements, play, null, null, leaderboards);
			Links(leaderboards, skins, null, achievements, null);
			Column(Focus(Child(canvas, "Skins"), "Close", true));
			Column(Focus(Child(canvas, "Modal"), "Close", true));
			Column(Focus(Child(canvas, "Gacha"), "Open", true));

			var shopWindow = Child(canvas, "Shop");
			var offers = Child(shopWindow, "Offers/Scroll/Content");
			Column(Focus(shopWindow, "Close", true), Focus(shopWindow, "ShopTab", false), Focus(shopWindow, "SkinsTab", false),
				Focus(offers, "DailyOffers/Skin0/Buy", false), Focus(offers, "DailyOffers/Skin1/Buy", false),
				Focus(offers, "DailyOffers/Skin2/Buy", false), Focus(offers, "FreeCoins/Claim", false),
				Focus(offers, "PermanentItems/Item0/Buy", false), Focus(offers, "PermanentItems/Item1/Buy", false));
			var freeCoins = Child(canvas, "FreeCoinsPopup");
			Column(Focus(freeCoins, "Close", true), Focus(freeCoins, "Double", false), Focus(freeCoins, "Ok", false));

			var biomes = Child(canvas, "SelectBiome");
			var previous = Focus(biomes, "Previous", false);
			var next = Focus(biomes, "Next", true);
			var confirm = Focus(biomes, "Confirm", false);
			var back = Focus(biomes, "Back", false);
			Links(previous, null, confirm, null, next);
			Links(next, null, confirm, previous, null);
			Links(confirm, next, back, null, null);
			Links(back, confirm, null, null, null);

			var gameOver = Child(canvas, "GameOver");
			Column(Focus(gameOver, "CompletedQuests/DoubleRewards/Button", false),
				Focus(gameOver, "CompletedQuests/Panels/Coins/DoubleCoins", false), Focus(gameOver, "CompletedQuests/Continue", true));
			Column(Focus(gameOver, "LevelUp/Continue", true));
			Column(Focus(gameOver, "Summary/Panels/Quest1/Content/Replace", false), Focus(gameOver, "Summary/Panels/Quest2/Content/Replace", false),
				Focus(gameOver, "Summary/Panels/Quest3/Content/Replace", false), Focus(gameOver, "Summary/Panels/Coins/DoubleCoins", false),
				Focus(gameOver, "Summary/Panels/Gacha/Collect", false), Focus(gameOver, "Summary/Panels/FreeCoins/Collect", false),
				Focus(gameOver, "Summary/Panels/RateUs/Rate", false), Focus(gameOver, "Summary/Continue", true));
			Add<Image>(play.gameObject, "GamepadHover").gameObject.AddComponent<GamepadHoverBehaviour>();
		}

		private static GameObject GameServicesButtons(GameObject menu, string name, PlatformDependentView.Platform platform)
		{
			var group = Add<RectTransform>(menu, name);
			group.sizeDelta = new Vector2(200, 100);
			group.gameObject.AddComponent<PlatformDependentView>().platform = platform;
			Add<ShowAchievementsButtonBehaviour>(group.gameObject, "Achievements").gameObject.AddComponent<RectTransform>().gameObject.AddComponent<ButtonTween>();
			Add<ShowLeaderboardsButtonBehaviour>(group.gameObject, "Leaderboards").gameObject.AddComponent<RectTransform>().gameObject.AddComponent<ButtonTween>();
			return group.gameObject;
		}

		private static GamepadFocusTargetBehaviour Focus(GameObject parent, string name, bool isDefault)
		{
			var target = Child(parent, name).AddComponent<GamepadFocusTargetBehaviour>();
			target.isDefaultFocus = isDefault;
			return target;
		}

		// Up and down between the targets in their order, nothing to the sides.
		private static void Column(params GamepadFocusTargetBehaviour[] targets)
		{
			for (int i = 0; i < targets.Length; i++) {
				Links(targets[i], i > 0 ? targets[i - 1] : null, i + 1 < targets.Length ? targets[i + 1] : null, null, null);
			}
		}

		// The neighbours the editor would wire into the target's serialized arrays (an empty array where none).
		private static void Links(GamepadFocusTargetBehaviour target, params GamepadFocusTargetBehaviour[] upDownLeftRight)
		{
			var names = new[] { "targetsUp", "targetsDown", "targetsLeft", "targetsRight" };
			for (int i = 0; i < names.Length; i++) {
				var next = upDownLeftRight[i];
				typeof(GamepadFocusTargetBehaviour).GetField(names[i], BindingFlags.Instance | BindingFlags.NonPublic)
					.SetValue(target, next == null ? new GamepadFocusTargetBehaviour[0] : new[] { next });
			}
		}
	}
}
