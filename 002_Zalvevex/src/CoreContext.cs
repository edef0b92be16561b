/// <summary>
/// Declares the Core context. CoreAttribute tags component classes for it, and CoreContext is built
/// from the generated component count, names and types, with a SafeAERC per entity and a CoreEntity
/// factory. The singleton accessors read the one entity in a matcher group, and GetSingleEntity
/// throws if more than one matches. isChromebook and isTvDevice act as flag singletons. Setting
/// true creates a flagged entity only when none exists, setting false destroys the existing one,
/// and setting the current value does nothing.
/// </summary>
public sealed class CoreAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {
    public CoreAttribute()
        : base("Core") {
    }
}

public sealed partial class CoreContext : Entitas.Context<CoreEntity> {

    public CoreContext()
        : base(
            CoreComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Core",
                CoreComponentsLookup.componentNames,
                CoreComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity),
            () => new CoreEntity()
        ) {
    }

    public CoreEntity chromebookEntity { get { return GetGroup(CoreMatcher.Chromebook).GetSingleEntity(); } }

    public bool isChromebook {
        get { return chromebookEntity != null; }
        set {
            var entity = chromebookEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isChromebook = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public CoreEntity playerEntity { get { return GetGroup(CoreMatcher.Player).GetSingleEntity(); } }

    public CoreEntity tvDeviceEntity { get { return GetGroup(CoreMatcher.TvDevice).GetSingleEntity(); } }

    public bool isTvDevice {
        get { return tvDeviceEntity != null; }
        set {
            var entity = tvDeviceEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isTvDevice = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }
}
