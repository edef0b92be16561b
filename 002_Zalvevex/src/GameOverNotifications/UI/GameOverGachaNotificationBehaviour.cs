/*
 * Points the player to the gacha window once their coins cover the gacha item's price. The collect
 * button only raises the UI context's show flag.
 */
using Zalvevex.Gacha;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.GameOverNotifications.UI
{
    public class GameOverGachaNotificationBehaviour : GameOverNotificationBehaviour
    {
        public Button collectButton;

        [Inject] private GachaConfig _gachaConfig;

        protected override void Awake()
        {
            base.Awake();

            collectButton.onClick.AddListener(OnCollectClick);
        }

        private void OnCollectClick()
        {
            _contexts.ui.isShowGachaWindow = true;
        }

        public override bool IsAvailable()
        {
            // An equal amount is enough: 100 coins against a price of 100 makes it available.
            return (int)_contexts.meta.currency.value >= _gachaConfig.gachaShopItem.price.value;
        }
    }
}
