using TMPro;
using UnityEngine;
using Zalvevex;
using Zalvevex.Board;
using Zenject;

namespace Host
{
	// The board's part in a run (BoardSystem, its tiles and their prefabs stay out of the build): a run begins in the
	// starting biome with the player on tile (0,0), and the tiles of the run before are cleared; the bonfire tile at
	// the end of a biome is spawned from its prefab, with the bonfire view for the next biome and its two triggers.
	public class Board : MonoBehaviour, IGameStateListener
	{
		private GameObject _bonfirePrefab;
		private Contexts _contexts;
		private DiContainer _container;

		[Inject]
		private void Init(Contexts contexts, DiContainer container)
		{
			_contexts = contexts;
			_container = container;
			contexts.meta.CreateEntity().AddGameStateListener(this);
		}

		public void StateChanged(GameState prev, GameState current)
		{
			if (current != GameState.Gameplay || prev == GameState.Gameplay) return;
			for (int i = transform.childCount - 1; i >= 0; i--) Destroy(transform.GetChild(i).gameObject);
			_contexts.core.playerEntity.ReplaceTileCoords(0, 0);
			(_contexts.meta.currentBiomeEntity ?? _contexts.meta.CreateEntity()).ReplaceCurrentBiome(_contexts.meta.startingBiome.value, 0f);
		}

		public GameObject SpawnBonfire(Biome biome)
		{
			_bonfirePrefab = _bonfirePrefab ?? BuildBonfirePrefab();
			_bonfirePrefab.GetComponent<BonfireBehaviour>().targetBiome = biome;
			var bonfire = _container.InstantiatePrefab(_bonfirePrefab, transform);
			bonfire.SetActive(true);
			return bonfire;
		}

		// The prefab is an asset, not a scene object: it is made when first spawned, so the scene's injection passes it.
		private static GameObject BuildBonfirePrefab()
		{
			var prefab = new GameObject("Bonfire");
			prefab.SetActive(false);
			var bonfire = prefab.AddComponent<BonfireBehaviour>();
			bonfire.particle = Scene.Add<ParticleSystem>(prefab, "Particle");
			bonfire.canvasGroup = Scene.Add<CanvasGroup>(prefab, "Canvas");
			bonfire.canvasGroup.gameObject.AddComponent<RectTransform>();
			bonfire.levelRequiredGameObject = Scene.Child(bonfire.canvasGroup.gameObject, "LevelRequired");
			bonfire.levelRequiredGameObject.AddComponent<CanvasGroup>();
			bonfire.levelRequiredValue = bonfire.levelRequiredGameObject.AddComponent<TextMeshProUGUI>();
			bonfire.bonfireLitGameObject = Scene.Child(bonfire.canvasGroup.gameObject, "Lit");
			bonfire.bonfireLitGameObject.AddComponent<TextMeshProUGUI>().color = Color.clear;
			Scene.Add<BonfireTriggerBehaviour>(prefab, "Trigger");
			Scene.Add<FirstBonfireTriggerBehaviour>(prefab, "FirstRunTrigger");
			return prefab;
		}
	}
}
