using System.Linq;
using Zalvevex.Common.GUI;
using UnityEngine;
using Zenject;

namespace Zalvevex.UI.Carousel
{
    /// <summary>
    /// Fills the skins window's swiper with every skin in SkinConfig order, and centres it on the
    /// equipped skin each time the window opens. It fills it on the first activation, so the
    /// first opening already finds the elements.
    /// </summary>
    [RequireComponent(typeof(Window))]
    public class SkinsCarouselBehaviour : MonoBehaviour
    {
        public HorizontalSwiper swiper;

        [Inject] private readonly SkinConfig _skinConfig;
        [Inject] private readonly Contexts _contexts;

        private void Awake()
        {
            swiper.PopulateContainer(_skinConfig.skins.Cast<ScriptableObject>().ToList());
            GetComponent<Window>().Opened.Add(Opened);
        }

        private void Opened()
        {
            var equippedSkin = _contexts.core.playerEntity.currentEquippedSkin.value;
            foreach (var skinObject in swiper.GetAllObjects())
            {
                if (skinObject.GetComponent<CarouselElement>().DataCache == equippedSkin)
                {
                    swiper.CenterSwiperOnObject(skinObject, true);
                    return;
                }
            }
        }
    }
}
