/*
 * Callback interfaces for UI that follows ad and free-coin availability, the shop item sets and
 * in-app store readiness. PermanentShopItemsPanelBehaviour implements the permanent-items one and
 * calls it itself once in Awake with the current group.
 */
namespace Zalvevex.Purchases
{
    public interface ICoinsAdAvailableListener
    {
        void OnCoinsAdAvailableChanged(bool isAvailable);
    }

    public interface IFreeCoinsAvailableListener
    {
        void OnFreeCoinsAvailableChanged(bool isAvailable);
    }

    public interface ICurrencyShopItemsListener
    {
        void OnCurrencyShopItemsChanged(MetaEntity[] currencyShopItemsEntites);
    }

    public interface IPermanentShopItemsListener
    {
        void OnPermanentShopItemsChanged(MetaEntity[] permanentShopItemsEntities);
    }

    public interface IInAppItemListener
    {
        void RefreshOnInAppStoreReady();
    }
}
