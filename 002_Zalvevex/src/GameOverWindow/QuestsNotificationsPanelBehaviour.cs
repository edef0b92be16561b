/*
 * Shows quests completed during the run, the coins notification and a double-rewards offer when
 * the window opens. The panel acts only if completed quests exist. It then marks that completed
 * quests were shown, sums the gold reward, decides between the double-rewards button and the
 * owned-multiplier notice, and animates everything with a fixed stagger. CanBeShown uses the same
 * completed-quest check.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Zalvevex.Common;
using Zalvevex.Experience;
using Zalvevex.GameOverNotifications.UI;
using Zalvevex.GameOverWindow;
using Zalvevex.Inventory.Currency;
using Zalvevex.Inventory.PermanentItems;
using Zalvevex.Quests;
using Zalvevex.Quests.Generation;
using Zalvevex.UI;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.GameOverWindow
{
	public class QuestsNotificationsPanelBehaviour : GameOverPanelBehaviour
	{
		public GameOverQuestDoubleRewardsBehaviour doubleRewardsButton;
		public GameOverNotificationBehaviour ringOfWealthNotification;
		public Button continueButton;
		public Transform panelsContainer;
		public float tweensInterval;
		public float buttonTweenDelay;

		private List<GameOverQuestNotificationBehaviour> _questsPanels = new List<GameOverQuestNotificationBehaviour>();
		private GameOverCoinsNotificationBehaviour _coinsNotification;
		
		[Inject]
		private readonly PermanentItemsService _permanentItemsService;
		[Inject]
		private readonly IAdService _adService;
		[Inject]
		private readonly AnimateExperienceGainedService _animateExperienceGainedService;
		[Inject]
		private readonly AnimateCurrencyGainedService _animateCurrencyGainedService;
		[Inject]
		private readonly CurrencyConfig _currencyConfig;
		
		private IGroup<MetaEntity> _questsGroup;
		/// <summary>
		/// Only the gold field is accumulated; it feeds the double-rewards button.
		/// </summary>
		private QuestReward _totalReward;

		private PoppingTween _continueButtonTween;
		private PoppingTween _doubleCoinsButtonTween;

		protected override void Awake()
		{
			base.Awake();

			_window.Opened.Add(WindowOpened);
			
			_questsPanels = panelsContainer.GetComponentsInChildren<GameOverQuestNotificationBehaviour>().ToList();
			_coinsNotification = panelsContainer.GetComponentInChildren<GameOverCoinsNotificationBehaviour>();
			
			continueButton.onClick.AddListener(OnContinueClick);

			// Unlike the unfinished-quest panel, this group requires CompleteQuest.
			_questsGroup = _contexts.meta.GetGroup(MetaMatcher.AllOf(MetaMatcher.Quest, MetaMatcher.QuestTier, MetaMatcher.CompleteQuest));

			_continueButtonTween = continueButton.GetComponent<PoppingTween>();
		}

		protected override void InjectGameOverWindowToPanels(GameOverWindowBehaviour gameOverWindow)
		{
			foreach (var questPanel in _questsPanels)
			{
				questPanel.InjectGameOverWindow(gameOverWindow);
				// These two calls sit inside the loop, so they run once per quest panel and not at
				// all when there are no quest panels.
				_coinsNotification.InjectGameOverWindow(gameOverWindow);
				doubleRewardsButton.InjectGameOverWindow(gameOverWindow);
			}
		}
		
		private void OnContinueClick()
		{
			_window.Close();
		}

		private void WindowOpened()
		{
			if (_questsGroup.count > 0) {
				_gameOverWindow.HasShownCompletedQuests = true;
				CacheTotalReward();
				RefreshDoubleRewardsButton();
				RefreshAndAnimate();
			}
		}

		private void RefreshDoubleRewardsButton() {

			// Owning the multiplier item hides the double-rewards offer and shows the
			// ring-of-wealth notice instead. Without the item, the offer appears only when a
			// rewarded ad is ready.
			var hasDoubleCoinsItem = _permanentItemsService.IsItemOwned(_currencyConfig.coinsMultiplierItem);
			if (!hasDoubleCoinsItem) {
				doubleRewardsButton.Init(_totalReward.gold);
				doubleRewardsButton.gameObject.SetActive(_adService.IsAdReady(AdProvider.AdType.Rewarded));
			}
			else {
				doubleRewardsButton.gameObject.SetActive(false);
			}

			ringOfWealthNotification.gameObject.SetActive(hasDoubleCoinsItem);
		}

		/// <summary>
		/// Two completed quests paying 50 and 30 gold, plus 40 coins collected during the round,
		/// give a total of 120.
		/// </summary>
		void CacheTotalReward() {
			_totalReward = new QuestReward();
			
			foreach (var entity in _questsGroup)
			{
				var reward = entity.questAsset.asset.GetReward(entity.questTier.value);
				_totalReward.gold += reward.gold;
			}
			
			_totalReward.gold += _contexts.meta.roundEntity.currencyCollected.value;
		}

		private void RefreshAndAnimate() {
			UpdatePanels();
			Animate();
		}

		private void UpdatePanels() {
			var entities = _questsGroup.GetEntities();
			
			int i;
			// Needs at least as many quest panels as completed quests. The second loop continues
			// from the same index to hide the leftover panels.
			for (i = 0; i < _questsGroup.count; i++)
			{
				_questsPanels[i].gameObject.SetActive(true);
				_questsPanels[i].Init(entities[i]);
			}

			for (; i < _questsPanels.Count; i++)
			{
				_questsPanels[i].gameObject.SetActive(false);
			}
			
			// The coins panel is refreshed even when it is hidden.
			_coinsNotification.gameObject.SetActive(_coinsNotification.IsAvailable());
			_coinsNotification.Refresh();
		}

		private void Animate()
		{
			int i;
			// The loop runs over every panel, so delays follow panel index and i ends equal to the
			// panel count.
			for (i = 0; i < _questsPanels.Count; i++)
			{
				var panel = _questsPanels[i];
				if (panel.IsAvailable()) {
					panel.Animate(i * tweensInterval);
				}
			}
			
			// With three panels and a 0.2 interval, coins start at 0.6 s, the double-rewards
			// button and ring notice at 0.8 s, and the continue button at 1.0 s.
			_coinsNotification.Animate(i++ * tweensInterval);
			doubleRewardsButton.Animate(i * tweensInterval);
			ringOfWealthNotification.Animate(i * tweensInterval);
			
			_continueButtonTween.Animate(++i * tweensInterval);
		}

		public override bool CanBeShown()
		{
			return _questsGroup.count > 0;
		}
	}
}
