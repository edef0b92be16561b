/*
 * Entitas systems that raise quest progress from gameplay events and keep quest timing and state
 * in storage. Most classes derive QuestHandlerSystem. Each one names a collector on the core or
 * meta context and rechecks the collected entity in Filter. In HandleQuest it usually adds one to
 * the quest entity's Progress when the event matches what the quest tier targets. The shooter-trap
 * quest keeps its own tracking entities: it creates one while a trap lines up with the player and
 * releases it when that ends, and a state-exit system clears any left over. The remaining reactive
 * systems write quest dates, tiers and active quests to storage keys and work out when the next
 * quest becomes available.
 */
using System.Collections.Generic;
using Entitas;
using JetBrains.Annotations;
using Zalvevex.Board;
using Zalvevex.Combat;
using Zalvevex.Common;
using Zalvevex.Effect.Pickup;
using Zalvevex.Inventory.PermanentItems;
using Zalvevex.Traps;
using UnityEngine;
using Zenject;

namespace Zalvevex.Quests
{
	/// <summary>
	/// Rolling projectiles are collected once they carry both RollingProjectile and Destroy, so
	/// each projectile is judged at the moment it is being removed.
	/// </summary>
	public class AvoidProjectileTrapQuestSystem : QuestHandlerSystem<AvoidTrapsQuest, CoreEntity>
	{
		public AvoidProjectileTrapQuestSystem(Contexts contexts) : base(contexts.core, contexts.meta)
		{
		}

		protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
		{
			return context.CreateCollector(CoreMatcher.AllOf(
				CoreMatcher.RollingProjectile,
				CoreMatcher.Destroy
			));
		}

		protected override bool Filter(CoreEntity entity)
		{
			return entity.isRollingProjectile && entity.flagDestroy;
		}

		protected override void HandleQuest(CoreEntity entity, MetaEntity questEntity, AvoidTrapsQuest quest)
		{
			// Only a projectile that was still moving counts. One with no MovementDirection, or
			// with a zero vector, adds nothing.
			if (entity.hasMovementDirection && entity.movementDirection.value != Vector3.zero)
			{
				questEntity.ReplaceProgress(questEntity.progress.value + 1);
			}
		}
	}

	/// <summary>
	/// Counts shooter traps whose threat to the player has ended. While a trap is aimed at the
	/// player with a clear line, a core tracking entity holds a ThreateningShooterTrap reference to
	/// its tile. The handler reruns on every player tile change to open and close these trackers.
	/// </summary>
	public class AvoidShootingTrapQuestSystem : QuestHandlerSystem<AvoidTrapsQuest, CoreEntity>
	{
		private Contexts _contexts;

		/// <summary>
		/// Live Entitas groups: tracking entities in core and trap tiles in tiles. Both stay
		/// current as entities change, so caching them in the constructor is enough.
		/// </summary>
		private IGroup<CoreEntity> threateningTraps;
		private IGroup<TilesEntity> traps;

		[Inject] private readonly ComponentCache _componentCache;
		[Inject] private readonly TilePositionIndex _tilesIndex;


		public AvoidShootingTrapQuestSystem(Contexts contexts) : base(contexts.core, contexts.meta)
		{
			_contexts = contexts;
			traps = _contexts.tiles.GetGroup(TilesMatcher.Trap);
			threateningTraps = _contexts.core.GetGroup(CoreMatcher.ThreateningShooterTrap);
		}

		/// <summary>
		/// Reacts to the player's tile position being set, so threats are re-evaluated after every
		/// move, not when traps fire.
		/// </summary>
		protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
		{
			return context.CreateCollector(CoreMatcher.AllOf(
				CoreMatcher.Player,
				CoreMatcher.TileCoords));
		}

		protected override bool Filter(CoreEntity entity)
		{
			return entity.isPlayer && entity.hasTileCoords;
		}

