/*
 * Loops a DOTween animation on this Graphic's transform to draw attention to it. The animation is
 * either a punch-scale played back and forth, or a jump in place followed by a pause. The sequence
 * is built once in Awake from the inspector values, so changing the mode or its parameters
 * afterwards has no effect. On plays the sequence and Off stops it. SetUpdate(true) runs it on
 * unscaled time, so it keeps moving while Time.timeScale is zero.
 */
using DG.Tweening;
using Zalvevex.Sound;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
    [RequireComponent(typeof(Graphic))]
    public class AttentionButton: MonoBehaviour
    {
        private Graphic _graphic;

        private Sequence _sequence;

        public AnimationType HowShouldAnimate = AnimationType.Punch;
        public enum AnimationType { Punch, Jump }

        public AudioClip Sound;
        [Inject] public SfxService _sfxService;


        [Header("Puch mode options")]
        public float punchSize = 0.1f;

        public float punchDuration = 0.5f;
        public int punchVibrato = 5;
        public float punchElasticity = 0.2f;
        
        [Header("Jump mode options")]
        public float jumpPower = 10;

        public int numJumps = 3;
        public float jumpDuration = 1.5f;
        public float interval = 3f;
        
        private void Awake()
        {
            _graphic = GetComponent<Graphic>();

            TweenSetup();
        }

        private void TweenSetup()
        {
            switch (HowShouldAnimate)
            {
                case AnimationType.Punch:
                    // Yoyo loops with a count of -1 play each punch forward and then backward,
                    // endlessly.
                    _sequence = DOTween.Sequence()
                        .Append(_graphic.transform.DOPunchScale(new Vector3(punchSize, punchSize, punchSize), punchDuration,
                            punchVibrato, punchElasticity))
                        .SetUpdate(true)
                        .SetLoops(-1, LoopType.Yoyo);
                    break;

                case AnimationType.Jump:
                    // The jump target is the object's own local position, so it bounces in place.
                    // With the defaults, three jumps take 1.5 s and are followed by a 3 s rest, a
                    // 4.5 s cycle.
                    _sequence = DOTween.Sequence()
                        .Append(_graphic.transform.DOLocalJump(transform.localPosition, jumpPower, numJumps, jumpDuration))
                        .AppendInterval(interval)
                        .SetUpdate(true)
                        .SetLoops(-1);
                    break;
            }
        }

        public void On()
        {
            _sequence.Play();
        }

        public void Off()
        {
            // Rewinding after the pause puts the scale or position back where the tween started,
            // instead of leaving it frozen mid-motion.
            _sequence.Pause().Rewind();
        }

        private void PlaySound()
        {
            _sfxService.PlayClip(Sound);
        }
    }
}
