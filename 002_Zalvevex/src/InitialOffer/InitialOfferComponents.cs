/*
 * Initial offer components: in Meta, the active shop item, a shown flag and an expiration time; in
 * Ui, a popup-open flag and a holder for the offer view.
 */
using System;
using Entitas;
using Zalvevex.Purchases;

namespace Zalvevex.InitialOffer
{
    [Meta]
    public class ActiveInitialOfferComponent : IComponent
    {
        public InitialOfferShopItem value;
    }

    [Meta]
    public class HasBeenShownComponent : IComponent
    {
        public bool value;
    }

    [Meta]
    public class InitialOfferExpirationTimeComponent : IComponent
    {
        public DateTime value;
    }

    [Ui]
    public class InitialOfferPopupOpenComponent : IComponent
    {
    }

    [Ui]
    public class InitialOfferViewComponent : IComponent
    {
        public IInitialOfferView instance;
    }

    public interface IInitialOfferView
    {
    }
}
