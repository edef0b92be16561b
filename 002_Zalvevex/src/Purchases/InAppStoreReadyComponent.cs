/*
 * Meta flag component with no fields that marks the in-app store as ready; adding it triggers
 * RefreshInAppItemSystem.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;


namespace Zalvevex.Purchases
{
    [Meta]
    public class  InAppStoreReadyComponent : IComponent
    {
    }
}