		/// <summary>
		/// True when the trap faces the player within the dot threshold and every tile strictly
		/// between them has a damage type the trap's projectile ignores. Tile x maps to world x and
		/// tile y maps to world z.
		/// </summary>
		public bool IsThreateningPlayer(TilesEntity aTileEntity)
		{
			CoreEntity player = _contexts.core.playerEntity;
			bool result = false;
			// The cast assumes a ShooterCycleTrapTile. Callers pass only tiles of that kind,
			// either filtered that way or already tracked.
			DamageType[] ignoredDamageTypes = ((aTileEntity.trapTile.instance as ShooterCycleTrapTile).projectile
				.ignoredDamageTypes);

			var playerPos = new Vector3(player.tileCoords.x, 0, player.tileCoords.y);

			var trapToPlayer = new Vector3(player.tileCoords.x - aTileEntity.position.value.x, 0,
				player.tileCoords.y - aTileEntity.position.value.z);
			var trapForward = _componentCache.GetComponent<CycleShooterBehaviour>(
				aTileEntity.actor.instance.GetGameObject()).graphics.forward;

			// A dot product above 0.95 between unit vectors means the player lies within about 18
			// degrees of the trap's facing. If the player stands on the trap tile, trapToPlayer is
			// zero, it normalizes to zero, and the test fails.
			if (Vector3.Dot(trapToPlayer.normalized, trapForward) > 0.95f)
			{
				// Walks tile by tile along the trap's facing, starting one tile in front of it, up to
				// the player's row.
				Vector3 curPos = aTileEntity.position.value + trapForward;

				// Trace: a trap at z 0 facing +z, with the player at z 5. curPos starts at z 1 and
				// the projections are 4, 3, 2, 1, so tiles 1 to 4 are checked; at z 5 the
				// projection is 0 and the loop stops. With the player directly in front, the
				// projection is 0 at once, no tile is checked, and the method returns true.
				while (Vector3.Dot(playerPos - curPos, trapForward) > 0.5f)
				{
					result = false;
					// The tile's damage type decides whether a shot would pass. If it matches any
					// ignored type the walk goes on; any other type ends the method with false.
					DamageType dmgType = _tilesIndex.Get(curPos).damageType.value;

					foreach (var dmg in ignoredDamageTypes)
					{
						if (dmg == dmgType)
						{
							result = true;
							break;
						}
					}

					if (!result)
					{
						return false;
					}

					curPos += trapForward;
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Linear scan of the tracking entities. A trap counts as already tracked if any of them
		/// points at it.
		/// </summary>
		public bool WasThreateningPlayer(TilesEntity aTileEntity)
		{
			foreach (var e in threateningTraps)
			{
				if (e.threateningShooterTrap.value == aTileEntity)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Closing runs before opening. A tracked trap that stops threatening is released and
		/// scored in the same pass that may start tracking other traps.
		/// </summary>
		protected override void HandleQuest(CoreEntity entity, MetaEntity questEntity, AvoidTrapsQuest quest)
		{
			foreach (var e in threateningTraps)
			{
				// A tracker ends when its tile has lost TrapTile or the line to the player is no
				// longer aligned or clear. Each ending adds one to progress.
				if (!e.threateningShooterTrap.value.hasTrapTile ||
				    !IsThreateningPlayer(e.threateningShooterTrap.value))
				{
					// This Release pairs with the Retain made when tracking started; the tracking
					// entity is the owner passed to both calls.
					e.threateningShooterTrap.value.Release(e);
					questEntity.ReplaceProgress(questEntity.progress.value + 1);
					e.flagDestroy = true;
				}
			}

			foreach (var e in traps)
			{
				// Only shooter cycle traps that are not already tracked are tested, so one trap
				// never gets two trackers.
				if (e.trapTile.instance is ShooterCycleTrapTile && !WasThreateningPlayer(e) &&
				    IsThreateningPlayer(e))
				{
					CoreEntity trackingEntity = _contexts.core.CreateEntity();
					// Retaining the tile with the tracker as owner keeps the Entitas entity from
					// being reused while the tracker refers to it.
					e.Retain(trackingEntity);
					trackingEntity.AddThreateningShooterTrap(e);
				}
			}
		}
	}

	/// <summary>
	/// On leaving Gameplay, drops every tracker and its retain on the trap tile without adding
	/// progress, so threats still open at the end of play are not scored.
	/// </summary>
	public class CleanThreateningShootingTrapsSystem : ExitGameStateSystem
	{
		private IGroup<CoreEntity> _threateningTraps;
		public CleanThreateningShootingTrapsSystem(Contexts contexts) : base(contexts, GameState.Gameplay)
		{
			_threateningTraps = _contexts.core.GetGroup(CoreMatcher.ThreateningShooterTrap);
		}
		protected override void OnExit(GameState current)
		{
			foreach (var e in _threateningTraps)
			{
				e.threateningShooterTrap.value.Release(e);
				e.flagDestroy = true;
			}
		}
	}

	/// <summary>
	/// Each entity flagged PickupDroppingNPCCatched adds one and is then flagged for destruction,
	/// so every marker entity counts once.
	/// </summary>
	public class CatchPickupDroppingNPCQuestSystem : QuestHandlerSystem<CatchPickupDroppingNPCQuest, CoreEntity>
	{
		public CatchPickupDroppingNPCQuestSystem(Contexts contexts) : base(contexts.core, contexts.meta)
		{
		}

		protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
		{
			return context.CreateCollector(CoreMatcher.PickupDroppingNPCCatched);
		}

		protected override bool Filter(CoreEntity entity)
		{
			return entity.isPickupDroppingNPCCatched;
		}

		protected override void HandleQuest(CoreEntity entity, MetaEntity questEntity, CatchPickupDroppingNPCQuest quest)
		{
			questEntity.ReplaceProgress(questEntity.progress.value + 1);
			entity.flagDestroy = true;
		}
	}

	public class CollectCoinsQuestSystem : QuestHandlerSystem<CollectCoinsQuest, CoreEntity>
	{
		public CollectCoinsQuestSystem(Contexts contexts) : base(contexts.core, contexts.meta)
		{
		}

		protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
		{
			// Merges two groups into one collector. new GroupEvent[2] holds default values, which
			// in Entitas is GroupEvent.Added, so both groups report entities as they enter.
			return new Collector<CoreEntity>(new[]
			{
				context.GetGroup(CoreMatcher.AllOf(CoreMatcher.Pickup, CoreMatcher.Picked)),
				context.GetGroup(CoreMatcher.LootCoinDropped)
			}, new GroupEvent[2]);
		}

		/// <summary>
		/// A picked pickup counts only when its config object is a CoinPickup; any LootCoinDropped
		/// entity counts whatever else it has. Each collected entity adds exactly one, and no coin
		/// amount is read.
		/// </summary>
		protected override bool Filter(CoreEntity entity)
		{
			return (entity.isPickup && entity.hasPicked && entity.hasPickupConfig &&
			        entity.pickupConfig.configObject is CoinPickup) || entity.isLootCoinDropped;
		}

		protected override void HandleQuest(CoreEntity entity, MetaEntity questEntity, CollectCoinsQuest quest)
		{
			questEntity.ReplaceProgress(questEntity.progress.value + 1);
		}
	}

	public class DestructibleQuestSystem : QuestHandlerSystem<DestructibleQuest, CoreEntity>
	{
		private readonly Contexts _contexts;

		public DestructibleQuestSystem(Contexts contexts) : base(contexts.core, contexts.meta)
		{
			_contexts = contexts;
		}

		protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
		{
			return context.CreateCollector(CoreMatcher.Collision);
		}

		/// <summary>
		/// Filter also admits neutralized damage entities with a tile source. HandleQuest returns
		/// early for any entity without Collision, so only collisions can add progress.
		/// </summary>
		protected override bool Filter(CoreEntity entity)
		{
			return entity.hasCollision || (entity.hasDamage && entity.isDamageNeutralized &&
			                               entity.damage.target != null &&
			                               entity.damage.source is TilesEntity);
		}

		protected override void HandleQuest(CoreEntity entity, MetaEntity questEntity, DestructibleQuest quest)
		{
			TilesEntity collidedEntity = null;
			if (entity.hasCollision)
			{
				// Resolves the collided object to a tile through its actor. A collision with
				// something that is not a tile actor gives null and is ignored.
				collidedEntity = _contexts.tiles.GetEntityWithActor(entity.collision.collidedObject);
			}
			else
			{
				return;
			}

			if (collidedEntity == null)
			{
				return;
			}

			// Progress rises only when the tile's destructible type equals the one the quest names
			// for the current tier.
			if (collidedEntity.hasDestructibleType && collidedEntity.destructibleType.instance != null &&
			    collidedEntity.destructibleType.instance == quest.GetDestructibleType(questEntity.questTier.value))
			{
				questEntity.ReplaceProgress(questEntity.progress.value + 1);
			}
		}
	}

	public class KillMonstersQuestSystem : QuestHandlerSystem<KillMonstersQuest, CoreEntity>
	{
		private Contexts _contexts;

		public KillMonstersQuestSystem(Contexts contexts) : base(contexts.core, contexts.meta)
		{
			_contexts = contexts;
		}

		protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
		{
			return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Enemy, CoreMatcher.Killed));
		}

		protected override bool Filter(CoreEntity entity)
		{
			return entity.isEnemy && entity.hasKilled;
		}

		protected override void HandleQuest(CoreEntity entity, MetaEntity questEntity, KillMonstersQuest quest)
		{
			KillMonstersQuestTierSettings settings =
				quest.GetSettingsWithId(questEntity.questTier.value) as KillMonstersQuestTierSettings;
			// The enemy to hunt comes from the quest entity's first stored parameter, so at least
			// one parameter must exist. Enemies are matched by localization key, not by the type
			// object itself.
			if (quest.GetEnemy(questEntity.questParameters.parameters[0]).localizationKey !=
			    entity.enemyType.value.localizationKey)
			{
				return;
			}

			questEntity.ReplaceProgress(questEntity.progress.value + 1);
		}
	}

	public class PassDistanceInBiomeQuestSystem : QuestHandlerSystem<PassDistanceInBiomeQuest, CoreEntity>
	{
		[Inject] private TilePositionIndex _tilesPositionIndex;

		public PassDistanceInBiomeQuestSystem(Contexts contexts) : base(contexts.core, contexts.meta)
		{
		}

		protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
		{
			return context.CreateCollector(CoreMatcher.AllOf(
				CoreMatcher.Player,
				CoreMatcher.TileCoords));
		}

		protected override bool Filter(CoreEntity entity)
		{
			return entity.isPlayer && entity.hasTileCoords;
		}

		protected override void HandleQuest(CoreEntity entity, MetaEntity questEntity, PassDistanceInBiomeQuest quest)
		{
			// Looks up the player's tile by coordinates. Each move onto a tile whose biome equals
			// the tier's biome adds one; a missing tile, or one with no Biome, adds nothing.
			TilesEntity tile = _tilesPositionIndex.Get(entity.tileCoords.x, entity.tileCoords.y);
			if (tile != null && tile.hasBiome && quest.GetBiome(questEntity.questTier.value) == tile.biome.value)
			{
				questEntity.ReplaceProgress(questEntity.progress.value + 1);
			}
		}
	}

	[UsedImplicitly]
	public class PassDistanceQuestSystem : QuestHandlerSystem<PassDistanceQuest, CoreEntity>
	{
		[Inject] private BoardConfig _boardConfig;

		public PassDistanceQuestSystem(Contexts contexts) : base(contexts.core, contexts.meta)
		{
		}

		protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
		{
			return context.CreateCollector(CoreMatcher.AllOf(
				CoreMatcher.Player,
				CoreMatcher.TileCoords));
		}

		protected override bool Filter(CoreEntity entity)
		{
			return entity.isPlayer && entity.hasTileCoords;
		}

		protected override void HandleQuest(CoreEntity entity, MetaEntity questEntity, PassDistanceQuest quest)
		{
			// Every TileCoords change of the player adds one, except a position at 0,0, which adds
			// nothing.
			if (entity.tileCoords.x == 0 && entity.tileCoords.y == 0)
			{
				return;
			}

			questEntity.ReplaceProgress(questEntity.progress.value + 1);
		}
	}

	public class TrapKillsQuestSystem : QuestHandlerSystem<TrapKillsQuest, CoreEntity>
	{
		public TrapKillsQuestSystem(Contexts contexts) : base(contexts.core, contexts.meta)
		{
		}

		protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
		{
			// AllOf with a single matcher, so every entity that gains Damage is collected.
			return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Damage));
		}

		protected override bool Filter(CoreEntity entity)
		{
			return entity.hasDamage;
		}

		protected override void HandleQuest(CoreEntity entity, MetaEntity questEntity, TrapKillsQuest quest)
		{
			// Counts every damage entity that hits an enemy from a trap source, whether or not the
			// hit kills it.
			if (TargetIsEnemy(entity) && SourceIsTrap(entity))
			{
				questEntity.ReplaceProgress(questEntity.progress.value + 1);
			}
		}

		private bool TargetIsEnemy(CoreEntity entity)
		{
			var target = entity.damage.target;
			return entity.hasDamage && entity.damage.target != null && target is CoreEntity &&
			       ((CoreEntity) target).isEnemy;
		}

		/// <summary>
		/// A source counts as a trap when it is a core entity with Projectile, or a tiles entity
		/// flagged Trap. The hasDamage and null checks guard only the first branch; Filter already
		/// ensures Damage is present.
		/// </summary>
		private bool SourceIsTrap(CoreEntity entity)
		{
			var source = entity.damage.source;
			return (entity.hasDamage && entity.damage.source != null && source is CoreEntity &&
			        ((CoreEntity) source).hasProjectile) || (source is TilesEntity &&
			                                                 ((TilesEntity) source).isTrap);
		}
	}

