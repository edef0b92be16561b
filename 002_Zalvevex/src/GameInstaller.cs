/*
 * A Zenject installer kept as a ScriptableObject asset. Its serialized configs are bound as
 * instances, plain services as lazy singletons unless marked NonLazy, and MonoBehaviour services
 * are found in the loaded scene hierarchy. Other classes receive them through [Inject] fields.
 */
using UnityEngine;
using Zenject;
using Zalvevex.Analytics.TreasureData;
using Zalvevex.Combat;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using Zalvevex.Experience;
using Zalvevex.Gacha;
using Zalvevex.Gacha.Ui;
using Zalvevex.Inventory.Currency;
using Zalvevex.Quests;
using Zalvevex.RateUs;
using Zalvevex.Sound;
using Zalvevex.TopBar;
using Zalvevex.UI.OverlayMessage;

namespace Zalvevex
{
	/// <summary>
	/// Binds the Entitas contexts and the game-wide services and configs that no other installer binds.
	/// </summary>
	public class GameInstaller : ScriptableObjectInstaller
	{
		public Color unaffordableColor = Color.red;
		public Material unaffordableMaterial;
		public LocalizationConfig localizationConfig;
		public SpriteDictionary spriteDictionary;
		public CurrencyConfig currencyConfig;
		public ExperienceConfig experienceConfig;
		public PlayerConfig playerConfig;
		public GachaConfig gachaConfig;
		public PrewarmMapConfig prewarmMapConfig;
		public EnemiesConfig enemiesConfig;
		public QuestsConfig questsConfig;
		public RateUsConfig rateUsConfig;

		public override void InstallBindings()
		{
			Container.BindInstance(Contexts.sharedInstance);
			// Both unaffordable values use the same id, and Zenject tells them apart by type, so
			// consumers inject a Color or a Material with the id "unaffordable".
			Container.BindInstance(unaffordableColor).WithId("unaffordable");
			Container.BindInstance(unaffordableMaterial).WithId("unaffordable");

			Container.BindInstance(localizationConfig);
			Container.BindInstance(spriteDictionary);
			Container.BindInstance(currencyConfig);
			Container.BindInstance(experienceConfig);
			Container.BindInstance(playerConfig);
			Container.BindInstance(gachaConfig);
			Container.BindInstance(prewarmMapConfig);
			Container.BindInstance(enemiesConfig);
			Container.BindInstance(rateUsConfig);
			// The quests config binds its own configs, so the installer passes it the container
			// instead of binding a single instance.
			questsConfig.BindConfigs(Container);

			// Storage is bound through its interface, so systems depend on IStorageService and the
			// PlayerPrefs backing is chosen here alone.
			Container.Bind<IStorageService>().To<PlayerPrefsStorageService>().AsSingle();
			Container.Bind<LocalizationService>().AsSingle();
			Container.Bind<ObjectPoolService>().AsSingle();
			Container.Bind<ComponentCache>().AsSingle();
			Container.Bind<GameStateService>().AsSingle();
			Container.Bind<FirstRunService>().AsSingle();
			// NonLazy makes the container build these two services when it starts, not when
			// something first injects them.
			Container.Bind<WindowsHistoryService>().AsSingle().NonLazy();
			Container.Bind<InAppService>().AsSingle().NonLazy();
			Container.Bind<MonetizationService>().AsSingle();
			Container.Bind<CurrencyService>().AsSingle();
			Container.Bind<AnimateCurrencyGainedService>().AsSingle();
			Container.Bind<AnimateExperienceGainedService>().AsSingle();
			Container.Bind<GachaUIService>().AsSingle();
			Container.Bind<IRateUsPopup>().To<RateUsPopup>().AsSingle();
			Container.Bind<AnalyticsService>().AsSingle();
			Container.Bind<TDService>().AsSingle();

			// FromComponentInHierarchy looks for a component already in the scene, so each of
			// these must be present in the hierarchy when the container resolves it.
			Container.Bind<ModalService>().FromComponentInHierarchy().AsSingle();
			Container.Bind<OverlayMessageManager>().FromComponentInHierarchy().AsSingle();
			Container.Bind<TopBarService>().FromComponentInHierarchy().AsSingle();
			Container.Bind<UIGachaRenderer>().FromComponentInHierarchy().AsSingle();
			Container.Bind<ModelRenderTextureMaker>().FromComponentInHierarchy().AsSingle();
			Container.Bind<SfxService>().FromComponentInHierarchy().AsSingle();
			Container.Bind<MusicService>().FromComponentInHierarchy().AsSingle();
			Container.Bind<GameOverWindow.GameOverWindowBehaviour>().FromComponentInHierarchy().AsSingle();
		}
	}
}
