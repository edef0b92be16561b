/*
 * Plays the game-over score card: a background and knobs appear, then the score, high score, raw
 * experience and bonus experience labels drop in one after another with particles and sounds.
 * Awake builds the whole timeline once as a paused, reusable sequence. Refresh fills the labels
 * and decides whether this run matched the stored top level. Animate replays the timeline, and
 * near its end CheckHighscore starts a looping pulse on the high-score label if Refresh found a
 * match. Refresh must run before Animate, because the timeline's last callback reads the flag that
 * Refresh sets.
 */
using Zalvevex;
using Zalvevex.Common;
using Zalvevex.Sound;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;
using Zenject;

namespace Zalvevex.GameOverNotifications.UI {
	
	public class GameOverScoreView : MonoBehaviour
	{
		public Transform backgroundTransform;
		public TextMeshProUGUI score;
		public TextMeshProUGUI highScore;
		public TextMeshProUGUI rawExpGained;
		public TextMeshProUGUI bonusExpGained;
		public AudioClip sound;
		public Transform knobLeft;
		public Transform knobRight;
		public AudioClip showScoreClip;

		private ParticleSystem scoreParticleSystem;
		private ParticleSystem highScoreParticleSystem;
		private ParticleSystem rawExpGainedParticleSystem;
		private ParticleSystem bonusExpGainedParticleSystem;
		
		[Inject]
		private readonly IStorageService _storageService;
		[Inject]
		private readonly LocalizationService _localization;
		[Inject]
		protected readonly Contexts _contexts;
		[Inject]
		private readonly SfxService _sfxService;

		/// <summary>
		/// Two layouts for the raw experience row: its authored spot when a bonus exists, and a
		/// point 35% of the way toward the bonus row when it does not.
		/// </summary>
		private Vector3 bonusPosition;
		private Vector3 noBonusPos;

		private Tweener _highscoreTween;

		private Sequence _tweenSequence;

		private bool _isHighScore;
		
		private void Awake()
		{
			scoreParticleSystem = score.GetComponentInChildren<ParticleSystem>();
			highScoreParticleSystem = highScore.GetComponentInChildren<ParticleSystem>();
			rawExpGainedParticleSystem = rawExpGained.GetComponentInChildren<ParticleSystem>();
			bonusExpGainedParticleSystem = bonusExpGained.GetComponentInChildren<ParticleSystem>();

			bonusPosition = rawExpGained.transform.parent.localPosition;
			// If the raw row sits at y = 0 and the bonus row at y = -100, noBonusPos lands at y =
			// -35.
			noBonusPos = Vector3.Lerp(bonusPosition, bonusExpGained.transform.parent.localPosition, .35f);

			// All timeline times are offsets from this 0.7 s start. The score lands at 1.4 s, the
			// high score at 1.6 s, raw experience at 1.9 s and bonus experience at 2.1 s.
			float offsetTime = .7f;

			_tweenSequence = DOTween.Sequence();
			_tweenSequence.InsertCallback(offsetTime, () => _sfxService.PlayClip(showScoreClip));
			_tweenSequence.Insert(offsetTime, backgroundTransform.DOScaleY(0, .3f).From().SetEase(Ease.OutBack));
			_tweenSequence.Insert(offsetTime + .1f, knobLeft.GetComponent<Image>().DOFade(0f, .1f).From());
			_tweenSequence.Insert(offsetTime + .1f, knobRight.GetComponent<Image>().DOFade(0f, .1f).From());
			_tweenSequence.Insert(offsetTime + .2f, knobLeft.DOLocalMoveX(knobLeft.localPosition.x + 50, .2f).From());
			_tweenSequence.Insert(offsetTime + .2f, knobRight.DOLocalMoveX(knobRight.localPosition.x - 50, .2f).From());
			
			// Each label is switched back on only when its drop-in begins, because Animate
			// disables all four first.
			_tweenSequence.InsertCallback(offsetTime + .3f, () => score.enabled = true);
			_tweenSequence.Insert(offsetTime + .3f, score.transform.DOScale(2, .4f).From());
			_tweenSequence.Insert(offsetTime + .3f, score.transform.DOLocalMoveY(-5000, .4f).From());

			_tweenSequence.InsertCallback(offsetTime + .7f, () => scoreParticleSystem.Play());
			_tweenSequence.InsertCallback(offsetTime + .7f, () => PlaySound());
			
			_tweenSequence.InsertCallback(offsetTime + .5f, () => highScore.enabled = true);
			_tweenSequence.Insert(offsetTime + .5f, highScore.DOScale(2, .4f).From());
			_tweenSequence.Insert(offsetTime + .5f, highScore.transform.DOLocalMoveY(-5000, .4f).From());
			
			_tweenSequence.InsertCallback(offsetTime + .9f, () => highScoreParticleSystem.Play());
			_tweenSequence.InsertCallback(offsetTime + .9f, () => PlaySound());

			// Fires at 2.25 s, after every label has landed.
			_tweenSequence.InsertCallback(offsetTime + 1.55f, CheckHighscore);

			_tweenSequence.InsertCallback(offsetTime + .8f, () => rawExpGained.enabled = true);
			_tweenSequence.Insert(offsetTime + .8f, rawExpGained.DOScale(2, .4f).From());
			_tweenSequence.Insert(offsetTime + .8f, rawExpGained.transform.DOLocalMoveY(-5000, .4f).From());

			_tweenSequence.InsertCallback(offsetTime + 1.2f, () => rawExpGainedParticleSystem.Play());
			_tweenSequence.InsertCallback(offsetTime + 1.2f, () => PlaySound());

			_tweenSequence.InsertCallback(offsetTime + 1f, () => bonusExpGained.enabled = true);
			_tweenSequence.Insert(offsetTime + 1f, bonusExpGained.DOScale(2, .4f).From());
			_tweenSequence.Insert(offsetTime + 1f, bonusExpGained.transform.DOLocalMoveY(-5000, .4f).From());
			
			_tweenSequence.InsertCallback(offsetTime + 1.4f, () =>
			{
				// Refresh deactivates the bonus label when there is no bonus, so this check keeps
				// its particles and sound from firing for a hidden label.
				if(bonusExpGained.gameObject.activeSelf) {
					bonusExpGainedParticleSystem.Play();
					PlaySound();
				}
			});

			// Kept paused and not auto-killed, so Animate can restart the same sequence on every
			// game over.
			_tweenSequence.Pause().SetAutoKill(false);

			// The punch runs twice with a 0.5 s delay, and its OnComplete restarts it, so the
			// pulse repeats until Refresh rewinds it.
			_highscoreTween = highScore.transform.parent.DOPunchScale(Vector3.one * .2f, .3f, 1).SetDelay(.5f).SetLoops(2, LoopType.Incremental).OnComplete(() => _highscoreTween.Restart(true)).Pause().SetAutoKill(false);
		}

