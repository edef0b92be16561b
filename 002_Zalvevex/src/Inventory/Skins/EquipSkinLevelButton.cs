/*
 * A button for one skin level of the skin selected in a carousel. On each selection it fades the
 * button to half alpha when that level is not unlocked, and shows the equipped indicator when this
 * exact skin and level are equipped. A click either sends a skin change through SkinsService or
 * shows a localized warning. It registers itself as a skin view in the core context, so
 * ChangeSkinSystem calls ChangeSkin after each applied change and the indicator stays current.
 */
using Zalvevex.Common;
using Zalvevex.Player;
using Zalvevex.UI;
using Zalvevex.UI.Carousel;
using Zalvevex.UI.OverlayMessage;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.Inventory.Skins
{
    [RequireComponent(typeof(Button))]
    public class EquipSkinLevelButton : SwiperElementSelectedBehaviour<CarouselElement>, Player.ISkinView
    {
        public int skinLevel;
        public GameObject equippedIndicator;
        private PlayerSkin _skin;
        private Button _button;
        [Inject] private readonly SkinsService _skinService;
        [Inject] private readonly Contexts _contexts;
        [Inject] private readonly OverlayMessageManager _overlayMessageManager;
        [Inject] private readonly LocalizationService _localizationService;
        
        protected override void Awake()
        {
            base.Awake();
            _button = GetComponent<Button>();
            _button.onClick.AddListener(OnButtonClick);
            // Each button gets its own copy of the material, so changes to one button's material
            // do not reach the other buttons that share the original.
            _button.image.material = new Material(_button.image.material);          
            _contexts.core.CreateEntity().AddSkinView(this);
        }

        private void OnButtonClick()
        {
            if (HasRequiredLevel())
            {
                _skinService.ChangeSkin(_skin, skinLevel);
            }
            else
            {
                // The localized text is a format string; {0} is filled with the level this button
                // needs.
                _overlayMessageManager.ShowWarning(string.Format(_localizationService.GetLocalizedText("SKIN_LEVEL_TOO_LOW_TEXT"), skinLevel));
            }
        }

        protected override void Refresh(CarouselElement selected)
        {
            _skin = selected.DataCache as PlayerSkin;
            var color = _button.image.color;
            // Only alpha changes: 1 when the level is unlocked, 0.5 when it is not, and the RGB
            // values are kept.
            _button.image.color = new Color(color.r, color.g, color.b, HasRequiredLevel() ? 1 : 0.5f);
            
            var equippedSkin = _contexts.core.playerEntity.currentEquippedSkin;
            equippedIndicator.SetActive(equippedSkin.value == _skin && equippedSkin.level == skinLevel);
            
        }

        private bool HasRequiredLevel()
        {
            var unlockedLevel = _skinService.GetUnlockedSkinLevel(_skin);
            // For example, with 2 levels unlocked, buttons for levels 1 and 2 pass and a button
            // for level 3 fails.
            return unlockedLevel >= skinLevel;
        }

        public void ChangeSkin(PlayerSkin skin, int skinLevel)
        {
            // The arguments are not used; the state is read again from the skin service and the
            // player entity for the current carousel element.
            Refresh(swiper.currentlySelectedGameObject.GetComponent<CarouselElement>());
        }
    }
}
