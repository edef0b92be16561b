/*
 * Shows a queued banner with the localized name of each newly visited biome. Awake registers the
 * component as the biome-visited view on a UI entity and builds one reusable fade sequence.
 * BiomeVisited fills the label and queues the view; when the queue activates it, the sound plays,
 * the ornament animations rewind and the sequence restarts. Finishing the sequence deactivates the
 * view.
 */
using DG.Tweening;
using Zalvevex.Common;
using Zalvevex.Sound;
using Zalvevex.UI;
using TMPro;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
    public class NewLocationBehaviour : QueueableView, IBiomeVisitedView
    {
        public TextMeshProUGUI nameLabel;
        public AudioClip sound;
        
        private CanvasGroup _window;
        private Sequence _sequence;
        
        [Inject]
        private readonly Contexts _contexts;
        [Inject]
        private readonly SfxService _sfxService;
        private UISpriteAnimation[] _animations;
        
        [Inject]
        protected LocalizationService _localization;
        
        private void Awake()
        {
            _window = GetComponent<CanvasGroup>();
            _animations = GetComponentsInChildren<UISpriteAnimation>();
            _contexts.ui.CreateEntity().AddBiomeVisitedView(this);
            CreateSequence();
        }

        public void BiomeVisited(Biome biome)
        {
            string localizedName = _localization.GetLocalizedText(biome.biomeName);
            // Names with no localized text are skipped, so no empty banner is queued.
            if (string.IsNullOrEmpty(localizedName))
            {
                return;
            }
            
            nameLabel.SetText(localizedName);
            AddToQueue();
        }

        private void ShowView()
        {
            _sfxService.PlayClip(sound);
            // Rewinding first lets the callback at 0.2 s play the ornaments from their start.
            RewindOrnamentAnimations();
            _sequence.Restart();
        }

        private void RewindOrnamentAnimations()
        {
            foreach (var ornamentAnimation in _animations)
            {
                ornamentAnimation.Rewind();
            }
        }

        private void PlayOrnamentAnimations()
        {
            foreach (var ornamentAnimation in _animations)
            {
                ornamentAnimation.Play();
            }
        }
        
        private void CreateSequence()
        {
            // The window fades in over 0–1 s, the ornaments start at 0.2 s, the banner holds until
            // 2 s and fades out over 2–3 s, then OnComplete deactivates the view. The sequence is
            // paused and kept alive so ShowView can restart it for every banner.
            _sequence = DOTween.Sequence()
                .Append(_window.DOFade(1, 1).SetEase(Ease.Linear))
                .InsertCallback(0.2f, PlayOrnamentAnimations)
                .AppendInterval(1)
                .Insert(2, _window.DOFade(0, 1).SetEase(Ease.Linear))
                .OnComplete(OnSequenceComplete);
            
            _sequence.Pause();
            _sequence.SetAutoKill(false);
        }

        private void OnDestroy()
        {
            _sequence.Kill();
        }

        private void OnSequenceComplete()
        {
            DeactivateView();
        }

        protected override void OnViewActivated()
        {
            ShowView();
        }
    }
}
