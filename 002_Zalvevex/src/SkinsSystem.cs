/*
 * A feature that adds the meta skin systems and then the UI skin systems, in that order.
 */
using Entitas;
using Zalvevex.Inventory.Skins;

namespace Zalvevex
{
    public class SkinsSystem : InjectableFeature
    {
        public SkinsSystem(Contexts contexts) : base("Skins System")
        {
            Add(new MetaSkinSystem(contexts));
            Add(new UiSkinSystem(contexts));
        }
    }
}
