/*
 * Supplies cached matchers over UiEntity, one per UI component, for selecting entities that hold
 * that component. On first read, each property builds an AllOf matcher for a single
 * UiComponentsLookup index and attaches the lookup's component names so the matcher describes
 * itself with names rather than bare numbers. It keeps the matcher in a static field and returns
 * that same object on every later read. The AllOf and AnyOf helpers at the end forward to Entitas
 * for combining several indices or matchers and store nothing.
 */
#pragma warning disable 1591
public sealed class UiMatcher {

    /// <summary>
    /// Stays null until BiomeUnlockedView is first read. After that it holds the matcher returned
    /// to every caller.
    /// </summary>
    static Entitas.IMatcher<UiEntity> _matcherBiomeUnlockedView;

    /// <summary>
    /// The null check lets construction happen on the first read. Later reads go straight to the
    /// return and get the same instance.
    /// </summary>
    public static Entitas.IMatcher<UiEntity> BiomeUnlockedView {
        get {
            if (_matcherBiomeUnlockedView == null) {
                // Entitas returns the interface type. The cast to Matcher<UiEntity> is what
                // exposes the settable componentNames field used on the next line.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.BiomeUnlockedView);
                // Component names only change how the matcher describes itself, for example in its
                // text form. Matching still compares component indices.
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherBiomeUnlockedView = matcher;
            }

            return _matcherBiomeUnlockedView;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherBiomeVisitedView;

    /// <summary>
    /// Matches entities holding BiomeVisitedView. Each matcher here tests only its own index, so an
    /// entity with both biome views satisfies this one and BiomeUnlockedView alike.
    /// </summary>
    public static Entitas.IMatcher<UiEntity> BiomeVisitedView {
        get {
            if (_matcherBiomeVisitedView == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.BiomeVisitedView);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherBiomeVisitedView = matcher;
            }

            return _matcherBiomeVisitedView;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherBonfireView;

    /// <summary>
    /// Selects entities carrying a bonfire view, built exactly like the matchers above and cached
    /// in _matcherBonfireView.
    /// </summary>
    public static Entitas.IMatcher<UiEntity> BonfireView {
        get {
            if (_matcherBonfireView == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.BonfireView);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherBonfireView = matcher;
            }

            return _matcherBonfireView;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherDailyOfferPanel;

    /// <summary>
    /// Matches entities with a DailyOfferPanel component, whatever panel object the component
    /// holds.
    /// </summary>
    public static Entitas.IMatcher<UiEntity> DailyOfferPanel {
        get {
            if (_matcherDailyOfferPanel == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.DailyOfferPanel);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherDailyOfferPanel = matcher;
            }

            return _matcherDailyOfferPanel;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherDistanceListener;

    /// <summary>
    /// Matches entities with a DistanceListener component. Since the component holds one listener,
    /// each matched entity contributes exactly one.
    /// </summary>
    public static Entitas.IMatcher<UiEntity> DistanceListener {
        get {
            if (_matcherDistanceListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.DistanceListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherDistanceListener = matcher;
            }

            return _matcherDistanceListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherGachaReadyView;

    /// <summary>
    /// Matches entities holding GachaReadyView, independent of GachaRewardView and the
    /// ShowGachaWindow flag.
    /// </summary>
    public static Entitas.IMatcher<UiEntity> GachaReadyView {
        get {
            if (_matcherGachaReadyView == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.GachaReadyView);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherGachaReadyView = matcher;
            }

            return _matcherGachaReadyView;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherGachaRewardView;

    /// <summary>
    /// Matches entities holding GachaRewardView. Use AllOf below to require this together with
    /// another gacha component.
    /// </summary>
    public static Entitas.IMatcher<UiEntity> GachaRewardView {
        get {
            if (_matcherGachaRewardView == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.GachaRewardView);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherGachaRewardView = matcher;
            }

            return _matcherGachaRewardView;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherInAppItemListener;

    /// <summary>
    /// Matches entities with an InAppItemListener component.
    /// </summary>
    public static Entitas.IMatcher<UiEntity> InAppItemListener {
        get {
            if (_matcherInAppItemListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.InAppItemListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherInAppItemListener = matcher;
            }

            return _matcherInAppItemListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherInitialOfferPopupOpen;

    /// <summary>
    /// Matches entities whose isInitialOfferPopupOpen flag is true. Setting the flag false removes
    /// the marker, so the entity stops matching.
    /// </summary>
    public static Entitas.IMatcher<UiEntity> InitialOfferPopupOpen {
        get {
            if (_matcherInitialOfferPopupOpen == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.InitialOfferPopupOpen);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherInitialOfferPopupOpen = matcher;
            }

            return _matcherInitialOfferPopupOpen;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherInitialOfferView;

    /// <summary>
    /// Matches entities holding InitialOfferView, regardless of whether the popup flag is set.
    /// </summary>
    public static Entitas.IMatcher<UiEntity> InitialOfferView {
        get {
            if (_matcherInitialOfferView == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.InitialOfferView);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherInitialOfferView = matcher;
            }

            return _matcherInitialOfferView;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherNeutralizeDamageView;

    /// <summary>
    /// Matches entities with a NeutralizeDamageView component, whatever IDamageNeutralizeView it
    /// holds.
    /// </summary>
    public static Entitas.IMatcher<UiEntity> NeutralizeDamageView {
        get {
            if (_matcherNeutralizeDamageView == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.NeutralizeDamageView);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherNeutralizeDamageView = matcher;
            }

            return _matcherNeutralizeDamageView;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherNotificationQuestion;

    /// <summary>
    /// Matches entities whose isNotificationQuestion flag is set, because the flag is represented
    /// by the presence of its marker component.
    /// </summary>
    public static Entitas.IMatcher<UiEntity> NotificationQuestion {
        get {
            if (_matcherNotificationQuestion == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.NotificationQuestion);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherNotificationQuestion = matcher;
            }

            return _matcherNotificationQuestion;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherReviveModalView;

    /// <summary>
    /// Matches entities holding ReviveModalView.
    /// </summary>
    public static Entitas.IMatcher<UiEntity> ReviveModalView {
        get {
            if (_matcherReviveModalView == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.ReviveModalView);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherReviveModalView = matcher;
            }

            return _matcherReviveModalView;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherShopTargetPanel;

    /// <summary>
    /// Matches entities whose ShopTargetPanel component holds a GameObject reference, even a null
    /// one, since only presence is tested.
    /// </summary>
    public static Entitas.IMatcher<UiEntity> ShopTargetPanel {
        get {
            if (_matcherShopTargetPanel == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.ShopTargetPanel);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherShopTargetPanel = matcher;
            }

            return _matcherShopTargetPanel;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherShopTargetPanelListener;

    /// <summary>
    /// An entity whose listener list was emptied with removeComponentWhenEmpty set to false still
    /// matches, because the component itself remains.
    /// </summary>
    public static Entitas.IMatcher<UiEntity> ShopTargetPanelListener {
        get {
            if (_matcherShopTargetPanelListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.ShopTargetPanelListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherShopTargetPanelListener = matcher;
            }

            return _matcherShopTargetPanelListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherShowGachaWindow;

    /// <summary>
    /// Matches entities whose isShowGachaWindow flag is true.
    /// </summary>
    public static Entitas.IMatcher<UiEntity> ShowGachaWindow {
        get {
            if (_matcherShowGachaWindow == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.ShowGachaWindow);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherShowGachaWindow = matcher;
            }

            return _matcherShowGachaWindow;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherShowGachaWindowListener;

    /// <summary>
    /// Matches entities with a ShowGachaWindowListener component, each holding one listener.
    /// </summary>
    public static Entitas.IMatcher<UiEntity> ShowGachaWindowListener {
        get {
            if (_matcherShowGachaWindowListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.ShowGachaWindowListener);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherShowGachaWindowListener = matcher;
            }

            return _matcherShowGachaWindowListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherSkinView;

    /// <summary>
    /// Matches entities holding SkinView. It is the last per-component matcher and is cached in the
    /// same way.
    /// </summary>
    public static Entitas.IMatcher<UiEntity> SkinView {
        get {
            if (_matcherSkinView == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(UiComponentsLookup.SkinView);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherSkinView = matcher;
            }

            return _matcherSkinView;
        }
    }

    /// <summary>
    /// Combines several indices. For example, AllOf(UiComponentsLookup.SkinView,
    /// UiComponentsLookup.ShowGachaWindow) matches only entities that have both. Nothing here
    /// caches the result or sets component names on it.
    /// </summary>
    public static Entitas.IAllOfMatcher<UiEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<UiEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines existing matchers, such as the cached properties above, into one that requires all
    /// of them.
    /// </summary>
    public static Entitas.IAllOfMatcher<UiEntity> AllOf(params Entitas.IMatcher<UiEntity>[] matchers) {
        return Entitas.Matcher<UiEntity>.AllOf(matchers);
    }

    /// <summary>
    /// AnyOf matches an entity that has at least one of the indices. With SkinView and BonfireView,
    /// an entity holding only BonfireView qualifies.
    /// </summary>
    public static Entitas.IAnyOfMatcher<UiEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<UiEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Same as the index overload, but takes matchers. The cached single-index properties above can
    /// be passed directly.
    /// </summary>
    public static Entitas.IAnyOfMatcher<UiEntity> AnyOf(params Entitas.IMatcher<UiEntity>[] matchers) {
        return Entitas.Matcher<UiEntity>.AnyOf(matchers);
    }
}
#pragma warning restore 1591
