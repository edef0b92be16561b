/*
 * A feature that groups the UI skin systems; at present it adds only UpdateSkinViewSystem.
 */
using Entitas;

namespace Zalvevex.Inventory.Skins
{
    public class UiSkinSystem : InjectableFeature
    {
        public UiSkinSystem(Contexts contexts) : base("UI Skin System")
        {
            Add(new UpdateSkinViewSystem(contexts));
        }
    }
}
