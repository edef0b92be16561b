/*
 * Gives every component of the core context a fixed slot number and records each slot's display
 * name and component type in two parallel arrays. A slot number from this class indexes both
 * arrays and also the per-entity component storage that CoreEntity reads and writes through the
 * Entitas GetComponent, AddComponent, ReplaceComponent and RemoveComponent calls. The tables are
 * correct only together: position i of componentNames and componentTypes must describe the
 * component whose constant equals i, and TotalComponents must match both lengths. Nothing here
 * checks this at run time, so an edit to one table has to be repeated in the others.
 */
using System;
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

/// <summary>
/// Fixed slot table for the core context. Each constant is the position of its component in
/// componentNames and componentTypes. The constants are listed by name, but their values follow the
/// array order, from Children at 0 to WindowOpenedListener at 99.
/// </summary>
public static class CoreComponentsLookup {
    /// <summary>
    /// The constants are compile-time ints, so the numbers are baked into every caller; renumbering
    /// a slot means rebuilding everything that uses it and moving both array entries to the new
    /// position. Example: Acceleration is 48, so componentNames[48] is "Acceleration" and
    /// componentTypes[48] is AccelerationComponent.
    /// </summary>
    public const int Acceleration = 48;
    public const int Actor = 5;
    public const int BiomeSoundTimer = 85;
    public const int CameraTarget = 45;
    public const int CharacterSoundsSet = 84;
    /// <summary>
    /// Chromebook (96), GamepadInputListener (97), TvDevice (98) and WindowOpenedListener (99) fill
    /// the four highest slots, which are the last four entries of both arrays.
    /// </summary>
    public const int Chromebook = 96;
    /// <summary>
    /// Children holds slot 0, the first entry of both arrays. No constant is negative, and the
    /// values cover 0 to 99 with no gaps and no duplicates.
    /// </summary>
    public const int Children = 0;
    public const int CleanedOnTileDestroyed = 8;
    public const int Collision = 6;
    public const int CurrencyView = 46;
    public const int CurrentEquippedSkin = 47;
    public const int CurvedWorldCorrect = 1;
    public const int CyclesTimer = 86;
    public const int Damage = 9;
    public const int DamageNeutralized = 10;
    public const int DamageType = 11;
    public const int DefeatableEnemiesSpawned = 12;
    /// <summary>
    /// DelayedGameStateChange sits at 24, between LevelViewDisabled (23) and Destroy (25), far from
    /// DelayedReviveStateChange at 79; when editing, check each constant against its own array
    /// position rather than against its neighbours in this list.
    /// </summary>
    public const int DelayedGameStateChange = 24;
    public const int DelayedReviveStateChange = 79;
    public const int DestinationTargetEntity = 49;
    public const int Destroy = 25;
    public const int EnemiesKilledCount = 13;
    public const int EnemyCollision = 14;
    public const int Enemy = 15;
    public const int EnemyFocusedListener = 16;
    public const int EnemyKilledListener = 17;
    public const int EnemyType = 18;
    public const int ExpBonus = 26;
    public const int ExtraLifesChangeListener = 27;
    public const int ExtraLifes = 28;
    public const int FaceDestination = 50;
    public const int FacingVelocity = 51;
    public const int GamepadInputListener = 97;
    public const int Grounded = 19;
    public const int ImmortalityActive = 30;
    public const int ImmortalityView = 31;
    public const int InvincibilityActive = 32;
    public const int InvincibilityView = 33;
    public const int Killed = 20;
    public const int KillExperienceGained = 44;
    public const int KillsLeft = 34;
    public const int Level = 21;
    public const int LevelView = 22;
    public const int LevelViewDisabled = 23;
    public const int LockPosition = 2;
    public const int LootCoinChance = 35;
    public const int LootCoinDropped = 36;
    public const int LootCoinDroppedView = 37;
    public const int MaxVelocity = 52;
    public const int MovementDestination = 53;
    public const int MovementDirection = 54;
    public const int MovementEase = 55;
    public const int NPCDisappeared = 63;
    public const int NPCDisappearedListener = 64;
    public const int NPCMovingListener = 65;
    /// <summary>
    /// The constant keeps the exact spelling of its component type, NPCScheduledMovesComonent,
    /// which has no Component suffix; the accessors in CoreEntity use the same spelling, so a
    /// rename has to cover the constant, the name string, the type entry and those accessors
    /// together.
    /// </summary>
    public const int NPCScheduledMovesComonent = 66;
    public const int Parent = 3;
    public const int Picked = 38;
    public const int PickupCollision = 39;
    public const int Pickup = 40;
    public const int PickupConfig = 41;
    /// <summary>
    /// Slot 67 belongs to PickupDroppingNPCCatched, whose type also lacks the Component suffix; its
    /// string and type entries sit at index 67 of each array.
    /// </summary>
    public const int PickupDroppingNPCCatched = 67;
    public const int PickupDroppingNPC = 68;
    public const int PickupDroppingNPCItemCount = 69;
    public const int PickupDropRatio = 70;
    public const int Player = 76;
    /// <summary>
    /// PlayerDamagedListener takes slot 29, between ExtraLifes (28) and ImmortalityActive (30), not
    /// beside the other player listeners at 71 to 74; its entries are at index 29 in both arrays.
    /// </summary>
    public const int PlayerDamagedListener = 29;
    public const int PlayerKilledListener = 71;
    public const int PlayerMovementDestinationListener = 72;
    public const int PlayerSpeedModifierListener = 73;
    public const int PlayerTileCoordsListener = 74;
    /// <summary>
    /// Position is 77: componentNames[77] is "Position" and componentTypes[77] is
    /// PositionComponent, the type CoreEntity casts to in its position getter.
    /// </summary>
    public const int Position = 77;
    public const int Prefab = 78;
    public const int PreviousMovementDestination = 56;
    public const int Projectile = 88;
    public const int RebuildBoard = 80;
    public const int RebuildBoardListener = 81;
    public const int RollingProjectile = 89;
    public const int Rotation = 4;
    public const int RotationSpeed = 57;
    public const int RotationTarget = 58;
    public const int RoundPaused = 82;
    public const int Scale = 83;
    public const int ScheduledStartProjectile = 90;
    public const int ShooterCycleTrapProjectile = 91;
    /// <summary>
    /// SkinView (75) pairs with Zalvevex.Player.SkinViewComponent, which componentTypes and
    /// CoreEntity both write with its full namespace.
    /// </summary>
    public const int SkinView = 75;
    public const int Speed = 59;
    public const int SpeedModifier = 60;
    public const int StartProjectile = 92;
    public const int SwitchCollision = 42;
    public const int ThreateningShooterTrap = 93;
    public const int TileCoords = 7;
    public const int Timer = 87;
    public const int Trap = 94;
    public const int TrapId = 95;
    public const int TvDevice = 98;
    public const int VelocityBasedTween = 61;
    public const int Velocity = 62;
    public const int VelocityModifierView = 43;
    /// <summary>
    /// Adding a component means appending its name and type at index 100 and raising
    /// TotalComponents to 101; appending at the end leaves every existing number, and everything
    /// compiled against it, unchanged.
    /// </summary>
    public const int WindowOpenedListener = 99;