	public class UnlockBiomeQuestSystem : QuestHandlerSystem<UnlockBiomeQuest, MetaEntity>
	{
		public UnlockBiomeQuestSystem(Contexts contexts) : base(contexts.meta, contexts.meta)
		{
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
		{
			// Each NewUnlockedBiome component added on a meta entity adds one to progress.
			return context.CreateCollector(MetaMatcher.NewUnlockedBiome);
		}

		protected override bool Filter(MetaEntity entity)
		{
			return entity.hasNewUnlockedBiome;
		}

		protected override void HandleQuest(MetaEntity entity, MetaEntity questEntity, UnlockBiomeQuest quest)
		{
			questEntity.ReplaceProgress(questEntity.progress.value + 1);
		}
	}

	public class VisitBiomesQuestSystem : QuestHandlerSystem<VisitBiomesQuest, MetaEntity>
	{
		private Contexts _contexts;

		public VisitBiomesQuestSystem(Contexts contexts) : base(contexts.meta, contexts.meta)
		{
			_contexts = contexts;
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
		{
			return context.CreateCollector(MetaMatcher.CurrentBiome);
		}

		protected override bool Filter(MetaEntity entity)
		{
			// Filters out changes back to the starting biome, and any change made before
			// StartingBiome exists.
			return entity.hasCurrentBiome && _contexts.meta.hasStartingBiome &&
			       entity.currentBiome.value != _contexts.meta.startingBiome.value;
		}

		protected override void HandleQuest(MetaEntity entity, MetaEntity questEntity, VisitBiomesQuest quest)
		{
			VisitBiomesQuestTierSettings settings =
				quest.GetSettingsWithId(questEntity.questTier.value) as VisitBiomesQuestTierSettings;
			// Compares the tier's target biome with the context-wide CurrentBiome, not with the
			// triggering entity's value.
			if (settings.biome != _contexts.meta.currentBiome.value)
			{
				return;
			}

			questEntity.ReplaceProgress(questEntity.progress.value + 1);
		}
	}

