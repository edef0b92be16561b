/*
 * Entitas Ui components: a unique flag for showing the gacha window, and a holder for its
 * listener.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Gacha.Ui
{
    [Ui, Unique]
    public class ShowGachaWindowComponent : IComponent
    {
    }

    [Ui]
    public class ShowGachaWindowListenerComponent : IComponent
    {
        public IShowGachaWindowListener listener;
    }

    public interface IShowGachaWindowListener
    {
    }
}
