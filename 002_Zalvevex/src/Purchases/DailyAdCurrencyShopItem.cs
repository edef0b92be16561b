/*
 * Daily currency item that is either free once its timer runs out or paid for by watching a
 * rewarded ad. Each path has its own cooldown, kept as dates in the meta context. Pay tries the
 * free path first, then the ad path, and fails if neither is open.
 */
using System;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Purchases
{
    [CreateAssetMenu(menuName = "Purchases/Shop Items/Daily Ad Currency Shop Item")]
    public class DailyAdCurrencyShopItem : ShopItem
    {
        public string localizationKey;
        /// <summary>
        /// Seconds until the next free claim, added to the current unbiased time after a free
        /// claim.
        /// </summary>
        public float freeDelay;
        public bool adEnabled;
        /// <summary>
        /// Seconds of ad cooldown, started after a successful ad payment.
        /// </summary>
        public float adDelay;

        [Inject]
        private readonly IAdService _adService;

        public override void Receive()
        {
            item.Receive();
        }

        public override bool IsAvailable()
        {
            return IsFreeAvailable() || IsAdAvailable();
        }

        public bool IsAdAvailable()
        {
            // The ad cooldown that Pay starts must have run out as well.
            return adEnabled && _contexts.meta.isCoinsAdAvailable && _adService.IsAdReady(AdProvider.AdType.Rewarded);
        }

        public bool IsFreeAvailable()
        {
            // The free path is open once the remaining time is zero or negative.
            return _contexts.meta.timeLeftToFreeCoins.value <= 0;
        }

        public override string GetLocalizedName()
        {
            return _localizationService.GetLocalizedText(localizationKey);
        }

        public override string GetDescription()
        {
            return string.Empty;
        }

        public override void Pay(Action succesCallback, Action failedCallback)
        {
            // The free path takes precedence; for example, a freeDelay of 3600 pushes the next
            // free claim one hour ahead and also sets the ad date to the current time.
            if (IsFreeAvailable())
            {
                // The success callback grants the item (PurchasesService.OnPaymentSucceed).
                succesCallback?.Invoke();
                _contexts.meta.ReplaceFreeCoinsAvailableDate(UnbiasedTime.Instance.Now().AddSeconds(freeDelay));
                _contexts.meta.ReplaceCoinsAdAvailableDate(UnbiasedTime.Instance.Now());
                return;
            }

            // When neither path is open, the purchase fails and no dates change.
            if (!IsAdAvailable())
            {
                failedCallback?.Invoke();
                return;
            }

            // The ad cooldown starts only after the price reports a successful payment.
            price.TryToPay(() =>
            {
                succesCallback?.Invoke();
                _contexts.meta.ReplaceCoinsAdAvailableDate(UnbiasedTime.Instance.Now().AddSeconds(adDelay));
            }, failedCallback);
        }
    }
}
