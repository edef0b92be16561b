/*
 * Assembles a Unity scene in code under one inactive root: the SceneContext with the installers
 * found among the loaded assets, service objects, a canvas, and then each group of screens through
 * partial builders that share the root and the canvas. Builders reach one another's objects by
 * name through Child, so the order of their calls matters. Activating the root at the end wakes
 * the whole tree at once.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Zenject;
using Zalvevex;
using TMPro;
using UnityEngine.UI;
using Zalvevex.Ads;
using Zalvevex.Common.GUI;
using Zalvevex.Gacha.Ui;
using Zalvevex.TopBar;
using Zalvevex.UI.OverlayMessage;
using Zalvevex.Player;
using Zalvevex.Sound;

namespace Host
{
	// Builds what Unity would load from the game's scene: the SceneContext with the installers and their
	// config assets, the BootStrapper object and the screens. Injection runs before the scene is activated.
	public partial class Scene
	{
		/// <summary>
		/// Parent of every built object; it stays inactive until Build is about to return.
		/// </summary>
		public GameObject root;
		public SceneContext context;
		public BootStrapper bootStrapper;
		public Board board;

		public static Scene Build(string assetsDir)
		{
			var scene = new Scene();
			var assets = new AssetLoader(assetsDir);
			scene.root = new GameObject("Scene");
			// Components added under an inactive root don't run Awake or OnEnable, so nothing
			// starts while the tree is half-built.
			scene.root.SetActive(false);

			var contextObject = Child(scene.root, "SceneContext");
			scene.context = contextObject.AddComponent<SceneContext>();
			// Only ScriptableObjectInstaller assets are kept, in the order LoadAll yields them.
			scene.context.ScriptableObjectInstallers.AddRange(assets.LoadAll().OfType<ScriptableObjectInstaller>());

			scene.bootStrapper = Child(scene.root, "BootStrapper").AddComponent<BootStrapper>();
			Child(scene.root, "Ads").AddComponent<AppodealProvider>();
			Child(scene.root, "Player").AddComponent<PlayerSkinView>().gameObject.AddComponent<Collider>();
			scene.board = Add<Board>(scene.root, "Board");
			Child(scene.root, "Sfx").AddComponent<AudioSource>().gameObject.AddComponent<SfxService>();
			Child(scene.root, "Music").AddComponent<AudioSource>().gameObject.AddComponent<MusicService>();
			Child(scene.root, "RenderTextures").AddComponent<ModelRenderTextureMaker>();
			var gacha = Child(scene.root, "GachaRenderer").AddComponent<UIGachaRenderer>();
			gacha.chest = Child(gacha.gameObject, "Chest").transform;
			gacha.skinHolder = Child(gacha.gameObject, "SkinHolder").transform;

			var canvas = Child(scene.root, "Canvas");
			Child(canvas, "TopBar").AddComponent<RectTransform>().gameObject.AddComponent<TopBarService>();
			BuildModal(Child(canvas, "Modal"));
			var overlay = Child(canvas, "Overlay").AddComponent<OverlayMessageManager>();
			overlay.messageTemplate = Add<RectTransform>(overlay.gameObject, "Message").gameObject.AddComponent<OverlayMessage>();
			overlay.messageTemplate.gameObject.AddComponent<CanvasGroup>();
			overlay.messageTemplate.label = Child(overlay.messageTemplate.gameObject, "Label").AddComponent<TextMeshProUGUI>();

			// The screens of each part of the game, in host/Screens/.
			BuildInventoryScreens(scene, canvas, assets);
			// The gacha and quest builders call GetComponent<Window> on MainMenu, which the
			// inventory builder made a Window. Run before it, Child would make a bare MainMenu and
			// those lookups would return null.
			BuildShopScreens(scene, canvas, assets);
			BuildQuestScreens(scene, canvas, assets);
			BuildGachaScreens(scene, canvas, assets);
			BuildPlatformScreens(scene, canvas, assets);

			// The SceneContext wakes first and injects the scene before the other objects wake.
			scene.root.SetActive(true);
			return scene;
		}

		private static void BuildModal(GameObject go)
		{
			// Stays inactive after the root wakes, so the modal's components wake only when it is
			// first shown.
			go.SetActive(false);
			var modal = go.AddComponent<ModalService>();
			modal.window = go.AddComponent<Window>();
			modal.header = Child(go, "Header").AddComponent<TextMeshProUGUI>();
			modal.content = Child(go, "Content").AddComponent<TextMeshProUGUI>();
			modal.icon = Child(go, "Icon").AddComponent<Image>();
			modal.image = Child(go, "Image").AddComponent<Image>();
			modal.renderTextureImage = Child(go, "RenderTexture").AddComponent<RawImage>();
			modal.closeButton = Child(go, "Close").AddComponent<Button>();
			modal.buttonTemplate = Add<RectTransform>(go, "Button").gameObject.AddComponent<ModalButton>();
			modal.buttonTemplate.button = modal.buttonTemplate.gameObject.AddComponent<Button>();
			modal.buttonTemplate.label = Child(modal.buttonTemplate.gameObject, "Label").AddComponent<TextMeshProUGUI>();
			modal.buttonTemplate.icon = Child(modal.buttonTemplate.gameObject, "Icon").AddComponent<Image>();
		}

		public static string DefaultAssetsDir()
		{
			// Tries the base directory first, then the working directory, climbing each to the
			// filesystem root. From /w/app/bin it checks /w/app/bin/002_Zalvevex/Assets, then
			// /w/app/002_Zalvevex/Assets, then /w/002_Zalvevex/Assets and so on, and returns the
			// first that exists.
			foreach (var start in new[] { System.AppContext.BaseDirectory, Directory.GetCurrentDirectory() }) {
				for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent) {
					var assets = Path.Combine(dir.FullName, "002_Zalvevex", "Assets");
					if (Directory.Exists(assets)) return assets;
				}
			}
			// Neither walk found the folder, so this relative path is resolved later against the
			// working directory.
			return Path.Combine("002_Zalvevex", "Assets");
		}

		/// <summary>
		/// A builder with no implementing part is dropped by the compiler, together with its call
		/// in Build.
		/// </summary>
		static partial void BuildInventoryScreens(Scene scene, GameObject canvas, AssetLoader assets);
		static partial void BuildShopScreens(Scene scene, GameObject canvas, AssetLoader assets);
		static partial void BuildQuestScreens(Scene scene, GameObject canvas, AssetLoader assets);
		static partial void BuildGachaScreens(Scene scene, GameObject canvas, AssetLoader assets);
		static partial void BuildPlatformScreens(Scene scene, GameObject canvas, AssetLoader assets);

		// The child of that name, made if it is not there yet.
		public static GameObject Child(GameObject parent, string name)
		{
			// Find reads slashes as a path of nested children; if nothing matches, the new object
			// takes the whole string as its one name.
			var found = parent.transform.Find(name);
			if (found != null) return found.gameObject;
			var go = new GameObject(name);
			go.transform.SetParent(parent.transform);
			return go;
		}

		// A new child object carrying a new T.
		public static T Add<T>(GameObject parent, string name) where T : Component
		{
			// The child is reused when one of that name exists, so only the component is sure to
			// be new.
			return Child(parent, name).AddComponent<T>();
		}
	}
}
