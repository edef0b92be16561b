public sealed partial class MetaContext : Entitas.Context<MetaEntity> {

    /// <summary>
    /// The base arguments are: the component count; 0 as the creation index for the first entity;
    /// the context name and component tables; a SafeAERC per entity, which tracks who retains it;
    /// and a factory for new MetaEntity objects.
    /// </summary>
    public MetaContext()
        : base(
            MetaComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Meta",
                MetaComponentsLookup.componentNames,
                MetaComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity),
            () => new MetaEntity()
        ) {
    }

    /// <summary>
    /// Each singleton accessor asks GetGroup for its matcher's group, and Entitas caches groups per
    /// matcher. GetSingleEntity returns null for an empty group and throws if more than one entity
    /// matches, so each of these components must sit on at most one entity.
    /// </summary>
    public MetaEntity coinsAdAvailableEntity { get { return GetGroup(MetaMatcher.CoinsAdAvailable).GetSingleEntity(); } }

    /// <summary>
    /// A flag property means presence: it is true while an entity in the CoinsAdAvailable group
    /// exists, and it carries no value of its own.
    /// </summary>
    public bool isCoinsAdAvailable {
        get { return coinsAdAvailableEntity != null; }
        set {
            var entity = coinsAdAvailableEntity;
            // The setter acts only when the wanted value differs from the current one. For
            // example, setting true twice creates one entity, and setting false when none exists
            // does nothing.
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isCoinsAdAvailable = true;
                } else {
                    // Clearing the flag destroys the whole holding entity, not just the flag, so
                    // the flag must sit on an entity of its own, as the true branch creates it.
                    entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Date singletons have a read accessor, a has test, a Set that creates the entity and a
    /// Replace that creates or updates it.
    /// </summary>
    public MetaEntity coinsAdAvailableDateEntity { get { return GetGroup(MetaMatcher.CoinsAdAvailableDate).GetSingleEntity(); } }
    /// <summary>
    /// Reading the component dereferences the entity directly, so it throws NullReferenceException
    /// when hasCoinsAdAvailableDate is false. Test that first.
    /// </summary>
    public Zalvevex.Purchases.CoinsAdAvailableDateComponent coinsAdAvailableDate { get { return coinsAdAvailableDateEntity.coinsAdAvailableDate; } }
    public bool hasCoinsAdAvailableDate { get { return coinsAdAvailableDateEntity != null; } }

    public MetaEntity SetCoinsAdAvailableDate(System.DateTime newValue) {
        // Set refuses to make a second entity because the group must stay single; the message
        // points to Replace for the create-or-update case.
        if (hasCoinsAdAvailableDate) {
            throw new Entitas.EntitasException("Could not set CoinsAdAvailableDate!\n" + this + " already has an entity with Zalvevex.Purchases.CoinsAdAvailableDateComponent!",
                "You should check if the context already has a coinsAdAvailableDateEntity before setting it or use context.ReplaceCoinsAdAvailableDate().");
        }
        // The entity is created first and then given the component, which puts it in the group
        // that coinsAdAvailableDateEntity reads.
        var entity = CreateEntity();
        entity.AddCoinsAdAvailableDate(newValue);
        return entity;
    }

    /// <summary>
    /// Use Replace when the entity may or may not exist: it goes through Set the first time and
    /// replaces the value on later calls.
    /// </summary>
    public void ReplaceCoinsAdAvailableDate(System.DateTime newValue) {
        var entity = coinsAdAvailableDateEntity;
        if (entity == null) {
            entity = SetCoinsAdAvailableDate(newValue);
        } else {
            entity.ReplaceCoinsAdAvailableDate(newValue);
        }
    }

    /// <summary>
    /// Currency has no has test here. Callers check currencyEntity for null before reading
    /// currency, as CurrencyViewBehaviour does in Update before showing the balance.
    /// </summary>
    public MetaEntity currencyEntity { get { return GetGroup(MetaMatcher.Currency).GetSingleEntity(); } }
    public Zalvevex.Inventory.Currency.CurrencyComponent currency { get { return currencyEntity.currency; } }

    /// <summary>
    /// Current biome can be tested with hasCurrentBiome before reading, but the context offers no
    /// Set or Replace for it.
    /// </summary>
    public MetaEntity currentBiomeEntity { get { return GetGroup(MetaMatcher.CurrentBiome).GetSingleEntity(); } }
    public Zalvevex.Board.CurrentBiomeComponent currentBiome { get { return currentBiomeEntity.currentBiome; } }
    public bool hasCurrentBiome { get { return currentBiomeEntity != null; } }

    /// <summary>
    /// The daily offer pairs with hasCurrentDailyOffer; its component getter throws when no entity
    /// holds it.
    /// </summary>
    public MetaEntity currentDailyOfferEntity { get { return GetGroup(MetaMatcher.CurrentDailyOffer).GetSingleEntity(); } }
    public Zalvevex.DailyOffer.CurrentDailyOfferComponent currentDailyOffer { get { return currentDailyOfferEntity.currentDailyOffer; } }
    public bool hasCurrentDailyOffer { get { return currentDailyOfferEntity != null; } }

    /// <summary>
    /// Experience is added by InitMetaLevelSystem and replaced by MetaLevelUpSystem, and both read
    /// it through these two properties.
    /// </summary>
    public MetaEntity experienceEntity { get { return GetGroup(MetaMatcher.Experience).GetSingleEntity(); } }
    public Zalvevex.Experience.ExperienceComponent experience { get { return experienceEntity.experience; } }

    /// <summary>
    /// MonetizationService.ShouldDisplayFreeCoinsNotification reads this flag. The setter follows
    /// the same presence rules as isCoinsAdAvailable.
    /// </summary>
    public MetaEntity freeCoinsAvailableEntity { get { return GetGroup(MetaMatcher.FreeCoinsAvailable).GetSingleEntity(); } }

    public bool isFreeCoinsAvailable {
        get { return freeCoinsAvailableEntity != null; }
        set {
            var entity = freeCoinsAvailableEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isFreeCoinsAvailable = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Same has, Set and Replace pattern as the coins-ad date, holding the DateTime of
    /// FreeCoinsAvailableDateComponent.
    /// </summary>
    public MetaEntity freeCoinsAvailableDateEntity { get { return GetGroup(MetaMatcher.FreeCoinsAvailableDate).GetSingleEntity(); } }
    public Zalvevex.Purchases.FreeCoinsAvailableDateComponent freeCoinsAvailableDate { get { return freeCoinsAvailableDateEntity.freeCoinsAvailableDate; } }
    public bool hasFreeCoinsAvailableDate { get { return freeCoinsAvailableDateEntity != null; } }

    public MetaEntity SetFreeCoinsAvailableDate(System.DateTime newValue) {
        if (hasFreeCoinsAvailableDate) {
            throw new Entitas.EntitasException("Could not set FreeCoinsAvailableDate!\n" + this + " already has an entity with Zalvevex.Purchases.FreeCoinsAvailableDateComponent!",
                "You should check if the context already has a freeCoinsAvailableDateEntity before setting it or use context.ReplaceFreeCoinsAvailableDate().");
        }
        var entity = CreateEntity();
        entity.AddFreeCoinsAvailableDate(newValue);
        return entity;
    }

    /// <summary>
    /// Example: the first ReplaceFreeCoinsAvailableDate call creates the entity through Set, and a
    /// second call updates that entity instead of throwing.
    /// </summary>
    public void ReplaceFreeCoinsAvailableDate(System.DateTime newValue) {
        var entity = freeCoinsAvailableDateEntity;
        if (entity == null) {
            entity = SetFreeCoinsAvailableDate(newValue);
        } else {
            entity.ReplaceFreeCoinsAvailableDate(newValue);
        }
    }

    /// <summary>
    /// Game state and rated-us have getters only. With no entity, reading gameState or hasRatedUs
    /// throws NullReferenceException; with two, GetSingleEntity throws.
    /// </summary>
    public MetaEntity gameStateEntity { get { return GetGroup(MetaMatcher.GameState).GetSingleEntity(); } }
    public Zalvevex.GameStateComponent gameState { get { return gameStateEntity.gameState; } }

    public MetaEntity hasRatedUsEntity { get { return GetGroup(MetaMatcher.HasRatedUs).GetSingleEntity(); } }
    public Zalvevex.RateUs.HasRatedUsComponent hasRatedUs { get { return hasRatedUsEntity.hasRatedUs; } }

    /// <summary>
    /// hasLastQuestClaimedDate guards the read, and ReplaceLastQuestClaimedDate is the
    /// create-or-update path.
    /// </summary>
    public MetaEntity lastQuestClaimedDateEntity { get { return GetGroup(MetaMatcher.LastQuestClaimedDate).GetSingleEntity(); } }
    public Zalvevex.Quests.LastQuestClaimedDateComponent lastQuestClaimedDate { get { return lastQuestClaimedDateEntity.lastQuestClaimedDate; } }
    public bool hasLastQuestClaimedDate { get { return lastQuestClaimedDateEntity != null; } }

    public MetaEntity SetLastQuestClaimedDate(System.DateTime newValue) {
        if (hasLastQuestClaimedDate) {
            throw new Entitas.EntitasException("Could not set LastQuestClaimedDate!\n" + this + " already has an entity with Zalvevex.Quests.LastQuestClaimedDateComponent!",
                "You should check if the context already has a lastQuestClaimedDateEntity before setting it or use context.ReplaceLastQuestClaimedDate().");
        }
        var entity = CreateEntity();
        entity.AddLastQuestClaimedDate(newValue);
        return entity;
    }

    public void ReplaceLastQuestClaimedDate(System.DateTime newValue) {
        var entity = lastQuestClaimedDateEntity;
        if (entity == null) {
            entity = SetLastQuestClaimedDate(newValue);
        } else {
            entity.ReplaceLastQuestClaimedDate(newValue);
        }
    }

    public MetaEntity lastRateUsShownDateEntity { get { return GetGroup(MetaMatcher.LastRateUsShownDate).GetSingleEntity(); } }
    public Zalvevex.RateUs.LastRateUsShownDateComponent lastRateUsShownDate { get { return lastRateUsShownDateEntity.lastRateUsShownDate; } }
    public bool hasLastRateUsShownDate { get { return lastRateUsShownDateEntity != null; } }

    /// <summary>
    /// SetLastRateUsShownDate throws if a LastRateUsShownDate entity already exists; use Replace
    /// when unsure.
    /// </summary>
    public MetaEntity SetLastRateUsShownDate(System.DateTime newValue) {
        if (hasLastRateUsShownDate) {
            throw new Entitas.EntitasException("Could not set LastRateUsShownDate!\n" + this + " already has an entity with Zalvevex.RateUs.LastRateUsShownDateComponent!",
                "You should check if the context already has a lastRateUsShownDateEntity before setting it or use context.ReplaceLastRateUsShownDate().");
        }
        var entity = CreateEntity();
        entity.AddLastRateUsShownDate(newValue);
        return entity;
    }

    public void ReplaceLastRateUsShownDate(System.DateTime newValue) {
        var entity = lastRateUsShownDateEntity;
        if (entity == null) {
            entity = SetLastRateUsShownDate(newValue);
        } else {
            entity.ReplaceLastRateUsShownDate(newValue);
        }
    }

    /// <summary>
    /// The rerolled quest has no component getter here. Only its entity and hasLastRerolledQuest
    /// are exposed, alongside Set, Replace and Remove.
    /// </summary>
    public MetaEntity lastRerolledQuestEntity { get { return GetGroup(MetaMatcher.LastRerolledQuest).GetSingleEntity(); } }
    public bool hasLastRerolledQuest { get { return lastRerolledQuestEntity != null; } }

    /// <summary>
    /// Set takes a Quest object rather than a DateTime, but it keeps the same single-entity rule.
    /// </summary>
    public MetaEntity SetLastRerolledQuest(Zalvevex.Quests.Quest newValue) {
        if (hasLastRerolledQuest) {
            throw new Entitas.EntitasException("Could not set LastRerolledQuest!\n" + this + " already has an entity with Zalvevex.Quests.LastRerolledQuestComponent!",
                "You should check if the context already has a lastRerolledQuestEntity before setting it or use context.ReplaceLastRerolledQuest().");
        }
        var entity = CreateEntity();
        entity.AddLastRerolledQuest(newValue);
        return entity;
    }

    public void ReplaceLastRerolledQuest(Zalvevex.Quests.Quest newValue) {
        var entity = lastRerolledQuestEntity;
        if (entity == null) {
            entity = SetLastRerolledQuest(newValue);
        } else {
            entity.ReplaceLastRerolledQuest(newValue);
        }
    }

    /// <summary>
    /// Remove destroys the whole entity and assumes one exists. When hasLastRerolledQuest is false,
    /// lastRerolledQuestEntity is null and this call throws.
    /// </summary>
    public void RemoveLastRerolledQuest() {
        lastRerolledQuestEntity.Destroy();
    }

    /// <summary>
    /// This date exposes only has, Set and Replace, so its value is read from
    /// lastTimeQuestsVisibleDateEntity itself.
    /// </summary>
    public MetaEntity lastTimeQuestsVisibleDateEntity { get { return GetGroup(MetaMatcher.LastTimeQuestsVisibleDate).GetSingleEntity(); } }
    public bool hasLastTimeQuestsVisibleDate { get { return lastTimeQuestsVisibleDateEntity != null; } }

    public MetaEntity SetLastTimeQuestsVisibleDate(System.DateTime newValue) {
        if (hasLastTimeQuestsVisibleDate) {
            throw new Entitas.EntitasException("Could not set LastTimeQuestsVisibleDate!\n" + this + " already has an entity with Zalvevex.Quests.LastTimeQuestsVisibleDateComponent!",
                "You should check if the context already has a lastTimeQuestsVisibleDateEntity before setting it or use context.ReplaceLastTimeQuestsVisibleDate().");
        }
        var entity = CreateEntity();
        entity.AddLastTimeQuestsVisibleDate(newValue);
        return entity;
    }

    public void ReplaceLastTimeQuestsVisibleDate(System.DateTime newValue) {
        var entity = lastTimeQuestsVisibleDateEntity;
        if (entity == null) {
            entity = SetLastTimeQuestsVisibleDate(newValue);
        } else {
            entity.ReplaceLastTimeQuestsVisibleDate(newValue);
        }
    }

    /// <summary>
    /// FlagPlayerLevelUpReadySystem checks metaLevelEntity for null before reading metaLevel.
    /// MetaLevelUpSystem reads it without a check, so it relies on InitMetaLevelSystem having run.
    /// </summary>
    public MetaEntity metaLevelEntity { get { return GetGroup(MetaMatcher.MetaLevel).GetSingleEntity(); } }
    public Zalvevex.Inventory.MetaLevel.MetaLevelComponent metaLevel { get { return metaLevelEntity.metaLevel; } }

    /// <summary>
    /// A presence flag with the same rules as the others: true creates an entity, and false
    /// destroys the holding entity.
    /// </summary>
    public MetaEntity newQuestForcedEntity { get { return GetGroup(MetaMatcher.NewQuestForced).GetSingleEntity(); } }

    public bool isNewQuestForced {
        get { return newQuestForcedEntity != null; }
        set {
            var entity = newQuestForcedEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isNewQuestForced = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// hasNextQuestAvailableDate is paired with Set and Replace, like the other DateTime
    /// singletons.
    /// </summary>
    public MetaEntity nextQuestAvailableDateEntity { get { return GetGroup(MetaMatcher.NextQuestAvailableDate).GetSingleEntity(); } }
    public Zalvevex.Quests.NextQuestAvailableDateComponent nextQuestAvailableDate { get { return nextQuestAvailableDateEntity.nextQuestAvailableDate; } }
    public bool hasNextQuestAvailableDate { get { return nextQuestAvailableDateEntity != null; } }

    public MetaEntity SetNextQuestAvailableDate(System.DateTime newValue) {
        if (hasNextQuestAvailableDate) {
            throw new Entitas.EntitasException("Could not set NextQuestAvailableDate!\n" + this + " already has an entity with Zalvevex.Quests.NextQuestAvailableDateComponent!",
                "You should check if the context already has a nextQuestAvailableDateEntity before setting it or use context.ReplaceNextQuestAvailableDate().");
        }
        var entity = CreateEntity();
        entity.AddNextQuestAvailableDate(newValue);
        return entity;
    }

    public void ReplaceNextQuestAvailableDate(System.DateTime newValue) {
        var entity = nextQuestAvailableDateEntity;
        if (entity == null) {
            entity = SetNextQuestAvailableDate(newValue);
        } else {
            entity.ReplaceNextQuestAvailableDate(newValue);
        }
    }

    /// <summary>
    /// FlagPlayerLevelUpReadySystem assigns this flag each time the level or experience changes.
    /// Assigning the same value again leaves the entity count unchanged.
    /// </summary>
    public MetaEntity playerReadyToLevelUpEntity { get { return GetGroup(MetaMatcher.PlayerReadyToLevelUp).GetSingleEntity(); } }

    public bool isPlayerReadyToLevelUp {
        // The getter only tests presence, so it is true exactly while one such entity exists.
        get { return playerReadyToLevelUpEntity != null; }
        set {
            var entity = playerReadyToLevelUpEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isPlayerReadyToLevelUp = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Quality level stores a QualityLevel value. Like the rerolled quest, it has no component
    /// getter, only has, Set and Replace.
    /// </summary>
    public MetaEntity qualityLevelEntity { get { return GetGroup(MetaMatcher.QualityLevel).GetSingleEntity(); } }
    public bool hasQualityLevel { get { return qualityLevelEntity != null; } }

    public MetaEntity SetQualityLevel(Zalvevex.Quality.QualityLevel newValue) {
        if (hasQualityLevel) {
            throw new Entitas.EntitasException("Could not set QualityLevel!\n" + this + " already has an entity with Zalvevex.Quality.QualityLevelComponent!",
                "You should check if the context already has a qualityLevelEntity before setting it or use context.ReplaceQualityLevel().");
        }
        var entity = CreateEntity();
        entity.AddQualityLevel(newValue);
        return entity;
    }

    public void ReplaceQualityLevel(Zalvevex.Quality.QualityLevel newValue) {
        var entity = qualityLevelEntity;
        if (entity == null) {
            entity = SetQualityLevel(newValue);
        } else {
            entity.ReplaceQualityLevel(newValue);
        }
    }

    /// <summary>
    /// Revive count has only getters. revivesForCurrencyCount dereferences its entity with no
    /// check, so that entity must exist before it is read.
    /// </summary>
    public MetaEntity revivesForCurrencyCountEntity { get { return GetGroup(MetaMatcher.RevivesForCurrencyCount).GetSingleEntity(); } }
    public Zalvevex.Revive.RevivesForCurrencyCountComponent revivesForCurrencyCount { get { return revivesForCurrencyCountEntity.revivesForCurrencyCount; } }

    public MetaEntity reviveStateEntity { get { return GetGroup(MetaMatcher.ReviveState).GetSingleEntity(); } }
    public Zalvevex.Revive.ReviveStateComponent reviveState { get { return reviveStateEntity.reviveState; } }
    public bool hasReviveState { get { return reviveStateEntity != null; } }

    /// <summary>
    /// ReviveState's parameter is named newCurrent, but Set and Replace keep the same single-entity
    /// rules as the date singletons.
    /// </summary>
    public MetaEntity SetReviveState(Zalvevex.Revive.ReviveState newCurrent) {
        if (hasReviveState) {
            throw new Entitas.EntitasException("Could not set ReviveState!\n" + this + " already has an entity with Zalvevex.Revive.ReviveStateComponent!",
                "You should check if the context already has a reviveStateEntity before setting it or use context.ReplaceReviveState().");
        }
        var entity = CreateEntity();
        entity.AddReviveState(newCurrent);
        return entity;
    }

    public void ReplaceReviveState(Zalvevex.Revive.ReviveState newCurrent) {
        var entity = reviveStateEntity;
        if (entity == null) {
            entity = SetReviveState(newCurrent);
        } else {
            entity.ReplaceReviveState(newCurrent);
        }
    }

    /// <summary>
    /// The round entity has no component getter here. MonetizationService reads currencyCollected
    /// from it directly, so it must exist whenever the double-coins button is checked.
    /// </summary>
    public MetaEntity roundEntity { get { return GetGroup(MetaMatcher.Round).GetSingleEntity(); } }

    public MetaEntity roundsFinishedEntity { get { return GetGroup(MetaMatcher.RoundsFinished).GetSingleEntity(); } }
    public Zalvevex.Round.RoundsFinishedComponent roundsFinished { get { return roundsFinishedEntity.roundsFinished; } }

    /// <summary>
    /// MetaLevelUpSystem raises this flag through flagSaveRequest. Setting it while one is pending
    /// creates no second entity.
    /// </summary>
    public MetaEntity saveRequestEntity { get { return GetGroup(MetaMatcher.SaveRequest).GetSingleEntity(); } }

    public bool flagSaveRequest {
        get { return saveRequestEntity != null; }
        set {
            var entity = saveRequestEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().flagSaveRequest = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// sessionsCount dereferences its entity with no check, so the entity must exist before it is
    /// read.
    /// </summary>
    public MetaEntity sessionsCountEntity { get { return GetGroup(MetaMatcher.SessionsCount).GetSingleEntity(); } }
    public Zalvevex.Session.SessionsCountComponent sessionsCount { get { return sessionsCountEntity.sessionsCount; } }

    /// <summary>
    /// The starting biome offers hasStartingBiome, so callers can test it before reading
    /// startingBiome.
    /// </summary>
    public MetaEntity startingBiomeEntity { get { return GetGroup(MetaMatcher.StartingBiome).GetSingleEntity(); } }
    public Zalvevex.Board.StartingBiomeComponent startingBiome { get { return startingBiomeEntity.startingBiome; } }
    public bool hasStartingBiome { get { return startingBiomeEntity != null; } }

    /// <summary>
    /// thisSessionRounsFinished dereferences its entity with no check, so the entity must exist
    /// before it is read.
    /// </summary>
    public MetaEntity thisSessionRounsFinishedEntity { get { return GetGroup(MetaMatcher.ThisSessionRounsFinished).GetSingleEntity(); } }
    public Zalvevex.Round.ThisSessionRounsFinishedComponent thisSessionRounsFinished { get { return thisSessionRounsFinishedEntity.thisSessionRounsFinished; } }

    /// <summary>
    /// Float singletons use the same Set and Replace pair. Replace works on the very first call
    /// too, because it falls back to Set.
    /// </summary>
    public MetaEntity timeLeftToCoinsAdEntity { get { return GetGroup(MetaMatcher.TimeLeftToCoinsAd).GetSingleEntity(); } }
    public Zalvevex.Purchases.TimeLeftToCoinsAdComponent timeLeftToCoinsAd { get { return timeLeftToCoinsAdEntity.timeLeftToCoinsAd; } }
    public bool hasTimeLeftToCoinsAd { get { return timeLeftToCoinsAdEntity != null; } }

    public MetaEntity SetTimeLeftToCoinsAd(float newValue) {
        if (hasTimeLeftToCoinsAd) {
            throw new Entitas.EntitasException("Could not set TimeLeftToCoinsAd!\n" + this + " already has an entity with Zalvevex.Purchases.TimeLeftToCoinsAdComponent!",
                "You should check if the context already has a timeLeftToCoinsAdEntity before setting it or use context.ReplaceTimeLeftToCoinsAd().");
        }
        var entity = CreateEntity();
        entity.AddTimeLeftToCoinsAd(newValue);
        return entity;
    }

    public void ReplaceTimeLeftToCoinsAd(float newValue) {
        var entity = timeLeftToCoinsAdEntity;
        if (entity == null) {
            entity = SetTimeLeftToCoinsAd(newValue);
        } else {
            entity.ReplaceTimeLeftToCoinsAd(newValue);
        }
    }

    public MetaEntity timeLeftToFreeCoinsEntity { get { return GetGroup(MetaMatcher.TimeLeftToFreeCoins).GetSingleEntity(); } }
    public Zalvevex.Purchases.TimeLeftToFreeCoinsComponent timeLeftToFreeCoins { get { return timeLeftToFreeCoinsEntity.timeLeftToFreeCoins; } }
    public bool hasTimeLeftToFreeCoins { get { return timeLeftToFreeCoinsEntity != null; } }

    /// <summary>
    /// SetTimeLeftToFreeCoins throws when hasTimeLeftToFreeCoins is already true;
    /// ReplaceTimeLeftToFreeCoins covers both cases.
    /// </summary>
    public MetaEntity SetTimeLeftToFreeCoins(float newValue) {
        if (hasTimeLeftToFreeCoins) {
            throw new Entitas.EntitasException("Could not set TimeLeftToFreeCoins!\n" + this + " already has an entity with Zalvevex.Purchases.TimeLeftToFreeCoinsComponent!",
                "You should check if the context already has a timeLeftToFreeCoinsEntity before setting it or use context.ReplaceTimeLeftToFreeCoins().");
        }
        var entity = CreateEntity();
        entity.AddTimeLeftToFreeCoins(newValue);
        return entity;
    }

    public void ReplaceTimeLeftToFreeCoins(float newValue) {
        var entity = timeLeftToFreeCoinsEntity;
        if (entity == null) {
            entity = SetTimeLeftToFreeCoins(newValue);
        } else {
            entity.ReplaceTimeLeftToFreeCoins(newValue);
        }
    }

    /// <summary>
    /// TimeToNextQuest exposes only has, Set and Replace, so its value is read from
    /// timeToNextQuestEntity.
    /// </summary>
    public MetaEntity timeToNextQuestEntity { get { return GetGroup(MetaMatcher.TimeToNextQuest).GetSingleEntity(); } }
    public bool hasTimeToNextQuest { get { return timeToNextQuestEntity != null; } }

    public MetaEntity SetTimeToNextQuest(float newValue) {
        if (hasTimeToNextQuest) {
            throw new Entitas.EntitasException("Could not set TimeToNextQuest!\n" + this + " already has an entity with Zalvevex.Quests.TimeToNextQuestComponent!",
                "You should check if the context already has a timeToNextQuestEntity before setting it or use context.ReplaceTimeToNextQuest().");
        }
        var entity = CreateEntity();
        entity.AddTimeToNextQuest(newValue);
        return entity;
    }

    public void ReplaceTimeToNextQuest(float newValue) {
        var entity = timeToNextQuestEntity;
        if (entity == null) {
            entity = SetTimeToNextQuest(newValue);
        } else {
            entity.ReplaceTimeToNextQuest(newValue);
        }
    }

    /// <summary>
    /// Used ad revive has only getters, and reading usedAdRevive needs its entity to exist.
    /// </summary>
    public MetaEntity usedAdReviveEntity { get { return GetGroup(MetaMatcher.UsedAdRevive).GetSingleEntity(); } }
    public Zalvevex.Revive.UsedAdReviveComponent usedAdRevive { get { return usedAdReviveEntity.usedAdRevive; } }
}
