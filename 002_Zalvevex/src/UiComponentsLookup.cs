/// <summary>
/// Defines the Ui context attribute and the index table Entitas uses for that context. Each
/// component has a fixed index, and componentNames and componentTypes list names and types in that
/// same order, so position i in both arrays describes the component whose constant is i.
/// TotalComponents sizes each UiEntity's component array, so it must stay one more than the highest
/// index.
/// </summary>
public sealed class UiAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {
    /// <summary>
    /// Passes the context name "Ui" to the base, the same name UiContext gives its ContextInfo.
    /// </summary>
    public UiAttribute()
        : base("Ui") {
    }
}

public static class UiComponentsLookup {

    public const int ShopTargetPanelListener = 0;
    public const int BiomeUnlockedView = 1;
    public const int BiomeVisitedView = 2;
    public const int BonfireView = 3;
    public const int NeutralizeDamageView = 4;
    public const int DailyOfferPanel = 5;
    public const int GachaReadyView = 6;
    public const int GachaRewardView = 7;
    public const int ShowGachaWindow = 8;
    public const int ShowGachaWindowListener = 9;
    public const int InitialOfferPopupOpen = 10;
    public const int InitialOfferView = 11;
    public const int SkinView = 12;
    public const int NotificationQuestion = 13;
    public const int InAppItemListener = 14;
    public const int ShopTargetPanel = 15;
    public const int ReviveModalView = 16;
    public const int DistanceListener = 17;

    /// <summary>
    /// Equals the count of constants above, 0 through 17, and the length of both arrays; adding a
    /// component means updating all of them together.
    /// </summary>
    public const int TotalComponents = 18;

    public static readonly string[] componentNames = {
        "ShopTargetPanelListener",
        "BiomeUnlockedView",
        "BiomeVisitedView",
        "BonfireView",
        "NeutralizeDamageView",
        "DailyOfferPanel",
        "GachaReadyView",
        "GachaRewardView",
        "ShowGachaWindow",
        "ShowGachaWindowListener",
        "InitialOfferPopupOpen",
        "InitialOfferView",
        "SkinView",
        "NotificationQuestion",
        "InAppItemListener",
        "ShopTargetPanel",
        "ReviveModalView",
        "DistanceListener"
    };

    /// <summary>
    /// ShopTargetPanelListenerComponent is written without a namespace because this file has no
    /// usings or namespace, so it lives in the global one.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(ShopTargetPanelListenerComponent),
        typeof(Zalvevex.Board.BiomeUnlockedViewComponent),
        typeof(Zalvevex.Board.BiomeVisitedViewComponent),
        typeof(Zalvevex.Board.BonfireViewComponent),
        typeof(Zalvevex.Combat.NeutralizeDamageViewComponent),
        typeof(Zalvevex.DailyOffer.DailyOfferPanelComponent),
        typeof(Zalvevex.Gacha.GachaReadyViewComponent),
        typeof(Zalvevex.Gacha.GachaRewardViewComponent),
        typeof(Zalvevex.Gacha.Ui.ShowGachaWindowComponent),
        typeof(Zalvevex.Gacha.Ui.ShowGachaWindowListenerComponent),
        typeof(Zalvevex.InitialOffer.InitialOfferPopupOpenComponent),
        typeof(Zalvevex.InitialOffer.InitialOfferViewComponent),
        typeof(Zalvevex.Inventory.Skins.SkinViewComponent),
        typeof(Zalvevex.NotificationQuestionComponent),
        typeof(Zalvevex.Purchases.InAppItemListenerComponent),
        typeof(Zalvevex.Purchases.UI.ShopTargetPanelComponent),
        typeof(Zalvevex.Revive.ReviveModalViewComponent),
        typeof(Zalvevex.Round.DistanceListenerComponent)
    };
}
