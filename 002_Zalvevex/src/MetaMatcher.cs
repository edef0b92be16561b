/// <summary>
/// Provides one cached Entitas matcher per meta component, each selecting entities that have that
/// single component, plus AllOf and AnyOf helpers that merge such matchers into compound
/// conditions. Every property follows the same path. On its first read the static backing field is
/// null, so the property asks Entitas.Matcher&lt;MetaEntity&gt;.AllOf for a matcher over one index
/// from MetaComponentsLookup. It casts the result to the concrete Matcher type to attach the
/// lookup's component name table, stores it and returns it, and every later read returns that
/// stored instance. The backing fields are static, so all callers share the same matcher objects
/// for the life of the process, and the class keeps no other state.
/// </summary>
public sealed class MetaMatcher {

    /// <summary>
    /// Null until AdEndData is first read; afterwards it holds the one matcher instance that every
    /// reader of AdEndData receives.
    /// </summary>
    static Entitas.IMatcher<MetaEntity> _matcherAdEndData;

    public static Entitas.IMatcher<MetaEntity> AdEndData {
        get {
            // This null test is what makes construction happen once: the first read builds the
            // matcher, and every later read falls straight through to the return.
            if (_matcherAdEndData == null) {
                // Matcher.AllOf returns the IAllOfMatcher interface, which has no componentNames
                // member, so the result is cast to the concrete Matcher<MetaEntity> to reach that
                // field.
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.AdEndData);
                // Attaching the shared name table lets the matcher print component names instead
                // of bare numeric indices when it is turned into a string, as in logs or debugger
                // views. The table is indexed by component index, so
                // MetaComponentsLookup.AdEndData must fall inside it.
                matcher.componentNames = MetaComponentsLookup.componentNames;
                // The static field is written only after the names are attached, so a later read
                // on this thread never gets a matcher without names.
                _matcherAdEndData = matcher;
            }

            return _matcherAdEndData;
        }
    }

    /// <summary>
    /// Static cache for AdReady, shared by every caller because a static field belongs to the class
    /// rather than to any context or entity.
    /// </summary>
    static Entitas.IMatcher<MetaEntity> _matcherAdReady;

    /// <summary>
    /// Yields a matcher for entities holding the AdReady component; because it names a single
    /// index, the all-of condition reduces to simply having AdReady.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> AdReady {
        get {
            if (_matcherAdReady == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.AdReady);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherAdReady = matcher;
            }

            return _matcherAdReady;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherAdStart;

    /// <summary>
    /// Same build-once pattern as above: the first read creates and caches the matcher, so repeated
    /// reads of AdStart allocate no new matcher after the first.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> AdStart {
        get {
            if (_matcherAdStart == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.AdStart);
                // Without this assignment the matcher would still select exactly the same
                // entities; only its printed form would fall back to numeric component indices.
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherAdStart = matcher;
            }

            return _matcherAdStart;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherApplicationClosedListener;

    /// <summary>
    /// Each matcher built here holds exactly one index, which is what lets it be passed on to the
    /// AllOf and AnyOf helpers at the end of the class.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> ApplicationClosedListener {
        get {
            if (_matcherApplicationClosedListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.ApplicationClosedListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherApplicationClosedListener = matcher;
            }

            return _matcherApplicationClosedListener;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherBiomeChangedListener;

    /// <summary>
    /// Returns the cached instance, so two reads of BiomeChangedListener compare equal by reference
    /// once the first read has filled the cache.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> BiomeChangedListener {
        get {
            if (_matcherBiomeChangedListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.BiomeChangedListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherBiomeChangedListener = matcher;
            }

            return _matcherBiomeChangedListener;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherBonfireVisited;

    /// <summary>
    /// An entity holding BonfireVisited together with any number of other components still matches;
    /// this matcher only requires presence and excludes nothing.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> BonfireVisited {
        get {
            if (_matcherBonfireVisited == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.BonfireVisited);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherBonfireVisited = matcher;
            }

            return _matcherBonfireVisited;
        }
    }

    /// <summary>
    /// A null here means only that ClaimedTime has not been read yet, not that any entity lacks the
    /// component.
    /// </summary>
    static Entitas.IMatcher<MetaEntity> _matcherClaimedTime;

    public static Entitas.IMatcher<MetaEntity> ClaimedTime {
        get {
            if (_matcherClaimedTime == null) {
                // The cast result is held in a local so the names can be attached before the
                // instance becomes visible through the static field.
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.ClaimedTime);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherClaimedTime = matcher;
            }

            return _matcherClaimedTime;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherClaimQuestReward;

    /// <summary>
    /// Built from MetaComponentsLookup.ClaimQuestReward alone, so any change to that index changes
    /// which entities this matcher selects.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> ClaimQuestReward {
        get {
            if (_matcherClaimQuestReward == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.ClaimQuestReward);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherClaimQuestReward = matcher;
            }

            return _matcherClaimQuestReward;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherCoinsAdAvailable;

    /// <summary>
    /// Tests only the CoinsAdAvailable component, independently of the CoinsAdAvailableDate and
    /// CoinsAdAvailableListener matchers that follow; to require two of them at once, combine them
    /// with AllOf below.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> CoinsAdAvailable {
        get {
            if (_matcherCoinsAdAvailable == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.CoinsAdAvailable);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherCoinsAdAvailable = matcher;
            }

            return _matcherCoinsAdAvailable;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherCoinsAdAvailableDate;

    /// <summary>
    /// The first read pays for the cast and the name assignment; every later read costs only a null
    /// check and a field load.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> CoinsAdAvailableDate {
        get {
            if (_matcherCoinsAdAvailableDate == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.CoinsAdAvailableDate);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherCoinsAdAvailableDate = matcher;
            }

            return _matcherCoinsAdAvailableDate;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherCoinsAdAvailableListener;

    /// <summary>
    /// Selects entities holding CoinsAdAvailableListener; like its neighbours it is a single-index
    /// all-of matcher, cached after the first read.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> CoinsAdAvailableListener {
        get {
            if (_matcherCoinsAdAvailableListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.CoinsAdAvailableListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherCoinsAdAvailableListener = matcher;
            }

            return _matcherCoinsAdAvailableListener;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherCoinsMultiplier;

    /// <summary>
    /// If several entities hold CoinsMultiplier, all of them match; the matcher itself places no
    /// limit on how many entities it selects.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> CoinsMultiplier {
        get {
            if (_matcherCoinsMultiplier == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.CoinsMultiplier);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherCoinsMultiplier = matcher;
            }

            return _matcherCoinsMultiplier;
        }
    }

    /// <summary>
    /// Backing field for CompleteQuest; it is private by default and only the getter below writes
    /// it, always with a named single-index matcher.
    /// </summary>
    static Entitas.IMatcher<MetaEntity> _matcherCompleteQuest;

    public static Entitas.IMatcher<MetaEntity> CompleteQuest {
        get {
            if (_matcherCompleteQuest == null) {
                // Index taken from MetaComponentsLookup.CompleteQuest; the matcher stores this
                // index, so it keeps following whatever component that lookup entry identifies.
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.CompleteQuest);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherCompleteQuest = matcher;
            }

            return _matcherCompleteQuest;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherCurrency;

    /// <summary>
    /// Returns a matcher requiring the Currency component; it does not test CurrencyChanged or
    /// CurrencyChangedListener, which have their own matchers below.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> Currency {
        get {
            if (_matcherCurrency == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.Currency);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherCurrency = matcher;
            }

            return _matcherCurrency;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherCurrencyChanged;

    /// <summary>
    /// Entities that carry only CurrencyChanged match here but not the Currency matcher above,
    /// since each matcher tests exactly one index.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> CurrencyChanged {
        get {
            if (_matcherCurrencyChanged == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.CurrencyChanged);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherCurrencyChanged = matcher;
            }

            return _matcherCurrencyChanged;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherCurrencyChangedListener;

    /// <summary>
    /// Single-index matcher for CurrencyChangedListener, built on first access and then returned
    /// unchanged from the static cache.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> CurrencyChangedListener {
        get {
            if (_matcherCurrencyChangedListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.CurrencyChangedListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherCurrencyChangedListener = matcher;
            }

            return _matcherCurrencyChangedListener;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherCurrencyShopItem;

    /// <summary>
    /// Matches entities holding CurrencyShopItem; combine it with another matcher through AllOf or
    /// AnyOf below when one component alone is not the intended condition.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> CurrencyShopItem {
        get {
            if (_matcherCurrencyShopItem == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.CurrencyShopItem);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherCurrencyShopItem = matcher;
            }

            return _matcherCurrencyShopItem;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherCurrencyShopItemsListener;

    /// <summary>
    /// The same cached instance serves every caller, so attaching names once here is enough for
    /// every later use of CurrencyShopItemsListener.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> CurrencyShopItemsListener {
        get {
            if (_matcherCurrencyShopItemsListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.CurrencyShopItemsListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherCurrencyShopItemsListener = matcher;
            }

            return _matcherCurrencyShopItemsListener;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherCurrentBiome;

    /// <summary>
    /// Requires the CurrentBiome component and nothing else; an entity gains or loses the match
    /// purely by gaining or losing that component.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> CurrentBiome {
        get {
            if (_matcherCurrentBiome == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.CurrentBiome);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherCurrentBiome = matcher;
            }

            return _matcherCurrentBiome;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherCurrentDailyOffer;

    /// <summary>
    /// Returns a single-index all-of matcher over CurrentDailyOffer, lazily created on the first
    /// read and cached in the static field above.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> CurrentDailyOffer {
        get {
            if (_matcherCurrentDailyOffer == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.CurrentDailyOffer);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherCurrentDailyOffer = matcher;
            }

            return _matcherCurrentDailyOffer;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherDestroy;

    /// <summary>
    /// Matcher for the Destroy component; the property only describes the condition, and selecting
    /// or removing entities is up to whoever uses the matcher.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> Destroy {
        get {
            if (_matcherDestroy == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.Destroy);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherDestroy = matcher;
            }

            return _matcherDestroy;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherExperience;

    /// <summary>
    /// The null check, cast, naming and store run only on the first read of Experience; later reads
    /// return the cached object unchanged.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> Experience {
        get {
            if (_matcherExperience == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.Experience);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherExperience = matcher;
            }

            return _matcherExperience;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherFreeCoinsAvailable;

    /// <summary>
    /// Tests presence of FreeCoinsAvailable only; the related FreeCoinsAvailableDate and
    /// FreeCoinsAvailableListener components are matched by the two properties that follow.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> FreeCoinsAvailable {
        get {
            if (_matcherFreeCoinsAvailable == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.FreeCoinsAvailable);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherFreeCoinsAvailable = matcher;
            }

            return _matcherFreeCoinsAvailable;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherFreeCoinsAvailableDate;

    public static Entitas.IMatcher<MetaEntity> FreeCoinsAvailableDate {
        get {
            // The first read lands here, while the field is still null; from then on the branch is
            // skipped for the rest of the process.
            if (_matcherFreeCoinsAvailableDate == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.FreeCoinsAvailableDate);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherFreeCoinsAvailableDate = matcher;
            }

            return _matcherFreeCoinsAvailableDate;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherFreeCoinsAvailableListener;

    /// <summary>
    /// Cached matcher for FreeCoinsAvailableListener; with one index, any entity holding that
    /// component satisfies it.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> FreeCoinsAvailableListener {
        get {
            if (_matcherFreeCoinsAvailableListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.FreeCoinsAvailableListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherFreeCoinsAvailableListener = matcher;
            }

            return _matcherFreeCoinsAvailableListener;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherGachaReward;

    /// <summary>
    /// Selects entities with GachaReward regardless of their other components; exclusion would need
    /// a different kind of matcher, which this class does not build.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> GachaReward {
        get {
            if (_matcherGachaReward == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.GachaReward);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherGachaReward = matcher;
            }

            return _matcherGachaReward;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherGameState;

    /// <summary>
    /// Matcher over GameState alone; it is distinct from the GameStateListener matcher directly
    /// below, which tests a different index.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> GameState {
        get {
            if (_matcherGameState == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.GameState);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherGameState = matcher;
            }

            return _matcherGameState;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherGameStateListener;

    /// <summary>
    /// Single-index matcher for GameStateListener, built once and then shared through the static
    /// field.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> GameStateListener {
        get {
            if (_matcherGameStateListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.GameStateListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherGameStateListener = matcher;
            }

            return _matcherGameStateListener;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherHasRatedUs;

    /// <summary>
    /// Presence of HasRatedUs is all this matcher checks; the component's data is never looked at
    /// by the matcher.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> HasRatedUs {
        get {
            if (_matcherHasRatedUs == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.HasRatedUs);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherHasRatedUs = matcher;
            }

            return _matcherHasRatedUs;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherInAppStoreReady;

    /// <summary>
    /// Returns the cached InAppStoreReady matcher; the first call creates it with the component
    /// name table attached.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> InAppStoreReady {
        get {
            if (_matcherInAppStoreReady == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.InAppStoreReady);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherInAppStoreReady = matcher;
            }

            return _matcherInAppStoreReady;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherLastQuestClaimedDate;

    /// <summary>
    /// Matches entities carrying LastQuestClaimedDate; the shared name table makes its printed form
    /// show that component's name rather than its index.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> LastQuestClaimedDate {
        get {
            if (_matcherLastQuestClaimedDate == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.LastQuestClaimedDate);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherLastQuestClaimedDate = matcher;
            }

            return _matcherLastQuestClaimedDate;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherLastRateUsShownDate;

    /// <summary>
    /// Cached single-index matcher over LastRateUsShownDate, following the same null-check, cast,
    /// name and store steps as every other property.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> LastRateUsShownDate {
        get {
            if (_matcherLastRateUsShownDate == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.LastRateUsShownDate);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherLastRateUsShownDate = matcher;
            }

            return _matcherLastRateUsShownDate;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherLastRerolledQuest;

    /// <summary>
    /// Any entity holding LastRerolledQuest satisfies this matcher, however many other components
    /// it also carries.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> LastRerolledQuest {
        get {
            if (_matcherLastRerolledQuest == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.LastRerolledQuest);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherLastRerolledQuest = matcher;
            }

            return _matcherLastRerolledQuest;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherLastTimeQuestsVisibleDate;

    /// <summary>
    /// Built from one index, MetaComponentsLookup.LastTimeQuestsVisibleDate, so it may be passed
    /// into AllOf or AnyOf below.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> LastTimeQuestsVisibleDate {
        get {
            if (_matcherLastTimeQuestsVisibleDate == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.LastTimeQuestsVisibleDate);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherLastTimeQuestsVisibleDate = matcher;
            }

            return _matcherLastTimeQuestsVisibleDate;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherMetaLevel;

    /// <summary>
    /// Tests the MetaLevel component; MetaLevelChanged and MetaLevelListener are separate indices
    /// and are not implied by a match here.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> MetaLevel {
        get {
            if (_matcherMetaLevel == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.MetaLevel);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherMetaLevel = matcher;
            }

            return _matcherMetaLevel;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherMetaLevelChanged;

    /// <summary>
    /// An entity needs MetaLevelChanged specifically; holding MetaLevel alone does not satisfy this
    /// matcher.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> MetaLevelChanged {
        get {
            if (_matcherMetaLevelChanged == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.MetaLevelChanged);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherMetaLevelChanged = matcher;
            }

            return _matcherMetaLevelChanged;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherMetaLevelListener;

    /// <summary>
    /// Lazily created matcher for MetaLevelListener, cached in the static field declared just
    /// above.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> MetaLevelListener {
        get {
            if (_matcherMetaLevelListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.MetaLevelListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherMetaLevelListener = matcher;
            }

            return _matcherMetaLevelListener;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherNewQuestForced;

    /// <summary>
    /// Presence check for NewQuestForced; the cached instance is returned on every read after the
    /// first.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> NewQuestForced {
        get {
            if (_matcherNewQuestForced == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.NewQuestForced);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherNewQuestForced = matcher;
            }

            return _matcherNewQuestForced;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherNewUnlockedBiome;

    /// <summary>
    /// Matches on NewUnlockedBiome only; compare UnlockedBiome further down, which tests a
    /// different component index.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> NewUnlockedBiome {
        get {
            if (_matcherNewUnlockedBiome == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.NewUnlockedBiome);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherNewUnlockedBiome = matcher;
            }

            return _matcherNewUnlockedBiome;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherNewUnlockedBiomeListener;

    /// <summary>
    /// Single-index matcher for NewUnlockedBiomeListener; after the first read the getter does no
    /// allocation.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> NewUnlockedBiomeListener {
        get {
            if (_matcherNewUnlockedBiomeListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.NewUnlockedBiomeListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherNewUnlockedBiomeListener = matcher;
            }

            return _matcherNewUnlockedBiomeListener;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherNewUnlockedSkinListener;

    /// <summary>
    /// Selects entities holding NewUnlockedSkinListener, using the same shared name table so its
    /// printed form stays readable.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> NewUnlockedSkinListener {
        get {
            if (_matcherNewUnlockedSkinListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.NewUnlockedSkinListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherNewUnlockedSkinListener = matcher;
            }

            return _matcherNewUnlockedSkinListener;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherNextQuestAvailableDate;

    /// <summary>
    /// Matcher requiring NextQuestAvailableDate, built once on demand and returned from the cache
    /// afterwards.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> NextQuestAvailableDate {
        get {
            if (_matcherNextQuestAvailableDate == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.NextQuestAvailableDate);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherNextQuestAvailableDate = matcher;
            }

            return _matcherNextQuestAvailableDate;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherPermanentItem;

    /// <summary>
    /// Requires PermanentItem only; PermanentShopItem, a few properties further on, is a separate
    /// component and is matched separately.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> PermanentItem {
        get {
            if (_matcherPermanentItem == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.PermanentItem);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherPermanentItem = matcher;
            }

            return _matcherPermanentItem;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherPermanentItemsListener;

    /// <summary>
    /// Cached matcher for PermanentItemsListener; an entity matches as soon as that component is
    /// present.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> PermanentItemsListener {
        get {
            if (_matcherPermanentItemsListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.PermanentItemsListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherPermanentItemsListener = matcher;
            }

            return _matcherPermanentItemsListener;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherPermanentShopItem;

    /// <summary>
    /// Entities holding PermanentShopItem match; entities that hold PermanentItem but not this
    /// component do not.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> PermanentShopItem {
        get {
            if (_matcherPermanentShopItem == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.PermanentShopItem);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherPermanentShopItem = matcher;
            }

            return _matcherPermanentShopItem;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherPermanentShopItemsListener;

    /// <summary>
    /// Single-index matcher for PermanentShopItemsListener, created on the first read and then
    /// shared.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> PermanentShopItemsListener {
        get {
            if (_matcherPermanentShopItemsListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.PermanentShopItemsListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherPermanentShopItemsListener = matcher;
            }

            return _matcherPermanentShopItemsListener;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherPlayerReadyToLevelUp;

    /// <summary>
    /// Presence of PlayerReadyToLevelUp is the whole condition; the matcher does not inspect level
    /// or experience values.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> PlayerReadyToLevelUp {
        get {
            if (_matcherPlayerReadyToLevelUp == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.PlayerReadyToLevelUp);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherPlayerReadyToLevelUp = matcher;
            }

            return _matcherPlayerReadyToLevelUp;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherProgress;

    /// <summary>
    /// Matcher over the Progress component, lazily built and named like every other property in the
    /// class.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> Progress {
        get {
            if (_matcherProgress == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.Progress);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherProgress = matcher;
            }

            return _matcherProgress;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherQualityLevel;

    /// <summary>
    /// Returns the cached QualityLevel matcher; the first read attaches the component names before
    /// the field is set.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> QualityLevel {
        get {
            if (_matcherQualityLevel == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.QualityLevel);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherQualityLevel = matcher;
            }

            return _matcherQualityLevel;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherQuest;

    /// <summary>
    /// Requires the Quest component only; QuestAsset, QuestGoal, QuestListener and QuestTier each
    /// have their own matcher and are not implied here.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> Quest {
        get {
            if (_matcherQuest == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.Quest);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherQuest = matcher;
            }

            return _matcherQuest;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherQuestAsset;

    /// <summary>
    /// Matches QuestAsset holders; to require both a quest and its asset, pass Quest and QuestAsset
    /// together to AllOf below.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> QuestAsset {
        get {
            if (_matcherQuestAsset == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.QuestAsset);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherQuestAsset = matcher;
            }

            return _matcherQuestAsset;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherQuestGoal;

    /// <summary>
    /// Single-index matcher for QuestGoal, created once and reused on every later read.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> QuestGoal {
        get {
            if (_matcherQuestGoal == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.QuestGoal);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherQuestGoal = matcher;
            }

            return _matcherQuestGoal;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherQuestListener;

    /// <summary>
    /// Cached matcher over QuestListener; the shared name table gives it a readable printed form.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> QuestListener {
        get {
            if (_matcherQuestListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.QuestListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherQuestListener = matcher;
            }

            return _matcherQuestListener;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherQuestTier;

    /// <summary>
    /// Entities holding QuestTier match regardless of their other components.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> QuestTier {
        get {
            if (_matcherQuestTier == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.QuestTier);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherQuestTier = matcher;
            }

            return _matcherQuestTier;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherRevivesForCurrencyCount;

    /// <summary>
    /// Presence check for RevivesForCurrencyCount; the count stored in the component plays no part
    /// in matching.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> RevivesForCurrencyCount {
        get {
            if (_matcherRevivesForCurrencyCount == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.RevivesForCurrencyCount);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherRevivesForCurrencyCount = matcher;
            }

            return _matcherRevivesForCurrencyCount;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherReviveState;

    /// <summary>
    /// Matcher for ReviveState, built on first access; later reads return the same instance from
    /// the static field.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> ReviveState {
        get {
            if (_matcherReviveState == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.ReviveState);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherReviveState = matcher;
            }

            return _matcherReviveState;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherRewardedAdReadyListener;

    /// <summary>
    /// Selects entities with RewardedAdReadyListener, which is a separate index from the AdReady
    /// matcher near the top of the class.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> RewardedAdReadyListener {
        get {
            if (_matcherRewardedAdReadyListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.RewardedAdReadyListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherRewardedAdReadyListener = matcher;
            }

            return _matcherRewardedAdReadyListener;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherRound;

    /// <summary>
    /// Requires the Round component only, and is separate from the RoundsFinished and
    /// ThisSessionRounsFinished matchers.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> Round {
        get {
            if (_matcherRound == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.Round);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherRound = matcher;
            }

            return _matcherRound;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherRoundsFinished;

    /// <summary>
    /// Cached single-index matcher for RoundsFinished; the finished count held in the component is
    /// not tested.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> RoundsFinished {
        get {
            if (_matcherRoundsFinished == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.RoundsFinished);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherRoundsFinished = matcher;
            }

            return _matcherRoundsFinished;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherSaveRequest;

    /// <summary>
    /// Matches any entity carrying SaveRequest; the matcher describes the condition, and acting on
    /// matching entities happens elsewhere.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> SaveRequest {
        get {
            if (_matcherSaveRequest == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.SaveRequest);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherSaveRequest = matcher;
            }

            return _matcherSaveRequest;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherSessionsCount;

    /// <summary>
    /// Presence check for SessionsCount, lazily created and then shared by all readers.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> SessionsCount {
        get {
            if (_matcherSessionsCount == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.SessionsCount);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherSessionsCount = matcher;
            }

            return _matcherSessionsCount;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherSkinExperience;

    /// <summary>
    /// Requires SkinExperience; SkinLevel, directly below, is matched through its own index.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> SkinExperience {
        get {
            if (_matcherSkinExperience == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.SkinExperience);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherSkinExperience = matcher;
            }

            return _matcherSkinExperience;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherSkinLevel;

    /// <summary>
    /// Single-index matcher for SkinLevel, cached after its first construction.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> SkinLevel {
        get {
            if (_matcherSkinLevel == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.SkinLevel);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherSkinLevel = matcher;
            }

            return _matcherSkinLevel;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherStartingBiome;

    /// <summary>
    /// Matcher for StartingBiome, which is a separate index from CurrentBiome and UnlockedBiome.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> StartingBiome {
        get {
            if (_matcherStartingBiome == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.StartingBiome);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherStartingBiome = matcher;
            }

            return _matcherStartingBiome;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherThisSessionRounsFinished;

    /// <summary>
    /// Uses the ThisSessionRounsFinished lookup entry under exactly that name, so the property and
    /// the lookup member must keep matching spellings.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> ThisSessionRounsFinished {
        get {
            if (_matcherThisSessionRounsFinished == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.ThisSessionRounsFinished);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherThisSessionRounsFinished = matcher;
            }

            return _matcherThisSessionRounsFinished;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherTimeLeftToCoinsAd;

    /// <summary>
    /// Cached matcher requiring TimeLeftToCoinsAd; the remaining time stored in the component does
    /// not affect matching.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> TimeLeftToCoinsAd {
        get {
            if (_matcherTimeLeftToCoinsAd == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.TimeLeftToCoinsAd);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherTimeLeftToCoinsAd = matcher;
            }

            return _matcherTimeLeftToCoinsAd;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherTimeLeftToFreeCoins;

    /// <summary>
    /// Presence check for TimeLeftToFreeCoins, created on the first read and returned unchanged
    /// afterwards.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> TimeLeftToFreeCoins {
        get {
            if (_matcherTimeLeftToFreeCoins == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.TimeLeftToFreeCoins);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherTimeLeftToFreeCoins = matcher;
            }

            return _matcherTimeLeftToFreeCoins;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherTimeToNextQuest;

    /// <summary>
    /// Single-index matcher over TimeToNextQuest, named from the shared lookup table on creation.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> TimeToNextQuest {
        get {
            if (_matcherTimeToNextQuest == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.TimeToNextQuest);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherTimeToNextQuest = matcher;
            }

            return _matcherTimeToNextQuest;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherUnlockedBiome;

    /// <summary>
    /// Matches UnlockedBiome holders; pair it with CurrentBiome through AllOf to require both
    /// components on one entity.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> UnlockedBiome {
        get {
            if (_matcherUnlockedBiome == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.UnlockedBiome);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherUnlockedBiome = matcher;
            }

            return _matcherUnlockedBiome;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherUnlockedBiomeListener;

    /// <summary>
    /// Cached matcher for UnlockedBiomeListener, built with the same steps as every other property.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> UnlockedBiomeListener {
        get {
            if (_matcherUnlockedBiomeListener == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.UnlockedBiomeListener);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherUnlockedBiomeListener = matcher;
            }

            return _matcherUnlockedBiomeListener;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherUnlockedSkin;

    /// <summary>
    /// Requires UnlockedSkin; NewUnlockedSkinListener is a different index and is not implied by a
    /// match here.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> UnlockedSkin {
        get {
            if (_matcherUnlockedSkin == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.UnlockedSkin);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherUnlockedSkin = matcher;
            }

            return _matcherUnlockedSkin;
        }
    }

    static Entitas.IMatcher<MetaEntity> _matcherUsedAdRevive;

    /// <summary>
    /// Last cached matcher, over UsedAdRevive; like the others it holds one index and is created
    /// only on first access.
    /// </summary>
    public static Entitas.IMatcher<MetaEntity> UsedAdRevive {
        get {
            if (_matcherUsedAdRevive == null) {
                var matcher = (Entitas.Matcher<MetaEntity>)Entitas.Matcher<MetaEntity>.AllOf(MetaComponentsLookup.UsedAdRevive);
                matcher.componentNames = MetaComponentsLookup.componentNames;
                _matcherUsedAdRevive = matcher;
            }

            return _matcherUsedAdRevive;
        }
    }

    /// <summary>
    /// Combines several single-component matchers into one that requires an entity to hold every
    /// listed component; for example, AllOf(MetaMatcher.Quest, MetaMatcher.QuestGoal) selects only
    /// entities carrying both. Entitas merges the indices of the given matchers and rejects any
    /// matcher covering more than one index, which the properties above never do.
    /// </summary>
    public static Entitas.IAllOfMatcher<MetaEntity> AllOf(params Entitas.IMatcher<MetaEntity>[] matchers) {
        return Entitas.Matcher<MetaEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Builds a matcher that accepts an entity holding at least one of the listed components;
    /// AnyOf(MetaMatcher.Round, MetaMatcher.RoundsFinished) accepts an entity with either or both.
    /// Unlike the properties, each call builds a new matcher, so callers that need it repeatedly
    /// should keep their own reference.
    /// </summary>
    public static Entitas.IAnyOfMatcher<MetaEntity> AnyOf(params Entitas.IMatcher<MetaEntity>[] matchers) {
        return Entitas.Matcher<MetaEntity>.AnyOf(matchers);
    }
}