	public class VisitTilesetsQuestSystem : QuestHandlerSystem<VisitTilesetsQuest, CoreEntity>
	{
		[Inject] private readonly TilePositionIndex _tilePositionIndex;

		private Contexts _contexts;

		public VisitTilesetsQuestSystem(Contexts contexts) : base(contexts.core, contexts.meta)
		{
			_contexts = contexts;
		}

		protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
		{
			return context.CreateCollector(CoreMatcher.AllOf(
				CoreMatcher.Player,
				CoreMatcher.TileCoords));
		}

		protected override bool Filter(CoreEntity entity)
		{
			return entity.isPlayer && entity.hasTileCoords;
		}

		protected override void HandleQuest(CoreEntity entity, MetaEntity questEntity, VisitTilesetsQuest quest)
		{
			// The tile under the player is read from the core context's player entity rather than
			// from the triggering entity.
			TilesEntity tilesEntity = _tilePositionIndex.Get(_contexts.core.playerEntity.tileCoords);
			if (tilesEntity.hasTilesetChild)
			{
				VisitTilesetsQuestTierSettings settings =
					quest.GetSettingsWithId(questEntity.questTier.value) as VisitTilesetsQuestTierSettings;
				// Progress counts exits from a tileset instance. The player must stand on a tile
				// of a targeted tileset, and the next tile along the movement direction must
				// belong to another instance or to none.
				if (IsTargetedTileset(tilesEntity.tilesetChild.parent.tilesetInstance.tileset,
					settings.tilesets.tilesetsList))
				{
					// Trace: a player at 3,4 moving with direction 1,0,0 gives next tile 4,4. The
					// casts to int truncate the sums toward zero.
					TilesEntity nextTile = _tilePositionIndex.Get(
						(int) (_contexts.core.playerEntity.tileCoords.x +
						       _contexts.core.playerEntity.movementDirection.value.x),
						(int) (_contexts.core.playerEntity.tileCoords.y +
						       _contexts.core.playerEntity.movementDirection.value.z));
					if (!nextTile.hasTilesetChild ||
					    nextTile.tilesetChild.parent != tilesEntity.tilesetChild.parent)
					{
						questEntity.ReplaceProgress(questEntity.progress.value + 1);
					}
				}
			}
		}

