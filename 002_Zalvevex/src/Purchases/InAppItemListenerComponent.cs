/*
 * Ui-context component holding a listener that RefreshInAppItemSystem notifies once the in-app
 * store is ready.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;


namespace Zalvevex.Purchases
{
    [Ui]
    public class InAppItemListenerComponent : IComponent
    {
        public IInAppItemListener instance;
    }
}
