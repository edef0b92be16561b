/*
 * Shows one bonfire's state for targetBiome: its particle burns only once the biome is unlocked,
 * and while the biome is locked a label shows the required player level. Injection registers the
 * component as the bonfire view on a new UI entity, so BonfireUnlocked and BonfireInaccessible
 * calls reach it, and both ignore other biomes. An unlock runs the particle, the sound and the lit
 * sequence, either at once or later through BonfireCameraBehaviour when slow motion is on.
 * canvasGroup is optional: without it there is no lit sequence, no localized lit text and no
 * curved-world placement.
 */
using System;
using DG.Tweening;
using Zalvevex.Combat;
using Zalvevex.Common;
using Zalvevex.Sound;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using VacuumShaders.CurvedWorld;
using Zenject;

namespace Zalvevex.Board
{
    public class BonfireBehaviour : MonoBehaviour, IBonfireView
    {
        private const string BONFIRE_LIT = "bonfire_lit";
        private const string BONFIRE_INACCESSIBLE = "bonfire_inaccessible";

        /// <summary>
        /// When true, a BonfireCameraBehaviour must be on the same object, or Initialize throws.
        /// </summary>
        public bool useSlowMotionEffect = false;
        public TextMeshProUGUI levelRequiredValue;
        public GameObject levelRequiredGameObject;
        public GameObject bonfireLitGameObject;
        public CanvasGroup canvasGroup;
        public ParticleSystem particle;
        public AudioClip litSound;
        public Biome targetBiome;

        private CanvasGroup _levelRequiredCanvasGroup;
        private TextMeshProUGUI _bonfireLitText;
        private DG.Tweening.Sequence _inaccesibleSequence;
        private DG.Tweening.Sequence _sequence;
        private LocalizationService _localizations;
        private BiomeService _biomeService;
        private Vector2 _initialAnchoredPos;
        private BonfireCameraBehaviour _slowMotionBehaviour;
        private UiEntity listenerEntity;
        private TextMeshProUGUI _bonfireLitLabel;

        [Inject]
        private readonly Contexts _contexts;
        [Inject]
        private readonly SfxService _sfxService;

        private const string bonfire_inaccessible = "bonfire_inaccessible";
        private const string bonfire_lit = "bonfire_lit";
        
        void Awake()
        {
            // Keeps the fire off until RefreshParticle decides from the biome's unlock state.
            particle.Stop();
        }

        /// <summary>
        /// _biomeService is stored before RefreshParticle and RefreshView run, because both return
        /// early while it is null; the same guard makes an OnEnable before injection harmless.
        /// </summary>
        [Inject]
        private void Initialize(Contexts contexts, BiomeService biomeService, LocalizationService localizations)
        {
            listenerEntity = contexts.ui.CreateEntity();
            listenerEntity.AddBonfireView(this);

            _localizations = localizations;
            _biomeService = biomeService;

            _bonfireLitText = bonfireLitGameObject.GetComponent<TextMeshProUGUI>();
            _levelRequiredCanvasGroup = levelRequiredGameObject.GetComponent<CanvasGroup>();
            
            RefreshParticle();

            if (useSlowMotionEffect)
            {
                SetupSlowMotion();
            }

            if (canvasGroup != null)
            {
                SetupSequence();
                // Captured before any animation runs; Play moves the label back here before each
                // replay.
                _initialAnchoredPos = levelRequiredValue.rectTransform.anchoredPosition;

                _bonfireLitLabel = bonfireLitGameObject.GetComponent<TextMeshProUGUI>();
                SetBonfireLitText();
                // Keeps the lit text in the current language; the handler is removed in OnDestroy
                // under the same canvasGroup condition.
                _localizations.OnLanguageChange += SetBonfireLitText;
            }

            // Pulse for a locked bonfire: two yoyo loops of 0.3 s scale the value to 1.5 and its
            // holder to 1.3 and back, 0.6 s in total. It is kept alive and paused so Restart can
            // replay it.
            _inaccesibleSequence = DOTween.Sequence()
                .Insert(0, levelRequiredValue.DOScale(1.5f, 0.3f).SetLoops(2, LoopType.Yoyo))
                .Insert(0, levelRequiredGameObject.transform.DOScale(1.3f, 0.3f).SetLoops(2, LoopType.Yoyo))
                .SetAutoKill(false).Pause();

            RefreshView();
        }

        void SetBonfireLitText()
        {
            _bonfireLitLabel.SetText(_localizations.GetLocalizedText(bonfire_lit));
        }

        void OnEnable()
        {
            RefreshView();
        }

        void Update()
        {
            // Reprojects the canvas group every frame from its parent's position through the
            // curved-world bend, so the label stays on the bent geometry.
            if (canvasGroup != null && CurvedWorld_Controller.get != null)
            {
                canvasGroup.transform.position = CurvedWorld_Controller.get.TransformPoint(
                    canvasGroup.transform.parent.position, BEND_TYPE.Universal);
            }
        }

