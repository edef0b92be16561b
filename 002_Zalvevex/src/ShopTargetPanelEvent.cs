/*
 * Generated Entitas event for the Ui context. When a ShopTargetPanel component is added, every
 * listener registered on any entity's ShopTargetPanelListener list is called with that entity and
 * the panel's GameObject.
 */
using Entitas;

public interface IShopTargetPanelListener {
    void OnShopTargetPanel(UiEntity entity, UnityEngine.GameObject go);
}

public sealed class ShopTargetPanelListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IShopTargetPanelListener> value;
}

public sealed class ShopTargetPanelEventSystem : Entitas.ReactiveSystem<UiEntity> {

    readonly Entitas.IGroup<UiEntity> _listeners;

    public ShopTargetPanelEventSystem(Contexts contexts) : base(contexts.ui) {
        _listeners = contexts.ui.GetGroup(UiMatcher.ShopTargetPanelListener);
    }

    protected override Entitas.ICollector<UiEntity> GetTrigger(Entitas.IContext<UiEntity> context) {
        return context.CreateCollector(UiMatcher.ShopTargetPanel.Added());
    }

    protected override bool Filter(UiEntity entity) {
        // Checks the component again, because it may have been removed between collection and
        // execution.
        return entity.hasShopTargetPanel;
    }

    protected override void Execute(System.Collections.Generic.List<UiEntity> entities) {
        foreach (var e in entities) {
            var component = e.shopTargetPanel;
            // Each listener entity holds a list, so one entity can carry several listeners. Every
            // one of them is called once for each collected entity.
            foreach (var listenerEntity in _listeners) {
                foreach (var listener in listenerEntity.shopTargetPanelListener.value) {
                    listener.OnShopTargetPanel(e, component.go);
                }
            }
        }
    }
}

public sealed class UiEventSystems : Feature {

    public UiEventSystems(Contexts contexts) {
        Add(new ShopTargetPanelEventSystem(contexts)); // priority: 0
    }
}
