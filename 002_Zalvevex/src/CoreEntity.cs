/*
 * Gives each component slot of the core context typed accessors on one sealed Entitas entity
 * class. For a component with fields, a getter casts GetComponent at the slot taken from
 * CoreComponentsLookup, a has-property asks HasComponent, Add and Replace build an instance with
 * CreateComponent, fill its fields from the arguments and hand it to AddComponent or
 * ReplaceComponent, and Remove clears the slot. For a marker component, one bool property both
 * adds and removes it, reusing a pooled instance or a static one kept per type. Every accessor
 * relies on the lookup constant and the lookup's type array agreeing, since the getters cast to
 * the type named here.
 */
using Entitas;
using System.Collections.Generic;
using Zalvevex;
using Zalvevex.Actor;
using Zalvevex.Board;
using Zalvevex.Combat;
using Zalvevex.Common;
using Zalvevex.Effect.ExpBonus;
using Zalvevex.Effect.ExtraLifes;
using Zalvevex.Effect.Immortality;
using Zalvevex.Effect.Invincibility;
using Zalvevex.Effect.LootCoin;
using Zalvevex.Effect.Pickup;
using Zalvevex.Effect.VelocityModifier;
using Zalvevex.Experience;
using Zalvevex.GameCamera;
using Zalvevex.Inventory.Currency;
using Zalvevex.Inventory.Skins;
using Zalvevex.Movement;
using Zalvevex.Movement.Destination;
using Zalvevex.NPC;
using Zalvevex.Player;
using Zalvevex.Revive;
using Zalvevex.Round;
using Zalvevex.Sound;
using Zalvevex.Timer;
using Zalvevex.Traps;
using UnityEngine;

/// <summary>
/// Component storage, per-slot pools and change events all come from the Entitas Entity base class;
/// every member below reaches that storage through a slot number from CoreComponentsLookup. The
/// only fields declared here are static marker instances, one per flag-style component, shared by
/// all CoreEntity objects.
/// </summary>
public sealed class CoreEntity : Entity, IActorEntity, IChildrenEntity, ICyclesTimerEntity, IDamageTypeEntity, IDestroyEntity, IParentEntity, IPositionEntity, IPrefabEntity, IRotationEntity, IScaleEntity, ITileCoordsEntity, ITimerEntity, ITrapEntity, ITrapIdEntity {


    /// <summary>
    /// Reads slot 48 and casts it to AccelerationComponent. Entitas GetComponent throws when the
    /// slot is empty, so call hasAcceleration first unless presence is guaranteed; the cast
    /// succeeds only while the stored component really has the type listed at index 48 of
    /// componentTypes.
    /// </summary>
    public AccelerationComponent acceleration { get { return (AccelerationComponent)GetComponent(CoreComponentsLookup.Acceleration); } }
    /// <summary>
    /// True while slot 48 holds a component; this is the test to use before reading acceleration or
    /// calling RemoveAcceleration.
    /// </summary>
    public bool hasAcceleration { get { return HasComponent(CoreComponentsLookup.Acceleration); } }

