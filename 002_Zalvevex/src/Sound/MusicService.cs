using UnityEngine;

namespace Zalvevex.Sound
{
    /// <summary>
    /// Fades its music source out, and back in to the volume it started with. The fade runs on
    /// unscaled time, as the level-up panel that asks for it plays while the game may be paused.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class MusicService : MonoBehaviour
    {
        public float fadeDuration = 1f;

        private AudioSource _source;
        private float _volume;
        private float _targetVolume;

        private void Awake()
        {
            _source = GetComponent<AudioSource>();
            _volume = _targetVolume = _source.volume;
        }

        public void FadeOutMusic()
        {
            _targetVolume = 0f;
        }

        public void FadeInMusic()
        {
            _targetVolume = _volume;
        }

        private void Update()
        {
            var step = fadeDuration > 0f ? _volume * Time.unscaledDeltaTime / fadeDuration : _volume;
            _source.volume = Mathf.MoveTowards(_source.volume, _targetVolume, step);
        }
    }
}
