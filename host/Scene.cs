using System.IO;
using System.Linq;
using UnityEngine;
using Zenject;
using Zalvevex;

namespace Host
{
	// Builds what Unity would load from the game's scene: the SceneContext with the installers and their
	// config assets, the BootStrapper object and the screens. Injection runs before the scene is activated.
	public class Scene
	{
		public GameObject root;
		public SceneContext context;
		public BootStrapper bootStrapper;

		public static Scene Build(string assetsDir)
		{
			var scene = new Scene();
			var assets = new AssetLoader(assetsDir);
			scene.root = new GameObject("Scene");
			scene.root.SetActive(false);

			var contextObject = Child(scene.root, "SceneContext");
			scene.context = contextObject.AddComponent<SceneContext>();
			scene.context.ScriptableObjectInstallers.AddRange(assets.LoadAll().OfType<ScriptableObjectInstaller>());
			scene.context.Installers.Add(contextObject.AddComponent<GameInstaller>());

			scene.bootStrapper = Child(scene.root, "BootStrapper").AddComponent<BootStrapper>();

			scene.context.Run();
			scene.root.SetActive(true);
			return scene;
		}

		public static string DefaultAssetsDir()
		{
			for (var dir = new DirectoryInfo(System.AppContext.BaseDirectory); dir != null; dir = dir.Parent) {
				var assets = Path.Combine(dir.FullName, "002_Zalvevex", "Assets");
				if (Directory.Exists(assets)) return assets;
			}
			return Path.Combine("002_Zalvevex", "Assets");
		}

		private static GameObject Child(GameObject parent, string name)
		{
			var go = new GameObject(name);
			go.transform.SetParent(parent.transform);
			return go;
		}
	}
}
