/// <summary>
/// Each property builds a matcher that selects Tiles entities having one component, found by its
/// lookup index, on the first call only. It stores that matcher in a static field and hands back
/// the same instance on every later call. The matcher is also given the component names, so it can
/// name components rather than show bare indices.
/// </summary>
public sealed class TilesMatcher {

    static Entitas.IMatcher<TilesEntity> _matcherActor;

    public static Entitas.IMatcher<TilesEntity> Actor {
        get {
            if (_matcherActor == null) {
                // The cast is needed because AllOf returns the IAllOfMatcher interface, while
                // componentNames is set on the concrete Matcher.
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.Actor);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherActor = matcher;
            }

            return _matcherActor;
        }
    }

    static Entitas.IMatcher<TilesEntity> _matcherTileCoords;

    public static Entitas.IMatcher<TilesEntity> TileCoords {
        get {
            if (_matcherTileCoords == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.TileCoords);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherTileCoords = matcher;
            }

            return _matcherTileCoords;
        }
    }

    static Entitas.IMatcher<TilesEntity> _matcherTrap;

    public static Entitas.IMatcher<TilesEntity> Trap {
        get {
            if (_matcherTrap == null) {
                var matcher = (Entitas.Matcher<TilesEntity>)Entitas.Matcher<TilesEntity>.AllOf(TilesComponentsLookup.Trap);
                matcher.componentNames = TilesComponentsLookup.componentNames;
                _matcherTrap = matcher;
            }

            return _matcherTrap;
        }
    }
}
