public partial class Contexts : Entitas.IContexts {

    /// <summary>
    /// Reading sharedInstance builds one Contexts on first use and then keeps returning it. The
    /// setter replaces it, and setting null makes the next read build a new instance.
    /// </summary>
    public static Contexts sharedInstance {
        get {
            if (_sharedInstance == null) {
                _sharedInstance = new Contexts();
            }

            return _sharedInstance;
        }
        set { _sharedInstance = value; }
    }

    static Contexts _sharedInstance;

    public CoreContext core { get; set; }
    public MetaContext meta { get; set; }
    public RequestsContext requests { get; set; }
    public TilesContext tiles { get; set; }
    public UiContext ui { get; set; }

    /// <summary>
    /// Builds a new array on every read, always in the order core, meta, requests, tiles, ui.
    /// </summary>
    public Entitas.IContext[] allContexts { get { return new Entitas.IContext [] { core, meta, requests, tiles, ui }; } }

    /// <summary>
    /// All five contexts must exist before InitializeEntityIndices, because it reads groups from
    /// tiles and meta.
    /// </summary>
    public Contexts() {
        core = new CoreContext();
        meta = new MetaContext();
        requests = new RequestsContext();
        tiles = new TilesContext();
        ui = new UiContext();

        InitializeEntityIndices();
    }
}

public partial class Contexts {

    /// <summary>
    /// These strings are the keys the indices are registered under, and the extension methods below
    /// look them up by the same keys.
    /// </summary>
    public const string Actor = "Actor";
    public const string PermanentItem = "PermanentItem";

    public void InitializeEntityIndices() {
        // Primary index: each actor maps to at most one tiles entity, and Entitas throws if two
        // entities share the same key.
        tiles.AddEntityIndex(new Entitas.PrimaryEntityIndex<TilesEntity, Zalvevex.IActor>(
            Actor,
            tiles.GetGroup(TilesMatcher.Actor),
            (e, c) => ((Zalvevex.ActorComponent)c).instance));

        // Non-unique index: several meta entities may hold the same PermanentItem, so a lookup
        // yields a set.
        meta.AddEntityIndex(new Entitas.EntityIndex<MetaEntity, Zalvevex.Inventory.PermanentItems.PermanentItem>(
            PermanentItem,
            meta.GetGroup(MetaMatcher.PermanentItem),
            (e, c) => ((Zalvevex.Inventory.PermanentItems.PermanentItemComponent)c).value));
    }
}

public static class ContextsExtensions {

    public static TilesEntity GetEntityWithActor(this TilesContext context, Zalvevex.IActor instance) {
        // Returns null when no tiles entity carries that actor.
        return ((Entitas.PrimaryEntityIndex<TilesEntity, Zalvevex.IActor>)context.GetEntityIndex(Contexts.Actor)).GetEntity(instance);
    }

    public static System.Collections.Generic.HashSet<MetaEntity> GetEntitiesWithPermanentItem(this MetaContext context, Zalvevex.Inventory.PermanentItems.PermanentItem value) {
        return ((Entitas.EntityIndex<MetaEntity, Zalvevex.Inventory.PermanentItems.PermanentItem>)context.GetEntityIndex(Contexts.PermanentItem)).GetEntities(value);
    }
}
