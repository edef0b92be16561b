/*
 * Displays one quest from a meta entity: its description, progress and reward, plus an ad-gated
 * way to replace it. Init must run before the slide-in. For an unfinished quest the rewards show
 * at once, while for a completed one the labels stay scaled to zero until OnAnimationFinished pops
 * them in, starts the experience and coin animations and flags the entity to claim its reward. The
 * cancel button opens a modal whose single button requests a rewarded ad, and a successful ad
 * marks this quest for replacement and destruction.
 */
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using Zalvevex.Experience;
using Zalvevex.Inventory.Currency;
using Zalvevex.Quests;
using Zalvevex.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.GameOverNotifications.UI
{
    public class GameOverQuestNotificationBehaviour : GameOverNotificationBehaviour
    {
        private const string ICO_QUEST = "IcoQuest";
        private const string ICO_AD = "IcoAD";

        public TextMeshProUGUI questDescriptionLabel;
        public TextMeshProUGUI expRewardLabel;
        public TextMeshProUGUI goldRewardLabel;
        public Image progressBar;
        public TextMeshProUGUI progressText;
        public Button cancelButton;

        [Inject] private readonly AnimateCurrencyGainedService _animCurrencyGainedService;
        [Inject] private readonly AnimateExperienceGainedService _animExperienceGainedService;
        [Inject] private readonly ModalService _modalService;
        [Inject] private readonly LocalizationService _localizationService;
        [Inject] private readonly IAdService _adService;
        [Inject] private readonly SpriteDictionary _spriteDictionary;

        /// <summary>
        /// Kept from Init so the cancel modal and the ad callback act on the same quest entity.
        /// </summary>
        private MetaEntity _questEntity;
        private Quest _quest;
        private int _questTier;
        private bool _isQuestCompleted;
        private PoppingTween _expLabelTween;
        private PoppingTween _goldLabelTween;

        protected override void Awake()
        {
            base.Awake();

            _expLabelTween = expRewardLabel.GetComponent<PoppingTween>();
            _goldLabelTween = goldRewardLabel.GetComponent<PoppingTween>();

            // The cancel button is optional; both places that touch it check for null, as do the
            // progress bar and the progress text.
            if (cancelButton != null)
            {
                cancelButton.onClick.AddListener(CancelQuestButtonCallback);
            }
        }

        public void Init(MetaEntity questEntity)
        {
            _questEntity = questEntity;
            _quest = _questEntity.questAsset.asset;
            _questTier = _questEntity.questTier.value;

            int questGoal = _questEntity.questGoal.value;
            int progress = _questEntity.progress.value;
            // Completion means progress reached or passed the goal, e.g. 5 of 5 or 6 of 5.
            _isQuestCompleted = progress >= questGoal;

            if (!_isQuestCompleted)
            {
                QuestReward questReward = _quest.GetReward(_questTier);
                expRewardLabel.SetText("{0}<sprite name=exp>", questReward.experience);
                goldRewardLabel.SetText("{0}<sprite name=coin>", questReward.gold);
            }
            else
            {
                // Zero scale hides the rewards until OnAnimationFinished fills in the text and
                // pops them.
                _expLabelTween.transform.localScale = Vector3.zero;
                _goldLabelTween.transform.localScale = Vector3.zero;
            }

            if (progressBar != null)
            {
                // The float cast avoids integer division: 3 of 5 fills 0.6 instead of 0.
                progressBar.fillAmount = (float)progress / questGoal;
            }

            questDescriptionLabel.SetText(_quest.GetDescription(_questTier, questGoal, _questEntity.questParameters.parameters));

            if (progressText != null)
            {
                progressText.SetText("{0}/{1}", progress, questGoal);
            }

            RefreshCancelButtonVisibility();
        }

        private void RefreshCancelButtonVisibility()
        {
            if (cancelButton != null)
            {
                // Replacing costs a rewarded ad, so the button only shows for an unfinished quest
                // while an ad is ready.
                cancelButton.gameObject.SetActive(!_isQuestCompleted && _adService.IsAdReady(AdProvider.AdType.Rewarded));
            }
        }

        private void CancelQuestButtonCallback()
        {
            string questReplaceDescription = _localizationService.GetLocalizedText("replace_mission");
            // The header re-reads the tier and goal from the entity rather than using the fields
            // cached in Init.
            string header = _quest.GetDescription(_questEntity.questTier.value, _questEntity.questGoal.value, _questEntity.questParameters.parameters);

            _modalService.ShowModal(new ModalWindowParams()
                .SetHeader(header)
                .SetContent(questReplaceDescription)
                .SetIcon(_spriteDictionary.GetById(ICO_QUEST))
                .SetCloseEnable(true)
                .SetButtons(new ButtonSetUp[]
                {
                    new ButtonSetUp(string.Empty, RequestReplaceQuestRewardedAd, null, true, true, 15f, false, _spriteDictionary.GetById(ICO_AD))
                }));
        }

        private void RequestReplaceQuestRewardedAd()
        {
            _adService.ShowRewardedAd("ReplaceQuest", ReplaceQuestRewardedAdCallback);
        }

        private void ReplaceQuestRewardedAdCallback(bool succeded)
        {
            if (succeded)
            {
                // The quest is replaced, flagged for destruction and a new quest is forced only on
                // success; a failed ad changes nothing.
                _contexts.meta.ReplaceLastRerolledQuest(_questEntity.questAsset.asset);
                _questEntity.flagDestroy = true;
                _contexts.meta.isNewQuestForced = true;
            }
        }

        protected override void OnAnimationFinished()
        {
            if (_isQuestCompleted)
            {
                QuestReward questReward = _quest.GetReward(_questTier);
                expRewardLabel.SetText("{0}<sprite name=exp>", questReward.experience);
                goldRewardLabel.SetText("{0}<sprite name=coin>", questReward.gold);
                _expLabelTween.Animate(0f);
                _goldLabelTween.Animate(0f);
                // Targets are the current totals plus the reward, e.g. 120 experience plus 50
                // animates up to 170. The balances are not changed in this method; only
                // flagClaimQuestReward is set.
                _animExperienceGainedService.AddRequest(expRewardLabel.transform.position, (int)_contexts.meta.experience.value + questReward.experience);
                _animCurrencyGainedService.AddRequest(goldRewardLabel.transform.position, (int)_contexts.meta.currency.value + questReward.gold);
                _questEntity.flagClaimQuestReward = true;
            }
        }

        public override bool IsAvailable()
        {
            // Availability follows the object's active state in the hierarchy rather than the
            // quest data.
            return gameObject.activeInHierarchy;
        }
    }
}
