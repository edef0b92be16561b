/*
 * Gives one kind of entity typed accessors for a fixed set of component slots, each addressed by
 * an index from RequestsComponentsLookup. Components that carry values get a getter, a has-check
 * and Add, Replace and Remove methods; these fill a pooled instance and hand it to the base
 * Entitas entity. Marker components, which take no values here, get a boolean property instead,
 * and its setter adds or removes the component. Callers should check the matching has-property
 * before reading a component, and should call Add only when that slot is empty.
 */
using System.Collections.Generic;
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
/// Only the base Entitas entity stores components. This class adds no storage of its own; each
/// member turns a slot index into a typed call on that entity.
/// </summary>
public sealed class RequestsEntity : Entitas.Entity, IDestroyEntity {
    /// <summary>
    /// Shared fallback instances for the marker properties. Their setters assign no fields, so one
    /// static instance can stand in on every entity whenever the pool for that index is empty.
    /// </summary>
    static readonly Zalvevex.DestroyComponent destroyComponent = new Zalvevex.DestroyComponent();

    static readonly Zalvevex.Gacha.GachaDrawRequestedComponent gachaDrawRequestedComponent = new Zalvevex.Gacha.GachaDrawRequestedComponent();

    static readonly Zalvevex.Inventory.MetaLevel.LevelUpComponent levelUpComponent = new Zalvevex.Inventory.MetaLevel.LevelUpComponent();

    static readonly Zalvevex.Common.PrewarmAssets.PrewarmAssetsRequestComponent prewarmAssetsRequestComponent = new Zalvevex.Common.PrewarmAssets.PrewarmAssetsRequestComponent();

    static readonly Zalvevex.Board.RebuildBoardRequestComponent rebuildBoardRequestComponent = new Zalvevex.Board.RebuildBoardRequestComponent();

    static readonly Zalvevex.GameInput.TapInputComponent tapInputComponent = new Zalvevex.GameInput.TapInputComponent();

    /// <summary>
    /// Casts whatever sits in the slot to the concrete type. Check hasChangeSkinRequest first,
    /// because the base lookup gives no default value for an absent component.
    /// </summary>
    public Zalvevex.Inventory.Skins.ChangeSkinRequestComponent changeSkinRequest { get { return (Zalvevex.Inventory.Skins.ChangeSkinRequestComponent)GetComponent(RequestsComponentsLookup.ChangeSkinRequest); } }

    public bool hasChangeSkinRequest { get { return HasComponent(RequestsComponentsLookup.ChangeSkinRequest); } }

    /// <summary>
    /// Uses the Entitas add rule: if the slot is already filled, the base AddComponent fails rather
    /// than overwriting it. Use ReplaceChangeSkinRequest when a request may already be present.
    /// </summary>
    public void AddChangeSkinRequest(Zalvevex.PlayerSkin newSkin, int newLevel) {
        var index = RequestsComponentsLookup.ChangeSkinRequest;
        // CreateComponent may hand back a recycled instance from the pool for this index. Both
        // fields are therefore assigned below, so values left over from an earlier use do not leak
        // into this request.
        var component = CreateComponent<Zalvevex.Inventory.Skins.ChangeSkinRequestComponent>(index);
        component.skin = newSkin;
        component.level = newLevel;
        AddComponent(index, component);
    }

