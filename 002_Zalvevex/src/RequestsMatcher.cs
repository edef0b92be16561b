/*
 * Builds and caches Entitas matchers that select request entities by a single component index from
 * RequestsComponentsLookup. Each static property creates its matcher on first read, tags it with
 * the lookup's component names and keeps it in a static field, so later reads return that same
 * instance. The AllOf and AnyOf helpers combine indices or existing matchers for queries that span
 * more than one component. No matcher is built until its property is first read.
 */
using UnityEngine;
using Zalvevex;
using Zalvevex.Board;
using Zalvevex.Common.PrewarmAssets;
using Zalvevex.Effect.ExpBonus;
using Zalvevex.Effect.Immortality;
using Zalvevex.Effect.LootCoin;
using Zalvevex.Effect.VelocityModifier;
using Zalvevex.GameInput;
using Zalvevex.Gacha;
using Zalvevex.Inventory.MetaLevel;
using Zalvevex.Inventory.Skins;
/// <summary>
/// Holds no instance state. All members are static, and each single-component matcher is built at
/// most once in a single-threaded run.
/// </summary>
public sealed class RequestsMatcher {
    /// <summary>
    /// Cache fields, one per component property below. Each stays null until its property is first
    /// read.
    /// </summary>
    static Entitas.IMatcher<RequestsEntity> _matcherChangeSkinRequest;
    static Entitas.IMatcher<RequestsEntity> _matcherChangeStartingBiomeRequest;
    static Entitas.IMatcher<RequestsEntity> _matcherDestroy;
    static Entitas.IMatcher<RequestsEntity> _matcherDirectionChangeQueue;
    static Entitas.IMatcher<RequestsEntity> _matcherEquipSkinRequest;
    static Entitas.IMatcher<RequestsEntity> _matcherExpBonusRequest;
    static Entitas.IMatcher<RequestsEntity> _matcherExtraLifesRequest;
    static Entitas.IMatcher<RequestsEntity> _matcherGachaDrawRequested;
    static Entitas.IMatcher<RequestsEntity> _matcherGamepadInput;
    static Entitas.IMatcher<RequestsEntity> _matcherImmortalityRequest;
    static Entitas.IMatcher<RequestsEntity> _matcherIncreaseSkinExperienceRequest;
    static Entitas.IMatcher<RequestsEntity> _matcherInvincibilityRequest;
    static Entitas.IMatcher<RequestsEntity> _matcherLevelModifierRequest;
    static Entitas.IMatcher<RequestsEntity> _matcherLevelUp;
    static Entitas.IMatcher<RequestsEntity> _matcherLootCoinChanceRequest;
    static Entitas.IMatcher<RequestsEntity> _matcherPrewarmAssetsRequest;
    static Entitas.IMatcher<RequestsEntity> _matcherRebuildBoardRequest;
    static Entitas.IMatcher<RequestsEntity> _matcherTapInput;
    static Entitas.IMatcher<RequestsEntity> _matcherUnlockSkinRequest;
    static Entitas.IMatcher<RequestsEntity> _matcherVelocityModifierRequest;

    /// <summary>
    /// Lazily built matcher for entities that have ChangeSkinRequest. The cast is needed because
    /// AllOf returns an interface, while componentNames is set on the concrete Matcher class.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> ChangeSkinRequest {
        get {
            // Builds the matcher only on first use. Every later read skips this block and returns
            // the cached instance.
            if (_matcherChangeSkinRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.ChangeSkinRequest);
                // Attaching the lookup's name table lets the matcher print component names instead
                // of bare indices when it is turned into text.
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherChangeSkinRequest = matcher;
            }