		/// <summary>
		/// Auto-kill is off for both tweens, so they must be killed here.
		/// </summary>
		private void OnDestroy() {
			_tweenSequence.Kill();
			_highscoreTween.Kill();
		}

		void PlaySound() {
			_sfxService.PlayClip(sound);
		}

		/// <summary>
		/// Hides all four labels so that each one appears only when its callback in the timeline
		/// fires.
		/// </summary>
		public void Animate(float delay = 0) {
			score.enabled = false;
			highScore.enabled = false;
			rawExpGained.enabled = false;
			bonusExpGained.enabled = false;

			_tweenSequence.Restart(false, .6f);
		}

		void CheckHighscore() {
			if (_isHighScore) {
				_highscoreTween.Play();
			}
		}

		/// <summary>
		/// Rewinds the pulse from any earlier high score before deciding again.
		/// </summary>
		public void Refresh() {
			_highscoreTween.Rewind(true);

			int previousHighscore = _storageService.GetInt("tbs.meta.topLevel");

			string scoreLabel = _localization.GetLocalizedText("score_label");
			score.text = string.Format(scoreLabel, _contexts.core.playerEntity.level.value);

			string highscoreLabel = _localization.GetLocalizedText("highscore_label");
			// The run counts as a high score when the stored top level equals the current level,
			// compared after casting to int.
			_isHighScore = (previousHighscore == (int)_contexts.core.playerEntity.level.value);
			highScore.text = string.Format(highscoreLabel, Mathf.Max((int)_contexts.core.playerEntity.level.value, previousHighscore));

			// Total experience minus the bonus part. A round with 150 experience, 50 of it bonus,
			// shows "100 EXP".
			int baseRawEarnedExp = _contexts.meta.roundEntity.expGained.value - _contexts.meta.roundEntity.expGained.bonusValue;
			rawExpGained.text = string.Format("{0} EXP", baseRawEarnedExp);

			int bonusExp = _contexts.meta.roundEntity.expGained.bonusValue;
			// A bonus of zero hides the bonus label and moves the raw row to noBonusPos.
			rawExpGained.transform.parent.localPosition = bonusExp != 0 ? bonusPosition : noBonusPos;
			bonusExpGained.gameObject.SetActive(bonusExp != 0);

			string bonusExpLabel = "+" + _localization.GetLocalizedText("bonusExp_label");
			bonusExpGained.text = string.Format(bonusExpLabel, bonusExp);
		}		
	}
}
