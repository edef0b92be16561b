/*
 * Builds the game-over flow from two helpers. Panel gives each stage a child of GameOver carrying
 * its own Window and a GameOverPanelBehaviour. Notice gives each notice a Content child and a
 * priority, and the quest, coins, score and label helpers fill in their fields. Once the panels
 * exist, the flow list is read back from GameOver's children in sibling order, so the order of the
 * Panel calls is the flow's order. The select-biome window is built open and shuts itself after
 * the first frame through a one-shot PlayerLoop hook.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using VacuumShaders.CurvedWorld;
using Zalvevex;
using Zalvevex.Board;
using Zalvevex.Common.GUI;
using Zalvevex.GameOverNotifications;
using Zalvevex.GameOverNotifications.UI;
using Zalvevex.GameOverWindow;
using Zalvevex.Gacha.Ui;
using Zalvevex.Inventory.PermanentItems;
using Zalvevex.Purchases;
using Zalvevex.TopBar;
using Zalvevex.UI;
using Zalvevex.UI.Carousel;

namespace Host
{
	// Quests and game over: the game-over window with its panels in flow order (the shop's interstitial panels,
	// already inside it, come first), the select-biome window and the new-location banner.
	public partial class Scene
	{
		static partial void BuildQuestScreens(Scene scene, GameObject canvas, AssetLoader assets)
		{
			// Built open, so every panel wakes and starts at the first frame; the game hides the window and its panels
			// in every state but game over.
			var gameOver = Child(canvas, "GameOver");
			// Reuses a Window already on GameOver and adds one only when none is found, so a
			// builder that ran earlier and gave it one does not get a second.
			var window = gameOver.GetComponent<Window>() ?? gameOver.AddComponent<Window>();
			var flow = gameOver.AddComponent<GameOverWindowBehaviour>();
			flow.onExitDestinationState = GameState.MainMenu;

			// Sibling order fixes flow order: CompletedQuests, LevelUp, RateUs and Summary are
			// added in that order, after any children already present.
			var quests = Panel<QuestsNotificationsPanelBehaviour>(gameOver, "CompletedQuests");
			quests.continueButton = PopButton(quests.gameObject, "Continue");
			quests.tweensInterval = 0.2f;
			quests.panelsContainer = Child(quests.gameObject, "Panels").transform;
			for (int i = 1; i <= 3; i++) QuestNotice(quests.panelsContainer.gameObject, "Quest" + i, false);
			// Priority 0 here, against 6 for the summary's coins notice.
			CoinsNotice(quests.panelsContainer.gameObject, 0);
			quests.doubleRewardsButton = Notice<GameOverQuestDoubleRewardsBehaviour>(quests.gameObject, "DoubleRewards");
			quests.doubleRewardsButton.doubleRewardsButton = Add<Button>(quests.doubleRewardsButton.gameObject, "Button");
			quests.doubleRewardsButton.startAnimateExpPosition = quests.doubleRewardsButton.transform;
			quests.doubleRewardsButton.startAnimateCurrencyPosition = quests.doubleRewardsButton.transform;
			quests.ringOfWealthNotification = Notice<GameOverNotificationBehaviour>(quests.gameObject, "RingOfWealth");

			var levelUp = Panel<LevelUpPanelBehaviour>(gameOver, "LevelUp");
			levelUp.levelLabel = Add<TextMeshProUGUI>(levelUp.gameObject, "Level");
			levelUp.continueButton = Add<Button>(levelUp.gameObject, "Continue");
			// Off until the panel's animation turns it on.
			levelUp.continueButton.interactable = false;
			levelUp.shield = Add<RectTransform>(levelUp.gameObject, "Shield");
			levelUp.rays1 = Add<RawImage>(levelUp.gameObject, "Rays1");
			levelUp.rays2 = Add<RawImage>(levelUp.gameObject, "Rays2");
			levelUp._sparksBurst = Add<ParticleSystem>(levelUp.gameObject, "Sparks");
			levelUp._starsBurst = Add<ParticleSystem>(levelUp.gameObject, "Stars");
			// Both keyframes have flat tangents, so the curve eases from 0 at time 0 to 1 at time
			// 1 and, by symmetry, gives 0.5 at 0.5.
			levelUp._bounce = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

			// No fields are set, but the child still takes its place in the flow between LevelUp
			// and Summary.
			Panel<RateUsPanelBehaviour>(gameOver, "RateUs");

			var summary = Panel<NotificationsPanelBehaviour>(gameOver, "Summary");
			// The summary panel points at GameOver's Window, not at the Window Panel gave its own
			// object.
			summary.parentWindow = window;
			summary._currentDistance = Add<TextMeshProUGUI>(summary.gameObject, "Distance");
			summary._bestDistance = Add<TextMeshProUGUI>(summary.gameObject, "BestDistance");
			summary.continueButton = PopButton(summary.gameObject, "Continue");
			// The flow ends here, back in the main menu with its top bar.
			summary.continueButton.onClick.AddListener(Child(canvas, "MainMenu").GetComponent<Window>().Open);
			// TopBarService was added in Build before any builder ran, so this lookup finds it.
			summary.continueButton.onClick.AddListener(Child(canvas, "TopBar").GetComponent<TopBarService>().ShowTopBar);
			summary.tweensInterval = 0.2f;
			ScoreView(Add<GameOverScoreView>(summary.gameObject, "Score"));
			var notices = Child(summary.gameObject, "Panels");
			summary.panelsContainer = notices.transform;
			for (int i = 1; i <= 3; i++) QuestNotice(notices, "Quest" + i, true);
			// Priority 6 is the highest in this container: the notices below count down to 0, and
			// the quest notices keep the default 0.
			CoinsNotice(notices, 6);
			var gacha = Notice<GameOverGachaNotificationBehaviour>(notices, "Gacha", 5);
			gacha.collectButton = Add<Button>(gacha.gameObject, "Collect");
			// The reveal returns to the run's summary.
			gacha.collectButton.gameObject.AddComponent<SetWindowToShowOnGachaCloseButton>().window = summary.GetComponent<Window>();
			var freeCoins = Notice<GameOverFreeCoinsNotificationBehaviour>(notices, "FreeCoins", 4);
			// The cast throws InvalidCastException if the file loads as another type; the same
			// holds for the two ring items below.
			freeCoins.GetComponent<ShopItemReference>().shopItem = (ShopItem)assets.Get("ShopItem_DailyCoins.json");
			Add<Button>(freeCoins.gameObject, "Collect");
			var coinsRing = Notice<GameOverCoinsRingNotificationBehaviour>(notices, "CoinsRing", 3);
			coinsRing.item = (PermanentItem)assets.Get("Item_CoinsMultiplier.json");
			coinsRing.roundsShowDelay = 5;
			var questsRing = Notice<GameOverQuestsRingNotificationBehaviour>(notices, "QuestsRing", 2);
			questsRing.item = (PermanentItem)assets.Get("Item_UnlimitedQuests.json");
			questsRing.roundsShowDelay = 5;
			Notice<NextQuestNotification>(notices, "NextQuest", 1);
			var rateUs = Notice<GameOverRateUsNotificationBehaviour>(notices, "RateUs", 0);
			rateUs.rateUsButton = Add<Button>(rateUs.gameObject, "Rate");

			// GetComponent returns null for children without a GameOverPanelBehaviour, and Where
			// drops them. Every Panel call passes this filter, since its T is constrained to that
			// type.
			flow.panelsFlow = Enumerable.Range(0, gameOver.transform.childCount)
				.Select(i => gameOver.transform.GetChild(i).GetComponent<GameOverPanelBehaviour>()).Where(p => p != null).ToList();
			// Activated here even if a builder left a panel inactive, so every panel in the list
			// wakes with the root.
			foreach (var panel in flow.panelsFlow) panel.gameObject.SetActive(true);

			BuildSelectBiome(canvas, assets);

			// The banner that names a newly visited biome. Bonfires come with the board's tiles, which stay out; the
			// world's bend controller they follow is here.
			Add<CurvedWorld_Controller>(scene.root, "CurvedWorld");
			var banner = Add<NewLocationBehaviour>(canvas, "NewLocation");
			// Alpha 0 hides the banner while its object stays active.
			banner.gameObject.AddComponent<CanvasGroup>().alpha = 0;
			banner.nameLabel = Add<TextMeshProUGUI>(banner.gameObject, "Name");
		}

		private static void BuildSelectBiome(GameObject canvas, AssetLoader assets)
		{
			// Built open like the game-over window, so that its Start has hooked Opened when the first frame ends and
			// the window is closed.
			var go = Child(canvas, "SelectBiome");
			var window = go.AddComponent<Window>();
			// close is declared before it is assigned so the lambda can name itself and
			// unsubscribe on its first call; it therefore runs on one FrameUpdated only.
			Action close = null;
			close = () => { PlayerLoop.FrameUpdated -= close; window.Close(); };
			PlayerLoop.FrameUpdated += close;
			var select = go.AddComponent<SelectBiomeWindow>();
			select.swiper = Add<HorizontalSwiper>(go, "Swiper");
			select.swiper.positionDifference = new Vector3(2f, 0f, 1f);
			Add<CarouselElement>(select.swiper.gameObject, "Biome");
			Add<Button>(go, "Previous").onClick.AddListener(select.swiper.MoveAllRight);
			Add<Button>(go, "Next").onClick.AddListener(select.swiper.MoveAllLeft);
			select.backButton = Add<Button>(go, "Back");
			select.backButton.gameObject.AddComponent<CloseWindowButton>()._window = window;
			select.confirmButton = Add<Button>(go, "Confirm");
			// Child finds the Confirm object just made, so this Image shares that object with the
			// confirm Button.
			Add<Image>(go, "Confirm");
			select._biomeName = Add<TextMeshProUGUI>(go, "Name");
			select._requirementLabel = Add<TextMeshProUGUI>(go, "Requirement");
			select.newUnlockedBiomeIndicator = Child(go, "NewUnlocked");
			// The main menu's button opens it, as the scene's click event does.
			Add<Button>(Child(canvas, "MainMenu"), "SelectBiome").onClick.AddListener(window.Open);
		}

		private static void CoinsNotice(GameObject parent, int priority)
		{
			var coins = Notice<GameOverCoinsNotificationBehaviour>(parent, "Coins", priority);
			coins.coinsText = Add<TextMeshProUGUI>(coins.gameObject, "Text");
			coins.doubleCoinsButton = Add<Button>(coins.gameObject, "DoubleCoins");
			// ring takes the bare object, not a component.
			coins.ring = Child(coins.gameObject, "Ring");
		}

		/// <summary>
		/// T is constrained to GameOverPanelBehaviour so each panel made here is picked up when the
		/// flow list is read back.
		/// </summary>
		private static T Panel<T>(GameObject gameOver, string name) where T : GameOverPanelBehaviour
		{
			var go = Child(gameOver, name);
			go.AddComponent<Window>();
			return go.AddComponent<T>();
		}

		private static Button PopButton(GameObject parent, string name)
		{
			var button = Add<Button>(parent, name);
			button.gameObject.AddComponent<PoppingTween>();
			return button;
		}

		private static T Notice<T>(GameObject parent, string name, int priority = 0) where T : GameOverNotificationBehaviour
		{
			// priority defaults to 0 for callers that omit it, as QuestNotice does; the notice's
			// content is a new or existing child named Content.
			var go = Child(parent, name);
			var content = Child(go, "Content").transform;
			var notice = go.AddComponent<T>();
			notice.content = content;
			notice.priority = priority;
			return notice;
		}

		private static void QuestNotice(GameObject parent, string name, bool replaceable)
		{
			var quest = Notice<GameOverQuestNotificationBehaviour>(parent, name);
			var content = quest.content.gameObject;
			quest.questDescriptionLabel = Add<TextMeshProUGUI>(content, "Description");
			quest.expRewardLabel = Add<TextMeshProUGUI>(content, "Exp");
			quest.expRewardLabel.gameObject.AddComponent<PoppingTween>();
			quest.goldRewardLabel = Add<TextMeshProUGUI>(content, "Gold");
			quest.goldRewardLabel.gameObject.AddComponent<PoppingTween>();
			quest.progressBar = Add<Image>(content, "Progress");
			quest.progressText = Add<TextMeshProUGUI>(content, "ProgressText");
			// Only the summary's quests pass replaceable true, so only they get a Replace button,
			// which the platform builder targets for focus.
			if (replaceable) quest.cancelButton = Add<Button>(content, "Replace");
		}

		private static void ScoreView(GameOverScoreView view)
		{
			var go = view.gameObject;
			view.backgroundTransform = Child(go, "Background").transform;
			view.knobLeft = Add<Image>(go, "KnobLeft").transform;
			view.knobRight = Add<Image>(go, "KnobRight").transform;
			view.score = Label(go, "Score");
			view.highScore = Label(go, "HighScore");
			// The raw and bonus experience labels sit one level deeper, inside their own row
			// objects.
			view.rawExpGained = Label(Child(go, "RawExpRow"), "RawExp");
			view.bonusExpGained = Label(Child(go, "BonusExpRow"), "BonusExp");
		}

		private static TextMeshProUGUI Label(GameObject parent, string name)
		{
			// Each label gets a Particles child; callers keep only the label.
			var label = Add<TextMeshProUGUI>(parent, name);
			Add<ParticleSystem>(label.gameObject, "Particles");
			return label;
		}
	}
}
