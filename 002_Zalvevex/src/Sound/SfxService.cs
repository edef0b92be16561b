using UnityEngine;

namespace Zalvevex.Sound
{
    /// <summary>
    /// Plays one-shot effects on its AudioSource. Muting the source switches the effects off.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class SfxService : MonoBehaviour
    {
        private AudioSource _source;

        public bool IsEnabled
        {
            get { return !_source.mute; }
        }

        private void Awake()
        {
            _source = GetComponent<AudioSource>();
        }

        public void PlayClip(AudioClip clip)
        {
            if (clip != null && IsEnabled)
                _source.PlayOneShot(clip);
        }
    }
}
