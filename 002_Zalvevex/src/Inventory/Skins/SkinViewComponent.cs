/*
 * An Entitas UI component that holds an ISkinView instance, which the skin systems call to redraw.
 */
namespace Zalvevex.Inventory.Skins
{
    [Ui]
    public class SkinViewComponent : Entitas.IComponent
    {
        public ISkinView instance;
    }
}
