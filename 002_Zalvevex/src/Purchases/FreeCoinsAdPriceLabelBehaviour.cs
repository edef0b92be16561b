/*
 * Draws the price label of the daily ad coins item as either the localized claim text or an ad
 * sprite. It listens for changes in free coins availability, coins ad availability and rewarded ad
 * readiness. Each notification redraws the label from the current state rather than from the value
 * passed in.
 */
using TMPro;
using UnityEngine;
using Zenject;
using Zalvevex.Common;
using Zalvevex.Purchases;

namespace Zalvevex.Purchases
{
    public class FreeCoinsAdPriceLabelBehaviour : MonoBehaviour, IFreeCoinsAvailableListener, ICoinsAdAvailableListener, IRewardedAdReadyListener
    {
        private TextMeshProUGUI _text;
        [Inject] private readonly Contexts _contexts;
        [Inject] private readonly LocalizationService _localizationService;
        [Inject] private readonly IAdService _adService;
        private DailyAdCurrencyShopItem _shopItem;
        private MetaEntity[] _listenerEntities;

        private void Awake()
        {
            _text = GetComponent<TextMeshProUGUI>();
            // One entity per listener kind, each created in Awake and destroyed in OnDestroy.
            _listenerEntities = new[] { _contexts.meta.CreateEntity(), _contexts.meta.CreateEntity(), _contexts.meta.CreateEntity() };
            _listenerEntities[0].AddFreeCoinsAvailableListener(this);
            _listenerEntities[1].AddCoinsAdAvailableListener(this);
            _listenerEntities[2].AddRewardedAdReadyListener(this);
        }

        private void OnDestroy()
        {
            foreach (var entity in _listenerEntities)
            {
                entity.Destroy();
            }
        }

        private void Start()
        {
            // The shop item is found on a parent ShopItemReference. If it is not a
            // DailyAdCurrencyShopItem, the cast leaves it null and the label is not drawn.
            _shopItem = GetComponentInParent<ShopItemReference>().shopItem as DailyAdCurrencyShopItem;
            RefreshText();
        }

        private void RefreshText()
        {
            // A change heard before Start has no shop item yet; Start draws the label.
            if (_shopItem == null) return;

            // The claim text wins when free coins are ready or the item offers no ad.
            if (_contexts.meta.isFreeCoinsAvailable || !_shopItem.IsAdAvailable())
            {
                _text.SetText(_localizationService.GetLocalizedText("TEXT_CLAIM"));
                return;
            }
            
            // The ad sprite needs the cooldown to be over and a rewarded ad loaded. Example: when
            // the cooldown is over but no ad is loaded, the claim text stays until
            // OnRewardedAdReady redraws the label.
            if (_contexts.meta.isCoinsAdAvailable && _adService.IsAdReady(AdProvider.AdType.Rewarded))
            {
                _text.SetText("<sprite name=ad>");
            }
            else
            {
                _text.SetText(_localizationService.GetLocalizedText("TEXT_CLAIM"));
            }
        }

        public void OnFreeCoinsAvailableChanged(bool isAvailable)
        {
            RefreshText();
        }

        public void OnCoinsAdAvailableChanged(bool isAvailable)
        {
            RefreshText();
        }

        public void OnRewardedAdReady(bool isReady)
        {
            RefreshText();
        }
    }
}
