/*
 * Keeps the day's offered shop items as a unique meta component, and lets ui entities hold a panel
 * that is told about new offer lists.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Zalvevex.Purchases;

namespace Zalvevex.DailyOffer
{
    [Meta, Unique]
    public class CurrentDailyOfferComponent : IComponent
    {
        public List<ShopItem> offers;
    }

    [Ui]
    public class DailyOfferPanelComponent : IComponent
    {
        public IDailyOfferPanel instance;
    }

    public interface IDailyOfferPanel
    {
        void DailyOffersChanged(List<ShopItem> newOffers);
    }
}
