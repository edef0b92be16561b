/*
 * Game-over panel shown when the meta context flags the player as ready to level up. On opening,
 * it displays the current meta level, hides the top bar, creates a level-up request entity and
 * replays one prebuilt timeline. That timeline drops in the shield, fades in the rays, swaps the
 * level number, fires particles and sounds, and finally enables the continue button. Pressing
 * continue closes the panel, which advances the game-over flow through the base class, and
 * restores the top bar.
 */
using DG.Tweening;
using Zalvevex;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.GameOverWindow
{
    public class LevelUpPanelBehaviour : GameOverPanelBehaviour
    {
        public TextMeshProUGUI levelLabel;
        public Button continueButton;
        public RectTransform shield;
        public RawImage rays1;
        public RawImage rays2;
        public float delay;
        public ParticleSystem _sparksBurst;
        public ParticleSystem _starsBurst;
        public AnimationCurve _bounce;
        public AudioClip longSound;
        public AudioClip shortSound;

        private int _level;

        [Inject] private ExperienceConfig _experienceConfig;
        [Inject] private readonly TopBar.TopBarService _topBarService;
        [Inject] private readonly Sound.SfxService _sfxService;
        [Inject] private readonly Sound.MusicService _musicService;
        private DG.Tweening.Sequence _mainTween;

        protected override void Awake()
        {
            base.Awake();
            continueButton.onClick.AddListener(OnContinueClick);
            _window.Opened.Add(OnWindowOpened);
        }

        protected override void InjectGameOverWindowToPanels(GameOverWindowBehaviour gameOverWindow)
        {
            
        }

        private void Start()
        {
            CreateTweens();
        }

        private void OnWindowOpened()
        {
            // Shows the level as it is at opening; ChangeLevelCallback reads the meta level again
            // midway through the timeline.
            LevelValue = (int) _contexts.meta.metaLevelEntity.metaLevel.value;
            _topBarService.HideTopBar();
            _mainTween.Restart();
            var requestsEntity = _contexts.requests.CreateEntity();
            requestsEntity.isLevelUp = true;
        }

        private void OnContinueClick()
        {
            _window.Close();
            // Both ray images get rays1's colour with zero alpha, which hides them until the
            // timeline fades them back to 0.35. The button stays disabled until ShowButtonCallback
            // fires on the next run.
            var raysColor = rays1.color;
            raysColor.a = 0f;
            rays1.color = raysColor;
            rays2.color = raysColor;
            continueButton.interactable = false;
            _topBarService.ShowTopBar();
        }

        public override bool CanBeShown() => _contexts.meta.isPlayerReadyToLevelUp;

        /// <summary>
        /// Counts how many levels the current experience pays for, spending the gap between
        /// consecutive entries of expRequiredForLevels per level. For example, with a table of [0,
        /// 100, 250, 450], level 1 and experience 200, the gap of 150 is paid, leaving 50 at level
        /// 2. The next gap of 200 is not covered, so the result is 1.
        /// </summary>
        private int GetLevelsToUp()
        {
            int levelsToUp = 0;
            Zalvevex.Common.SecureInt metaLevel = _contexts.meta.metaLevelEntity.metaLevel.value;
            Zalvevex.Common.SecureInt experience = _contexts.meta.experienceEntity.experience.value;
            var expRequiredForLevels = _experienceConfig.expRequiredForLevels;

            while (IsNewLevelAvailable(metaLevel, expRequiredForLevels) &&
                   CanLevelUp(experience, expRequiredForLevels, metaLevel))
            {
                experience = new Zalvevex.Common.SecureInt(experience.Value 
                                         - (expRequiredForLevels[metaLevel + 1] - expRequiredForLevels[metaLevel]));
                levelsToUp++;
                metaLevel = new Zalvevex.Common.SecureInt(metaLevel + 1);
            }

            return levelsToUp;
        }

        /// <summary>
        /// Stops at the last table entry, so the index metaLevel + 1 stays in range.
        /// </summary>
        private bool IsNewLevelAvailable(int metaLevel, System.Collections.Generic.List<int> expRequiredForLevels)
        {
            return metaLevel + 1 < expRequiredForLevels.Count;
        }


        private bool CanLevelUp(int experience, System.Collections.Generic.List<int> expRequiredForLevels,
            int metaLevel) =>
            experience >= (expRequiredForLevels[(metaLevel + 1)] - expRequiredForLevels[metaLevel]);

        /// <summary>
        /// Builds the timeline once, with every time relative to delay. At +0 the long sound starts
        /// and the shield drops from y -600 while growing toward 2.4, then settles to 1 along
        /// _bounce from +0.3. The rays fade in at +0.55. The label fades out at +0.8, its number
        /// changes at +1.1 while it is hidden, and from +1.2 it snaps to scale 10 and shrinks back.
        /// Stars, sparks, the short sound and a shield shake fire at +1.42. The button is enabled
        /// at +1.8, and music returns at +4.
        /// </summary>
        private void CreateTweens()
        {
            _mainTween = DG.Tweening.DOTween.Sequence();
            _mainTween.InsertCallback(delay, PlaySound);
            _mainTween.Insert(delay, shield.DOAnchorPosY(-600, .3f).From().SetEase(Ease.OutSine));
            _mainTween.Insert(delay, shield.DOScale(2.4f, .3f).SetEase(Ease.InSine));
            _mainTween.Insert(delay + .3f, shield.DOScale(1f, .3f).SetEase(_bounce));
            _mainTween.Insert(delay + .55f, rays1.DOFade(.35f, .3f).SetEase(Ease.OutSine));
            _mainTween.Insert(delay + .55f, rays2.DOFade(.35f, .3f).SetEase(Ease.OutSine));
            _mainTween.Insert(delay + .8f, levelLabel.DOFade(0f, .3f));
            _mainTween.InsertCallback(delay + 1.1f, ChangeLevelCallback);
            _mainTween.Insert(delay + 1.2f, levelLabel.DOFade(1f, .3f));
            _mainTween.Insert(delay + 1.2f, levelLabel.transform.DOScale(10f, .01f).SetEase(Ease.InCubic));
            _mainTween.Insert(delay + 1.22f, levelLabel.transform.DOScale(1f, .2f));
            _mainTween.InsertCallback(delay + 1.42f, PlayStarsBurstParticle);
            _mainTween.InsertCallback(delay + 1.42f, PlayShortSound);
            _mainTween.Insert(delay + 1.42f,
                shield.DOShakePosition(.4f, new Vector3(25f, 25f, 0f), 40, 90f, false, true));
            _mainTween.InsertCallback(delay + 1.42f, PlaySparksBurstParticle);
            _mainTween.InsertCallback(delay + 1.8f, ShowButtonCallback);
            _mainTween.InsertCallback(delay + 4f, PlayMusic);
            // Runs independently of Time.timeScale, so it still plays if timeScale is zero.
            _mainTween.SetUpdate(true);
            // Kept alive and paused so OnWindowOpened can restart it on every opening.
            _mainTween.SetAutoKill(false).Pause();
        }

        private void PlaySound()
        {
            // Music fades out only when sound effects are enabled, the same check PlayMusic uses
            // before fading it back in.
            if (_sfxService.IsEnabled)
            {
                _musicService.FadeOutMusic();
                _sfxService.PlayClip(longSound);
            }
        }

        private void PlayShortSound()
        {
            _sfxService.PlayClip(shortSound);
        }

        private void PlayMusic()
        {
            if (_sfxService.IsEnabled)
            {
                _musicService.FadeInMusic();
            }
        }

        private void PlaySparksBurstParticle()
        {
            _sparksBurst.Play();
        }

        private void PlayStarsBurstParticle()
        {
            _starsBurst.Play();
        }

        private void ChangeLevelCallback()
        {
            LevelValue = _contexts.meta.metaLevelEntity.metaLevel.value;
        }

        private void ShowButtonCallback()
        {
            continueButton.interactable = true;
        }

        private int LevelValue
        {
            get => _level;
            // Every assignment also rewrites the label text.
            set
            {
                _level = value;
                levelLabel.text = _level.ToString();
            }
        }
    }
}
