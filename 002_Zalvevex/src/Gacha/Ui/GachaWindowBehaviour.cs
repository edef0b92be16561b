/*
 * Presents a gacha skin reward in two taps. ShowSkinReward stores the skin and opens the window,
 * and the window opening plays the fall animation and the pulsing "tap to open" label. The first
 * tap on openButton plays the opening and reveals skin info, the experience gain and the perks on
 * staggered delays. A later tap, once closeAfterOpeningDelay has passed, closes the window and
 * returns to the previous window through GachaUIService. Awake registers this view as a
 * GachaRewardView on a ui entity, and OnDestroy removes that entity along with both reusable
 * tweens.
 */
using DG.Tweening;
using Zalvevex;
using Zalvevex.Common.GUI;
using Zalvevex.Inventory.Skins;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.Gacha.Ui
{
    [RequireComponent(typeof(global::Zalvevex.Common.GUI.Window))]
    public class GachaWindowBehaviour : MonoBehaviour, IGachaRewardView
    {
        public float skinInfoDelay;
        public float perksDelay;
        public float closeAfterOpeningDelay;
        public Button openButton;
        public TextMeshProUGUI tapToOpenLabel;
        public GachaSkinLevelBehaviour gachaSkinLevelBehaviour;
        public PerksPanelBehaviour perksPanel;
        public global::Zalvevex.UI.PoppingTween perksPoppingTween;

        private global::Zalvevex.Common.GUI.Window _window;
        private PlayerSkin _skin;
        /// <summary>
        /// True once closeAfterOpeningDelay seconds have passed since the opening tap. For example,
        /// with an opening at 10 s and a 1.5 s delay, a close is accepted from 11.5 s.
        /// </summary>
        private bool CanBeClosed => openTime + closeAfterOpeningDelay <= Time.time;

        [Inject] private Contexts _contexts;
        [Inject] private UIGachaRenderer _uiGachaRenderer;
        [Inject] private readonly GachaUIService _gachaUiService;
        [Inject] private readonly SkinsService _skinsService;
        private SkinInfoBehaviour _skinInfoBehaviour;
        private Sequence _infoLabelSequence;
        private Tween _skinInfoTween;
        private UiEntity _uiEntity;

        /// <summary>
        /// Tells the first tap (open) from later taps (close); reset on every window opening.
        /// </summary>
        private bool _isGachaOpened;
        private float openTime;

        private void Awake()
        {
            _window = GetComponent<global::Zalvevex.Common.GUI.Window>();
            _window.Opened.Add(OnWindowOpened);
            _window.Closed.Add(OnWindowClosed);
            _uiEntity = _contexts.ui.CreateEntity();
            _uiEntity.AddGachaRewardView(this);
            openButton.onClick.AddListener(OnOpenClick);

            // Waits 2 s, fades the label in from zero over 1.5 s, then loops between its alpha and
            // 0.1. It is kept alive and paused so each window opening can restart it.
            _infoLabelSequence = DOTween.Sequence().AppendInterval(2f)
                .Append(tapToOpenLabel.DOFade(0f, 1.5f).From())
                .Append(tapToOpenLabel.DOFade(0.1f, 1.5f).SetEase(Ease.InOutSine).SetLoops(int.MaxValue, LoopType.Yoyo))
                .SetAutoKill(false).Pause();

            _skinInfoBehaviour = GetComponentInChildren<SkinInfoBehaviour>();
            // Pops the skin info up from zero scale. It is not auto-killed, so every opening can
            // replay it.
            _skinInfoTween = _skinInfoBehaviour.transform.DOScale(0f, .3f).From().SetAutoKill(false)
                .SetEase(Ease.OutBack)
                .Pause();
        }

        /// <summary>
        /// Both tweens have auto-kill disabled, so they are killed here explicitly.
        /// </summary>
        private void OnDestroy()
        {
            _infoLabelSequence.Kill();
            _skinInfoTween.Kill();
            _uiEntity.Destroy();
        }

        private void OnOpenClick()
        {
            if (!_isGachaOpened)
            {
                // Relies on _skin having been set by ShowSkinReward before this tap.
                _uiGachaRenderer.PlayOpen(_skin);
                _isGachaOpened = true;
                // Delays the skin info pop by skinInfoDelay; the perks wait skinInfoDelay +
                // perksDelay.
                _skinInfoTween.Restart(true, skinInfoDelay);
                gachaSkinLevelBehaviour.gameObject.SetActive(true);
                gachaSkinLevelBehaviour.ShowExpIncrease(_skin, skinInfoDelay);
                perksPanel.Refresh(_skin, _skinsService.GetUnlockedSkinLevel(_skin));
                perksPoppingTween.Animate(skinInfoDelay + perksDelay);
                // Stops the pulse and returns the label to its start, where the From fade leaves
                // it at zero alpha.
                _infoLabelSequence.Rewind(true);
                // Starts the wait measured by CanBeClosed.
                openTime = Time.time;
            }
            else if (CanBeClosed)
            {
                _window.Close();
                _gachaUiService.OpenPreviousWindow();
            }
        }

        private void OnWindowClosed()
        {
            _uiGachaRenderer.SetActive(false);
        }

        private void OnWindowOpened()
        {
            // Resets the whole reveal, so a reused window starts again from the fall animation
            // with the level and perks hidden.
            _isGachaOpened = false;
            _uiGachaRenderer.SetActive(true);
            _uiGachaRenderer.PlayFall();
            _infoLabelSequence.Restart(true, -1f);
            _skinInfoTween.Rewind(true);
            gachaSkinLevelBehaviour.gameObject.SetActive(false);
            perksPoppingTween.Reset();
        }

        public void ShowSkinReward(PlayerSkin skin, bool isNew)
        {
            // Stored before opening because the open tap reads it.
            _skin = skin;
            _skinInfoBehaviour.Init(skin, isNew);
            _window.Open();
        }
    }
}