    /// <summary>
    /// Every entity is built with this many slots. It must equal the length of both arrays (100),
    /// which is one more than the highest index. A constant at or above it is out of range for
    /// every entity.
    /// </summary>
    public const int TotalComponents = 100;

    /// <summary>
    /// Display names in slot order, each string equal to the name of its constant, so
    /// componentNames[CoreComponentsLookup.Trap] gives "Trap" at index 94. readonly fixes only the
    /// array reference: elements can still be assigned, and changing or reordering them breaks the
    /// link with the constants.
    /// </summary>
    public static readonly string[] componentNames = {
        "Children",
        "CurvedWorldCorrect",
        "LockPosition",
        "Parent",
        "Rotation",
        "Actor",
        "Collision",
        "TileCoords",
        "CleanedOnTileDestroyed",
        "Damage",
        "DamageNeutralized",
        "DamageType",
        "DefeatableEnemiesSpawned",
        "EnemiesKilledCount",
        "EnemyCollision",
        "Enemy",
        "EnemyFocusedListener",
        "EnemyKilledListener",
        "EnemyType",
        "Grounded",
        "Killed",
        "Level",
        "LevelView",
        "LevelViewDisabled",
        "DelayedGameStateChange",
        "Destroy",
        "ExpBonus",
        "ExtraLifesChangeListener",
        "ExtraLifes",
        "PlayerDamagedListener",
        "ImmortalityActive",
        "ImmortalityView",
        "InvincibilityActive",
        "InvincibilityView",
        "KillsLeft",
        "LootCoinChance",
        "LootCoinDropped",
        "LootCoinDroppedView",
        "Picked",
        "PickupCollision",
        "Pickup",
        "PickupConfig",
        "SwitchCollision",
        "VelocityModifierView",
        "KillExperienceGained",
        "CameraTarget",
        "CurrencyView",
        "CurrentEquippedSkin",
        "Acceleration",
        "DestinationTargetEntity",
        "FaceDestination",
        "FacingVelocity",
        "MaxVelocity",
        "MovementDestination",
        "MovementDirection",
        "MovementEase",
        "PreviousMovementDestination",
        "RotationSpeed",
        "RotationTarget",
        "Speed",
        "SpeedModifier",
        "VelocityBasedTween",
        "Velocity",
        "NPCDisappeared",
        "NPCDisappearedListener",
        "NPCMovingListener",
        "NPCScheduledMovesComonent",
        "PickupDroppingNPCCatched",
        "PickupDroppingNPC",
        "PickupDroppingNPCItemCount",
        "PickupDropRatio",
        "PlayerKilledListener",
        "PlayerMovementDestinationListener",
        "PlayerSpeedModifierListener",
        "PlayerTileCoordsListener",
        "SkinView",
        "Player",
        "Position",
        "Prefab",
        "DelayedReviveStateChange",
        "RebuildBoard",
        "RebuildBoardListener",
        "RoundPaused",
        "Scale",
        "CharacterSoundsSet",
        "BiomeSoundTimer",
        "CyclesTimer",
        "Timer",
        "Projectile",
        "RollingProjectile",
        "ScheduledStartProjectile",
        "ShooterCycleTrapProjectile",
        "StartProjectile",
        "ThreateningShooterTrap",
        "Trap",
        "TrapId",
        "Chromebook",
        "GamepadInputListener",
        "TvDevice",
        "WindowOpenedListener"
    };