    /// <summary>
    /// CreateComponent pops a pooled instance for this slot or makes a new one, and a pooled
    /// instance still carries the value of its last owner, so value is assigned before AddComponent
    /// attaches it and raises the added event. AddComponent throws when slot 48 is already filled;
    /// updating an existing value needs ReplaceAcceleration.
    /// </summary>
    public void AddAcceleration(float newValue) {
        var index = CoreComponentsLookup.Acceleration;
        var component = CreateComponent<AccelerationComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a fresh instance instead of editing the attached one, then ReplaceComponent swaps it
    /// in. If the slot was empty this acts as an add; if it was filled, the old instance goes back
    /// to the pool and a replaced event fires. Example: with acceleration.value at 1.5,
    /// ReplaceAcceleration(3f) leaves value 3 and the 1.5 instance pooled for reuse.
    /// </summary>
    public void ReplaceAcceleration(float newValue) {
        var index = CoreComponentsLookup.Acceleration;
        var component = CreateComponent<AccelerationComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears slot 48, raises the removed event and pushes the instance into the slot's pool.
    /// Entitas throws when the slot is already empty, so guard with hasAcceleration when unsure.
    /// </summary>
    public void RemoveAcceleration() {
        RemoveComponent(CoreComponentsLookup.Acceleration);
    }

    /// <summary>
    /// Slot 5, the same getter, has, Add, Replace and Remove shape as Acceleration; reading actor
    /// on an entity without slot 5 throws, so check hasActor first.
    /// </summary>
    public ActorComponent actor { get { return (ActorComponent)GetComponent(CoreComponentsLookup.Actor); } }
    public bool hasActor { get { return HasComponent(CoreComponentsLookup.Actor); } }

    /// <summary>
    /// Whatever IActor the caller passes is stored in instance, null included; nothing here checks
    /// it, so a null only surfaces when a reader uses actor.instance.
    /// </summary>
    public void AddActor(IActor newInstance) {
        var index = CoreComponentsLookup.Actor;
        var component = CreateComponent<ActorComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceActor(IActor newInstance) {
        var index = CoreComponentsLookup.Actor;
        var component = CreateComponent<ActorComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveActor() {
        RemoveComponent(CoreComponentsLookup.Actor);
    }

    /// <summary>
    /// One marker instance shared by every CoreEntity. isBiomeSoundTimer attaches it only when slot
    /// 85's pool is empty, so this same object can sit on many entities at once.
    /// </summary>
    static readonly BiomeSoundTimerComponent biomeSoundTimerComponent = new BiomeSoundTimerComponent();

    /// <summary>
    /// Marker components have no Add or Remove method; assigning this property does both, and
    /// reading it is a plain HasComponent check on slot 85.
    /// </summary>
    public bool isBiomeSoundTimer {
        get { return HasComponent(CoreComponentsLookup.BiomeSoundTimer); }
        set {
            // Returning early when the value is unchanged makes repeated assignments harmless:
            // setting true twice never reaches AddComponent's duplicate check, and setting false
            // on an entity without the marker never reaches RemoveComponent's missing-component
            // error.
            if (value != isBiomeSoundTimer) {
                var index = CoreComponentsLookup.BiomeSoundTimer;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Prefers an instance from slot 85's pool and falls back to the static one.
                    // After a removal Entitas pushes whichever instance was attached into that
                    // pool, so later sets to true pop it instead.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : biomeSoundTimerComponent;

                    AddComponent(index, component);
                } else {
                    // Removing fires the removed event and pools the instance, exactly as the
                    // Remove methods of value components do.
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly CameraTargetComponent cameraTargetComponent = new CameraTargetComponent();

    /// <summary>
    /// Same add-or-remove switch as isBiomeSoundTimer, on slot 45; assigning the current value does
    /// nothing.
    /// </summary>
    public bool isCameraTarget {
        get { return HasComponent(CoreComponentsLookup.CameraTarget); }
        set {
            if (value != isCameraTarget) {
                var index = CoreComponentsLookup.CameraTarget;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : cameraTargetComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 84, holding a CharacterSoundsSet in field instance; reading it on an entity without the
    /// slot throws.
    /// </summary>
    public CharacterSoundsSetComponent characterSoundsSet { get { return (CharacterSoundsSetComponent)GetComponent(CoreComponentsLookup.CharacterSoundsSet); } }
    public bool hasCharacterSoundsSet { get { return HasComponent(CoreComponentsLookup.CharacterSoundsSet); } }

    /// <summary>
    /// instance is assigned before AddComponent so code reacting to the added event already sees
    /// it; a second add on the same entity throws, so switching sets goes through
    /// ReplaceCharacterSoundsSet.
    /// </summary>
    public void AddCharacterSoundsSet(CharacterSoundsSet newInstance) {
        var index = CoreComponentsLookup.CharacterSoundsSet;
        var component = CreateComponent<CharacterSoundsSetComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceCharacterSoundsSet(CharacterSoundsSet newInstance) {
        var index = CoreComponentsLookup.CharacterSoundsSet;
        var component = CreateComponent<CharacterSoundsSetComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveCharacterSoundsSet() {
        RemoveComponent(CoreComponentsLookup.CharacterSoundsSet);
    }

    static readonly ChromebookComponent chromebookComponent = new ChromebookComponent();

    /// <summary>
    /// Marker for slot 96, toggled like the other is-properties, with the static
    /// chromebookComponent used when the pool is empty.
    /// </summary>
    public bool isChromebook {
        get { return HasComponent(CoreComponentsLookup.Chromebook); }
        set {
            if (value != isChromebook) {
                var index = CoreComponentsLookup.Chromebook;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : chromebookComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 0. The component keeps the List reference it was given, so adding to or removing from
    /// children.list changes the entity's data without any Entitas event; only ReplaceChildren or
    /// AddChildren raises one.
    /// </summary>
    public ChildrenComponent children { get { return (ChildrenComponent)GetComponent(CoreComponentsLookup.Children); } }
    public bool hasChildren { get { return HasComponent(CoreComponentsLookup.Children); } }

    /// <summary>
    /// No check is made on newList; a null list is stored as null and only fails when something
    /// reads from children.list.
    /// </summary>
    public void AddChildren(List<IEntity> newList) {
        var index = CoreComponentsLookup.Children;
        var component = CreateComponent<ChildrenComponent>(index);
        component.list = newList;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passing the same list again still builds a new component instance, so a replaced event fires
    /// even though the list content did not change; this is the way to announce in-place edits.
    /// </summary>
    public void ReplaceChildren(List<IEntity> newList) {
        var index = CoreComponentsLookup.Children;
        var component = CreateComponent<ChildrenComponent>(index);
        component.list = newList;
        ReplaceComponent(index, component);
    }

    public void RemoveChildren() {
        RemoveComponent(CoreComponentsLookup.Children);
    }

    static readonly CleanedOnTileDestroyedComponent cleanedOnTileDestroyedComponent = new CleanedOnTileDestroyedComponent();

    public bool isCleanedOnTileDestroyed {
        get { return HasComponent(CoreComponentsLookup.CleanedOnTileDestroyed); }
        set {
            if (value != isCleanedOnTileDestroyed) {
                var index = CoreComponentsLookup.CleanedOnTileDestroyed;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : cleanedOnTileDestroyedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 6 with two IActor fields; the getter throws on an empty slot, so test hasCollision
    /// first.
    /// </summary>
    public CollisionComponent collision { get { return (CollisionComponent)GetComponent(CoreComponentsLookup.Collision); } }
    public bool hasCollision { get { return HasComponent(CoreComponentsLookup.Collision); } }

    /// <summary>
    /// Argument order decides the roles: the first actor goes to collidedObject, the second to
    /// target. Both parameters have the same type, so swapping them at a call site compiles and
    /// silently swaps the roles.
    /// </summary>
    public void AddCollision(IActor newCollidedObject, IActor newTarget) {
        var index = CoreComponentsLookup.Collision;
        var component = CreateComponent<CollisionComponent>(index);
        component.collidedObject = newCollidedObject;
        component.target = newTarget;
        AddComponent(index, component);
    }

    public void ReplaceCollision(IActor newCollidedObject, IActor newTarget) {
        var index = CoreComponentsLookup.Collision;
        var component = CreateComponent<CollisionComponent>(index);
        component.collidedObject = newCollidedObject;
        component.target = newTarget;
        ReplaceComponent(index, component);
    }

    public void RemoveCollision() {
        RemoveComponent(CoreComponentsLookup.Collision);
    }

    /// <summary>
    /// Slot 46, holding an ICurrencyView in field instance; the usual throw on reading an empty
    /// slot applies.
    /// </summary>
    public CurrencyViewComponent currencyView { get { return (CurrencyViewComponent)GetComponent(CoreComponentsLookup.CurrencyView); } }
    public bool hasCurrencyView { get { return HasComponent(CoreComponentsLookup.CurrencyView); } }

    public void AddCurrencyView(ICurrencyView newInstance) {
        var index = CoreComponentsLookup.CurrencyView;
        var component = CreateComponent<CurrencyViewComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceCurrencyView(ICurrencyView newInstance) {
        var index = CoreComponentsLookup.CurrencyView;
        var component = CreateComponent<CurrencyViewComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveCurrencyView() {
        RemoveComponent(CoreComponentsLookup.CurrencyView);
    }

    public CurrentEquippedSkinComponent currentEquippedSkin { get { return (CurrentEquippedSkinComponent)GetComponent(CoreComponentsLookup.CurrentEquippedSkin); } }
    public bool hasCurrentEquippedSkin { get { return HasComponent(CoreComponentsLookup.CurrentEquippedSkin); } }

    /// <summary>
    /// Both fields are written on every add, so a pooled instance cannot leak an older skin or
    /// level. Example: AddCurrentEquippedSkin(skin, 3) stores value skin and level 3.
    /// </summary>
    public void AddCurrentEquippedSkin(PlayerSkin newValue, int newLevel) {
        var index = CoreComponentsLookup.CurrentEquippedSkin;
        var component = CreateComponent<CurrentEquippedSkinComponent>(index);
        component.value = newValue;
        component.level = newLevel;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing requires both values even when only the level changes; keep the skin by passing it
    /// back: ReplaceCurrentEquippedSkin(currentEquippedSkin.value, 4) leaves the same skin at level
    /// 4.
    /// </summary>
    public void ReplaceCurrentEquippedSkin(PlayerSkin newValue, int newLevel) {
        var index = CoreComponentsLookup.CurrentEquippedSkin;
        var component = CreateComponent<CurrentEquippedSkinComponent>(index);
        component.value = newValue;
        component.level = newLevel;
        ReplaceComponent(index, component);
    }

    public void RemoveCurrentEquippedSkin() {
        RemoveComponent(CoreComponentsLookup.CurrentEquippedSkin);
    }

    static readonly CurvedWorldCorrectComponent curvedWorldCorrectComponent = new CurvedWorldCorrectComponent();

    /// <summary>
    /// Named with the flag prefix rather than is, but it behaves like every other marker property
    /// here, on slot 1.
    /// </summary>
    public bool flagCurvedWorldCorrect {
        get { return HasComponent(CoreComponentsLookup.CurvedWorldCorrect); }
        set {
            if (value != flagCurvedWorldCorrect) {
                var index = CoreComponentsLookup.CurvedWorldCorrect;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : curvedWorldCorrectComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 86, a single int field cyclesLeft.
    /// </summary>
    public CyclesTimerComponent cyclesTimer { get { return (CyclesTimerComponent)GetComponent(CoreComponentsLookup.CyclesTimer); } }
    public bool hasCyclesTimer { get { return HasComponent(CoreComponentsLookup.CyclesTimer); } }

    /// <summary>
    /// Any int is accepted, zero and negatives included; nothing here counts down or tests the
    /// value.
    /// </summary>
    public void AddCyclesTimer(int newCyclesLeft) {
        var index = CoreComponentsLookup.CyclesTimer;
        var component = CreateComponent<CyclesTimerComponent>(index);
        component.cyclesLeft = newCyclesLeft;
        AddComponent(index, component);
    }

    /// <summary>
    /// Counting down is read then replace: with cyclesLeft at 3,
    /// ReplaceCyclesTimer(cyclesTimer.cyclesLeft - 1) leaves 2 on a new instance and fires a
    /// replaced event.
    /// </summary>
    public void ReplaceCyclesTimer(int newCyclesLeft) {
        var index = CoreComponentsLookup.CyclesTimer;
        var component = CreateComponent<CyclesTimerComponent>(index);
        component.cyclesLeft = newCyclesLeft;
        ReplaceComponent(index, component);
    }

    public void RemoveCyclesTimer() {
        RemoveComponent(CoreComponentsLookup.CyclesTimer);
    }

    /// <summary>
    /// Slot 9 with source and target typed as IEntity, so entities of any Entitas context fit.
    /// </summary>
    public DamageComponent damage { get { return (DamageComponent)GetComponent(CoreComponentsLookup.Damage); } }
    public bool hasDamage { get { return HasComponent(CoreComponentsLookup.Damage); } }

    /// <summary>
    /// The first argument becomes source and the second target; both are stored as given and may be
    /// null, since nothing here checks them.
    /// </summary>
    public void AddDamage(IEntity newSource, IEntity newTarget) {
        var index = CoreComponentsLookup.Damage;
        var component = CreateComponent<DamageComponent>(index);
        component.source = newSource;
        component.target = newTarget;
        AddComponent(index, component);
    }

    public void ReplaceDamage(IEntity newSource, IEntity newTarget) {
        var index = CoreComponentsLookup.Damage;
        var component = CreateComponent<DamageComponent>(index);
        component.source = newSource;
        component.target = newTarget;
        ReplaceComponent(index, component);
    }

    public void RemoveDamage() {
        RemoveComponent(CoreComponentsLookup.Damage);
    }

    static readonly DamageNeutralizedComponent damageNeutralizedComponent = new DamageNeutralizedComponent();

    /// <summary>
    /// Marker for slot 10, toggled like the other is-properties; assigning the current value is a
    /// no-op.
    /// </summary>
    public bool isDamageNeutralized {
        get { return HasComponent(CoreComponentsLookup.DamageNeutralized); }
        set {
            if (value != isDamageNeutralized) {
                var index = CoreComponentsLookup.DamageNeutralized;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : damageNeutralizedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 11 holding one DamageType in value; Killed at slot 20 also stores a DamageType, in a
    /// field named damageType, and the two slots are set independently.
    /// </summary>
    public DamageTypeComponent damageType { get { return (DamageTypeComponent)GetComponent(CoreComponentsLookup.DamageType); } }
    public bool hasDamageType { get { return HasComponent(CoreComponentsLookup.DamageType); } }

    public void AddDamageType(DamageType newValue) {
        var index = CoreComponentsLookup.DamageType;
        var component = CreateComponent<DamageTypeComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceDamageType(DamageType newValue) {
        var index = CoreComponentsLookup.DamageType;
        var component = CreateComponent<DamageTypeComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDamageType() {
        RemoveComponent(CoreComponentsLookup.DamageType);
    }

    public DefeatableEnemiesSpawnedComponent defeatableEnemiesSpawned { get { return (DefeatableEnemiesSpawnedComponent)GetComponent(CoreComponentsLookup.DefeatableEnemiesSpawned); } }
    public bool hasDefeatableEnemiesSpawned { get { return HasComponent(CoreComponentsLookup.DefeatableEnemiesSpawned); } }

    /// <summary>
    /// Slot 12; the count in number is stored as given, with no lower bound.
    /// </summary>
    public void AddDefeatableEnemiesSpawned(int newNumber) {
        var index = CoreComponentsLookup.DefeatableEnemiesSpawned;
        var component = CreateComponent<DefeatableEnemiesSpawnedComponent>(index);
        component.number = newNumber;
        AddComponent(index, component);
    }

    public void ReplaceDefeatableEnemiesSpawned(int newNumber) {
        var index = CoreComponentsLookup.DefeatableEnemiesSpawned;
        var component = CreateComponent<DefeatableEnemiesSpawnedComponent>(index);
        component.number = newNumber;
        ReplaceComponent(index, component);
    }

    public void RemoveDefeatableEnemiesSpawned() {
        RemoveComponent(CoreComponentsLookup.DefeatableEnemiesSpawned);
    }

    public DelayedGameStateChangeComponent delayedGameStateChange { get { return (DelayedGameStateChangeComponent)GetComponent(CoreComponentsLookup.DelayedGameStateChange); } }
    public bool hasDelayedGameStateChange { get { return HasComponent(CoreComponentsLookup.DelayedGameStateChange); } }

    /// <summary>
    /// Slot 24; only the target GameState is stored. Retargeting through
    /// ReplaceDelayedGameStateChange builds a new instance and fires a replaced event even for the
    /// same state.
    /// </summary>
    public void AddDelayedGameStateChange(GameState newTargetState) {
        var index = CoreComponentsLookup.DelayedGameStateChange;
        var component = CreateComponent<DelayedGameStateChangeComponent>(index);
        component.targetState = newTargetState;
        AddComponent(index, component);
    }

    public void ReplaceDelayedGameStateChange(GameState newTargetState) {
        var index = CoreComponentsLookup.DelayedGameStateChange;
        var component = CreateComponent<DelayedGameStateChangeComponent>(index);
        component.targetState = newTargetState;
        ReplaceComponent(index, component);
    }

    public void RemoveDelayedGameStateChange() {
        RemoveComponent(CoreComponentsLookup.DelayedGameStateChange);
    }

    public DelayedReviveStateChangeComponent delayedReviveStateChange { get { return (DelayedReviveStateChangeComponent)GetComponent(CoreComponentsLookup.DelayedReviveStateChange); } }
    public bool hasDelayedReviveStateChange { get { return HasComponent(CoreComponentsLookup.DelayedReviveStateChange); } }

    /// <summary>
    /// Slot 79, the ReviveState counterpart of DelayedGameStateChange at slot 24, with the same
    /// single field targetState.
    /// </summary>
    public void AddDelayedReviveStateChange(ReviveState newTargetState) {
        var index = CoreComponentsLookup.DelayedReviveStateChange;
        var component = CreateComponent<DelayedReviveStateChangeComponent>(index);
        component.targetState = newTargetState;
        AddComponent(index, component);
    }

    public void ReplaceDelayedReviveStateChange(ReviveState newTargetState) {
        var index = CoreComponentsLookup.DelayedReviveStateChange;
        var component = CreateComponent<DelayedReviveStateChangeComponent>(index);
        component.targetState = newTargetState;
        ReplaceComponent(index, component);
    }

    public void RemoveDelayedReviveStateChange() {
        RemoveComponent(CoreComponentsLookup.DelayedReviveStateChange);
    }

    /// <summary>
    /// Slot 49, holding a reference to another CoreEntity in field target.
    /// </summary>
    public DestinationTargetEntityComponent destinationTargetEntity { get { return (DestinationTargetEntityComponent)GetComponent(CoreComponentsLookup.DestinationTargetEntity); } }
    public bool hasDestinationTargetEntity { get { return HasComponent(CoreComponentsLookup.DestinationTargetEntity); } }

    /// <summary>
    /// The CoreEntity passed in is stored directly, and a null target is accepted here.
    /// </summary>
    public void AddDestinationTargetEntity(CoreEntity newTarget) {
        var index = CoreComponentsLookup.DestinationTargetEntity;
        var component = CreateComponent<DestinationTargetEntityComponent>(index);
        component.target = newTarget;
        AddComponent(index, component);
    }

    public void ReplaceDestinationTargetEntity(CoreEntity newTarget) {
        var index = CoreComponentsLookup.DestinationTargetEntity;
        var component = CreateComponent<DestinationTargetEntityComponent>(index);
        component.target = newTarget;
        ReplaceComponent(index, component);
    }

    public void RemoveDestinationTargetEntity() {
        RemoveComponent(CoreComponentsLookup.DestinationTargetEntity);
    }

    /// <summary>
    /// Static fallback instance for slot 25, shared by all entities.
    /// </summary>
    static readonly DestroyComponent destroyComponent = new DestroyComponent();

    /// <summary>
    /// Setting true only attaches the Destroy marker on slot 25; the setter itself does not destroy
    /// the entity. Setting false removes the marker again.
    /// </summary>
    public bool flagDestroy {
        get { return HasComponent(CoreComponentsLookup.Destroy); }
        set {
            if (value != flagDestroy) {
                var index = CoreComponentsLookup.Destroy;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 13; reading it on an entity without the slot throws.
    /// </summary>
    public EnemiesKilledCountComponent enemiesKilledCount { get { return (EnemiesKilledCountComponent)GetComponent(CoreComponentsLookup.EnemiesKilledCount); } }
    public bool hasEnemiesKilledCount { get { return HasComponent(CoreComponentsLookup.EnemiesKilledCount); } }

    /// <summary>
    /// Counting goes through read and replace: with value 4,
    /// ReplaceEnemiesKilledCount(enemiesKilledCount.value + 1) leaves 5. Adding to an entity that
    /// already has the count throws, so the first Add gives an explicit starting value such as 0.
    /// </summary>
    public void AddEnemiesKilledCount(int newValue) {
        var index = CoreComponentsLookup.EnemiesKilledCount;
        var component = CreateComponent<EnemiesKilledCountComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceEnemiesKilledCount(int newValue) {
        var index = CoreComponentsLookup.EnemiesKilledCount;
        var component = CreateComponent<EnemiesKilledCountComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEnemiesKilledCount() {
        RemoveComponent(CoreComponentsLookup.EnemiesKilledCount);
    }

    public EnemyCollisionComponent enemyCollision { get { return (EnemyCollisionComponent)GetComponent(CoreComponentsLookup.EnemyCollision); } }
    public bool hasEnemyCollision { get { return HasComponent(CoreComponentsLookup.EnemyCollision); } }

    /// <summary>
    /// The enemy's actor goes to enemyActor and the other party to otherActor, in that order; both
    /// are IActor, so the compiler will not catch swapped arguments.
    /// </summary>
    public void AddEnemyCollision(IActor newEnemyActor, IActor newOtherActor) {
        var index = CoreComponentsLookup.EnemyCollision;
        var component = CreateComponent<EnemyCollisionComponent>(index);
        component.enemyActor = newEnemyActor;
        component.otherActor = newOtherActor;
        AddComponent(index, component);
    }

    public void ReplaceEnemyCollision(IActor newEnemyActor, IActor newOtherActor) {
        var index = CoreComponentsLookup.EnemyCollision;
        var component = CreateComponent<EnemyCollisionComponent>(index);
        component.enemyActor = newEnemyActor;
        component.otherActor = newOtherActor;
        ReplaceComponent(index, component);
    }

    public void RemoveEnemyCollision() {
        RemoveComponent(CoreComponentsLookup.EnemyCollision);
    }

    static readonly EnemyComponent enemyComponent = new EnemyComponent();

    /// <summary>
    /// Marker for slot 15, with the shared static enemyComponent as fallback when the pool is
    /// empty.
    /// </summary>
    public bool isEnemy {
        get { return HasComponent(CoreComponentsLookup.Enemy); }
        set {
            if (value != isEnemy) {
                var index = CoreComponentsLookup.Enemy;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : enemyComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public EnemyFocusedListenerComponent enemyFocusedListener { get { return (EnemyFocusedListenerComponent)GetComponent(CoreComponentsLookup.EnemyFocusedListener); } }
    public bool hasEnemyFocusedListener { get { return HasComponent(CoreComponentsLookup.EnemyFocusedListener); } }

    /// <summary>
    /// Slot 16, holding an IEnemyFocusedListener in field instance.
    /// </summary>
    public void AddEnemyFocusedListener(IEnemyFocusedListener newInstance) {
        var index = CoreComponentsLookup.EnemyFocusedListener;
        var component = CreateComponent<EnemyFocusedListenerComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceEnemyFocusedListener(IEnemyFocusedListener newInstance) {
        var index = CoreComponentsLookup.EnemyFocusedListener;
        var component = CreateComponent<EnemyFocusedListenerComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveEnemyFocusedListener() {
        RemoveComponent(CoreComponentsLookup.EnemyFocusedListener);
    }

    public EnemyKilledListenerComponent enemyKilledListener { get { return (EnemyKilledListenerComponent)GetComponent(CoreComponentsLookup.EnemyKilledListener); } }
    public bool hasEnemyKilledListener { get { return HasComponent(CoreComponentsLookup.EnemyKilledListener); } }

    /// <summary>
    /// Here the field is named listener, unlike the instance field of EnemyFocusedListener; each
    /// entity holds at most one listener in slot 17, so a second Add throws and
    /// ReplaceEnemyKilledListener swaps it.
    /// </summary>
    public void AddEnemyKilledListener(IEnemyKilledListener newListener) {
        var index = CoreComponentsLookup.EnemyKilledListener;
        var component = CreateComponent<EnemyKilledListenerComponent>(index);
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplaceEnemyKilledListener(IEnemyKilledListener newListener) {
        var index = CoreComponentsLookup.EnemyKilledListener;
        var component = CreateComponent<EnemyKilledListenerComponent>(index);
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveEnemyKilledListener() {
        RemoveComponent(CoreComponentsLookup.EnemyKilledListener);
    }

    public EnemyTypeComponent enemyType { get { return (EnemyTypeComponent)GetComponent(CoreComponentsLookup.EnemyType); } }
    public bool hasEnemyType { get { return HasComponent(CoreComponentsLookup.EnemyType); } }

    /// <summary>
    /// Takes a value of type Enemy and stores it at slot 18; this slot is independent of the
    /// isEnemy marker at slot 15, and setting one does not set the other.
    /// </summary>
    public void AddEnemyType(Enemy newValue) {
        var index = CoreComponentsLookup.EnemyType;
        var component = CreateComponent<EnemyTypeComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceEnemyType(Enemy newValue) {
        var index = CoreComponentsLookup.EnemyType;
        var component = CreateComponent<EnemyTypeComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEnemyType() {
        RemoveComponent(CoreComponentsLookup.EnemyType);
    }

    public ExpBonusComponent expBonus { get { return (ExpBonusComponent)GetComponent(CoreComponentsLookup.ExpBonus); } }
    public bool hasExpBonus { get { return HasComponent(CoreComponentsLookup.ExpBonus); } }

    /// <summary>
    /// Slot 26, a float stored exactly as passed, with no range check here.
    /// </summary>
    public void AddExpBonus(float newValue) {
        var index = CoreComponentsLookup.ExpBonus;
        var component = CreateComponent<ExpBonusComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceExpBonus(float newValue) {
        var index = CoreComponentsLookup.ExpBonus;
        var component = CreateComponent<ExpBonusComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveExpBonus() {
        RemoveComponent(CoreComponentsLookup.ExpBonus);
    }

    public ExtraLifesChangeListenerComponent extraLifesChangeListener { get { return (ExtraLifesChangeListenerComponent)GetComponent(CoreComponentsLookup.ExtraLifesChangeListener); } }
    public bool hasExtraLifesChangeListener { get { return HasComponent(CoreComponentsLookup.ExtraLifesChangeListener); } }

    public void AddExtraLifesChangeListener(IExtraLifesChangeListener newInstance) {
        var index = CoreComponentsLookup.ExtraLifesChangeListener;
        var component = CreateComponent<ExtraLifesChangeListenerComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceExtraLifesChangeListener(IExtraLifesChangeListener newInstance) {
        var index = CoreComponentsLookup.ExtraLifesChangeListener;
        var component = CreateComponent<ExtraLifesChangeListenerComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveExtraLifesChangeListener() {
        RemoveComponent(CoreComponentsLookup.ExtraLifesChangeListener);
    }

    public ExtraLifesComponent extraLifes { get { return (ExtraLifesComponent)GetComponent(CoreComponentsLookup.ExtraLifes); } }
    public bool hasExtraLifes { get { return HasComponent(CoreComponentsLookup.ExtraLifes); } }

    /// <summary>
    /// Slot 28. With amount 2, ReplaceExtraLifes(extraLifes.amount - 1) leaves 1; nothing here
    /// stops the amount going below zero.
    /// </summary>
    public void AddExtraLifes(int newAmount) {
        var index = CoreComponentsLookup.ExtraLifes;
        var component = CreateComponent<ExtraLifesComponent>(index);
        component.amount = newAmount;
        AddComponent(index, component);
    }

    public void ReplaceExtraLifes(int newAmount) {
        var index = CoreComponentsLookup.ExtraLifes;
        var component = CreateComponent<ExtraLifesComponent>(index);
        component.amount = newAmount;
        ReplaceComponent(index, component);
    }

    public void RemoveExtraLifes() {
        RemoveComponent(CoreComponentsLookup.ExtraLifes);
    }

    public FaceDestinationComponent faceDestination { get { return (FaceDestinationComponent)GetComponent(CoreComponentsLookup.FaceDestination); } }
    public bool hasFaceDestination { get { return HasComponent(CoreComponentsLookup.FaceDestination); } }

    /// <summary>
    /// Slot 50, one float named speed; FacingVelocity at slot 51 has the same single field name, so
    /// the two are told apart only by slot.
    /// </summary>
    public void AddFaceDestination(float newSpeed) {
        var index = CoreComponentsLookup.FaceDestination;
        var component = CreateComponent<FaceDestinationComponent>(index);
        component.speed = newSpeed;
        AddComponent(index, component);
    }

    public void ReplaceFaceDestination(float newSpeed) {
        var index = CoreComponentsLookup.FaceDestination;
        var component = CreateComponent<FaceDestinationComponent>(index);
        component.speed = newSpeed;
        ReplaceComponent(index, component);
    }

    public void RemoveFaceDestination() {
        RemoveComponent(CoreComponentsLookup.FaceDestination);
    }

    public FacingVelocityComponent facingVelocity { get { return (FacingVelocityComponent)GetComponent(CoreComponentsLookup.FacingVelocity); } }
    public bool hasFacingVelocity { get { return HasComponent(CoreComponentsLookup.FacingVelocity); } }

    public void AddFacingVelocity(float newSpeed) {
        var index = CoreComponentsLookup.FacingVelocity;
        var component = CreateComponent<FacingVelocityComponent>(index);
        component.speed = newSpeed;
        AddComponent(index, component);
    }

    public void ReplaceFacingVelocity(float newSpeed) {
        var index = CoreComponentsLookup.FacingVelocity;
        var component = CreateComponent<FacingVelocityComponent>(index);
        component.speed = newSpeed;
        ReplaceComponent(index, component);
    }

    public void RemoveFacingVelocity() {
        RemoveComponent(CoreComponentsLookup.FacingVelocity);
    }

    /// <summary>
    /// Slot 97 has only this getter and AddGamepadInputListener in this class; presence is tested
    /// with HasComponent(CoreComponentsLookup.GamepadInputListener), and replacing or removing goes
    /// through ReplaceComponent or RemoveComponent with that index.
    /// </summary>
    public GamepadInputListenerComponent gamepadInputListener { get { return (GamepadInputListenerComponent)GetComponent(CoreComponentsLookup.GamepadInputListener); } }

    /// <summary>
    /// A second call on the same entity throws from AddComponent, since slot 97 is already filled.
    /// </summary>
    public void AddGamepadInputListener(IGamepadInputListener newInstance) {
        var index = CoreComponentsLookup.GamepadInputListener;
        var component = CreateComponent<GamepadInputListenerComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    static readonly GroundedComponent groundedComponent = new GroundedComponent();

    /// <summary>
    /// Marker for slot 19; repeated assignments of the same value are ignored.
    /// </summary>
    public bool isGrounded {
        get { return HasComponent(CoreComponentsLookup.Grounded); }
        set {
            if (value != isGrounded) {
                var index = CoreComponentsLookup.Grounded;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : groundedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly ImmortalityActiveComponent immortalityActiveComponent = new ImmortalityActiveComponent();

    /// <summary>
    /// Marker for slot 30; the matching view object lives in its own slot, ImmortalityView at 31,
    /// and each is added and removed separately.
    /// </summary>
    public bool isImmortalityActive {
        get { return HasComponent(CoreComponentsLookup.ImmortalityActive); }
        set {
            if (value != isImmortalityActive) {
                var index = CoreComponentsLookup.ImmortalityActive;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : immortalityActiveComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public ImmortalityViewComponent immortalityView { get { return (ImmortalityViewComponent)GetComponent(CoreComponentsLookup.ImmortalityView); } }
    public bool hasImmortalityView { get { return HasComponent(CoreComponentsLookup.ImmortalityView); } }

    /// <summary>
    /// Stores an IIndicatorView for slot 31; the invincibility pair uses a different interface,
    /// IInvincibilityView.
    /// </summary>
    public void AddImmortalityView(IIndicatorView newInstance) {
        var index = CoreComponentsLookup.ImmortalityView;
        var component = CreateComponent<ImmortalityViewComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceImmortalityView(IIndicatorView newInstance) {
        var index = CoreComponentsLookup.ImmortalityView;
        var component = CreateComponent<ImmortalityViewComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveImmortalityView() {
        RemoveComponent(CoreComponentsLookup.ImmortalityView);
    }

    static readonly InvincibilityActiveComponent invincibilityActiveComponent = new InvincibilityActiveComponent();

    /// <summary>
    /// Marker for slot 32, paired with InvincibilityView at 33 but toggled independently of it.
    /// </summary>
    public bool isInvincibilityActive {
        get { return HasComponent(CoreComponentsLookup.InvincibilityActive); }
        set {
            if (value != isInvincibilityActive) {
                var index = CoreComponentsLookup.InvincibilityActive;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : invincibilityActiveComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public InvincibilityViewComponent invincibilityView { get { return (InvincibilityViewComponent)GetComponent(CoreComponentsLookup.InvincibilityView); } }
    public bool hasInvincibilityView { get { return HasComponent(CoreComponentsLookup.InvincibilityView); } }

    /// <summary>
    /// Slot 33 holds an IInvincibilityView in instance; Add throws if the slot is already set.
    /// </summary>
    public void AddInvincibilityView(IInvincibilityView newInstance) {
        var index = CoreComponentsLookup.InvincibilityView;
        var component = CreateComponent<InvincibilityViewComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceInvincibilityView(IInvincibilityView newInstance) {
        var index = CoreComponentsLookup.InvincibilityView;
        var component = CreateComponent<InvincibilityViewComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveInvincibilityView() {
        RemoveComponent(CoreComponentsLookup.InvincibilityView);
    }

    /// <summary>
    /// Slot 20, a single DamageType in field damageType; the getter throws on an entity that lacks
    /// it, so hasKilled is the test.
    /// </summary>
    public KilledComponent killed { get { return (KilledComponent)GetComponent(CoreComponentsLookup.Killed); } }
    public bool hasKilled { get { return HasComponent(CoreComponentsLookup.Killed); } }

    public void AddKilled(DamageType newDamageType) {
        var index = CoreComponentsLookup.Killed;
        var component = CreateComponent<KilledComponent>(index);
        component.damageType = newDamageType;
        AddComponent(index, component);
    }

    public void ReplaceKilled(DamageType newDamageType) {
        var index = CoreComponentsLookup.Killed;
        var component = CreateComponent<KilledComponent>(index);
        component.damageType = newDamageType;
        ReplaceComponent(index, component);
    }

    public void RemoveKilled() {
        RemoveComponent(CoreComponentsLookup.Killed);
    }

    public KillExperienceGainedComponent killExperienceGained { get { return (KillExperienceGainedComponent)GetComponent(CoreComponentsLookup.KillExperienceGained); } }
    public bool hasKillExperienceGained { get { return HasComponent(CoreComponentsLookup.KillExperienceGained); } }

    /// <summary>
    /// Three fields are set together. Example: AddKillExperienceGained(enemy, 10, 3) stores
    /// killedTarget enemy, value 10 and bonusValue 3 as separate numbers; no total is formed here.
    /// </summary>
    public void AddKillExperienceGained(CoreEntity newKilledTarget, int newValue, int newBonusValue) {
        var index = CoreComponentsLookup.KillExperienceGained;
        var component = CreateComponent<KillExperienceGainedComponent>(index);
        component.killedTarget = newKilledTarget;
        component.value = newValue;
        component.bonusValue = newBonusValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace takes all three arguments; to change only the bonus, pass the current killedTarget
    /// and value back in.
    /// </summary>
    public void ReplaceKillExperienceGained(CoreEntity newKilledTarget, int newValue, int newBonusValue) {
        var index = CoreComponentsLookup.KillExperienceGained;
        var component = CreateComponent<KillExperienceGainedComponent>(index);
        component.killedTarget = newKilledTarget;
        component.value = newValue;
        component.bonusValue = newBonusValue;
        ReplaceComponent(index, component);
    }

    public void RemoveKillExperienceGained() {
        RemoveComponent(CoreComponentsLookup.KillExperienceGained);
    }

    public KillsLeftComponent killsLeft { get { return (KillsLeftComponent)GetComponent(CoreComponentsLookup.KillsLeft); } }
    public bool hasKillsLeft { get { return HasComponent(CoreComponentsLookup.KillsLeft); } }

    /// <summary>
    /// Slot 34, an int; zero and negative values are stored as given.
    /// </summary>
    public void AddKillsLeft(int newValue) {
        var index = CoreComponentsLookup.KillsLeft;
        var component = CreateComponent<KillsLeftComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceKillsLeft(int newValue) {
        var index = CoreComponentsLookup.KillsLeft;
        var component = CreateComponent<KillsLeftComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveKillsLeft() {
        RemoveComponent(CoreComponentsLookup.KillsLeft);
    }

    public LevelComponent level { get { return (LevelComponent)GetComponent(CoreComponentsLookup.Level); } }
    public bool hasLevel { get { return HasComponent(CoreComponentsLookup.Level); } }

    /// <summary>
    /// The SecureInt is stored in value as passed, with no conversion here.
    /// </summary>
    public void AddLevel(SecureInt newValue) {
        var index = CoreComponentsLookup.Level;
        var component = CreateComponent<LevelComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceLevel(SecureInt newValue) {
        var index = CoreComponentsLookup.Level;
        var component = CreateComponent<LevelComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLevel() {
        RemoveComponent(CoreComponentsLookup.Level);
    }

    public LevelViewComponent levelView { get { return (LevelViewComponent)GetComponent(CoreComponentsLookup.LevelView); } }
    public bool hasLevelView { get { return HasComponent(CoreComponentsLookup.LevelView); } }

    /// <summary>
    /// Two fields, levelEntity (a CoreEntity) and instance (the ILevelView); both are assigned on
    /// every add, so a pooled component never keeps an old pair.
    /// </summary>
    public void AddLevelView(CoreEntity newLevelEntity, ILevelView newInstance) {
        var index = CoreComponentsLookup.LevelView;
        var component = CreateComponent<LevelViewComponent>(index);
        component.levelEntity = newLevelEntity;
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceLevelView(CoreEntity newLevelEntity, ILevelView newInstance) {
        var index = CoreComponentsLookup.LevelView;
        var component = CreateComponent<LevelViewComponent>(index);
        component.levelEntity = newLevelEntity;
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveLevelView() {
        RemoveComponent(CoreComponentsLookup.LevelView);
    }

    static readonly LevelViewDisabledComponent levelViewDisabledComponent = new LevelViewDisabledComponent();

    /// <summary>
    /// Marker for slot 23, separate from LevelView at slot 22; toggling it does not touch the view
    /// component.
    /// </summary>
    public bool isLevelViewDisabled {
        get { return HasComponent(CoreComponentsLookup.LevelViewDisabled); }
        set {
            if (value != isLevelViewDisabled) {
                var index = CoreComponentsLookup.LevelViewDisabled;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : levelViewDisabledComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public LockPositionComponent lockPosition { get { return (LockPositionComponent)GetComponent(CoreComponentsLookup.LockPosition); } }
    public bool hasLockPosition { get { return HasComponent(CoreComponentsLookup.LockPosition); } }

    /// <summary>
    /// Takes any IPositionEntity; CoreEntity implements that interface, so another core entity, or
    /// this one, can be passed as target.
    /// </summary>
    public void AddLockPosition(IPositionEntity newTarget) {
        var index = CoreComponentsLookup.LockPosition;
        var component = CreateComponent<LockPositionComponent>(index);
        component.target = newTarget;
        AddComponent(index, component);
    }

    public void ReplaceLockPosition(IPositionEntity newTarget) {
        var index = CoreComponentsLookup.LockPosition;
        var component = CreateComponent<LockPositionComponent>(index);
        component.target = newTarget;
        ReplaceComponent(index, component);
    }

    public void RemoveLockPosition() {
        RemoveComponent(CoreComponentsLookup.LockPosition);
    }

    public LootCoinChanceComponent lootCoinChance { get { return (LootCoinChanceComponent)GetComponent(CoreComponentsLookup.LootCoinChance); } }
    public bool hasLootCoinChance { get { return HasComponent(CoreComponentsLookup.LootCoinChance); } }

    /// <summary>
    /// Slot 35, a float with no clamping here; any range the value is meant to fall in is not
    /// enforced by this class.
    /// </summary>
    public void AddLootCoinChance(float newValue) {
        var index = CoreComponentsLookup.LootCoinChance;
        var component = CreateComponent<LootCoinChanceComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceLootCoinChance(float newValue) {
        var index = CoreComponentsLookup.LootCoinChance;
        var component = CreateComponent<LootCoinChanceComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLootCoinChance() {
        RemoveComponent(CoreComponentsLookup.LootCoinChance);
    }

    static readonly LootCoinDroppedComponent lootCoinDroppedComponent = new LootCoinDroppedComponent();

    /// <summary>
    /// Marker for slot 36, independent of LootCoinDroppedView at slot 37.
    /// </summary>
    public bool isLootCoinDropped {
        get { return HasComponent(CoreComponentsLookup.LootCoinDropped); }
        set {
            if (value != isLootCoinDropped) {
                var index = CoreComponentsLookup.LootCoinDropped;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : lootCoinDroppedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public LootCoinDroppedViewComponent lootCoinDroppedView { get { return (LootCoinDroppedViewComponent)GetComponent(CoreComponentsLookup.LootCoinDroppedView); } }
    public bool hasLootCoinDroppedView { get { return HasComponent(CoreComponentsLookup.LootCoinDroppedView); } }

    /// <summary>
    /// Slot 37 holds an ILootCoinDroppedView in instance; Add throws when it is already present.
    /// </summary>
    public void AddLootCoinDroppedView(ILootCoinDroppedView newInstance) {
        var index = CoreComponentsLookup.LootCoinDroppedView;
        var component = CreateComponent<LootCoinDroppedViewComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceLootCoinDroppedView(ILootCoinDroppedView newInstance) {
        var index = CoreComponentsLookup.LootCoinDroppedView;
        var component = CreateComponent<LootCoinDroppedViewComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveLootCoinDroppedView() {
        RemoveComponent(CoreComponentsLookup.LootCoinDroppedView);
    }

    public MaxVelocityComponent maxVelocity { get { return (MaxVelocityComponent)GetComponent(CoreComponentsLookup.MaxVelocity); } }
    public bool hasMaxVelocity { get { return HasComponent(CoreComponentsLookup.MaxVelocity); } }

    /// <summary>
    /// Slot 52, a float value stored as given, with no check against speed or velocity.
    /// </summary>
    public void AddMaxVelocity(float newValue) {
        var index = CoreComponentsLookup.MaxVelocity;
        var component = CreateComponent<MaxVelocityComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceMaxVelocity(float newValue) {
        var index = CoreComponentsLookup.MaxVelocity;
        var component = CreateComponent<MaxVelocityComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveMaxVelocity() {
        RemoveComponent(CoreComponentsLookup.MaxVelocity);
    }

    public MovementDestinationComponent movementDestination { get { return (MovementDestinationComponent)GetComponent(CoreComponentsLookup.MovementDestination); } }
    public bool hasMovementDestination { get { return HasComponent(CoreComponentsLookup.MovementDestination); } }

    /// <summary>
    /// Vector3 is a struct, so the destination is copied into the component; later changes to the
    /// caller's variable do not affect it.
    /// </summary>
    public void AddMovementDestination(Vector3 newValue) {
        var index = CoreComponentsLookup.MovementDestination;
        var component = CreateComponent<MovementDestinationComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceMovementDestination(Vector3 newValue) {
        var index = CoreComponentsLookup.MovementDestination;
        var component = CreateComponent<MovementDestinationComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveMovementDestination() {
        RemoveComponent(CoreComponentsLookup.MovementDestination);
    }

    public MovementDirectionComponent movementDirection { get { return (MovementDirectionComponent)GetComponent(CoreComponentsLookup.MovementDirection); } }
    public bool hasMovementDirection { get { return HasComponent(CoreComponentsLookup.MovementDirection); } }

    /// <summary>
    /// The direction is stored as passed and not normalized here, so its length reaches any reader
    /// unchanged.
    /// </summary>
    public void AddMovementDirection(Vector3 newValue) {
        var index = CoreComponentsLookup.MovementDirection;
        var component = CreateComponent<MovementDirectionComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceMovementDirection(Vector3 newValue) {
        var index = CoreComponentsLookup.MovementDirection;
        var component = CreateComponent<MovementDirectionComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveMovementDirection() {
        RemoveComponent(CoreComponentsLookup.MovementDirection);
    }

    public MovementEaseComponent movementEase { get { return (MovementEaseComponent)GetComponent(CoreComponentsLookup.MovementEase); } }
    public bool hasMovementEase { get { return HasComponent(CoreComponentsLookup.MovementEase); } }

    /// <summary>
    /// Stores an ease value of type DG.Tweening.Ease at slot 55.
    /// </summary>
    public void AddMovementEase(DG.Tweening.Ease newValue) {
        var index = CoreComponentsLookup.MovementEase;
        var component = CreateComponent<MovementEaseComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceMovementEase(DG.Tweening.Ease newValue) {
        var index = CoreComponentsLookup.MovementEase;
        var component = CreateComponent<MovementEaseComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveMovementEase() {
        RemoveComponent(CoreComponentsLookup.MovementEase);
    }

    static readonly NPCDisappearedComponent nPCDisappearedComponent = new NPCDisappearedComponent();

    /// <summary>
    /// Marker for slot 63; its listener lives in a separate slot, NPCDisappearedListener at 64.
    /// </summary>
    public bool isNPCDisappeared {
        get { return HasComponent(CoreComponentsLookup.NPCDisappeared); }
        set {
            if (value != isNPCDisappeared) {
                var index = CoreComponentsLookup.NPCDisappeared;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : nPCDisappearedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public NPCDisappearedListenerComponent nPCDisappearedListener { get { return (NPCDisappearedListenerComponent)GetComponent(CoreComponentsLookup.NPCDisappearedListener); } }
    public bool hasNPCDisappearedListener { get { return HasComponent(CoreComponentsLookup.NPCDisappearedListener); } }

    /// <summary>
    /// One listener per entity in slot 64, kept in field listener.
    /// </summary>
    public void AddNPCDisappearedListener(INPCDisappearedListener newListener) {
        var index = CoreComponentsLookup.NPCDisappearedListener;
        var component = CreateComponent<NPCDisappearedListenerComponent>(index);
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplaceNPCDisappearedListener(INPCDisappearedListener newListener) {
        var index = CoreComponentsLookup.NPCDisappearedListener;
        var component = CreateComponent<NPCDisappearedListenerComponent>(index);
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveNPCDisappearedListener() {
        RemoveComponent(CoreComponentsLookup.NPCDisappearedListener);
    }

    public NPCMovingListenerComponent nPCMovingListener { get { return (NPCMovingListenerComponent)GetComponent(CoreComponentsLookup.NPCMovingListener); } }
    public bool hasNPCMovingListener { get { return HasComponent(CoreComponentsLookup.NPCMovingListener); } }

    public void AddNPCMovingListener(INPCMovingListener newListener) {
        var index = CoreComponentsLookup.NPCMovingListener;
        var component = CreateComponent<NPCMovingListenerComponent>(index);
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplaceNPCMovingListener(INPCMovingListener newListener) {
        var index = CoreComponentsLookup.NPCMovingListener;
        var component = CreateComponent<NPCMovingListenerComponent>(index);
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveNPCMovingListener() {
        RemoveComponent(CoreComponentsLookup.NPCMovingListener);
    }

    /// <summary>
    /// Getter and has use the type name NPCScheduledMovesComonent exactly as declared, on slot 66.
    /// </summary>
    public NPCScheduledMovesComonent nPCScheduledMovesComonent { get { return (NPCScheduledMovesComonent)GetComponent(CoreComponentsLookup.NPCScheduledMovesComonent); } }
    public bool hasNPCScheduledMovesComonent { get { return HasComponent(CoreComponentsLookup.NPCScheduledMovesComonent); } }

    /// <summary>
    /// count is stored as given at slot 66, with no bounds.
    /// </summary>
    public void AddNPCScheduledMovesComonent(int newCount) {
        var index = CoreComponentsLookup.NPCScheduledMovesComonent;
        var component = CreateComponent<NPCScheduledMovesComonent>(index);
        component.count = newCount;
        AddComponent(index, component);
    }

    public void ReplaceNPCScheduledMovesComonent(int newCount) {
        var index = CoreComponentsLookup.NPCScheduledMovesComonent;
        var component = CreateComponent<NPCScheduledMovesComonent>(index);
        component.count = newCount;
        ReplaceComponent(index, component);
    }

    public void RemoveNPCScheduledMovesComonent() {
        RemoveComponent(CoreComponentsLookup.NPCScheduledMovesComonent);
    }

    public ParentComponent parent { get { return (ParentComponent)GetComponent(CoreComponentsLookup.Parent); } }
    public bool hasParent { get { return HasComponent(CoreComponentsLookup.Parent); } }

    /// <summary>
    /// Stores the parent entity and the ParentDestroyedStrategy together; the entity is typed
    /// IEntity, so any context's entity fits. Adding a parent here does not touch the parent's
    /// Children slot; the two are separate components on separate entities.
    /// </summary>
    public void AddParent(IEntity newEntity, ParentDestroyedStrategy newParentDestroyedStrategy) {
        var index = CoreComponentsLookup.Parent;
        var component = CreateComponent<ParentComponent>(index);
        component.entity = newEntity;
        component.parentDestroyedStrategy = newParentDestroyedStrategy;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both fields must be passed again, even to change only the strategy.
    /// </summary>
    public void ReplaceParent(IEntity newEntity, ParentDestroyedStrategy newParentDestroyedStrategy) {
        var index = CoreComponentsLookup.Parent;
        var component = CreateComponent<ParentComponent>(index);
        component.entity = newEntity;
        component.parentDestroyedStrategy = newParentDestroyedStrategy;
        ReplaceComponent(index, component);
    }

    public void RemoveParent() {
        RemoveComponent(CoreComponentsLookup.Parent);
    }

    public PickedComponent picked { get { return (PickedComponent)GetComponent(CoreComponentsLookup.Picked); } }
    public bool hasPicked { get { return HasComponent(CoreComponentsLookup.Picked); } }

    /// <summary>
    /// Slot 38 stores owner, a CoreEntity reference; null is accepted.
    /// </summary>
    public void AddPicked(CoreEntity newOwner) {
        var index = CoreComponentsLookup.Picked;
        var component = CreateComponent<PickedComponent>(index);
        component.owner = newOwner;
        AddComponent(index, component);
    }

    public void ReplacePicked(CoreEntity newOwner) {
        var index = CoreComponentsLookup.Picked;
        var component = CreateComponent<PickedComponent>(index);
        component.owner = newOwner;
        ReplaceComponent(index, component);
    }

    public void RemovePicked() {
        RemoveComponent(CoreComponentsLookup.Picked);
    }

    public PickupCollisionComponent pickupCollision { get { return (PickupCollisionComponent)GetComponent(CoreComponentsLookup.PickupCollision); } }
    public bool hasPickupCollision { get { return HasComponent(CoreComponentsLookup.PickupCollision); } }

    /// <summary>
    /// Order matters: the pickup's actor is the first argument, the colliding target the second.
    /// </summary>
    public void AddPickupCollision(IActor newPickupActor, IActor newTarget) {
        var index = CoreComponentsLookup.PickupCollision;
        var component = CreateComponent<PickupCollisionComponent>(index);
        component.pickupActor = newPickupActor;
        component.target = newTarget;
        AddComponent(index, component);
    }

    public void ReplacePickupCollision(IActor newPickupActor, IActor newTarget) {
        var index = CoreComponentsLookup.PickupCollision;
        var component = CreateComponent<PickupCollisionComponent>(index);
        component.pickupActor = newPickupActor;
        component.target = newTarget;
        ReplaceComponent(index, component);
    }

    public void RemovePickupCollision() {
        RemoveComponent(CoreComponentsLookup.PickupCollision);
    }

    static readonly PickupComponent pickupComponent = new PickupComponent();

    /// <summary>
    /// Marker for slot 40; PickupConfig at 41 holds the Pickup object separately and is not set by
    /// this property.
    /// </summary>
    public bool isPickup {
        get { return HasComponent(CoreComponentsLookup.Pickup); }
        set {
            if (value != isPickup) {
                var index = CoreComponentsLookup.Pickup;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : pickupComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public PickupConfigComponent pickupConfig { get { return (PickupConfigComponent)GetComponent(CoreComponentsLookup.PickupConfig); } }
    public bool hasPickupConfig { get { return HasComponent(CoreComponentsLookup.PickupConfig); } }

    /// <summary>
    /// Stores a Pickup config object in configObject at slot 41.
    /// </summary>
    public void AddPickupConfig(Pickup newConfigObject) {
        var index = CoreComponentsLookup.PickupConfig;
        var component = CreateComponent<PickupConfigComponent>(index);
        component.configObject = newConfigObject;
        AddComponent(index, component);
    }

    public void ReplacePickupConfig(Pickup newConfigObject) {
        var index = CoreComponentsLookup.PickupConfig;
        var component = CreateComponent<PickupConfigComponent>(index);
        component.configObject = newConfigObject;
        ReplaceComponent(index, component);
    }

    public void RemovePickupConfig() {
        RemoveComponent(CoreComponentsLookup.PickupConfig);
    }

    /// <summary>
    /// Static fallback for slot 67; the field name carries a Component suffix although the type
    /// PickupDroppingNPCCatched does not.
    /// </summary>
    static readonly PickupDroppingNPCCatched pickupDroppingNPCCatchedComponent = new PickupDroppingNPCCatched();

    /// <summary>
    /// Same toggle as the other markers, on slot 67, with the early return when the value is
    /// unchanged.
    /// </summary>
    public bool isPickupDroppingNPCCatched {
        get { return HasComponent(CoreComponentsLookup.PickupDroppingNPCCatched); }
        set {
            if (value != isPickupDroppingNPCCatched) {
                var index = CoreComponentsLookup.PickupDroppingNPCCatched;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : pickupDroppingNPCCatchedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public PickupDroppingNPCComponent pickupDroppingNPC { get { return (PickupDroppingNPCComponent)GetComponent(CoreComponentsLookup.PickupDroppingNPC); } }
    public bool hasPickupDroppingNPC { get { return HasComponent(CoreComponentsLookup.PickupDroppingNPC); } }

    /// <summary>
    /// Slot 68 keeps the PickupDroppingNPC config in field config.
    /// </summary>
    public void AddPickupDroppingNPC(PickupDroppingNPC newConfig) {
        var index = CoreComponentsLookup.PickupDroppingNPC;
        var component = CreateComponent<PickupDroppingNPCComponent>(index);
        component.config = newConfig;
        AddComponent(index, component);
    }

    public void ReplacePickupDroppingNPC(PickupDroppingNPC newConfig) {
        var index = CoreComponentsLookup.PickupDroppingNPC;
        var component = CreateComponent<PickupDroppingNPCComponent>(index);
        component.config = newConfig;
        ReplaceComponent(index, component);
    }

    public void RemovePickupDroppingNPC() {
        RemoveComponent(CoreComponentsLookup.PickupDroppingNPC);
    }

    public PickupDroppingNPCItemCountComponent pickupDroppingNPCItemCount { get { return (PickupDroppingNPCItemCountComponent)GetComponent(CoreComponentsLookup.PickupDroppingNPCItemCount); } }
    public bool hasPickupDroppingNPCItemCount { get { return HasComponent(CoreComponentsLookup.PickupDroppingNPCItemCount); } }

    /// <summary>
    /// Slot 69, an int value; counting down is read then replace, so 3 becomes 2 with
    /// ReplacePickupDroppingNPCItemCount(pickupDroppingNPCItemCount.value - 1).
    /// </summary>
    public void AddPickupDroppingNPCItemCount(int newValue) {
        var index = CoreComponentsLookup.PickupDroppingNPCItemCount;
        var component = CreateComponent<PickupDroppingNPCItemCountComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePickupDroppingNPCItemCount(int newValue) {
        var index = CoreComponentsLookup.PickupDroppingNPCItemCount;
        var component = CreateComponent<PickupDroppingNPCItemCountComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePickupDroppingNPCItemCount() {
        RemoveComponent(CoreComponentsLookup.PickupDroppingNPCItemCount);
    }

    public PickupDropRatioComponent pickupDropRatio { get { return (PickupDropRatioComponent)GetComponent(CoreComponentsLookup.PickupDropRatio); } }
    public bool hasPickupDropRatio { get { return HasComponent(CoreComponentsLookup.PickupDropRatio); } }

    /// <summary>
    /// Slot 70, an int stored as given; zero is accepted.
    /// </summary>
    public void AddPickupDropRatio(int newValue) {
        var index = CoreComponentsLookup.PickupDropRatio;
        var component = CreateComponent<PickupDropRatioComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePickupDropRatio(int newValue) {
        var index = CoreComponentsLookup.PickupDropRatio;
        var component = CreateComponent<PickupDropRatioComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePickupDropRatio() {
        RemoveComponent(CoreComponentsLookup.PickupDropRatio);
    }

    static readonly PlayerComponent playerComponent = new PlayerComponent();

    /// <summary>
    /// Marker for slot 76, with static fallback playerComponent.
    /// </summary>
    public bool isPlayer {
        get { return HasComponent(CoreComponentsLookup.Player); }
        set {
            if (value != isPlayer) {
                var index = CoreComponentsLookup.Player;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public PlayerDamagedListenerComponent playerDamagedListener { get { return (PlayerDamagedListenerComponent)GetComponent(CoreComponentsLookup.PlayerDamagedListener); } }
    public bool hasPlayerDamagedListener { get { return HasComponent(CoreComponentsLookup.PlayerDamagedListener); } }

    /// <summary>
    /// Slot 29, field instance; its slot number sits among the effect components, not beside the
    /// other player listeners at 71 to 74.
    /// </summary>
    public void AddPlayerDamagedListener(IPlayerDamagedListener newInstance) {
        var index = CoreComponentsLookup.PlayerDamagedListener;
        var component = CreateComponent<PlayerDamagedListenerComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplacePlayerDamagedListener(IPlayerDamagedListener newInstance) {
        var index = CoreComponentsLookup.PlayerDamagedListener;
        var component = CreateComponent<PlayerDamagedListenerComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerDamagedListener() {
        RemoveComponent(CoreComponentsLookup.PlayerDamagedListener);
    }

    public PlayerKilledListenerComponent playerKilledListener { get { return (PlayerKilledListenerComponent)GetComponent(CoreComponentsLookup.PlayerKilledListener); } }
    public bool hasPlayerKilledListener { get { return HasComponent(CoreComponentsLookup.PlayerKilledListener); } }

    /// <summary>
    /// Slot 71, one IPlayerKilledListener in field listener.
    /// </summary>
    public void AddPlayerKilledListener(IPlayerKilledListener newListener) {
        var index = CoreComponentsLookup.PlayerKilledListener;
        var component = CreateComponent<PlayerKilledListenerComponent>(index);
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplacePlayerKilledListener(IPlayerKilledListener newListener) {
        var index = CoreComponentsLookup.PlayerKilledListener;
        var component = CreateComponent<PlayerKilledListenerComponent>(index);
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerKilledListener() {
        RemoveComponent(CoreComponentsLookup.PlayerKilledListener);
    }

    public PlayerMovementDestinationListenerComponent playerMovementDestinationListener { get { return (PlayerMovementDestinationListenerComponent)GetComponent(CoreComponentsLookup.PlayerMovementDestinationListener); } }
    public bool hasPlayerMovementDestinationListener { get { return HasComponent(CoreComponentsLookup.PlayerMovementDestinationListener); } }

    /// <summary>
    /// Parameter and field are spelled listner, as declared in the component; the listeners at
    /// slots 73 and 74 use the same spelling.
    /// </summary>
    public void AddPlayerMovementDestinationListener(IPlayerMovementDestinationListener newListner) {
        var index = CoreComponentsLookup.PlayerMovementDestinationListener;
        var component = CreateComponent<PlayerMovementDestinationListenerComponent>(index);
        component.listner = newListner;
        AddComponent(index, component);
    }

    public void ReplacePlayerMovementDestinationListener(IPlayerMovementDestinationListener newListner) {
        var index = CoreComponentsLookup.PlayerMovementDestinationListener;
        var component = CreateComponent<PlayerMovementDestinationListenerComponent>(index);
        component.listner = newListner;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerMovementDestinationListener() {
        RemoveComponent(CoreComponentsLookup.PlayerMovementDestinationListener);
    }

    public PlayerSpeedModifierListenerComponent playerSpeedModifierListener { get { return (PlayerSpeedModifierListenerComponent)GetComponent(CoreComponentsLookup.PlayerSpeedModifierListener); } }
    public bool hasPlayerSpeedModifierListener { get { return HasComponent(CoreComponentsLookup.PlayerSpeedModifierListener); } }

    public void AddPlayerSpeedModifierListener(IPlayerSpeedModifierListener newListner) {
        var index = CoreComponentsLookup.PlayerSpeedModifierListener;
        var component = CreateComponent<PlayerSpeedModifierListenerComponent>(index);
        component.listner = newListner;
        AddComponent(index, component);
    }

    public void ReplacePlayerSpeedModifierListener(IPlayerSpeedModifierListener newListner) {
        var index = CoreComponentsLookup.PlayerSpeedModifierListener;
        var component = CreateComponent<PlayerSpeedModifierListenerComponent>(index);
        component.listner = newListner;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerSpeedModifierListener() {
        RemoveComponent(CoreComponentsLookup.PlayerSpeedModifierListener);
    }

    public PlayerTileCoordsListenerComponent playerTileCoordsListener { get { return (PlayerTileCoordsListenerComponent)GetComponent(CoreComponentsLookup.PlayerTileCoordsListener); } }
    public bool hasPlayerTileCoordsListener { get { return HasComponent(CoreComponentsLookup.PlayerTileCoordsListener); } }

    public void AddPlayerTileCoordsListener(IPlayerTileCoordsListener newListner) {
        var index = CoreComponentsLookup.PlayerTileCoordsListener;
        var component = CreateComponent<PlayerTileCoordsListenerComponent>(index);
        component.listner = newListner;
        AddComponent(index, component);
    }

    public void ReplacePlayerTileCoordsListener(IPlayerTileCoordsListener newListner) {
        var index = CoreComponentsLookup.PlayerTileCoordsListener;
        var component = CreateComponent<PlayerTileCoordsListenerComponent>(index);
        component.listner = newListner;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerTileCoordsListener() {
        RemoveComponent(CoreComponentsLookup.PlayerTileCoordsListener);
    }

    public PositionComponent position { get { return (PositionComponent)GetComponent(CoreComponentsLookup.Position); } }
    public bool hasPosition { get { return HasComponent(CoreComponentsLookup.Position); } }

    /// <summary>
    /// The Vector3 is copied into the component. Replace builds a new instance every time, so a
    /// replaced event goes out even when the new position equals the old one.
    /// </summary>
    public void AddPosition(Vector3 newValue) {
        var index = CoreComponentsLookup.Position;
        var component = CreateComponent<PositionComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePosition(Vector3 newValue) {
        var index = CoreComponentsLookup.Position;
        var component = CreateComponent<PositionComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePosition() {
        RemoveComponent(CoreComponentsLookup.Position);
    }

    public PrefabComponent prefab { get { return (PrefabComponent)GetComponent(CoreComponentsLookup.Prefab); } }
    public bool hasPrefab { get { return HasComponent(CoreComponentsLookup.Prefab); } }

    /// <summary>
    /// Stores the GameObject reference at slot 78; nothing is instantiated here.
    /// </summary>
    public void AddPrefab(GameObject newValue) {
        var index = CoreComponentsLookup.Prefab;
        var component = CreateComponent<PrefabComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePrefab(GameObject newValue) {
        var index = CoreComponentsLookup.Prefab;
        var component = CreateComponent<PrefabComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePrefab() {
        RemoveComponent(CoreComponentsLookup.Prefab);
    }

    public PreviousMovementDestinationComponent previousMovementDestination { get { return (PreviousMovementDestinationComponent)GetComponent(CoreComponentsLookup.PreviousMovementDestination); } }
    public bool hasPreviousMovementDestination { get { return HasComponent(CoreComponentsLookup.PreviousMovementDestination); } }

    /// <summary>
    /// Slot 56, a separate Vector3 from MovementDestination at 53; nothing in this class copies one
    /// into the other, so each is set on its own.
    /// </summary>
    public void AddPreviousMovementDestination(Vector3 newValue) {
        var index = CoreComponentsLookup.PreviousMovementDestination;
        var component = CreateComponent<PreviousMovementDestinationComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePreviousMovementDestination(Vector3 newValue) {
        var index = CoreComponentsLookup.PreviousMovementDestination;
        var component = CreateComponent<PreviousMovementDestinationComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePreviousMovementDestination() {
        RemoveComponent(CoreComponentsLookup.PreviousMovementDestination);
    }

    public ProjectileComponent projectile { get { return (ProjectileComponent)GetComponent(CoreComponentsLookup.Projectile); } }
    public bool hasProjectile { get { return HasComponent(CoreComponentsLookup.Projectile); } }

    /// <summary>
    /// Slot 88, a Projectile config in field config.
    /// </summary>
    public void AddProjectile(Projectile newConfig) {
        var index = CoreComponentsLookup.Projectile;
        var component = CreateComponent<ProjectileComponent>(index);
        component.config = newConfig;
        AddComponent(index, component);
    }

    public void ReplaceProjectile(Projectile newConfig) {
        var index = CoreComponentsLookup.Projectile;
        var component = CreateComponent<ProjectileComponent>(index);
        component.config = newConfig;
        ReplaceComponent(index, component);
    }

    public void RemoveProjectile() {
        RemoveComponent(CoreComponentsLookup.Projectile);
    }

    static readonly RebuildBoardComponent rebuildBoardComponent = new RebuildBoardComponent();

    /// <summary>
    /// Marker for slot 80; RebuildBoardListener at 81 is a separate slot with its own accessors.
    /// </summary>
    public bool isRebuildBoard {
        get { return HasComponent(CoreComponentsLookup.RebuildBoard); }
        set {
            if (value != isRebuildBoard) {
                var index = CoreComponentsLookup.RebuildBoard;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : rebuildBoardComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public RebuildBoardListenerComponent rebuildBoardListener { get { return (RebuildBoardListenerComponent)GetComponent(CoreComponentsLookup.RebuildBoardListener); } }
    public bool hasRebuildBoardListener { get { return HasComponent(CoreComponentsLookup.RebuildBoardListener); } }

    /// <summary>
    /// Slot 81 keeps one IRebuildBoardListener in listener; a second add throws.
    /// </summary>
    public void AddRebuildBoardListener(IRebuildBoardListener newListener) {
        var index = CoreComponentsLookup.RebuildBoardListener;
        var component = CreateComponent<RebuildBoardListenerComponent>(index);
        component.listener = newListener;
        AddComponent(index, component);
    }

    public void ReplaceRebuildBoardListener(IRebuildBoardListener newListener) {
        var index = CoreComponentsLookup.RebuildBoardListener;
        var component = CreateComponent<RebuildBoardListenerComponent>(index);
        component.listener = newListener;
        ReplaceComponent(index, component);
    }

    public void RemoveRebuildBoardListener() {
        RemoveComponent(CoreComponentsLookup.RebuildBoardListener);
    }

    static readonly RollingProjectileComponent rollingProjectileComponent = new RollingProjectileComponent();

    /// <summary>
    /// Marker for slot 89, independent of the Projectile slot 88.
    /// </summary>
    public bool isRollingProjectile {
        get { return HasComponent(CoreComponentsLookup.RollingProjectile); }
        set {
            if (value != isRollingProjectile) {
                var index = CoreComponentsLookup.RollingProjectile;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : rollingProjectileComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public RotationComponent rotation { get { return (RotationComponent)GetComponent(CoreComponentsLookup.Rotation); } }
    public bool hasRotation { get { return HasComponent(CoreComponentsLookup.Rotation); } }

    /// <summary>
    /// Stores a forward vector rather than an angle, copied in as given without normalizing.
    /// </summary>
    public void AddRotation(Vector3 newForward) {
        var index = CoreComponentsLookup.Rotation;
        var component = CreateComponent<RotationComponent>(index);
        component.forward = newForward;
        AddComponent(index, component);
    }

    public void ReplaceRotation(Vector3 newForward) {
        var index = CoreComponentsLookup.Rotation;
        var component = CreateComponent<RotationComponent>(index);
        component.forward = newForward;
        ReplaceComponent(index, component);
    }

    public void RemoveRotation() {
        RemoveComponent(CoreComponentsLookup.Rotation);
    }

    public RotationSpeedComponent rotationSpeed { get { return (RotationSpeedComponent)GetComponent(CoreComponentsLookup.RotationSpeed); } }
    public bool hasRotationSpeed { get { return HasComponent(CoreComponentsLookup.RotationSpeed); } }

    /// <summary>
    /// Slot 57, a float value.
    /// </summary>
    public void AddRotationSpeed(float newValue) {
        var index = CoreComponentsLookup.RotationSpeed;
        var component = CreateComponent<RotationSpeedComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRotationSpeed(float newValue) {
        var index = CoreComponentsLookup.RotationSpeed;
        var component = CreateComponent<RotationSpeedComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRotationSpeed() {
        RemoveComponent(CoreComponentsLookup.RotationSpeed);
    }

    public RotationTargetComponent rotationTarget { get { return (RotationTargetComponent)GetComponent(CoreComponentsLookup.RotationTarget); } }
    public bool hasRotationTarget { get { return HasComponent(CoreComponentsLookup.RotationTarget); } }

    /// <summary>
    /// Slot 58, a Vector3 target stored as given.
    /// </summary>
    public void AddRotationTarget(Vector3 newValue) {
        var index = CoreComponentsLookup.RotationTarget;
        var component = CreateComponent<RotationTargetComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRotationTarget(Vector3 newValue) {
        var index = CoreComponentsLookup.RotationTarget;
        var component = CreateComponent<RotationTargetComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRotationTarget() {
        RemoveComponent(CoreComponentsLookup.RotationTarget);
    }

    static readonly RoundPausedComponent roundPausedComponent = new RoundPausedComponent();

    /// <summary>
    /// Marker for slot 82 with the usual no-op on unchanged values.
    /// </summary>
    public bool isRoundPaused {
        get { return HasComponent(CoreComponentsLookup.RoundPaused); }
        set {
            if (value != isRoundPaused) {
                var index = CoreComponentsLookup.RoundPaused;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : roundPausedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public ScaleComponent scale { get { return (ScaleComponent)GetComponent(CoreComponentsLookup.Scale); } }
    public bool hasScale { get { return HasComponent(CoreComponentsLookup.Scale); } }

    /// <summary>
    /// Slot 83, a Vector3 copied in unchanged; a zero vector is accepted.
    /// </summary>
    public void AddScale(Vector3 newValue) {
        var index = CoreComponentsLookup.Scale;
        var component = CreateComponent<ScaleComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceScale(Vector3 newValue) {
        var index = CoreComponentsLookup.Scale;
        var component = CreateComponent<ScaleComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveScale() {
        RemoveComponent(CoreComponentsLookup.Scale);
    }

    public ScheduledStartProjectileComponent scheduledStartProjectile { get { return (ScheduledStartProjectileComponent)GetComponent(CoreComponentsLookup.ScheduledStartProjectile); } }
    public bool hasScheduledStartProjectile { get { return HasComponent(CoreComponentsLookup.ScheduledStartProjectile); } }

    /// <summary>
    /// Three values set in argument order: actor, direction, distanceNeeded. Example:
    /// AddScheduledStartProjectile(a, Vector3.forward, 2.5f) stores those three; no distance is
    /// measured here.
    /// </summary>
    public void AddScheduledStartProjectile(IActor newActor, Vector3 newDirection, float newDistanceNeeded) {
        var index = CoreComponentsLookup.ScheduledStartProjectile;
        var component = CreateComponent<ScheduledStartProjectileComponent>(index);
        component.actor = newActor;
        component.direction = newDirection;
        component.distanceNeeded = newDistanceNeeded;
        AddComponent(index, component);
    }

    public void ReplaceScheduledStartProjectile(IActor newActor, Vector3 newDirection, float newDistanceNeeded) {
        var index = CoreComponentsLookup.ScheduledStartProjectile;
        var component = CreateComponent<ScheduledStartProjectileComponent>(index);
        component.actor = newActor;
        component.direction = newDirection;
        component.distanceNeeded = newDistanceNeeded;
        ReplaceComponent(index, component);
    }

    public void RemoveScheduledStartProjectile() {
        RemoveComponent(CoreComponentsLookup.ScheduledStartProjectile);
    }

    static readonly ShooterCycleTrapProjectileComponent shooterCycleTrapProjectileComponent = new ShooterCycleTrapProjectileComponent();

    /// <summary>
    /// Marker for slot 91, toggled like the other markers.
    /// </summary>
    public bool isShooterCycleTrapProjectile {
        get { return HasComponent(CoreComponentsLookup.ShooterCycleTrapProjectile); }
        set {
            if (value != isShooterCycleTrapProjectile) {
                var index = CoreComponentsLookup.ShooterCycleTrapProjectile;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : shooterCycleTrapProjectileComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The full name Zalvevex.Player.SkinViewComponent is used for both the cast and
    /// CreateComponent, matching index 75 of componentTypes.
    /// </summary>
    public Zalvevex.Player.SkinViewComponent skinView { get { return (Zalvevex.Player.SkinViewComponent)GetComponent(CoreComponentsLookup.SkinView); } }
    public bool hasSkinView { get { return HasComponent(CoreComponentsLookup.SkinView); } }

    public void AddSkinView(Zalvevex.Player.ISkinView newInstance) {
        var index = CoreComponentsLookup.SkinView;
        var component = CreateComponent<Zalvevex.Player.SkinViewComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceSkinView(Zalvevex.Player.ISkinView newInstance) {
        var index = CoreComponentsLookup.SkinView;
        var component = CreateComponent<Zalvevex.Player.SkinViewComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveSkinView() {
        RemoveComponent(CoreComponentsLookup.SkinView);
    }

    public SpeedComponent speed { get { return (SpeedComponent)GetComponent(CoreComponentsLookup.Speed); } }
    public bool hasSpeed { get { return HasComponent(CoreComponentsLookup.Speed); } }

    /// <summary>
    /// Slot 59, a float. SpeedModifier at 60 is a separate float, and no product of the two is
    /// computed in this class.
    /// </summary>
    public void AddSpeed(float newValue) {
        var index = CoreComponentsLookup.Speed;
        var component = CreateComponent<SpeedComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceSpeed(float newValue) {
        var index = CoreComponentsLookup.Speed;
        var component = CreateComponent<SpeedComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSpeed() {
        RemoveComponent(CoreComponentsLookup.Speed);
    }

    public SpeedModifierComponent speedModifier { get { return (SpeedModifierComponent)GetComponent(CoreComponentsLookup.SpeedModifier); } }
    public bool hasSpeedModifier { get { return HasComponent(CoreComponentsLookup.SpeedModifier); } }

    public void AddSpeedModifier(float newValue) {
        var index = CoreComponentsLookup.SpeedModifier;
        var component = CreateComponent<SpeedModifierComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceSpeedModifier(float newValue) {
        var index = CoreComponentsLookup.SpeedModifier;
        var component = CreateComponent<SpeedModifierComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSpeedModifier() {
        RemoveComponent(CoreComponentsLookup.SpeedModifier);
    }

    public StartProjectileComponent startProjectile { get { return (StartProjectileComponent)GetComponent(CoreComponentsLookup.StartProjectile); } }
    public bool hasStartProjectile { get { return HasComponent(CoreComponentsLookup.StartProjectile); } }

    /// <summary>
    /// Slot 92 holds only an actor, whereas ScheduledStartProjectile at 90 also holds a direction
    /// and a distance.
    /// </summary>
    public void AddStartProjectile(IActor newActor) {
        var index = CoreComponentsLookup.StartProjectile;
        var component = CreateComponent<StartProjectileComponent>(index);
        component.actor = newActor;
        AddComponent(index, component);
    }

    public void ReplaceStartProjectile(IActor newActor) {
        var index = CoreComponentsLookup.StartProjectile;
        var component = CreateComponent<StartProjectileComponent>(index);
        component.actor = newActor;
        ReplaceComponent(index, component);
    }

    public void RemoveStartProjectile() {
        RemoveComponent(CoreComponentsLookup.StartProjectile);
    }

    public SwitchCollisionComponent switchCollision { get { return (SwitchCollisionComponent)GetComponent(CoreComponentsLookup.SwitchCollision); } }
    public bool hasSwitchCollision { get { return HasComponent(CoreComponentsLookup.SwitchCollision); } }

    /// <summary>
    /// Slot 42, a single IActor in switchActor.
    /// </summary>
    public void AddSwitchCollision(IActor newSwitchActor) {
        var index = CoreComponentsLookup.SwitchCollision;
        var component = CreateComponent<SwitchCollisionComponent>(index);
        component.switchActor = newSwitchActor;
        AddComponent(index, component);
    }

    public void ReplaceSwitchCollision(IActor newSwitchActor) {
        var index = CoreComponentsLookup.SwitchCollision;
        var component = CreateComponent<SwitchCollisionComponent>(index);
        component.switchActor = newSwitchActor;
        ReplaceComponent(index, component);
    }

    public void RemoveSwitchCollision() {
        RemoveComponent(CoreComponentsLookup.SwitchCollision);
    }

    public ThreateningShooterTrapComponent threateningShooterTrap { get { return (ThreateningShooterTrapComponent)GetComponent(CoreComponentsLookup.ThreateningShooterTrap); } }
    public bool hasThreateningShooterTrap { get { return HasComponent(CoreComponentsLookup.ThreateningShooterTrap); } }

    /// <summary>
    /// Stores a TilesEntity reference, an entity type outside this core context, in value at slot
    /// 93.
    /// </summary>
    public void AddThreateningShooterTrap(TilesEntity newValue) {
        var index = CoreComponentsLookup.ThreateningShooterTrap;
        var component = CreateComponent<ThreateningShooterTrapComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceThreateningShooterTrap(TilesEntity newValue) {
        var index = CoreComponentsLookup.ThreateningShooterTrap;
        var component = CreateComponent<ThreateningShooterTrapComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveThreateningShooterTrap() {
        RemoveComponent(CoreComponentsLookup.ThreateningShooterTrap);
    }

    public TileCoordsComponent tileCoords { get { return (TileCoordsComponent)GetComponent(CoreComponentsLookup.TileCoords); } }
    public bool hasTileCoords { get { return HasComponent(CoreComponentsLookup.TileCoords); } }

    /// <summary>
    /// x and y are set together and negatives are accepted. Example: AddTileCoords(2, 5) stores x 2
    /// and y 5.
    /// </summary>
    public void AddTileCoords(int newX, int newY) {
        var index = CoreComponentsLookup.TileCoords;
        var component = CreateComponent<TileCoordsComponent>(index);
        component.x = newX;
        component.y = newY;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both coordinates are always passed, since a new instance is built and both fields are
    /// overwritten.
    /// </summary>
    public void ReplaceTileCoords(int newX, int newY) {
        var index = CoreComponentsLookup.TileCoords;
        var component = CreateComponent<TileCoordsComponent>(index);
        component.x = newX;
        component.y = newY;
        ReplaceComponent(index, component);
    }

    public void RemoveTileCoords() {
        RemoveComponent(CoreComponentsLookup.TileCoords);
    }

    public TimerComponent timer { get { return (TimerComponent)GetComponent(CoreComponentsLookup.Timer); } }
    public bool hasTimer { get { return HasComponent(CoreComponentsLookup.Timer); } }

    /// <summary>
    /// Slot 87, a float timeLeft. Counting down is read then replace: with 1.5 left and a 0.5 step,
    /// ReplaceTimer(timer.timeLeft - 0.5f) leaves 1; negative values are not prevented here.
    /// </summary>
    public void AddTimer(float newTimeLeft) {
        var index = CoreComponentsLookup.Timer;
        var component = CreateComponent<TimerComponent>(index);
        component.timeLeft = newTimeLeft;
        AddComponent(index, component);
    }

    public void ReplaceTimer(float newTimeLeft) {
        var index = CoreComponentsLookup.Timer;
        var component = CreateComponent<TimerComponent>(index);
        component.timeLeft = newTimeLeft;
        ReplaceComponent(index, component);
    }

    public void RemoveTimer() {
        RemoveComponent(CoreComponentsLookup.Timer);
    }

    static readonly TrapComponent trapComponent = new TrapComponent();

    /// <summary>
    /// Marker for slot 94; TrapId at 95 is a separate int slot.
    /// </summary>
    public bool isTrap {
        get { return HasComponent(CoreComponentsLookup.Trap); }
        set {
            if (value != isTrap) {
                var index = CoreComponentsLookup.Trap;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : trapComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public TrapIdComponent trapId { get { return (TrapIdComponent)GetComponent(CoreComponentsLookup.TrapId); } }
    public bool hasTrapId { get { return HasComponent(CoreComponentsLookup.TrapId); } }

    /// <summary>
    /// Slot 95, an int stored as given.
    /// </summary>
    public void AddTrapId(int newValue) {
        var index = CoreComponentsLookup.TrapId;
        var component = CreateComponent<TrapIdComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTrapId(int newValue) {
        var index = CoreComponentsLookup.TrapId;
        var component = CreateComponent<TrapIdComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTrapId() {
        RemoveComponent(CoreComponentsLookup.TrapId);
    }

    static readonly TvDeviceComponent tvDeviceComponent = new TvDeviceComponent();

    /// <summary>
    /// Marker for slot 98, toggled like the other markers.
    /// </summary>
    public bool isTvDevice {
        get { return HasComponent(CoreComponentsLookup.TvDevice); }
        set {
            if (value != isTvDevice) {
                var index = CoreComponentsLookup.TvDevice;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : tvDeviceComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public VelocityBasedTweenComponent velocityBasedTween { get { return (VelocityBasedTweenComponent)GetComponent(CoreComponentsLookup.VelocityBasedTween); } }
    public bool hasVelocityBasedTween { get { return HasComponent(CoreComponentsLookup.VelocityBasedTween); } }

    /// <summary>
    /// Stores the TweenBehaviour reference at slot 61.
    /// </summary>
    public void AddVelocityBasedTween(TweenBehaviour newTween) {
        var index = CoreComponentsLookup.VelocityBasedTween;
        var component = CreateComponent<VelocityBasedTweenComponent>(index);
        component.tween = newTween;
        AddComponent(index, component);
    }

    public void ReplaceVelocityBasedTween(TweenBehaviour newTween) {
        var index = CoreComponentsLookup.VelocityBasedTween;
        var component = CreateComponent<VelocityBasedTweenComponent>(index);
        component.tween = newTween;
        ReplaceComponent(index, component);
    }

    public void RemoveVelocityBasedTween() {
        RemoveComponent(CoreComponentsLookup.VelocityBasedTween);
    }

    public VelocityComponent velocity { get { return (VelocityComponent)GetComponent(CoreComponentsLookup.Velocity); } }
    public bool hasVelocity { get { return HasComponent(CoreComponentsLookup.Velocity); } }

    /// <summary>
    /// Velocity here is a single float at slot 62, not a vector; MovementDirection at 54 holds the
    /// direction separately.
    /// </summary>
    public void AddVelocity(float newValue) {
        var index = CoreComponentsLookup.Velocity;
        var component = CreateComponent<VelocityComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceVelocity(float newValue) {
        var index = CoreComponentsLookup.Velocity;
        var component = CreateComponent<VelocityComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveVelocity() {
        RemoveComponent(CoreComponentsLookup.Velocity);
    }

    public VelocityModifierViewComponent velocityModifierView { get { return (VelocityModifierViewComponent)GetComponent(CoreComponentsLookup.VelocityModifierView); } }
    public bool hasVelocityModifierView { get { return HasComponent(CoreComponentsLookup.VelocityModifierView); } }

    /// <summary>
    /// Slot 43, an IVelocityModifierView in instance.
    /// </summary>
    public void AddVelocityModifierView(IVelocityModifierView newInstance) {
        var index = CoreComponentsLookup.VelocityModifierView;
        var component = CreateComponent<VelocityModifierViewComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }

    public void ReplaceVelocityModifierView(IVelocityModifierView newInstance) {
        var index = CoreComponentsLookup.VelocityModifierView;
        var component = CreateComponent<VelocityModifierViewComponent>(index);
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveVelocityModifierView() {
        RemoveComponent(CoreComponentsLookup.VelocityModifierView);
    }

    /// <summary>
    /// Like GamepadInputListener, slot 99 has only this getter and an Add in this class; presence
    /// is tested with HasComponent(CoreComponentsLookup.WindowOpenedListener).
    /// </summary>
    public WindowOpenedListenerComponent windowOpenedListener { get { return (WindowOpenedListenerComponent)GetComponent(CoreComponentsLookup.WindowOpenedListener); } }

    /// <summary>
    /// Adding to an entity that already holds slot 99 throws; changing the listener goes through
    /// ReplaceComponent with the lookup index.
    /// </summary>
    public void AddWindowOpenedListener(IWindowOpenedListener newInstance) {
        var index = CoreComponentsLookup.WindowOpenedListener;
        var component = CreateComponent<WindowOpenedListenerComponent>(index);
        component.instance = newInstance;
        AddComponent(index, component);
    }
}