    /// <summary>
    /// Fills a fresh or pooled instance and calls ReplaceComponent. Entitas adds the component when
    /// the slot is empty and swaps it in when it is filled, so this works in either state and
    /// raises a replace notification for matching groups.
    /// </summary>
    public void ReplaceChangeSkinRequest(Zalvevex.PlayerSkin newSkin, int newLevel) {
        var index = RequestsComponentsLookup.ChangeSkinRequest;
        var component = CreateComponent<Zalvevex.Inventory.Skins.ChangeSkinRequestComponent>(index);
        component.skin = newSkin;
        component.level = newLevel;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas expects the component to be present here; call hasChangeSkinRequest first if unsure.
    /// The removed instance goes back to the pool for this index, where a later Add may reuse it.
    /// </summary>
    public void RemoveChangeSkinRequest() {
        RemoveComponent(RequestsComponentsLookup.ChangeSkinRequest);
    }

    public Zalvevex.Board.ChangeStartingBiomeRequestComponent changeStartingBiomeRequest { get { return (Zalvevex.Board.ChangeStartingBiomeRequestComponent)GetComponent(RequestsComponentsLookup.ChangeStartingBiomeRequest); } }

    public bool hasChangeStartingBiomeRequest { get { return HasComponent(RequestsComponentsLookup.ChangeStartingBiomeRequest); } }

    /// <summary>
    /// Same add rule as the other Add methods: it fails if the slot already holds a component.
    /// </summary>
    public void AddChangeStartingBiomeRequest(Zalvevex.Board.Biome newValue) {
        var index = RequestsComponentsLookup.ChangeStartingBiomeRequest;
        var component = CreateComponent<Zalvevex.Board.ChangeStartingBiomeRequestComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the current biome request, or adds one if none is present.
    /// </summary>
    public void ReplaceChangeStartingBiomeRequest(Zalvevex.Board.Biome newValue) {
        var index = RequestsComponentsLookup.ChangeStartingBiomeRequest;
        var component = CreateComponent<Zalvevex.Board.ChangeStartingBiomeRequestComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveChangeStartingBiomeRequest() {
        RemoveComponent(RequestsComponentsLookup.ChangeStartingBiomeRequest);
    }

    /// <summary>
    /// Marker stored as presence alone: true means the Destroy component is in its slot. Reading it
    /// is a plain HasComponent check.
    /// </summary>
    public bool flagDestroy {
        get { return HasComponent(RequestsComponentsLookup.Destroy); }
        set {
            // Returns early when the state does not change. Setting true twice would otherwise
            // call AddComponent on a filled slot, and setting false twice would call
            // RemoveComponent on an empty one.
            if (value != flagDestroy) {
                var index = RequestsComponentsLookup.Destroy;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Reuses a pooled instance when one exists. For example, with two instances
                    // pooled, one is popped and the pool drops to one; with none pooled, the
                    // shared static destroyComponent is added instead.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyComponent;

                    AddComponent(index, component);
                } else {
                    // Removing the marker returns its instance to the pool for this index, so a
                    // later true can pop it again.
                    RemoveComponent(index);
                }
            }
        }
    }

    public Zalvevex.GameInput.DirectionChangeQueueComponent directionChangeQueue { get { return (Zalvevex.GameInput.DirectionChangeQueueComponent)GetComponent(RequestsComponentsLookup.DirectionChangeQueue); } }

    public bool hasDirectionChangeQueue { get { return HasComponent(RequestsComponentsLookup.DirectionChangeQueue); } }

    /// <summary>
    /// Stores the caller's LinkedList reference as it is. LinkedList is a reference type, so
    /// changes the caller makes to that list afterwards are seen through
    /// directionChangeQueue.value.
    /// </summary>
    public void AddDirectionChangeQueue(System.Collections.Generic.LinkedList<UnityEngine.Vector3> newValue) {
        var index = RequestsComponentsLookup.DirectionChangeQueue;
        var component = CreateComponent<Zalvevex.GameInput.DirectionChangeQueueComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in the given list reference. The previous component instance is handled by Entitas
    /// replace semantics.
    /// </summary>
    public void ReplaceDirectionChangeQueue(System.Collections.Generic.LinkedList<UnityEngine.Vector3> newValue) {
        var index = RequestsComponentsLookup.DirectionChangeQueue;
        var component = CreateComponent<Zalvevex.GameInput.DirectionChangeQueueComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDirectionChangeQueue() {
        RemoveComponent(RequestsComponentsLookup.DirectionChangeQueue);
    }

    public Zalvevex.Inventory.Skins.EquipSkinRequestComponent equipSkinRequest { get { return (Zalvevex.Inventory.Skins.EquipSkinRequestComponent)GetComponent(RequestsComponentsLookup.EquipSkinRequest); } }

    public bool hasEquipSkinRequest { get { return HasComponent(RequestsComponentsLookup.EquipSkinRequest); } }

    /// <summary>
    /// Records which PlayerSkin to equip. It fails if an equip request is already attached.
    /// </summary>
    public void AddEquipSkinRequest(Zalvevex.PlayerSkin newValue) {
        var index = RequestsComponentsLookup.EquipSkinRequest;
        var component = CreateComponent<Zalvevex.Inventory.Skins.EquipSkinRequestComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites any pending equip request with the new skin, or adds one if none is pending.
    /// </summary>
    public void ReplaceEquipSkinRequest(Zalvevex.PlayerSkin newValue) {
        var index = RequestsComponentsLookup.EquipSkinRequest;
        var component = CreateComponent<Zalvevex.Inventory.Skins.EquipSkinRequestComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEquipSkinRequest() {
        RemoveComponent(RequestsComponentsLookup.EquipSkinRequest);
    }

    public Zalvevex.Effect.ExpBonus.ExpBonusRequestComponent expBonusRequest { get { return (Zalvevex.Effect.ExpBonus.ExpBonusRequestComponent)GetComponent(RequestsComponentsLookup.ExpBonusRequest); } }

    public bool hasExpBonusRequest { get { return HasComponent(RequestsComponentsLookup.ExpBonusRequest); } }

    /// <summary>
    /// The float passes through unchanged; no range is checked here.
    /// </summary>
    public void AddExpBonusRequest(float newValue) {
        var index = RequestsComponentsLookup.ExpBonusRequest;
        var component = CreateComponent<Zalvevex.Effect.ExpBonus.ExpBonusRequestComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces or adds the bonus value on this single request slot.
    /// </summary>
    public void ReplaceExpBonusRequest(float newValue) {
        var index = RequestsComponentsLookup.ExpBonusRequest;
        var component = CreateComponent<Zalvevex.Effect.ExpBonus.ExpBonusRequestComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveExpBonusRequest() {
        RemoveComponent(RequestsComponentsLookup.ExpBonusRequest);
    }

    public Zalvevex.Inventory.Skins.ExtraLifesRequestComponent extraLifesRequest { get { return (Zalvevex.Inventory.Skins.ExtraLifesRequestComponent)GetComponent(RequestsComponentsLookup.ExtraLifesRequest); } }

    public bool hasExtraLifesRequest { get { return HasComponent(RequestsComponentsLookup.ExtraLifesRequest); } }

    /// <summary>
    /// Keeps a reference to the target CoreEntity alongside the amount. Neither value is validated
    /// here, so a zero or negative amount, or a null target, is stored as given.
    /// </summary>
    public void AddExtraLifesRequest(int newAmount, CoreEntity newTarget) {
        var index = RequestsComponentsLookup.ExtraLifesRequest;
        var component = CreateComponent<Zalvevex.Inventory.Skins.ExtraLifesRequestComponent>(index);
        component.amount = newAmount;
        component.target = newTarget;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces both amount and target together; a previous request's target reference is not kept.
    /// </summary>
    public void ReplaceExtraLifesRequest(int newAmount, CoreEntity newTarget) {
        var index = RequestsComponentsLookup.ExtraLifesRequest;
        var component = CreateComponent<Zalvevex.Inventory.Skins.ExtraLifesRequestComponent>(index);
        component.amount = newAmount;
        component.target = newTarget;
        ReplaceComponent(index, component);
    }

    public void RemoveExtraLifesRequest() {
        RemoveComponent(RequestsComponentsLookup.ExtraLifesRequest);
    }

    /// <summary>
    /// Same marker pattern as flagDestroy. The change guard keeps repeated sets from adding or
    /// removing twice, and an empty pool falls back to the shared gachaDrawRequestedComponent.
    /// </summary>
    public bool isGachaDrawRequested {
        get { return HasComponent(RequestsComponentsLookup.GachaDrawRequested); }
        set {
            if (value != isGachaDrawRequested) {
                var index = RequestsComponentsLookup.GachaDrawRequested;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // With the pool empty, every entity that sets this flag shares the one static
                    // instance.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : gachaDrawRequestedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public Zalvevex.GameInput.GamepadInputComponent gamepadInput { get { return (Zalvevex.GameInput.GamepadInputComponent)GetComponent(RequestsComponentsLookup.GamepadInput); } }

    public bool hasGamepadInput { get { return HasComponent(RequestsComponentsLookup.GamepadInput); } }

    /// <summary>
    /// Stores the pressed GamepadButton on a pooled instance. Like the other Add methods, it fails
    /// if a GamepadInput component is already attached.
    /// </summary>
    public void AddGamepadInput(Zalvevex.GamepadButton newButton) {
        var index = RequestsComponentsLookup.GamepadInput;
        var component = CreateComponent<Zalvevex.GameInput.GamepadInputComponent>(index);
        component.button = newButton;
        AddComponent(index, component);
    }

    public Zalvevex.Effect.Immortality.ImmortalityRequestComponent immortalityRequest { get { return (Zalvevex.Effect.Immortality.ImmortalityRequestComponent)GetComponent(RequestsComponentsLookup.ImmortalityRequest); } }

    public bool hasImmortalityRequest { get { return HasComponent(RequestsComponentsLookup.ImmortalityRequest); } }

    /// <summary>
    /// The duration float is stored as given; zero or negative values are not rejected here.
    /// </summary>
    public void AddImmortalityRequest(float newDuration) {
        var index = RequestsComponentsLookup.ImmortalityRequest;
        var component = CreateComponent<Zalvevex.Effect.Immortality.ImmortalityRequestComponent>(index);
        component.duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces an existing immortality request, or adds one if the slot is empty.
    /// </summary>
    public void ReplaceImmortalityRequest(float newDuration) {
        var index = RequestsComponentsLookup.ImmortalityRequest;
        var component = CreateComponent<Zalvevex.Effect.Immortality.ImmortalityRequestComponent>(index);
        component.duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveImmortalityRequest() {
        RemoveComponent(RequestsComponentsLookup.ImmortalityRequest);
    }

    public Zalvevex.Inventory.Skins.IncreaseSkinExperienceRequestComponent increaseSkinExperienceRequest { get { return (Zalvevex.Inventory.Skins.IncreaseSkinExperienceRequestComponent)GetComponent(RequestsComponentsLookup.IncreaseSkinExperienceRequest); } }

    public bool hasIncreaseSkinExperienceRequest { get { return HasComponent(RequestsComponentsLookup.IncreaseSkinExperienceRequest); } }

    /// <summary>
    /// Pairs a skin with an experience amount in one component, so both values always travel
    /// together in a single request.
    /// </summary>
    public void AddIncreaseSkinExperienceRequest(Zalvevex.PlayerSkin newSkin, int newAmount) {
        var index = RequestsComponentsLookup.IncreaseSkinExperienceRequest;
        var component = CreateComponent<Zalvevex.Inventory.Skins.IncreaseSkinExperienceRequestComponent>(index);
        component.skin = newSkin;
        component.amount = newAmount;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites both skin and amount. An earlier pending amount is replaced, not added to.
    /// </summary>
    public void ReplaceIncreaseSkinExperienceRequest(Zalvevex.PlayerSkin newSkin, int newAmount) {
        var index = RequestsComponentsLookup.IncreaseSkinExperienceRequest;
        var component = CreateComponent<Zalvevex.Inventory.Skins.IncreaseSkinExperienceRequestComponent>(index);
        component.skin = newSkin;
        component.amount = newAmount;
        ReplaceComponent(index, component);
    }

    public void RemoveIncreaseSkinExperienceRequest() {
        RemoveComponent(RequestsComponentsLookup.IncreaseSkinExperienceRequest);
    }

    public Zalvevex.Inventory.Skins.InvincibilityRequestComponent invincibilityRequest { get { return (Zalvevex.Inventory.Skins.InvincibilityRequestComponent)GetComponent(RequestsComponentsLookup.InvincibilityRequest); } }

    public bool hasInvincibilityRequest { get { return HasComponent(RequestsComponentsLookup.InvincibilityRequest); } }

    /// <summary>
    /// Stores the duration unchanged, using the same add-only rule as the other Add methods.
    /// </summary>
    public void AddInvincibilityRequest(float newDuration) {
        var index = RequestsComponentsLookup.InvincibilityRequest;
        var component = CreateComponent<Zalvevex.Inventory.Skins.InvincibilityRequestComponent>(index);
        component.duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces or adds the invincibility duration.
    /// </summary>
    public void ReplaceInvincibilityRequest(float newDuration) {
        var index = RequestsComponentsLookup.InvincibilityRequest;
        var component = CreateComponent<Zalvevex.Inventory.Skins.InvincibilityRequestComponent>(index);
        component.duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveInvincibilityRequest() {
        RemoveComponent(RequestsComponentsLookup.InvincibilityRequest);
    }

    public Zalvevex.Effect.VelocityModifier.LevelModifierRequestComponent levelModifierRequest { get { return (Zalvevex.Effect.VelocityModifier.LevelModifierRequestComponent)GetComponent(RequestsComponentsLookup.LevelModifierRequest); } }

    public bool hasLevelModifierRequest { get { return HasComponent(RequestsComponentsLookup.LevelModifierRequest); } }

    /// <summary>
    /// The int amount is stored as given, with no bounds check here.
    /// </summary>
    public void AddLevelModifierRequest(int newAmount) {
        var index = RequestsComponentsLookup.LevelModifierRequest;
        var component = CreateComponent<Zalvevex.Effect.VelocityModifier.LevelModifierRequestComponent>(index);
        component.amount = newAmount;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the previous amount instead of accumulating it.
    /// </summary>
    public void ReplaceLevelModifierRequest(int newAmount) {
        var index = RequestsComponentsLookup.LevelModifierRequest;
        var component = CreateComponent<Zalvevex.Effect.VelocityModifier.LevelModifierRequestComponent>(index);
        component.amount = newAmount;
        ReplaceComponent(index, component);
    }

    public void RemoveLevelModifierRequest() {
        RemoveComponent(RequestsComponentsLookup.LevelModifierRequest);
    }

    /// <summary>
    /// Marker set or cleared through the same guarded add and remove as flagDestroy. An empty pool
    /// falls back to levelUpComponent.
    /// </summary>
    public bool isLevelUp {
        get { return HasComponent(RequestsComponentsLookup.LevelUp); }
        set {
            if (value != isLevelUp) {
                var index = RequestsComponentsLookup.LevelUp;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : levelUpComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public Zalvevex.Effect.LootCoin.LootCoinChanceRequestComponent lootCoinChanceRequest { get { return (Zalvevex.Effect.LootCoin.LootCoinChanceRequestComponent)GetComponent(RequestsComponentsLookup.LootCoinChanceRequest); } }

    public bool hasLootCoinChanceRequest { get { return HasComponent(RequestsComponentsLookup.LootCoinChanceRequest); } }

    /// <summary>
    /// The chance is stored unchanged; nothing here limits it to any range.
    /// </summary>
    public void AddLootCoinChanceRequest(float newChance) {
        var index = RequestsComponentsLookup.LootCoinChanceRequest;
        var component = CreateComponent<Zalvevex.Effect.LootCoin.LootCoinChanceRequestComponent>(index);
        component.chance = newChance;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces or adds the chance value.
    /// </summary>
    public void ReplaceLootCoinChanceRequest(float newChance) {
        var index = RequestsComponentsLookup.LootCoinChanceRequest;
        var component = CreateComponent<Zalvevex.Effect.LootCoin.LootCoinChanceRequestComponent>(index);
        component.chance = newChance;
        ReplaceComponent(index, component);
    }

    public void RemoveLootCoinChanceRequest() {
        RemoveComponent(RequestsComponentsLookup.LootCoinChanceRequest);
    }

    /// <summary>
    /// Marker property following the shared pattern. The change guard makes setting true twice, or
    /// false twice, do nothing.
    /// </summary>
    public bool isPrewarmAssetsRequest {
        get { return HasComponent(RequestsComponentsLookup.PrewarmAssetsRequest); }
        set {
            if (value != isPrewarmAssetsRequest) {
                var index = RequestsComponentsLookup.PrewarmAssetsRequest;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : prewarmAssetsRequestComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Marker property following the shared pattern. When the pool is empty, the static
    /// rebuildBoardRequestComponent is added.
    /// </summary>
    public bool isRebuildBoardRequest {
        get { return HasComponent(RequestsComponentsLookup.RebuildBoardRequest); }
        set {
            if (value != isRebuildBoardRequest) {
                var index = RequestsComponentsLookup.RebuildBoardRequest;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : rebuildBoardRequestComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Marker property following the shared pattern. When the pool is empty, the static
    /// tapInputComponent is added.
    /// </summary>
    public bool isTapInput {
        get { return HasComponent(RequestsComponentsLookup.TapInput); }
        set {
            if (value != isTapInput) {
                var index = RequestsComponentsLookup.TapInput;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : tapInputComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public Zalvevex.Inventory.Skins.UnlockSkinRequestComponent unlockSkinRequest { get { return (Zalvevex.Inventory.Skins.UnlockSkinRequestComponent)GetComponent(RequestsComponentsLookup.UnlockSkinRequest); } }

    public bool hasUnlockSkinRequest { get { return HasComponent(RequestsComponentsLookup.UnlockSkinRequest); } }

    /// <summary>
    /// Records the skin to unlock. It fails if an unlock request is already attached.
    /// </summary>
    public void AddUnlockSkinRequest(Zalvevex.PlayerSkin newValue) {
        var index = RequestsComponentsLookup.UnlockSkinRequest;
        var component = CreateComponent<Zalvevex.Inventory.Skins.UnlockSkinRequestComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces any pending unlock request with the new skin, or adds one.
    /// </summary>
    public void ReplaceUnlockSkinRequest(Zalvevex.PlayerSkin newValue) {
        var index = RequestsComponentsLookup.UnlockSkinRequest;
        var component = CreateComponent<Zalvevex.Inventory.Skins.UnlockSkinRequestComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUnlockSkinRequest() {
        RemoveComponent(RequestsComponentsLookup.UnlockSkinRequest);
    }

    public Zalvevex.Effect.VelocityModifier.VelocityModifierRequestComponent velocityModifierRequest { get { return (Zalvevex.Effect.VelocityModifier.VelocityModifierRequestComponent)GetComponent(RequestsComponentsLookup.VelocityModifierRequest); } }

    public bool hasVelocityModifierRequest { get { return HasComponent(RequestsComponentsLookup.VelocityModifierRequest); } }

    /// <summary>
    /// The float is stored as given; no range is enforced here.
    /// </summary>
    public void AddVelocityModifierRequest(float newValue) {
        var index = RequestsComponentsLookup.VelocityModifierRequest;
        var component = CreateComponent<Zalvevex.Effect.VelocityModifier.VelocityModifierRequestComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the previous velocity value, or adds one if absent.
    /// </summary>
    public void ReplaceVelocityModifierRequest(float newValue) {
        var index = RequestsComponentsLookup.VelocityModifierRequest;
        var component = CreateComponent<Zalvevex.Effect.VelocityModifier.VelocityModifierRequestComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas expects the component to be present; the instance returns to the pool for this
    /// index.
    /// </summary>
    public void RemoveVelocityModifierRequest() {
        RemoveComponent(RequestsComponentsLookup.VelocityModifierRequest);
    }
}
