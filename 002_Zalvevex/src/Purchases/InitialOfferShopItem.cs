/*
 * Shop item for an initial offer that grants its item, takes its name from a localization key and
 * has an empty description.
 */
using Zalvevex.Inventory;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Zalvevex.Purchases
{
    [CreateAssetMenu(menuName = "Purchases/Shop Items/Bundle Shop Item")]
    public class InitialOfferShopItem : ShopItem
    {
        public string localizationKey;
        public float durationMinutes;
        public int roundsFinishedRequired;
        public float discount;

        private string _initialOfferRoundsFinishedRequiredKey = "initialOfferRoundsFinishedRequired";

        public override void Receive()
        {
            item.Receive();
        }
        
        public override bool IsAvailable()
        {
            // Available once finished rounds reach the remote setting, which falls back to the
            // serialized roundsFinishedRequired. Example: with no remote value and 3 required, 2
            // rounds give false and 3 give true.
            return _contexts.meta.roundsFinished.value >= RemoteSettings.GetInt(_initialOfferRoundsFinishedRequiredKey, roundsFinishedRequired);
        }

        public override string GetLocalizedName()
        {
            return _localizationService.GetLocalizedText(localizationKey);
        }
        
        public override string GetDescription()
        {
            return string.Empty;
        }
    }
}
