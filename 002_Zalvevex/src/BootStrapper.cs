using System;
using UnityEngine;
using Zenject;
using Zalvevex.Ads;
using Zalvevex.Board;
using Zalvevex.DailyOffer;
using Zalvevex.Gacha;
using Zalvevex.GameCenter;
using Zalvevex.Inventory;
using Zalvevex.PrewarmAssets;
using Zalvevex.Purchases;
using Zalvevex.Quests;
using Zalvevex.RateUs;
using Zalvevex.Round;
using Zalvevex.Session;

namespace Zalvevex
{
	/// <summary>
	/// Starts the game: builds the root features, injects them, initializes them, then runs them every frame.
	/// </summary>
	public class BootStrapper : MonoBehaviour
	{
		public static event Action BootDone;

		[Inject]
		private readonly DiContainer _container;

		[Inject]
		private readonly Contexts _contexts;

		private InjectableFeature _systems;

		// The screens read the TV flags in their Awake (DisableOnTv, UpdateAnchorsOnTv), so the device is known first.
		private void Awake()
		{
			var detection = new DeviceDetectionSystem(_contexts);
			detection.IncjectSelfAndChildren(_container);
			detection.Initialize();
		}

		private void Start()
		{
			_systems = new InjectableFeature("Systems");
			// The game state comes first: the other features read it as they initialize.
			_systems.Add(new GameStateSystem(_contexts));
			_systems.Add(new RoundSystem(_contexts));
			_systems.Add(new QualitySystem(_contexts));
			_systems.Add(new SessionSystem(_contexts));
			_systems.Add(new GameCenterSystem(_contexts));
			_systems.Add(new ReportPlayerLevelScoreSystem(_contexts));
			_systems.Add(new InventorySystem(_contexts));
			_systems.Add(new SkinsSystem(_contexts));
			_systems.Add(new PurchasesSystem(_contexts));
			_systems.Add(new DailyOfferSystem(_contexts));
			_systems.Add(new AdsSystem(_contexts));
			_systems.Add(new GachaSystem(_contexts));
			_systems.Add(new QuestSystem(_contexts));
			_systems.Add(new RateUsSystem(_contexts));
			_systems.Add(new BiomeSystem(_contexts));
			_systems.Add(new PrewarmAssetsSystem(_contexts));
			_systems.Add(new GamepadInputSystem(_contexts));
			_systems.Add(new NotifyGamepadInputListenersSystem(_contexts));
			_systems.Add(new NotifyPlayerTileCoordsListenersSystem(_contexts));
			_systems.Add(new UiEventSystems(_contexts));
			_systems.IncjectSelfAndChildren(_container);
			_systems.Initialize();

			if (BootDone != null) {
				BootDone();
			}
		}

		private void Update()
		{
			_systems.Execute();
			_systems.Cleanup();
		}

		private void OnDestroy()
		{
			if (_systems != null) {
				_systems.TearDown();
			}
			// The handlers belong to this boot's systems.
			BootDone = null;
		}
	}
}
