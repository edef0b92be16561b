/*
 * Lists the perks of the skin selected in a horizontal swiper. Perks are reloaded when the window
 * opens, from the swiper's current selection, and after each selection change. The list hides
 * itself when the skin has no perks, and the optional separator shows only when there are at least
 * two perks.
 */
using Zalvevex.Common.GUI;
using Zalvevex.Effect.Perk;
using UnityEngine;
using Zenject;

namespace Zalvevex.UI.Carousel
{
    public class PerksWindow : ScrolledList<PerkConfig, BasicPerkElement>
    {
        public HorizontalSwiper swiper;
        public Window window;
        public GameObject separator;
        [Inject] private readonly Inventory.Skins.SkinsService _skinService;

        protected override void Awake()
        {
            base.Awake();
            window.Opened.Add(DefaultSelected);
            swiper.GameObjectSelected.Add(ElementSelected);
        }

        void Refresh(PlayerSkin selected)
        {
            // SkinsService works out the perks for the skin, with no level passed in, unlike
            // PerksPanelBehaviour, which asks for the perks of a given level.
            var perks = _skinService.GetUnlockedSkinPerks(selected);
            var count = perks.Count;
            // Rows are cleared before the count is checked, so rows from the last skin never
            // remain when the new skin has no perks.
            CacheAndClearPanel();
            if (count > 0)
            {
                gameObject.SetActive(true);
                LoadView(perks);
            }else
            {
                gameObject.SetActive(false);
            }

            if (separator != null)
            {
                separator.SetActive(count>1);
            }
            
        }

        private void ElementSelected(GameObject go)
        {
            var selected = go.GetComponent<CarouselElement>();
            // Data that is not a PlayerSkin is passed on as null, and the result then depends on
            // GetUnlockedSkinPerks.
            Refresh(selected.DataCache as PlayerSkin);
        }

        private void DefaultSelected()
        {
            ElementSelected(swiper.GetCurrentlySelectedObject());
        }
    }
}
