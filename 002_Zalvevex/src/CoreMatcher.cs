/// <summary>
/// Caches one matcher per Core component, each matching entities that have that single component.
/// Every getter builds its matcher on first read, stores it in a static field and returns that same
/// instance afterwards, so repeated GetGroup calls allocate no new matchers. CoreContext's
/// singleton accessors pass the Chromebook, Player and TvDevice matchers to GetGroup. AllOf
/// combines existing matchers into compound ones.
/// </summary>
public sealed class CoreMatcher {

    /// <summary>
    /// Static, so every CoreContext in the process shares it; it stays null until Chromebook is
    /// first read.
    /// </summary>
    static Entitas.IMatcher<CoreEntity> _matcherChromebook;

    public static Entitas.IMatcher<CoreEntity> Chromebook {
        get {
            if (_matcherChromebook == null) {
                // AllOf returns an interface type, so the cast to the concrete Matcher is needed
                // before componentNames can be set. The index comes from CoreComponentsLookup, so
                // the matcher fits only contexts built with that lookup, as CoreContext is.
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.Chromebook);
                // With componentNames set, the matcher's text form prints component names instead
                // of bare indices, which makes debug output readable.
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherChromebook = matcher;
            }

            // Later reads skip construction entirely and return the cached instance.
            return _matcherChromebook;
        }
    }

    static Entitas.IMatcher<CoreEntity> _matcherCollision;

    public static Entitas.IMatcher<CoreEntity> Collision {
        get {
            if (_matcherCollision == null) {
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.Collision);
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherCollision = matcher;
            }

            return _matcherCollision;
        }
    }

    static Entitas.IMatcher<CoreEntity> _matcherCurrencyView;

    public static Entitas.IMatcher<CoreEntity> CurrencyView {
        get {
            if (_matcherCurrencyView == null) {
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.CurrencyView);
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherCurrencyView = matcher;
            }

            return _matcherCurrencyView;
        }
    }

    static Entitas.IMatcher<CoreEntity> _matcherDamage;

    public static Entitas.IMatcher<CoreEntity> Damage {
        get {
            if (_matcherDamage == null) {
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.Damage);
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherDamage = matcher;
            }

            return _matcherDamage;
        }
    }

    static Entitas.IMatcher<CoreEntity> _matcherDestroy;

    /// <summary>
    /// This is a matcher named Destroy, unrelated to the entity.Destroy() call that CoreContext
    /// uses to remove entities.
    /// </summary>
    public static Entitas.IMatcher<CoreEntity> Destroy {
        get {
            if (_matcherDestroy == null) {
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.Destroy);
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherDestroy = matcher;
            }

            return _matcherDestroy;
        }
    }

    static Entitas.IMatcher<CoreEntity> _matcherEnemy;

    public static Entitas.IMatcher<CoreEntity> Enemy {
        get {
            if (_matcherEnemy == null) {
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.Enemy);
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherEnemy = matcher;
            }

            return _matcherEnemy;
        }
    }

    static Entitas.IMatcher<CoreEntity> _matcherGamepadInputListener;

    public static Entitas.IMatcher<CoreEntity> GamepadInputListener {
        get {
            if (_matcherGamepadInputListener == null) {
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.GamepadInputListener);
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherGamepadInputListener = matcher;
            }

            return _matcherGamepadInputListener;
        }
    }

    static Entitas.IMatcher<CoreEntity> _matcherKilled;

    public static Entitas.IMatcher<CoreEntity> Killed {
        get {
            if (_matcherKilled == null) {
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.Killed);
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherKilled = matcher;
            }

            return _matcherKilled;
        }
    }

    static Entitas.IMatcher<CoreEntity> _matcherLootCoinDropped;

    public static Entitas.IMatcher<CoreEntity> LootCoinDropped {
        get {
            if (_matcherLootCoinDropped == null) {
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.LootCoinDropped);
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherLootCoinDropped = matcher;
            }

            return _matcherLootCoinDropped;
        }
    }

    static Entitas.IMatcher<CoreEntity> _matcherPicked;

    public static Entitas.IMatcher<CoreEntity> Picked {
        get {
            if (_matcherPicked == null) {
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.Picked);
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherPicked = matcher;
            }

            return _matcherPicked;
        }
    }

    static Entitas.IMatcher<CoreEntity> _matcherPickup;

    public static Entitas.IMatcher<CoreEntity> Pickup {
        get {
            if (_matcherPickup == null) {
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.Pickup);
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherPickup = matcher;
            }

            return _matcherPickup;
        }
    }

    static Entitas.IMatcher<CoreEntity> _matcherPickupDroppingNPCCatched;

    public static Entitas.IMatcher<CoreEntity> PickupDroppingNPCCatched {
        get {
            if (_matcherPickupDroppingNPCCatched == null) {
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.PickupDroppingNPCCatched);
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherPickupDroppingNPCCatched = matcher;
            }

            return _matcherPickupDroppingNPCCatched;
        }
    }

    /// <summary>
    /// Filled on the first read of Player, for example by CoreContext.playerEntity.
    /// </summary>
    static Entitas.IMatcher<CoreEntity> _matcherPlayer;

    /// <summary>
    /// CoreContext.playerEntity groups by this matcher, so a second Player entity makes its
    /// GetSingleEntity call throw.
    /// </summary>
    public static Entitas.IMatcher<CoreEntity> Player {
        get {
            if (_matcherPlayer == null) {
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.Player);
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherPlayer = matcher;
            }

            return _matcherPlayer;
        }
    }

    static Entitas.IMatcher<CoreEntity> _matcherPlayerTileCoordsListener;

    public static Entitas.IMatcher<CoreEntity> PlayerTileCoordsListener {
        get {
            if (_matcherPlayerTileCoordsListener == null) {
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.PlayerTileCoordsListener);
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherPlayerTileCoordsListener = matcher;
            }

            return _matcherPlayerTileCoordsListener;
        }
    }

    static Entitas.IMatcher<CoreEntity> _matcherRollingProjectile;

    public static Entitas.IMatcher<CoreEntity> RollingProjectile {
        get {
            if (_matcherRollingProjectile == null) {
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.RollingProjectile);
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherRollingProjectile = matcher;
            }

            return _matcherRollingProjectile;
        }
    }

    static Entitas.IMatcher<CoreEntity> _matcherSkinView;

    public static Entitas.IMatcher<CoreEntity> SkinView {
        get {
            if (_matcherSkinView == null) {
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.SkinView);
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherSkinView = matcher;
            }

            return _matcherSkinView;
        }
    }

    static Entitas.IMatcher<CoreEntity> _matcherThreateningShooterTrap;

    public static Entitas.IMatcher<CoreEntity> ThreateningShooterTrap {
        get {
            if (_matcherThreateningShooterTrap == null) {
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.ThreateningShooterTrap);
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherThreateningShooterTrap = matcher;
            }

            return _matcherThreateningShooterTrap;
        }
    }

    static Entitas.IMatcher<CoreEntity> _matcherTileCoords;

    public static Entitas.IMatcher<CoreEntity> TileCoords {
        get {
            if (_matcherTileCoords == null) {
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.TileCoords);
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherTileCoords = matcher;
            }

            return _matcherTileCoords;
        }
    }

    static Entitas.IMatcher<CoreEntity> _matcherTvDevice;

    /// <summary>
    /// isTvDevice relies on this matcher to find the flag entity it creates or destroys.
    /// </summary>
    public static Entitas.IMatcher<CoreEntity> TvDevice {
        get {
            if (_matcherTvDevice == null) {
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.TvDevice);
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherTvDevice = matcher;
            }

            return _matcherTvDevice;
        }
    }

    static Entitas.IMatcher<CoreEntity> _matcherWindowOpenedListener;

    public static Entitas.IMatcher<CoreEntity> WindowOpenedListener {
        get {
            if (_matcherWindowOpenedListener == null) {
                var matcher = (Entitas.Matcher<CoreEntity>)Entitas.Matcher<CoreEntity>.AllOf(CoreComponentsLookup.WindowOpenedListener);
                matcher.componentNames = CoreComponentsLookup.componentNames;
                _matcherWindowOpenedListener = matcher;
            }

            return _matcherWindowOpenedListener;
        }
    }

    /// <summary>
    /// Unlike the single-component getters, this builds a new compound matcher on every call and
    /// caches nothing.
    /// </summary>
    public static Entitas.IAllOfMatcher<CoreEntity> AllOf(params Entitas.IMatcher<CoreEntity>[] matchers) {
        return Entitas.Matcher<CoreEntity>.AllOf(matchers);
    }
}
