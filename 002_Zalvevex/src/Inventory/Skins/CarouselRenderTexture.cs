/*
 * Puts the swiper's render texture into the RawImage on this object once, at Start, so the
 * carousel is shown through this UI image.
 */
using Zalvevex.Board;
using Zalvevex.UI.Carousel;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.Inventory.Skins
{
    
    [RequireComponent(typeof(RawImage))]
    public class CarouselRenderTexture : MonoBehaviour
    {
        public HorizontalSwiper swiper;

        private RawImage _image;

        void Start()
        {
            _image = GetComponent<RawImage>();
            // This is assigned once only; a render texture that the swiper replaces later is not
            // picked up here.
            _image.texture = swiper.SwiperRenderTexture;
            
        }
    }
}
