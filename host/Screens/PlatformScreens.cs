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

			// Gamepad focus: the frame starts on the play button; arrows move between the menu's buttons.
			var play = Focus(mainMenu, "PlayButton", true);
			var skins = Focus(mainMenu, "SkinsButton", false);
			var achievements = Focus(playGames, "Achievements", false);
			var leaderboards = Focus(playGames, "Leaderboards", false);
			Links(play, null, achievements, null, skins);
			Links(skins, null, leaderboards, play, null);
			Links(achievements, play, null, null, leaderboards);
			Links(leaderboards, skins, null, achievements, null);
			Links(Focus(Child(canvas, "Skins"), "Close", true), null, null, null, null);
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