        private void RefreshView()
        {
            RefreshLabel();
            RefreshParticle();
            if (canvasGroup != null && CurvedWorld_Controller.get != null)
            {
                canvasGroup.transform.position = CurvedWorld_Controller.get.TransformPoint(
                    canvasGroup.transform.parent.position, BEND_TYPE.Universal);
            }
        }

        private void RefreshLabel()
        {
            if (_biomeService == null)
            {
                return;
            }

            // When the biome is unlocked, both the level group and the outer canvas group are
            // hidden through alpha alone.
            bool isUnlocked = _biomeService.IsUnlocked(targetBiome);

            if (isUnlocked)
            {
                _levelRequiredCanvasGroup.alpha = 0f;
                if (canvasGroup != null) canvasGroup.alpha = 0f;
            }
            else
            {
                _levelRequiredCanvasGroup.alpha = 1f;
                if (canvasGroup != null) canvasGroup.alpha = 1f;
                levelRequiredValue.SetText(targetBiome.playerLevel.ToString());

                // Green means the level is reached but the biome is still locked: with required
                // level 5, meta level 5 shows green and meta level 4 shows red.
                if (targetBiome.playerLevel <= _contexts.meta.metaLevel.value)
                {
                    levelRequiredValue.color = Color.green;
                }
                else
                {
                    levelRequiredValue.color = Color.red;
                }
            }
        }

        public void BonfireUnlocked(Biome biome)
        {
            if (biome != targetBiome)
            {
                return;
            }

            // The camera behaviour was handed RunVisualEffects in SetupSlowMotion and runs it
            // itself, so the effects are not started here.
            if (useSlowMotionEffect)
            {
                _slowMotionBehaviour.BonfireUnlocked();
                return;
            }

            RunVisualEffects();
        }

        public void BonfireInaccessible(Biome biome, int requiredLevel)
        {
            if (levelRequiredValue == null || biome  != targetBiome)
            {
                return;
            }

            // Restart replays the pulse from its start, even if it is in the middle of playing.
            _inaccesibleSequence.Restart();
        }

        public void SetBonfireParticle(bool isOn)
        {
            if (isOn)
            {
                particle.Play();
            }
            else
            {
                particle.Stop();
            }
        }

        private void PlaySound()
        {
            if (_sfxService != null)
            {
                _sfxService.PlayClip(litSound);
            }
        }

        public void Play()
        {
            levelRequiredValue.rectTransform.anchoredPosition = _initialAnchoredPos;
            PlaySequence();
        }

        void PlaySequence()
        {
            // Without a canvas group no sequence was built.
            if (_sequence != null) _sequence.Restart();
        }

        void SetupSequence()
        {
            if (canvasGroup == null)
            {
                return;
            }
            // Timeline: from 0 to 0.3 s the level group fades out. At 0.4 s the lit text fades in
            // over 0.5 s while the canvas group rises over 2 s to one unit above the label's y at
            // setup time. At 1.1 s the text fades out over 0.5 s, so the sequence ends at 2.4 s.
            // It is paused and not auto-killed so Play can restart it.
            _sequence = DOTween.Sequence()
                .Insert(0, _levelRequiredCanvasGroup.DOFade(0f, 0.3f))
                .Insert(0.4f, _bonfireLitText.DOFade(1, 0.5f))
                .Insert(0.4f, canvasGroup.GetComponent<RectTransform>().DOAnchorPosY(
                    levelRequiredValue.rectTransform.anchoredPosition.y + 1, 2f, false))
                .Insert(1.1f, _bonfireLitText.DOFade(0, 0.5f))
                .SetAutoKill(false).Pause();
        }

        private void RunVisualEffects()
        {
            SetBonfireParticle(true);
            PlaySound();
            Play();
        }

        private void RefreshParticle()
        {
            if (particle != null && _biomeService != null)
            {
                var isUnlocked = _biomeService.IsUnlocked(targetBiome);
                SetBonfireParticle(isUnlocked);
            }
        }

        private void SetupSlowMotion()
        {
            _slowMotionBehaviour = GetComponent<BonfireCameraBehaviour>();
            if (_slowMotionBehaviour == null)
            {
                throw new Exception("BonfireBehaviour - using slow motion without appropriate script added!");
            }

            _slowMotionBehaviour.Initialize(RunVisualEffects);
        }


		void OnDestroy()
		{
            // The isEnabled check keeps an entity that was already destroyed elsewhere from being
            // touched again.
            if (listenerEntity != null && listenerEntity.isEnabled)
            {
                listenerEntity.RemoveBonfireView();
                listenerEntity.Destroy(); 
            }
            
            if (canvasGroup != null && _localizations != null)
            {
                _localizations.OnLanguageChange -= SetBonfireLitText;
            }

            // Kill passes over a null _sequence (none is built without a canvas group).
            _sequence.Kill();
            _inaccesibleSequence.Kill();
            
		}
    }
}