    /// <summary>
    /// Component types in the same slot order as componentNames. CoreEntity casts each GetComponent
    /// result to the type it expects at a slot, so the type at index i must be the one the
    /// accessors for constant i cast to; for example index 88 is ProjectileComponent, matching
    /// Projectile = 88. Like the names, the elements are assignable despite readonly.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(ChildrenComponent),
        typeof(CurvedWorldCorrectComponent),
        typeof(LockPositionComponent),
        typeof(ParentComponent),
        typeof(RotationComponent),
        typeof(ActorComponent),
        typeof(CollisionComponent),
        typeof(TileCoordsComponent),
        typeof(CleanedOnTileDestroyedComponent),
        typeof(DamageComponent),
        typeof(DamageNeutralizedComponent),
        typeof(DamageTypeComponent),
        typeof(DefeatableEnemiesSpawnedComponent),
        typeof(EnemiesKilledCountComponent),
        typeof(EnemyCollisionComponent),
        typeof(EnemyComponent),
        typeof(EnemyFocusedListenerComponent),
        typeof(EnemyKilledListenerComponent),
        typeof(EnemyTypeComponent),
        typeof(GroundedComponent),
        typeof(KilledComponent),
        typeof(LevelComponent),
        typeof(LevelViewComponent),
        typeof(LevelViewDisabledComponent),
        typeof(DelayedGameStateChangeComponent),
        typeof(DestroyComponent),
        typeof(ExpBonusComponent),
        typeof(ExtraLifesChangeListenerComponent),
        typeof(ExtraLifesComponent),
        typeof(PlayerDamagedListenerComponent),
        typeof(ImmortalityActiveComponent),
        typeof(ImmortalityViewComponent),
        typeof(InvincibilityActiveComponent),
        typeof(InvincibilityViewComponent),
        typeof(KillsLeftComponent),
        typeof(LootCoinChanceComponent),
        typeof(LootCoinDroppedComponent),
        typeof(LootCoinDroppedViewComponent),
        typeof(PickedComponent),
        typeof(PickupCollisionComponent),
        typeof(PickupComponent),
        typeof(PickupConfigComponent),
        typeof(SwitchCollisionComponent),
        typeof(VelocityModifierViewComponent),
        typeof(KillExperienceGainedComponent),
        typeof(CameraTargetComponent),
        typeof(CurrencyViewComponent),
        typeof(CurrentEquippedSkinComponent),
        typeof(AccelerationComponent),
        typeof(DestinationTargetEntityComponent),
        typeof(FaceDestinationComponent),
        typeof(FacingVelocityComponent),
        typeof(MaxVelocityComponent),
        typeof(MovementDestinationComponent),
        typeof(MovementDirectionComponent),
        typeof(MovementEaseComponent),
        typeof(PreviousMovementDestinationComponent),
        typeof(RotationSpeedComponent),
        typeof(RotationTargetComponent),
        typeof(SpeedComponent),
        typeof(SpeedModifierComponent),
        typeof(VelocityBasedTweenComponent),
        typeof(VelocityComponent),
        typeof(NPCDisappearedComponent),
        typeof(NPCDisappearedListenerComponent),
        typeof(NPCMovingListenerComponent),
        typeof(NPCScheduledMovesComonent),
        typeof(PickupDroppingNPCCatched),
        typeof(PickupDroppingNPCComponent),
        typeof(PickupDroppingNPCItemCountComponent),
        typeof(PickupDropRatioComponent),
        typeof(PlayerKilledListenerComponent),
        typeof(PlayerMovementDestinationListenerComponent),
        typeof(PlayerSpeedModifierListenerComponent),
        typeof(PlayerTileCoordsListenerComponent),
        typeof(Zalvevex.Player.SkinViewComponent),
        typeof(PlayerComponent),
        typeof(PositionComponent),
        typeof(PrefabComponent),
        typeof(DelayedReviveStateChangeComponent),
        typeof(RebuildBoardComponent),
        typeof(RebuildBoardListenerComponent),
        typeof(RoundPausedComponent),
        typeof(ScaleComponent),
        typeof(CharacterSoundsSetComponent),
        typeof(BiomeSoundTimerComponent),
        typeof(CyclesTimerComponent),
        typeof(TimerComponent),
        typeof(ProjectileComponent),
        typeof(RollingProjectileComponent),
        typeof(ScheduledStartProjectileComponent),
        typeof(ShooterCycleTrapProjectileComponent),
        typeof(StartProjectileComponent),
        typeof(ThreateningShooterTrapComponent),
        typeof(TrapComponent),
        typeof(TrapIdComponent),
        typeof(ChromebookComponent),
        typeof(GamepadInputListenerComponent),
        typeof(TvDeviceComponent),
        typeof(WindowOpenedListenerComponent)
    };
}
