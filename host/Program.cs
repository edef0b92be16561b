using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Zalvevex;
using Zalvevex.Board;
using Zalvevex.Common;
using Zalvevex.Inventory.Currency;

namespace Host
{
	// The one short example that does Unity's part: builds the scene and runs the player loop.
	// Commands on standard input, one a line:
	//   frames N      run N frames of 1/30 s
	//   click PATH    click the Button of the object at PATH (e.g. Scene/Canvas/Shop/Buy)
	//   key NAME      press a key (a KeyCode name) for the next frame
	//   show [PATH]   what a player would see of the active objects under PATH (default Scene/Canvas)
	//   run DISTANCE COINS LEVEL
	//                 a run, as the gameplay (which stays out of the build) plays it, to its end
	//   bonfire       in a run, the player reaches the bonfire at the end of the biome
	//   quit
	public static class Program
	{
		private const float FrameTime = 1f / 30f;
		public const string BundleId = "com.zalvevex.game";

		public static int Main(string[] args)
		{
			// ZALVEVEX_DEVICE=iphone: an iPhone X; else an Android device (the stand-in reads tv or chromebook).
			if (string.Equals(Environment.GetEnvironmentVariable("ZALVEVEX_DEVICE"), "iphone", StringComparison.OrdinalIgnoreCase)) {
				Application.platform = RuntimePlatform.IPhonePlayer;
				Screen.SetResolution(1125, 2436, true);
			} else {
				Application.platform = RuntimePlatform.Android;
			}
			Application.identifier = Environment.GetEnvironmentVariable("ZALVEVEX_BUNDLE_ID") ?? BundleId;
			var scene = Scene.Build(args.Length > 0 ? args[0] : Scene.DefaultAssetsDir());
			PlayerLoop.RunFrame(FrameTime);

			string line;
			while ((line = Console.ReadLine()) != null) {
				var parts = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length == 0) continue;
				var arg = parts.Length > 1 ? parts[1] : "";
				switch (parts[0]) {
					case "frames":
						for (int i = int.Parse(arg); i > 0; i--) PlayerLoop.RunFrame(FrameTime);
						break;
					case "click":
						Click(arg);
						break;
					case "run":
						var values = arg.Split(' ');
						Run(scene, float.Parse(values[0], CultureInfo.InvariantCulture), int.Parse(values[1]), int.Parse(values[2]));
						break;
					case "bonfire":
						Bonfire(scene);
						break;
					case "show":
						Show(arg.Length > 0 ? arg : "Scene/Canvas");
						break;
					case "key":
						Input.QueueKeyPress((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
						break;
					case "quit":
						Quit(scene);
						return 0;
					default:
						Console.WriteLine("host: unknown command " + parts[0]);
						break;
				}
			}
			Quit(scene);
			return 0;
		}

		private static void Quit(Scene scene)
		{
			PlayerLoop.Quit();
			UnityEngine.Object.Destroy(scene.root);
		}

		// A run as the in-run gameplay plays it: Gameplay (the board places the player), then a frame each the player
		// steps on the next tile and picks up a coin, as long as there are tiles and coins; then the round's distance,
		// the coins gained (they count for the round as they are gained) and the player's level, then GameOver. A run
		// that the play button started goes on from there.
		public static void Run(Scene scene, float distance, int coins, int level)
		{
			var container = scene.context.Container;
			var states = container.Resolve<GameStateService>();
			var contexts = Contexts.sharedInstance;
			if (contexts.meta.gameState.current != GameState.Gameplay) states.SetState(GameState.Gameplay);
			PlayerLoop.RunFrame(FrameTime);
			for (int i = 1; i <= Math.Max((int)distance, coins); i++) {
				if (i <= distance) contexts.core.playerEntity.ReplaceTileCoords(i, 0);
				if (i <= coins) contexts.core.CreateEntity().isLootCoinDropped = true;
				PlayerLoop.RunFrame(FrameTime);
			}
			contexts.meta.roundEntity.ReplaceDistance(distance);
			container.Resolve<CurrencyService>().AddCurrency(coins);
			contexts.core.playerEntity.ReplaceLevel(new SecureInt(level));
			PlayerLoop.RunFrame(FrameTime);
			states.SetState(GameState.GameOver);
			PlayerLoop.RunFrame(FrameTime);
		}

		// The player reaches the bonfire at the end of the run's biome, a frame on: the board spawns it for the next
		// biome, and the player enters its triggers a frame later, as physics calls them.
		public static void Bonfire(Scene scene)
		{
			var contexts = Contexts.sharedInstance;
			var biomes = scene.context.Container.Resolve<List<Biome>>();
			if (contexts.meta.gameState.current != GameState.Gameplay) {
				Console.WriteLine("host: no bonfire ahead");
				return;
			}
			PlayerLoop.RunFrame(FrameTime);
			var next = biomes.IndexOf(contexts.meta.currentBiome.value) + 1;
			if (next == biomes.Count) {
				Console.WriteLine("host: no bonfire ahead");
				return;
			}
			var bonfire = scene.board.SpawnBonfire(biomes[next]);
			PlayerLoop.RunFrame(FrameTime);
			var player = scene.root.transform.Find("Player").GetComponent<Collider>();
			foreach (var trigger in bonfire.GetComponentsInChildren<TriggerBehaviour>()) trigger.gameObject.SendMessage("OnTriggerEnter", player);
			PlayerLoop.RunFrame(FrameTime);
		}

		// The renderer's part: the active objects under the path, one a line and indented, each with what a player
		// would see of it (a text's content unless it is clear, an image's sprite, a button and whether it takes taps, a
		// group's alpha).
		public static void Show(string path)
		{
			var target = Find(path);
			if (target == null) {
				Console.WriteLine("host: no active object " + path);
				return;
			}
			Show(target.transform, "");
		}

		private static void Show(Transform transform, string indent)
		{
			var line = new StringBuilder(indent).Append(transform.name);
			var text = transform.GetComponent<TextMeshProUGUI>();
			if (text != null && text.enabled && text.color.a > 0) line.Append(" \"").Append(text.text).Append('"');
			var image = transform.GetComponent<Image>();
			if (image != null && image.enabled) {
				var sprite = image.sprite;
				line.Append(" image:").Append(sprite == null ? "none" : sprite.name != "" ? sprite.name : sprite.texture.width + "x" + sprite.texture.height);
			}
			var button = transform.GetComponent<Button>();
			if (button != null) line.Append(button.interactable ? " [button]" : " [button, off]");
			var group = transform.GetComponent<CanvasGroup>();
			if (group != null) line.Append(" alpha:").Append(group.alpha.ToString("0.##", CultureInfo.InvariantCulture));
			Console.WriteLine(line);
			for (int i = 0; i < transform.childCount; i++) {
				if (transform.GetChild(i).gameObject.activeSelf) Show(transform.GetChild(i), indent + "  ");
			}
		}

		// Presses and releases the pointer on the object, as a tap on the screen would.
		public static void Click(string path)
		{
			var target = Find(path);
			if (target == null) {
				Console.WriteLine("host: no active object " + path);
				return;
			}
			var data = new PointerEventData(EventSystem.current);
			ExecuteEvents.Execute(target, data, ExecuteEvents.pointerDownHandler);
			ExecuteEvents.Execute(target, data, ExecuteEvents.pointerUpHandler);
			ExecuteEvents.Execute(target, data, ExecuteEvents.pointerClickHandler);
		}

		// An object by its path from a root object of the scene, e.g. Scene/Canvas/Modal/Close.
		public static GameObject Find(string path)
		{
			var parts = path.Split(new[] { '/' }, 2);
			foreach (var root in SceneManager.GetActiveScene().GetRootGameObjects()) {
				if (root.name != parts[0]) continue;
				var found = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
				if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
			}
			return null;
		}
	}
}
