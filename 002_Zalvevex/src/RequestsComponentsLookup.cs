/// <summary>
/// Entitas lookup for the Requests context: the attribute that places a component in this context,
/// a fixed index for each component, and two parallel arrays with each index's name and type. The
/// indices, names and types line up by position, and TotalComponents sizes each entity's component
/// array. Adding or removing a component therefore means changing all four together.
/// </summary>
public sealed class RequestsAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {
    public RequestsAttribute()
        : base("Requests") {
    }
}

/// <summary>
/// Each constant is the slot of one component in a Requests entity; the slots run from 0 to 19 with
/// no gaps.
/// </summary>
public static class RequestsComponentsLookup {

    public const int ChangeStartingBiomeRequest = 0;
    public const int RebuildBoardRequest = 1;
    public const int PrewarmAssetsRequest = 2;
    /// <summary>
    /// The shared DestroyComponent also belongs to the Tiles context, where it has its own index
    /// (21); 3 holds only within this context.
    /// </summary>
    public const int Destroy = 3;
    public const int ExpBonusRequest = 4;
    public const int ImmortalityRequest = 5;
    public const int LootCoinChanceRequest = 6;
    public const int LevelModifierRequest = 7;
    public const int VelocityModifierRequest = 8;
    public const int GachaDrawRequested = 9;
    public const int DirectionChangeQueue = 10;
    public const int GamepadInput = 11;
    public const int TapInput = 12;
    public const int LevelUp = 13;
    public const int ChangeSkinRequest = 14;
    public const int EquipSkinRequest = 15;
    public const int ExtraLifesRequest = 16;
    public const int IncreaseSkinExperienceRequest = 17;
    public const int InvincibilityRequest = 18;
    public const int UnlockSkinRequest = 19;

    /// <summary>
    /// Must equal the number of indices above and the length of both arrays: 20, for slots 0 to 19.
    /// </summary>
    public const int TotalComponents = 20;

    /// <summary>
    /// Names in index order for the ContextInfo; componentNames[3] is "Destroy", matching Destroy =
    /// 3.
    /// </summary>
    public static readonly string[] componentNames = {
        "ChangeStartingBiomeRequest",
        "RebuildBoardRequest",
        "PrewarmAssetsRequest",
        "Destroy",
        "ExpBonusRequest",
        "ImmortalityRequest",
        "LootCoinChanceRequest",
        "LevelModifierRequest",
        "VelocityModifierRequest",
        "GachaDrawRequested",
        "DirectionChangeQueue",
        "GamepadInput",
        "TapInput",
        "LevelUp",
        "ChangeSkinRequest",
        "EquipSkinRequest",
        "ExtraLifesRequest",
        "IncreaseSkinExperienceRequest",
        "InvincibilityRequest",
        "UnlockSkinRequest"
    };

    /// <summary>
    /// Types in the same order, so componentTypes[9] is GachaDrawRequestedComponent for
    /// GachaDrawRequested = 9. The types come from board, effect, gacha, input and skin namespaces,
    /// yet all of them live in this one context.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(Zalvevex.Board.ChangeStartingBiomeRequestComponent),
        typeof(Zalvevex.Board.RebuildBoardRequestComponent),
        typeof(Zalvevex.Common.PrewarmAssets.PrewarmAssetsRequestComponent),
        typeof(Zalvevex.DestroyComponent),
        typeof(Zalvevex.Effect.ExpBonus.ExpBonusRequestComponent),
        typeof(Zalvevex.Effect.Immortality.ImmortalityRequestComponent),
        typeof(Zalvevex.Effect.LootCoin.LootCoinChanceRequestComponent),
        typeof(Zalvevex.Effect.VelocityModifier.LevelModifierRequestComponent),
        typeof(Zalvevex.Effect.VelocityModifier.VelocityModifierRequestComponent),
        typeof(Zalvevex.Gacha.GachaDrawRequestedComponent),
        typeof(Zalvevex.GameInput.DirectionChangeQueueComponent),
        typeof(Zalvevex.GameInput.GamepadInputComponent),
        typeof(Zalvevex.GameInput.TapInputComponent),
        typeof(Zalvevex.Inventory.MetaLevel.LevelUpComponent),
        typeof(Zalvevex.Inventory.Skins.ChangeSkinRequestComponent),
        typeof(Zalvevex.Inventory.Skins.EquipSkinRequestComponent),
        typeof(Zalvevex.Inventory.Skins.ExtraLifesRequestComponent),
        typeof(Zalvevex.Inventory.Skins.IncreaseSkinExperienceRequestComponent),
        typeof(Zalvevex.Inventory.Skins.InvincibilityRequestComponent),
        typeof(Zalvevex.Inventory.Skins.UnlockSkinRequestComponent)
    };
}