            // Returns the same object on every call, so code that compares or caches by matcher
            // receives one consistent instance.
            return _matcherChangeSkinRequest;
        }
    }

    /// <summary>
    /// Same lazy pattern, for ChangeStartingBiomeRequest.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> ChangeStartingBiomeRequest {
        get {
            if (_matcherChangeStartingBiomeRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.ChangeStartingBiomeRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherChangeStartingBiomeRequest = matcher;
            }

            return _matcherChangeStartingBiomeRequest;
        }
    }

    /// <summary>
    /// Selects entities flagged by flagDestroy. Presence of the marker component is enough to
    /// match.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> Destroy {
        get {
            if (_matcherDestroy == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.Destroy);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherDestroy = matcher;
            }

            return _matcherDestroy;
        }
    }

    /// <summary>
    /// Matches entities holding a DirectionChangeQueue, whatever the list contents are, including
    /// an empty list.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> DirectionChangeQueue {
        get {
            if (_matcherDirectionChangeQueue == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.DirectionChangeQueue);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherDirectionChangeQueue = matcher;
            }

            return _matcherDirectionChangeQueue;
        }
    }

    /// <summary>
    /// Same lazy pattern, for EquipSkinRequest.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> EquipSkinRequest {
        get {
            if (_matcherEquipSkinRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.EquipSkinRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherEquipSkinRequest = matcher;
            }

            return _matcherEquipSkinRequest;
        }
    }

    /// <summary>
    /// Same lazy pattern, for ExpBonusRequest.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> ExpBonusRequest {
        get {
            if (_matcherExpBonusRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.ExpBonusRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherExpBonusRequest = matcher;
            }

            return _matcherExpBonusRequest;
        }
    }

    /// <summary>
    /// Same lazy pattern, for ExtraLifesRequest. Matching looks only at the component's presence,
    /// not at its amount or target.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> ExtraLifesRequest {
        get {
            if (_matcherExtraLifesRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.ExtraLifesRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherExtraLifesRequest = matcher;
            }

            return _matcherExtraLifesRequest;
        }
    }

    /// <summary>
    /// Matches entities where isGachaDrawRequested is true.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> GachaDrawRequested {
        get {
            if (_matcherGachaDrawRequested == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.GachaDrawRequested);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherGachaDrawRequested = matcher;
            }

            return _matcherGachaDrawRequested;
        }
    }

    /// <summary>
    /// Same lazy pattern, for GamepadInput.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> GamepadInput {
        get {
            if (_matcherGamepadInput == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.GamepadInput);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherGamepadInput = matcher;
            }

            return _matcherGamepadInput;
        }
    }

    /// <summary>
    /// Same lazy pattern, for ImmortalityRequest.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> ImmortalityRequest {
        get {
            if (_matcherImmortalityRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.ImmortalityRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherImmortalityRequest = matcher;
            }

            return _matcherImmortalityRequest;
        }
    }

    /// <summary>
    /// Same lazy pattern, for IncreaseSkinExperienceRequest.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> IncreaseSkinExperienceRequest {
        get {
            if (_matcherIncreaseSkinExperienceRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.IncreaseSkinExperienceRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherIncreaseSkinExperienceRequest = matcher;
            }

            return _matcherIncreaseSkinExperienceRequest;
        }
    }

    /// <summary>
    /// Same lazy pattern, for InvincibilityRequest.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> InvincibilityRequest {
        get {
            if (_matcherInvincibilityRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.InvincibilityRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherInvincibilityRequest = matcher;
            }

            return _matcherInvincibilityRequest;
        }
    }

    /// <summary>
    /// Same lazy pattern, for LevelModifierRequest.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> LevelModifierRequest {
        get {
            if (_matcherLevelModifierRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.LevelModifierRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherLevelModifierRequest = matcher;
            }

            return _matcherLevelModifierRequest;
        }
    }

    /// <summary>
    /// Matches entities where isLevelUp is true.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> LevelUp {
        get {
            if (_matcherLevelUp == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.LevelUp);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherLevelUp = matcher;
            }

            return _matcherLevelUp;
        }
    }

    /// <summary>
    /// Same lazy pattern, for LootCoinChanceRequest.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> LootCoinChanceRequest {
        get {
            if (_matcherLootCoinChanceRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.LootCoinChanceRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherLootCoinChanceRequest = matcher;
            }

            return _matcherLootCoinChanceRequest;
        }
    }

    /// <summary>
    /// Matches entities where isPrewarmAssetsRequest is true.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> PrewarmAssetsRequest {
        get {
            if (_matcherPrewarmAssetsRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.PrewarmAssetsRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherPrewarmAssetsRequest = matcher;
            }

            return _matcherPrewarmAssetsRequest;
        }
    }

    /// <summary>
    /// Matches entities where isRebuildBoardRequest is true.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> RebuildBoardRequest {
        get {
            if (_matcherRebuildBoardRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.RebuildBoardRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherRebuildBoardRequest = matcher;
            }

            return _matcherRebuildBoardRequest;
        }
    }

    /// <summary>
    /// Matches entities where isTapInput is true.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> TapInput {
        get {
            if (_matcherTapInput == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.TapInput);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherTapInput = matcher;
            }

            return _matcherTapInput;
        }
    }

    /// <summary>
    /// Same lazy pattern, for UnlockSkinRequest.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> UnlockSkinRequest {
        get {
            if (_matcherUnlockSkinRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.UnlockSkinRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherUnlockSkinRequest = matcher;
            }

            return _matcherUnlockSkinRequest;
        }
    }

    /// <summary>
    /// Same lazy pattern, for VelocityModifierRequest.
    /// </summary>
    public static Entitas.IMatcher<RequestsEntity> VelocityModifierRequest {
        get {
            if (_matcherVelocityModifierRequest == null) {
                var matcher = (Entitas.Matcher<RequestsEntity>)Entitas.Matcher<RequestsEntity>.AllOf(RequestsComponentsLookup.VelocityModifierRequest);
                matcher.componentNames = RequestsComponentsLookup.componentNames;
                _matcherVelocityModifierRequest = matcher;
            }

            return _matcherVelocityModifierRequest;
        }
    }

    /// <summary>
    /// Builds a new, uncached matcher requiring every given index. For example,
    /// AllOf(RequestsComponentsLookup.TapInput, RequestsComponentsLookup.Destroy) matches only
    /// entities carrying both components. Unlike the properties above, it does not set
    /// componentNames.
    /// </summary>
    public static Entitas.IAllOfMatcher<RequestsEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<RequestsEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines existing matchers, such as the cached properties above, into one that requires all
    /// of their components.
    /// </summary>
    public static Entitas.IAllOfMatcher<RequestsEntity> AllOf(params Entitas.IMatcher<RequestsEntity>[] matchers) {
        return Entitas.Matcher<RequestsEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Builds a new matcher that accepts an entity holding at least one of the given indices.
    /// </summary>
    public static Entitas.IAnyOfMatcher<RequestsEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<RequestsEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Combines existing matchers so that an entity matching any one of them is accepted.
    /// </summary>
    public static Entitas.IAnyOfMatcher<RequestsEntity> AnyOf(params Entitas.IMatcher<RequestsEntity>[] matchers) {
        return Entitas.Matcher<RequestsEntity>.AnyOf(matchers);
    }
}
