/*
 * Gives UiEntity typed accessors for each UI component, so callers can read, test, add, replace
 * and remove components by name instead of by the integer indices in UiComponentsLookup.
 * Components that carry data all follow one pattern. The getter casts the stored component. Add
 * and Replace get an instance through CreateComponent, fill its single field and hand it to the
 * entity. Remove clears the slot. Components without data are exposed as a bool property that adds
 * or removes a marker. The ShopTargetPanelListener section also keeps a list of listeners on one
 * component and grows or shrinks it one listener at a time.
 */
using UnityEngine;
#pragma warning disable 1591
// component BiomeUnlockedView
public partial class UiEntity {

    /// <summary>
    /// Casts whatever is stored at the BiomeUnlockedView index. Check hasBiomeUnlockedView first,
    /// because the cast only yields a usable component when one is present.
    /// </summary>
    public Zalvevex.Board.BiomeUnlockedViewComponent biomeUnlockedView { get { return (Zalvevex.Board.BiomeUnlockedViewComponent)GetComponent(UiComponentsLookup.BiomeUnlockedView); } }
    public bool hasBiomeUnlockedView { get { return HasComponent(UiComponentsLookup.BiomeUnlockedView); } }

    /// <summary>
    /// Use Add only on an entity that lacks this component. Entitas rejects a second component at
    /// an occupied index, so call ReplaceBiomeUnlockedView when one may already be there.
    /// </summary>
    public void AddBiomeUnlockedView(Zalvevex.Board.IBiomeUnlockedView newInstance) {
        var index = UiComponentsLookup.BiomeUnlockedView;
        // CreateComponent hands back a pooled instance for this index when one exists and builds a
        // new one otherwise. That is why the field must always be assigned here instead of relying
        // on its default.
        var component = CreateComponent<Zalvevex.Board.BiomeUnlockedViewComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace works whether or not the component is present. Entitas reports it as a replacement,
    /// so reactive systems and listeners see the change even when the same view reference is passed
    /// again.
    /// </summary>
    public void ReplaceBiomeUnlockedView(Zalvevex.Board.IBiomeUnlockedView newInstance) {
        var index = UiComponentsLookup.BiomeUnlockedView;
        var component = CreateComponent<Zalvevex.Board.BiomeUnlockedViewComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// The component must be present. Entitas returns the removed instance to the pool for this
    /// index, and later CreateComponent calls reuse it.
    /// </summary>
    public void RemoveBiomeUnlockedView() {
        RemoveComponent(UiComponentsLookup.BiomeUnlockedView);
    }
}

// component BiomeVisitedView
public partial class UiEntity {

    /// <summary>
    /// Follows the same pattern as BiomeUnlockedView, but at the BiomeVisitedView index, holding
    /// one IBiomeVisitedView in the instance field.
    /// </summary>
    public Zalvevex.Board.BiomeVisitedViewComponent biomeVisitedView { get { return (Zalvevex.Board.BiomeVisitedViewComponent)GetComponent(UiComponentsLookup.BiomeVisitedView); } }
    public bool hasBiomeVisitedView { get { return HasComponent(UiComponentsLookup.BiomeVisitedView); } }

    /// <summary>
    /// Passing null stores null in instance. Nothing here checks the argument, so readers of
    /// biomeVisitedView.instance must allow for it.
    /// </summary>
    public void AddBiomeVisitedView(Zalvevex.Board.IBiomeVisitedView newInstance) {
        var index = UiComponentsLookup.BiomeVisitedView;
        var component = CreateComponent<Zalvevex.Board.BiomeVisitedViewComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceBiomeVisitedView(Zalvevex.Board.IBiomeVisitedView newInstance) {
        var index = UiComponentsLookup.BiomeVisitedView;
        var component = CreateComponent<Zalvevex.Board.BiomeVisitedViewComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// After removal, hasBiomeVisitedView reads false and the getter above should no longer be used
    /// on this entity.
    /// </summary>
    public void RemoveBiomeVisitedView() {
        RemoveComponent(UiComponentsLookup.BiomeVisitedView);
    }
}

// component BonfireView
public partial class UiEntity {

    /// <summary>
    /// Holds one IBonfireView. An entity can carry this alongside the biome views, because each
    /// lives at its own index.
    /// </summary>
    public Zalvevex.Board.BonfireViewComponent bonfireView { get { return (Zalvevex.Board.BonfireViewComponent)GetComponent(UiComponentsLookup.BonfireView); } }
    public bool hasBonfireView { get { return HasComponent(UiComponentsLookup.BonfireView); } }

    public void AddBonfireView(Zalvevex.Board.IBonfireView newInstance) {
        var index = UiComponentsLookup.BonfireView;
        var component = CreateComponent<Zalvevex.Board.BonfireViewComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swapping in a different bonfire view goes through Replace, so observers of this index are
    /// notified in both the first-add and swap cases.
    /// </summary>
    public void ReplaceBonfireView(Zalvevex.Board.IBonfireView newInstance) {
        var index = UiComponentsLookup.BonfireView;
        var component = CreateComponent<Zalvevex.Board.BonfireViewComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveBonfireView() {
        RemoveComponent(UiComponentsLookup.BonfireView);
    }
}

// component DailyOfferPanel
public partial class UiEntity {

    /// <summary>
    /// Although the component type lives in the DailyOffer namespace, it is stored on UiEntity like
    /// the other views and is reached through the same index lookup.
    /// </summary>
    public Zalvevex.DailyOffer.DailyOfferPanelComponent dailyOfferPanel { get { return (Zalvevex.DailyOffer.DailyOfferPanelComponent)GetComponent(UiComponentsLookup.DailyOfferPanel); } }
    public bool hasDailyOfferPanel { get { return HasComponent(UiComponentsLookup.DailyOfferPanel); } }

    /// <summary>
    /// Stores the panel reference in instance. The component holds nothing else, so all panel state
    /// stays on the IDailyOfferPanel object.
    /// </summary>
    public void AddDailyOfferPanel(Zalvevex.DailyOffer.IDailyOfferPanel newInstance) {
        var index = UiComponentsLookup.DailyOfferPanel;
        var component = CreateComponent<Zalvevex.DailyOffer.DailyOfferPanelComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceDailyOfferPanel(Zalvevex.DailyOffer.IDailyOfferPanel newInstance) {
        var index = UiComponentsLookup.DailyOfferPanel;
        var component = CreateComponent<Zalvevex.DailyOffer.DailyOfferPanelComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveDailyOfferPanel() {
        RemoveComponent(UiComponentsLookup.DailyOfferPanel);
    }
}

// component DistanceListener
public partial class UiEntity {

    /// <summary>
    /// Holds a single IDistanceListener, not a list. Installing a second listener through
    /// ReplaceDistanceListener drops the first, unlike the list kept by ShopTargetPanelListener
    /// below.
    /// </summary>
    public Zalvevex.Round.DistanceListenerComponent distanceListener { get { return (Zalvevex.Round.DistanceListenerComponent)GetComponent(UiComponentsLookup.DistanceListener); } }
    public bool hasDistanceListener { get { return HasComponent(UiComponentsLookup.DistanceListener); } }

    public void AddDistanceListener(Zalvevex.Round.IDistanceListener newInstance) {
        var index = UiComponentsLookup.DistanceListener;
        var component = CreateComponent<Zalvevex.Round.DistanceListenerComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceDistanceListener(Zalvevex.Round.IDistanceListener newInstance) {
        var index = UiComponentsLookup.DistanceListener;
        var component = CreateComponent<Zalvevex.Round.DistanceListenerComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveDistanceListener() {
        RemoveComponent(UiComponentsLookup.DistanceListener);
    }
}

// component GachaReadyView
public partial class UiEntity {

    /// <summary>
    /// Holds one IGachaReadyView. It is independent of the gacha reward view and the
    /// ShowGachaWindow flag, each of which has its own index.
    /// </summary>
    public Zalvevex.Gacha.GachaReadyViewComponent gachaReadyView { get { return (Zalvevex.Gacha.GachaReadyViewComponent)GetComponent(UiComponentsLookup.GachaReadyView); } }
    public bool hasGachaReadyView { get { return HasComponent(UiComponentsLookup.GachaReadyView); } }

    public void AddGachaReadyView(Zalvevex.Gacha.IGachaReadyView newInstance) {
        var index = UiComponentsLookup.GachaReadyView;
        var component = CreateComponent<Zalvevex.Gacha.GachaReadyViewComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceGachaReadyView(Zalvevex.Gacha.IGachaReadyView newInstance) {
        var index = UiComponentsLookup.GachaReadyView;
        var component = CreateComponent<Zalvevex.Gacha.GachaReadyViewComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveGachaReadyView() {
        RemoveComponent(UiComponentsLookup.GachaReadyView);
    }
}

// component GachaRewardView
public partial class UiEntity {

    public Zalvevex.Gacha.GachaRewardViewComponent gachaRewardView { get { return (Zalvevex.Gacha.GachaRewardViewComponent)GetComponent(UiComponentsLookup.GachaRewardView); } }
    public bool hasGachaRewardView { get { return HasComponent(UiComponentsLookup.GachaRewardView); } }

    /// <summary>
    /// Same add pattern, storing an IGachaRewardView. Calling it a second time on the same entity
    /// is rejected by Entitas, so repeat updates go through ReplaceGachaRewardView.
    /// </summary>
    public void AddGachaRewardView(Zalvevex.Gacha.IGachaRewardView newInstance) {
        var index = UiComponentsLookup.GachaRewardView;
        var component = CreateComponent<Zalvevex.Gacha.GachaRewardViewComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceGachaRewardView(Zalvevex.Gacha.IGachaRewardView newInstance) {
        var index = UiComponentsLookup.GachaRewardView;
        var component = CreateComponent<Zalvevex.Gacha.GachaRewardViewComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveGachaRewardView() {
        RemoveComponent(UiComponentsLookup.GachaRewardView);
    }
}

// component InAppItemListener
public partial class UiEntity {

    /// <summary>
    /// Holds a single IInAppItemListener in instance. One entity can therefore serve only one such
    /// listener at a time.
    /// </summary>
    public Zalvevex.Purchases.InAppItemListenerComponent inAppItemListener { get { return (Zalvevex.Purchases.InAppItemListenerComponent)GetComponent(UiComponentsLookup.InAppItemListener); } }
    public bool hasInAppItemListener { get { return HasComponent(UiComponentsLookup.InAppItemListener); } }

    public void AddInAppItemListener(Zalvevex.Purchases.IInAppItemListener newInstance) {
        var index = UiComponentsLookup.InAppItemListener;
        var component = CreateComponent<Zalvevex.Purchases.InAppItemListenerComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceInAppItemListener(Zalvevex.Purchases.IInAppItemListener newInstance) {
        var index = UiComponentsLookup.InAppItemListener;
        var component = CreateComponent<Zalvevex.Purchases.InAppItemListenerComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveInAppItemListener() {
        RemoveComponent(UiComponentsLookup.InAppItemListener);
    }
}

// component InitialOfferPopupOpen
public partial class UiEntity {

    /// <summary>
    /// Fallback marker used when this index's pool is empty. The component carries no data, so this
    /// one static object can mark the flag on any number of entities at once.
    /// </summary>
    static readonly Zalvevex.InitialOffer.InitialOfferPopupOpenComponent initialOfferPopupOpenComponent = new Zalvevex.InitialOffer.InitialOfferPopupOpenComponent();

    /// <summary>
    /// Reading reports whether the marker is present. Writing true adds it and writing false
    /// removes it.
    /// </summary>
    public bool isInitialOfferPopupOpen {
        get { return HasComponent(UiComponentsLookup.InitialOfferPopupOpen); }
        set {
            // This guard makes repeated writes harmless. Setting true on a flagged entity, or
            // false on an unflagged one, does nothing, instead of adding to an occupied slot or
            // removing from an empty one.
            if (value != isInitialOfferPopupOpen) {
                var index = UiComponentsLookup.InitialOfferPopupOpen;
                if (value) {
                    // Markers removed earlier sit in this pool. For example, after one entity
                    // clears the flag, its returned marker is popped by the next entity that sets
                    // it, and the static instance is used only when the pool is empty.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : initialOfferPopupOpenComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

// component InitialOfferView
public partial class UiEntity {

    /// <summary>
    /// Holds one IInitialOfferView. It is separate from the isInitialOfferPopupOpen flag, so an
    /// entity may have the view without the flag or the other way round.
    /// </summary>
    public Zalvevex.InitialOffer.InitialOfferViewComponent initialOfferView { get { return (Zalvevex.InitialOffer.InitialOfferViewComponent)GetComponent(UiComponentsLookup.InitialOfferView); } }
    public bool hasInitialOfferView { get { return HasComponent(UiComponentsLookup.InitialOfferView); } }

    public void AddInitialOfferView(Zalvevex.InitialOffer.IInitialOfferView newInstance) {
        var index = UiComponentsLookup.InitialOfferView;
        var component = CreateComponent<Zalvevex.InitialOffer.InitialOfferViewComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceInitialOfferView(Zalvevex.InitialOffer.IInitialOfferView newInstance) {
        var index = UiComponentsLookup.InitialOfferView;
        var component = CreateComponent<Zalvevex.InitialOffer.InitialOfferViewComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveInitialOfferView() {
        RemoveComponent(UiComponentsLookup.InitialOfferView);
    }
}

// component NeutralizeDamageView
public partial class UiEntity {

    public Zalvevex.Combat.NeutralizeDamageViewComponent neutralizeDamageView { get { return (Zalvevex.Combat.NeutralizeDamageViewComponent)GetComponent(UiComponentsLookup.NeutralizeDamageView); } }
    public bool hasNeutralizeDamageView { get { return HasComponent(UiComponentsLookup.NeutralizeDamageView); } }

    /// <summary>
    /// The parameter type is IDamageNeutralizeView while the component is
    /// NeutralizeDamageViewComponent. The value goes into the component's instance field.
    /// </summary>
    public void AddNeutralizeDamageView(Zalvevex.Combat.IDamageNeutralizeView newInstance) {
        var index = UiComponentsLookup.NeutralizeDamageView;
        var component = CreateComponent<Zalvevex.Combat.NeutralizeDamageViewComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceNeutralizeDamageView(Zalvevex.Combat.IDamageNeutralizeView newInstance) {
        var index = UiComponentsLookup.NeutralizeDamageView;
        var component = CreateComponent<Zalvevex.Combat.NeutralizeDamageViewComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveNeutralizeDamageView() {
        RemoveComponent(UiComponentsLookup.NeutralizeDamageView);
    }
}

// component NotificationQuestion
public partial class UiEntity {

    /// <summary>
    /// Fallback marker for the NotificationQuestion flag. Like the other markers, it is shared by
    /// every entity that sets the flag while the pool is empty.
    /// </summary>
    static readonly Zalvevex.NotificationQuestionComponent notificationQuestionComponent = new Zalvevex.NotificationQuestionComponent();

    public bool isNotificationQuestion {
        get { return HasComponent(UiComponentsLookup.NotificationQuestion); }
        set {
            // Skips work when the requested state already holds, so setting the flag twice neither
            // throws nor fires a second add.
            if (value != isNotificationQuestion) {
                var index = UiComponentsLookup.NotificationQuestion;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : notificationQuestionComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

// component ReviveModalView
public partial class UiEntity {

    /// <summary>
    /// The getter exposes the component, whose data lives in its view field rather than instance.
    /// </summary>
    public Zalvevex.Revive.ReviveModalViewComponent reviveModalView { get { return (Zalvevex.Revive.ReviveModalViewComponent)GetComponent(UiComponentsLookup.ReviveModalView); } }
    public bool hasReviveModalView { get { return HasComponent(UiComponentsLookup.ReviveModalView); } }

    /// <summary>
    /// Unlike most sections here, this takes the concrete ReviveModalView type rather than an
    /// interface and stores it in the view field.
    /// </summary>
    public void AddReviveModalView(Zalvevex.Revive.ReviveModalView newView) {
        var index = UiComponentsLookup.ReviveModalView;
        var component = CreateComponent<Zalvevex.Revive.ReviveModalViewComponent>(index);
        component.view = newView;
        AddComponent(index, component);
    }

    public void ReplaceReviveModalView(Zalvevex.Revive.ReviveModalView newView) {
        var index = UiComponentsLookup.ReviveModalView;
        var component = CreateComponent<Zalvevex.Revive.ReviveModalViewComponent>(index);
        component.view = newView;
        ReplaceComponent(index, component);
    }

    public void RemoveReviveModalView() {
        RemoveComponent(UiComponentsLookup.ReviveModalView);
    }
}

// component ShopTargetPanel
public partial class UiEntity {

    public Zalvevex.Purchases.UI.ShopTargetPanelComponent shopTargetPanel { get { return (Zalvevex.Purchases.UI.ShopTargetPanelComponent)GetComponent(UiComponentsLookup.ShopTargetPanel); } }
    public bool hasShopTargetPanel { get { return HasComponent(UiComponentsLookup.ShopTargetPanel); } }

    /// <summary>
    /// Stores a UnityEngine.GameObject in the go field. The component holds the scene object itself
    /// rather than a view interface.
    /// </summary>
    public void AddShopTargetPanel(UnityEngine.GameObject newGo) {
        var index = UiComponentsLookup.ShopTargetPanel;
        var component = CreateComponent<Zalvevex.Purchases.UI.ShopTargetPanelComponent>(index);
        component.go = newGo;
        AddComponent(index, component);
    }

    public void ReplaceShopTargetPanel(UnityEngine.GameObject newGo) {
        var index = UiComponentsLookup.ShopTargetPanel;
        var component = CreateComponent<Zalvevex.Purchases.UI.ShopTargetPanelComponent>(index);
        component.go = newGo;
        ReplaceComponent(index, component);
    }

    public void RemoveShopTargetPanel() {
        RemoveComponent(UiComponentsLookup.ShopTargetPanel);
    }
}

// component ShopTargetPanelListener
public partial class UiEntity {

    public ShopTargetPanelListenerComponent shopTargetPanelListener { get { return (ShopTargetPanelListenerComponent)GetComponent(UiComponentsLookup.ShopTargetPanelListener); } }
    public bool hasShopTargetPanelListener { get { return HasComponent(UiComponentsLookup.ShopTargetPanelListener); } }

    /// <summary>
    /// Stores the given list object itself in value. Later changes made through the caller's
    /// reference therefore show up in the component without any Replace call or event.
    /// </summary>
    public void AddShopTargetPanelListener(System.Collections.Generic.List<IShopTargetPanelListener> newValue) {
        var index = UiComponentsLookup.ShopTargetPanelListener;
        var component = CreateComponent<ShopTargetPanelListenerComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceShopTargetPanelListener(System.Collections.Generic.List<IShopTargetPanelListener> newValue) {
        var index = UiComponentsLookup.ShopTargetPanelListener;
        var component = CreateComponent<ShopTargetPanelListenerComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveShopTargetPanelListener() {
        RemoveComponent(UiComponentsLookup.ShopTargetPanelListener);
    }

    /// <summary>
    /// Appends one listener. It reuses the existing list when the component is present, or starts a
    /// new one, then calls Replace so observers are notified even though the list object may be the
    /// same. List.Add does not check for duplicates, so adding a listener twice keeps two entries.
    /// </summary>
    public void AddShopTargetPanelListener(IShopTargetPanelListener value) {
        var listeners = hasShopTargetPanelListener
            ? shopTargetPanelListener.value
            : new System.Collections.Generic.List<IShopTargetPanelListener>();
        listeners.Add(value);
        ReplaceShopTargetPanelListener(listeners);
    }

    /// <summary>
    /// The component must be present, since value is read directly. List.Remove drops only the
    /// first matching entry and ignores a listener that is not in the list. Example: with [a, b],
    /// removing a leaves [b] and replaces the component. Removing b then empties the list and
    /// removes the component, or keeps it with an empty list when removeComponentWhenEmpty is
    /// false.
    /// </summary>
    public void RemoveShopTargetPanelListener(IShopTargetPanelListener value, bool removeComponentWhenEmpty = true) {
        var listeners = shopTargetPanelListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveShopTargetPanelListener();
        } else {
            // This branch also runs when removal left the list empty but the caller asked to keep
            // the component, so observers still get a replacement for the emptied list.
            ReplaceShopTargetPanelListener(listeners);
        }
    }
}

// component ShowGachaWindow
public partial class UiEntity {

    /// <summary>
    /// Fallback marker for the ShowGachaWindow flag, used when no pooled instance remains.
    /// </summary>
    static readonly Zalvevex.Gacha.Ui.ShowGachaWindowComponent showGachaWindowComponent = new Zalvevex.Gacha.Ui.ShowGachaWindowComponent();

    public bool isShowGachaWindow {
        get { return HasComponent(UiComponentsLookup.ShowGachaWindow); }
        set {
            // Writing the value the entity already has is a no-op, so toggling code may assign the
            // flag freely.
            if (value != isShowGachaWindow) {
                var index = UiComponentsLookup.ShowGachaWindow;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : showGachaWindowComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

// component ShowGachaWindowListener
public partial class UiEntity {

    /// <summary>
    /// Holds one IShowGachaWindowListener in the listener field. It is a single slot, not a list.
    /// </summary>
    public Zalvevex.Gacha.Ui.ShowGachaWindowListenerComponent showGachaWindowListener { get { return (Zalvevex.Gacha.Ui.ShowGachaWindowListenerComponent)GetComponent(UiComponentsLookup.ShowGachaWindowListener); } }
    public bool hasShowGachaWindowListener { get { return HasComponent(UiComponentsLookup.ShowGachaWindowListener); } }

    public void AddShowGachaWindowListener(Zalvevex.Gacha.Ui.IShowGachaWindowListener newListener) {
        var index = UiComponentsLookup.ShowGachaWindowListener;
        var component = CreateComponent<Zalvevex.Gacha.Ui.ShowGachaWindowListenerComponent>(index);
        component.listener = newListener;
        AddComponent(index, component);
    }

    /// <summary>
    /// Installing a new listener replaces the previous one on this entity, because only one fits in
    /// the component.
    /// </summary>
    public void ReplaceShowGachaWindowListener(Zalvevex.Gacha.Ui.IShowGachaWindowListener newListener) {
        var index = UiComponentsLookup.ShowGachaWindowListener;
        var component = CreateComponent<Zalvevex.Gacha.Ui.ShowGachaWindowListenerComponent>(index);
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveShowGachaWindowListener() {
        RemoveComponent(UiComponentsLookup.ShowGachaWindowListener);
    }
}

// component SkinView
public partial class UiEntity {

    public Zalvevex.Inventory.Skins.SkinViewComponent skinView { get { return (Zalvevex.Inventory.Skins.SkinViewComponent)GetComponent(UiComponentsLookup.SkinView); } }
    public bool hasSkinView { get { return HasComponent(UiComponentsLookup.SkinView); } }

    /// <summary>
    /// Stores one ISkinView in instance.
    /// </summary>
    public void AddSkinView(Zalvevex.Inventory.Skins.ISkinView newInstance) {
        var index = UiComponentsLookup.SkinView;
        var component = CreateComponent<Zalvevex.Inventory.Skins.SkinViewComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceSkinView(Zalvevex.Inventory.Skins.ISkinView newInstance) {
        var index = UiComponentsLookup.SkinView;
        var component = CreateComponent<Zalvevex.Inventory.Skins.SkinViewComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing the skin view leaves the entity's other UI components in place. Each Remove call
    /// affects only its own index.
    /// </summary>
    public void RemoveSkinView() {
        RemoveComponent(UiComponentsLookup.SkinView);
    }
}
#pragma warning restore 1591