		/// <summary>
		/// Linear search that compares each listed tileset with the target; an empty list gives
		/// false.
		/// </summary>
		private bool IsTargetedTileset(Tileset target, Tileset[] list)
		{
			foreach (var tileset in list)
			{
				if (tileset == target)
				{
					return true;
				}
			}

			return false;
		}
	}

	public class RefreshTimeToNextQuestSystem : IExecuteSystem
	{
		private Contexts _contexts;
		[Inject] private QuestsConfig _questsConfig;

		public RefreshTimeToNextQuestSystem(Contexts contexts)
		{
			_contexts = contexts;
		}

		public void Execute()
		{
			// Without a NextQuestAvailableDate, the old TimeToNextQuest is left as it was.
			if (!_contexts.meta.hasNextQuestAvailableDate)
			{
				return;
			}

			// Each frame writes the seconds left until the next quest, as measured by
			// UnbiasedTime. The value turns negative once that moment has passed, and a MinValue
			// date gives a very large negative number.
			_contexts.meta.ReplaceTimeToNextQuest((float) _contexts.meta.nextQuestAvailableDate.value
				.Subtract(UnbiasedTime.Instance.Now()).TotalSeconds);
		}
	}

	public class RemoveLastRerolledQuest : ReactiveSystem<MetaEntity>
	{
		private Contexts _contexts;

