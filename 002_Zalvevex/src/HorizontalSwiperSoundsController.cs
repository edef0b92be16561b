/*
 * Plays swipedSound through the injected SfxService each time the sibling HorizontalSwiper raises
 * SwiperMoved. It subscribes in Awake and never unsubscribes.
 */
using Zalvevex.Sound;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [RequireComponent(typeof(HorizontalSwiper))]
    public class HorizontalSwiperSoundsController : MonoBehaviour
    {
        public AudioClip swipedSound;

        [Inject] private readonly SfxService _sfxService;

        private void Awake()
        {
            GetComponent<HorizontalSwiper>().SwiperMoved.Add(PlaySound);
        }

        private void PlaySound()
        {
            _sfxService.PlayClip(swipedSound);
        }
    }
}
