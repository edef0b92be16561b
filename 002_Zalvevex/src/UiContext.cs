public sealed partial class UiContext : Entitas.Context<UiEntity> {

    public UiContext()
        : base(
            UiComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Ui",
                UiComponentsLookup.componentNames,
                UiComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity),
            () => new UiEntity()
        ) {
    }

    /// <summary>
    /// GetSingleEntity returns null when no entity has ShopTargetPanel and throws when more than
    /// one does, so the component is kept unique.
    /// </summary>
    public UiEntity shopTargetPanelEntity { get { return GetGroup(UiMatcher.ShopTargetPanel).GetSingleEntity(); } }
    /// <summary>
    /// Throws on a null entity when none exists; check hasShopTargetPanel first.
    /// </summary>
    public Zalvevex.Purchases.UI.ShopTargetPanelComponent shopTargetPanel { get { return shopTargetPanelEntity.shopTargetPanel; } }
    public bool hasShopTargetPanel { get { return shopTargetPanelEntity != null; } }

    public void RemoveShopTargetPanel() {
        shopTargetPanelEntity.Destroy();
    }

    public UiEntity showGachaWindowEntity { get { return GetGroup(UiMatcher.ShowGachaWindow).GetSingleEntity(); } }

    public bool isShowGachaWindow {
        get { return showGachaWindowEntity != null; }
        set {
            var entity = showGachaWindowEntity;
            // Acts only when the requested value differs from the current one: setting true twice
            // creates one entity, and setting false with none present does nothing.
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isShowGachaWindow = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }
}