		public RemoveLastRerolledQuest(Contexts contexts) : base(contexts.meta)
		{
			_contexts = contexts;
		}

		/// <summary>
		/// Any quest entity whose Progress is added or replaced clears the LastRerolledQuest
		/// marker; Filter lets this happen only while the marker exists.
		/// </summary>
		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
		{
			return context.CreateCollector(MetaMatcher.AllOf(MetaMatcher.Quest, MetaMatcher.Progress));
		}

		protected override bool Filter(MetaEntity entity)
		{
			return _contexts.meta.hasLastRerolledQuest && entity.hasQuest && entity.hasProgress;
		}

		protected override void Execute(List<MetaEntity> entities)
		{
			// One removal per batch, however many quest entities changed.
			_contexts.meta.RemoveLastRerolledQuest();
		}
	}

	public class ResetOneRunQuestsSystem : EnterGameStateSystem
	{
		private readonly IGroup<MetaEntity> _quests;

		public ResetOneRunQuestsSystem(Contexts contexts) : base(contexts, GameState.MainMenu)
		{
			_contexts = contexts;
			_quests = _contexts.meta.GetGroup(MetaMatcher.Quest);
		}

		/// <summary>
		/// Entering the main menu zeroes progress only for tiers marked as one-run. Other quests
		/// keep their progress across runs.
		/// </summary>
		protected override void OnEnter(GameState previous)
		{
			foreach (var questEntity in _quests)
			{
				var quest = questEntity.questAsset.asset;
				if (quest.GetSettingsWithId(questEntity.questTier.value).isOneRunQuest)
				{
					// Only Progress is replaced, so the quest and its tier stay. Replacing
					// Progress also reaches the systems that collect on Progress.
					questEntity.ReplaceProgress(0);
				}
			}
		}
	}

