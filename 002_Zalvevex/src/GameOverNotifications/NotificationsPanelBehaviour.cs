/*
 * Builds the game-over summary panel that shows this run's distance, the score view, up to three
 * unfinished quests and at most one other notification, then pops the continue button. When the
 * window opens, WindowOpened fills the quest panels, picks which notifications are visible,
 * refreshes their text and plays a staggered animation. The component also registers itself as a
 * quest listener. While the parent window is active, any quest change repeats the same steps but
 * skips the score view's animation. Every panel gets the game-over window through
 * InjectGameOverWindowToPanels.
 */
using System.Linq;
using Entitas;
using DG.Tweening;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using Zalvevex.GameOverNotifications.UI;
using Zalvevex.GameOverWindow;
using Zalvevex.Inventory.Currency;
using Zalvevex.Quests;
using Zalvevex.Quests.Generation;
using Zalvevex.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.GameOverNotifications
{
	[RequireComponent(typeof(Window))]
	public class NotificationsPanelBehaviour : GameOverPanelBehaviour, IQuestListener
	{
		[Inject]
		private readonly Contexts _contexts;

		[Inject]
		private readonly IStorageService _storageService;

		[Inject]
		private readonly LocalizationService _localizationService;
		
		public TextMeshProUGUI _currentDistance;
		public TextMeshProUGUI _bestDistance;
		public Button continueButton;
		public Transform panelsContainer;
		/// <summary>
		/// Seconds added between the start times of successive visible panels; buttonTweenDelay is
		/// the extra wait after the last panel before the continue button pops.
		/// </summary>
		public float tweensInterval;
		public float buttonTweenDelay;

		/// <summary>
		/// Upper limit on how many non-quest notifications UpdatePanelsVisibility switches on at
		/// once.
		/// </summary>
		public const int maxNumberOfNotifications = 1;
		
		/// <summary>
		/// OnQuestChanged rebuilds the panels only while this window reports IsActive.
		/// </summary>
		public Window parentWindow;

		private const string DISTANCE_VALUE_LOCALIZATION_KEY = "DISTANCE_VALUE";
		private const string TOP_DISTANCE_VALUE_LOCALIZATION_KEY = "TOP_DISTANCE_VALUE";
		
		private GameOverScoreView _scoreView;
		private GameOverQuestNotificationBehaviour[] _questNotificationPanels;
		private GameOverNotificationBehaviour[] _notificationPanels;
		private GameOverNotificationBehaviour[] _nonQuestNotificationPanels;
		
		private PoppingTween _buttonTween;
		private DOTweenAnimation buttonAnimation;

		/// <summary>
		/// Holds quests that have a tier and no CompleteQuest component, so it lists only
		/// unfinished quests.
		/// </summary>
		private IGroup<MetaEntity> _questsGroup;
		/// <summary>
		/// Built once in Start and kept alive with SetAutoKill(false), so every Animate call can
		/// Restart it.
		/// </summary>
		private Sequence _distanceSequence;

		protected override void Awake()
		{
			base.Awake();

			_window.Opened.Add(WindowOpened);
			
			// Without the includeInactive flag, only quest panels that are active at Awake are
			// collected, unlike the full notification list on the next line.
			_questNotificationPanels = panelsContainer.GetComponentsInChildren<GameOverQuestNotificationBehaviour>();
			_notificationPanels = panelsContainer.GetComponentsInChildren<GameOverNotificationBehaviour>(true);
			// Quest panels are filtered out and the rest are sorted by descending priority, so
			// UpdatePanelsVisibility meets the most important candidate first.
			_nonQuestNotificationPanels = _notificationPanels.Where(notification => !(notification is GameOverQuestNotificationBehaviour)).OrderByDescending(notification => notification.priority).ToArray();
			_scoreView = GetComponentInChildren<GameOverScoreView>();

			continueButton.onClick.AddListener(OnContinueClick);

			_buttonTween = continueButton.GetComponent<PoppingTween>();

			_questsGroup = _contexts.meta.GetGroup(MetaMatcher.AllOf(MetaMatcher.Quest, MetaMatcher.QuestTier).NoneOf(MetaMatcher.CompleteQuest));
			// Registers for quest changes by creating a meta entity that carries a QuestListener
			// component pointing at this panel, which leads to OnQuestChanged.
			_contexts.meta.CreateEntity().AddQuestListener(this);
		}

		protected void Start()
		{
			_distanceSequence = DOTween.Sequence();
			// From() moves the label in from x = 70 to where it stands, while the fade inserted at
			// time 0 runs alongside it, and the best-distance fade is appended after the move
			// ends.
			_distanceSequence.Append(_currentDistance.transform.DOMoveX(70, .35f).From().SetEase(Ease.OutBack));
			_distanceSequence.Insert(0, _currentDistance.DOFade(0, .15f).From());
			_distanceSequence.Append(_bestDistance.DOFade(0, .3f).From());
			_distanceSequence.SetAutoKill(false).Pause();
		}

		protected override void InjectGameOverWindowToPanels(GameOverWindowBehaviour gameOverWindow)
		{
			foreach (var notification in _questNotificationPanels)
			{
				notification.InjectGameOverWindow(gameOverWindow);
			}
			
			foreach (var notification in _notificationPanels)
			{
				notification.InjectGameOverWindow(gameOverWindow);
			}
		}
		
		public override bool CanBeShown()
		{
			return true;
		}

		private void OnContinueClick()
		{
			_window.Close();
		}

		private void WindowOpened()
		{
			InitQuests();
			UpdatePanelsVisibility();
			RefreshAndAnimate();
		}

		/// <summary>
		/// Always walks exactly three slots and indexes the first three quest panels. Slots past
		/// the number of unfinished quests are hidden, and quests beyond the third get no panel.
		/// </summary>
		void InitQuests() {
			int numberOfQuests = _questsGroup.count;
			var quests = _questsGroup.GetEntities();
			
			for (int i = 0; i < 3; i++)
			{
				if (i < numberOfQuests) {
					_questNotificationPanels[i].Init(quests[i]);
					_questNotificationPanels[i].gameObject.SetActive(true);
				}
				else {
					_questNotificationPanels[i].gameObject.SetActive(false);
				}
			}
		}

		void RefreshAndAnimate() {
			RefreshPanels();
			Animate(true);
		}

		void RefreshPanels()
		{
			// The best distance shown includes this round. With a stored value of 1200 and a round
			// distance of 1350.7, the label shows 1350 because of the int cast.
			var topDistance = Mathf.Max(_storageService.GetInt("tbs.meta.topDistance"), (int)_contexts.meta.roundEntity.distance.value);
			_bestDistance.SetText(string.Format(_localizationService.GetLocalizedText(TOP_DISTANCE_VALUE_LOCALIZATION_KEY), topDistance.ToString()));
			_currentDistance.SetText(string.Format(_localizationService.GetLocalizedText(DISTANCE_VALUE_LOCALIZATION_KEY), ((int)_contexts.meta.roundEntity.distance.value).ToString()));
			
			_scoreView.Refresh();
			
			foreach (var notification in _notificationPanels)
			{
				// Panels that are not available are skipped, so their text keeps whatever it
				// showed before.
				if (notification.IsAvailable()) {
					notification.Refresh();
				}
			}
		}

		void UpdatePanelsVisibility() {
			var panelsToShow = 0;
			foreach (var notification in _nonQuestNotificationPanels)
			{
				// With priorities 5 (unavailable), 3 and 1 (both available), only the priority-3
				// panel is shown, because the count reaches the limit of 1.
				if (notification.IsAvailable() && panelsToShow < maxNumberOfNotifications) {
					notification.SetVisibility(true);
					panelsToShow++;
				}
				else {
					notification.SetVisibility(false);
				}
			}
		}

		/// <summary>
		/// With the score view, panels start at 2.1 s. With a tweensInterval of 0.2, two visible
		/// panels and a buttonTweenDelay of 0.3, the panels start at 2.1 and 2.3 and the button at
		/// 2.8. Only panels active in the hierarchy count toward the stagger.
		/// </summary>
		void Animate(bool withScoreView = true)
		{
			_distanceSequence.Restart();
			
			float offsetTime;
			if (withScoreView) {
				_scoreView.Animate(.6f);
				offsetTime = 2.1f;
			}
			else {
				offsetTime = .6f;
			}

			int numberOfPanelsVisible = 0;
			foreach (var notification in _notificationPanels)
			{
				if (notification.gameObject.activeInHierarchy) {
					notification.Animate(offsetTime + numberOfPanelsVisible * tweensInterval);
					numberOfPanelsVisible++;
				}
			}
			
			_buttonTween.Animate(offsetTime + numberOfPanelsVisible * tweensInterval + buttonTweenDelay);
		}

		/// <summary>
		/// Uses the same order as WindowOpened, but Animate(false) leaves the score view alone, so
		/// panels start at 0.6 s.
		/// </summary>
		public void OnQuestChanged(MetaEntity questEntity)
		{
			if (parentWindow.IsActive) {
				InitQuests();
				UpdatePanelsVisibility();
				RefreshPanels();
				Animate(false);
			}
		}
	}
}