	[UsedImplicitly]
	public class SaveActiveQuestsSystem : ReactiveSystem<MetaEntity>
	{
		private Contexts _contexts;
		private IGroup<MetaEntity> _questsGroup;
		[Inject] private IStorageService _storageService;

		public SaveActiveQuestsSystem(Contexts contexts) : base(contexts.meta)
		{
			_contexts = contexts;
			_questsGroup = _contexts.meta.GetGroup(MetaMatcher.Quest);
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
		{
			// AddedOrRemoved fires when a quest entity starts or stops having all four components,
			// and also when one of them is replaced.
			return context.CreateCollector(
				MetaMatcher.AllOf(
					MetaMatcher.Quest,
					MetaMatcher.QuestAsset,
					MetaMatcher.Progress,
					MetaMatcher.ClaimedTime).AddedOrRemoved());
		}

		protected override bool Filter(MetaEntity entity)
		{
			return true;
		}

		/// <summary>
		/// Serializes the whole Quest group, not just the collected entities, as JSON under one
		/// storage key, so each save overwrites the full list.
		/// </summary>
		protected override void Execute(List<MetaEntity> entities)
		{
			_storageService.SetString("tbs.meta.activeQuests",
				JsonUtility.ToJson(new QuestSaveDataContainer(_questsGroup.GetEntities())));
		}
	}

	public class SaveLastQuestClaimedDateSystem : ReactiveSystem<MetaEntity>
	{
		private readonly Contexts _contexts;
		[Inject] private readonly IStorageService _storageService;

		public SaveLastQuestClaimedDateSystem(Contexts contexts) : base(contexts.meta)
		{
			_contexts = contexts;
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
		{
			return context.CreateCollector(MetaMatcher.LastQuestClaimedDate);
		}

		protected override bool Filter(MetaEntity entity)
		{
			return entity.hasLastQuestClaimedDate;
		}

		protected override void Execute(List<MetaEntity> entities)
		{
			// LastQuestClaimedDate is a context-wide component, so the first collected entity
			// holds it. The date is stored first, then flagSaveRequest is raised on the meta
			// context.
			_storageService.SetDate("tbs.meta.lastQuestClaimedDate", entities[0].lastQuestClaimedDate.value);
			_contexts.meta.flagSaveRequest = true;
		}
	}

	public class SaveLastTimeQuestsVisibleDateSystem : ReactiveSystem<MetaEntity>
	{
		private readonly Contexts _contexts;
		[Inject] private readonly IStorageService _storageService;

		public SaveLastTimeQuestsVisibleDateSystem(Contexts contexts) : base(contexts.meta)
		{
			_contexts = contexts;
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
		{
			return context.CreateCollector(MetaMatcher.LastTimeQuestsVisibleDate);
		}

		protected override bool Filter(MetaEntity entity)
		{
			return entity.hasLastTimeQuestsVisibleDate;
		}

		protected override void Execute(List<MetaEntity> entities)
		{
			// Stores the date under its own key each time the component is set.
			_storageService.SetDate("tbs.meta.lastTimeQuestsVisibleDate", entities[0].lastTimeQuestsVisibleDate.value);
		}
	}

	public class SaveNextQuestAvailableDateSystem : ReactiveSystem<MetaEntity>
	{
		private readonly Contexts _contexts;
		[Inject] private readonly IStorageService _storageService;

		public SaveNextQuestAvailableDateSystem(Contexts contexts) : base(contexts.meta)
		{
			_contexts = contexts;
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
		{
			return context.CreateCollector(MetaMatcher.NextQuestAvailableDate);
		}

		protected override bool Filter(MetaEntity entity)
		{
			return entity.hasNextQuestAvailableDate;
		}

		protected override void Execute(List<MetaEntity> entities)
		{
			// Stores the date, then raises flagSaveRequest on the meta context.
			_storageService.SetDate("tbs.meta.nextQuestAvailableDate", entities[0].nextQuestAvailableDate.value);
			_contexts.meta.flagSaveRequest = true;
		}
	}

	[UsedImplicitly]
	public class SaveQuestsTiersSystem : ReactiveSystem<MetaEntity>
	{
		private Contexts _contexts;
		private IGroup<MetaEntity> _questsTiersGroup;
		[Inject] private IStorageService _storageService;

		public SaveQuestsTiersSystem(Contexts contexts) : base(contexts.meta)
		{
			_contexts = contexts;
			_questsTiersGroup = _contexts.meta.GetGroup(MetaMatcher.QuestTier);
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
		{
			return context.CreateCollector(MetaMatcher.QuestTier);
		}

		protected override bool Filter(MetaEntity entity)
		{
			return entity.hasQuestTier;
		}

		/// <summary>
		/// Writes the tiers of all QuestTier entities as one JSON string, then raises
		/// flagSaveRequest.
		/// </summary>
		protected override void Execute(List<MetaEntity> entities)
		{
			_storageService.SetString("tbs.meta.playerQuestsTiers",
				JsonUtility.ToJson(new PlayerQuestsTiers(_questsTiersGroup.GetEntities())));
			_contexts.meta.flagSaveRequest = true;
		}
	}

	public class SetLastQuestClaimedDateSystem : ReactiveSystem<MetaEntity>
	{
		private Contexts _contexts;

		public SetLastQuestClaimedDateSystem(Contexts contexts) : base(contexts.meta)
		{
			_contexts = contexts;
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
		{
			return context.CreateCollector(MetaMatcher.AllOf(MetaMatcher.Quest, MetaMatcher.ClaimedTime));
		}

		protected override bool Filter(MetaEntity entity)
		{
			return entity.hasQuest && entity.hasClaimedTime;
		}

		/// <summary>
		/// Keeps the latest claim. For each claimed quest, LastQuestClaimedDate advances only when
		/// the claim is later, so it never moves backwards. The meta context must already hold
		/// LastQuestClaimedDate.
		/// </summary>
		protected override void Execute(List<MetaEntity> entities)
		{
			foreach (var questEntity in entities)
			{
				if (questEntity.claimedTime.value > _contexts.meta.lastQuestClaimedDate.value)
				{
					_contexts.meta.ReplaceLastQuestClaimedDate(questEntity.claimedTime.value);
				}
			}
		}
	}

	public class SetNextQuestAvailableDateSystem : ReactiveSystem<MetaEntity>
	{
		private readonly Contexts _contexts;
		[Inject] private QuestsConfig _questsConfig;

		public SetNextQuestAvailableDateSystem(Contexts contexts) : base(contexts.meta)
		{
			_contexts = contexts;
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
		{
			return context.CreateCollector(
				MetaMatcher.AnyOf(MetaMatcher.Quest, MetaMatcher.PermanentItem));
		}

		/// <summary>
		/// Forced quests never move the availability date. Gaining the UnlimitedQuestsItem
		/// permanent item also triggers a recompute.
		/// </summary>
		protected override bool Filter(MetaEntity entity)
		{
			return (entity.hasQuest && !entity.quest.forced) || (entity.hasPermanentItem &&
			                                                     entity.permanentItem.value is
				                                                     UnlimitedQuestsItem);
		}

		protected override void Execute(List<MetaEntity> entities)
		{
			// When the unlimited item is owned, the date is set to MinValue so the time to the
			// next quest is always negative.
			if (HasUnlimitedQuests())
			{
				_contexts.meta.ReplaceNextQuestAvailableDate(System.DateTime.MinValue);
			}
			else
			{
				foreach (var entity in entities)
				{
					// The interval is added to the previous date, not to the claim time. Trace
					// with interval 3600: next date at T, and a claim at T plus 1800 moves it to T
					// plus 3600. A second claim in the same batch at T plus 2000 is then earlier,
					// so it changes nothing.
					if (entity.claimedTime.value > _contexts.meta.nextQuestAvailableDate.value)
					{
						_contexts.meta.ReplaceNextQuestAvailableDate(_contexts.meta.nextQuestAvailableDate.value
							.AddSeconds(_questsConfig.claimQuestInterval));
					}
				}
			}
		}

		private bool HasUnlimitedQuests()
		{
			// Looks up meta entities that hold the configured item through the PermanentItem
			// index; one or more means unlimited.
			return _contexts.meta.GetEntitiesWithPermanentItem(_questsConfig.unlimitedQuestsItem).Count > 0;
		}
	}

}
